namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System;
using System.Collections.Generic;
using System.IO;

	using AlroRia.Spreadsheet.Formats.Biff.Records.Styling;

	/// <summary>
	///   <para>Specifies non-standard properties for the defined style.</para>
	/// </summary>
	/// <notes>An anchor for a specific XFProp data block MUST NOT be specified more than once in a StyleExt record.</notes>
	/// <remarks>[ECMA-376.4] Part 4, p. 993.</remarks>
	internal class StyleExtRecord : BiffRecord
	{
		/// <summary>
		///   <para>The built-in style</para>
		/// </summary>
		BuiltInStyle _builtInData;
		/// <summary>
		///   <para>Repeated FrtHeader for the data written</para>
		/// </summary>
		FrtHeader _frtHeader;
		/// <summary>
		///   <para>Specifies the style category.</para>
		/// </summary>
		StyleCategory _iCategory;
		/// <summary>
		///   <para>the raw containing the style name characters</para>
		/// </summary>
		LPWideString _stName;
		/// <summary>
		///   <para>extension properties that makes the defined style</para>
		/// </summary>
		XFProps _xfProps;
		/// <summary>
		///   <para>m_bBuiltIn specifies if the the style is a built-in style</para>
		/// </summary>
		bool fBuiltIn;
		/// <summary>
		///   <para>m_bCustom specifies is the style exists in the Workbook.Styles store</para>
		/// </summary>
		bool fCustom;
		/// <summary>
		///   <para>m_bHidden specifies is the style is hidden in the User Interface</para>
		/// </summary>
		bool fHidden;

		//    (de-)serialization actons
		static Action<StyleExtRecord, BinaryReader> mv;
		static Action<StyleExtRecord, BinaryWriter> mw;

		/// <summary>
		/// 	<para>Returns the ID of the built-in style if the style is built-in or represents an user specific built-in style,
		/// 		for third-party built-in styles the value will be null.</para>
		/// </summary>
		public byte? BuiltInId
		{
			get
			{
				// Both pure built-in and custom built-in styles report their id; third-party
				// styles, with fBuiltIn clear, return null.
				if (this.fBuiltIn) //return the BuiltInId for both custom and pure built-in styles
					return this._builtInData.BuildInId;

				return null;
			}
		}

		byte Flags
		{
			get
			{
				// Bit 0 is built-in, bit 1 hidden, bit 2 custom; e.g. built-in and hidden gives
				// 0x03.
				byte result = 0;
				if (this.fBuiltIn) result |= 0x01;
				if (this.fHidden) result |= 0x02;
				if (this.fCustom) result |= 0x04;

				return result;
			}
		}

		internal override BiffRecordType RecordType { get { return BiffRecordType.StyleExt; } }

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.ReadReader(context.Reader);
		}

		private void ReadReader(BinaryReader reader)
		{
			// Round-trip check that reading and then writing this record yields the same bytes.
			ReadWriteChecker.CheckClass<StyleExtRecord>(
				(t, r) => t.ReadReader(r),
				(t, w) => t.WriteWriter(w),
				reader, this);
			//    first we read the required repeated `FrtHeader` record
			this._frtHeader.Read(reader);
			// The repeated header must carry the StyleExt record type, or the rest of the payload
			// is not this record.
			System.Diagnostics.Contracts.Contract.Assert(this._frtHeader._rt == (ushort)BiffRecordType.StyleExt);

			byte flags = reader.ReadByte();
			this.fBuiltIn = (flags & 0x01) != 0;
			this.fHidden = (flags & 0x02) != 0;
			this.fCustom = (flags & 0x04) != 0;
			// Fails when any bit above 0x04 is set, since those bits are dropped on read and so
			// would not be written back.
			System.Diagnostics.Contracts.Contract.Assert(this.Flags == flags);

			// Field order must match the write order exactly: header, flags, category, built-in
			// data, name, properties.
			this._iCategory = (StyleCategory)reader.ReadByte();
			this._builtInData.Read(reader);
			this._stName.Read(reader);
			this._xfProps.Read(reader);
		}

		public IEnumerable<XfProp> GetProps()
		{
			return this._xfProps.GetProps();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			this.WriteWriter(context.Writer);
		}

		private void WriteWriter(BinaryWriter writer)
		{
			this._frtHeader.Write(writer);
			System.Diagnostics.Contracts.Contract.Assert(this._frtHeader._rt == (ushort)BiffRecordType.StyleExt);

			writer.Write(this.Flags);
			writer.Write((byte)this._iCategory);
			this._builtInData.Write(writer);
			this._stName.Write(writer);
			this._xfProps.Write(writer);
		}

		public T GetPropertyValue<T>(XFPropDataBlobType arg)
			where T : XFPropValue
		{
			// Returns the first property of the requested type; the record may not repeat a type,
			// so later matches are not expected.
			foreach (XfProp prop in this.GetProps())
				if (prop.Type == arg)
					return (T)prop.Value;

			// Null when the style has no property of that type.
			return default(T);
		}
		enum StyleCategory : byte
		{
			Custom = 0x00,
			GoodBadNeutral,
			DataModel,
			TitleAndHeading,
			ThemedCell,
			NumberFormat
		}
	}
}
