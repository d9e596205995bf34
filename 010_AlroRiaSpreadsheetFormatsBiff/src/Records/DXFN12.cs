/*
 * Wraps a DXFN block with a 32-bit byte count and an optional extension block. Read treats a count
 * of zero as an empty record followed by two bytes. Otherwise it reads the DXFN, and if the DXFN
 * used fewer bytes than the count, it reads the extension too. Write reserves the count, writes
 * the parts, then seeks back to store the real size, so the stream must support seeking.
 * DXFN12List reads the same two parts using a length given by the caller instead of a stored
 * count, and converts them into a style record.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal struct DXFN12
	{
		private DXFN Dxfn;
		private bool hasDXFn;
		internal XFExtNoFRT xfext;
		private bool hasxfext;

		public void Read(BinaryReader reader)
		{
			ReadWriteChecker.CheckStruct((ref DXFN12 t, BinaryReader r) => t.Read(r), (ref DXFN12 t, BinaryWriter w) => t.Write(w), reader, ref this);
			var startPosition = reader.BaseStream.Position;
			uint cb = reader.ReadUInt32();

			// A zero count means there is neither a DXFN nor an extension. The two bytes after it
			// are consumed so the stream ends up past the record, and Write mirrors this with a
			// zero ushort.
			if (cb == 0)
			{
				reader.ReadUInt16();
				return;
			}
			long beforeDXFN = reader.BaseStream.Position;
			hasDXFn = true;
			Dxfn.Read(reader);
			// If the DXFN used up exactly cb bytes, there is no extension. For example, cb = 10
			// with a six-byte DXFN of flags only leaves 4 bytes for the extension.
			if (cb == reader.BaseStream.Position - beforeDXFN)
				return;
			hasxfext = true;
			Contract.Assert(reader.BaseStream.Position>startPosition);
			xfext.Read(reader);

		}

		public void Write(BinaryWriter writer)
		{
			uint dummyCb = 0;
			var startPosition = writer.BaseStream.Position;
			writer.Write(dummyCb);
			if(hasDXFn)
				Dxfn.Write(writer);
			if(hasxfext)
				xfext.Write(writer);
			if (!hasDXFn && !hasxfext)
			{
				writer.Write((ushort)0);
				return;
			}
			var endPosition = writer.BaseStream.Position;
			// The count leaves out its own four bytes, matching Read, which compares cb only with
			// the bytes read after it.
			dummyCb = (uint)(endPosition - startPosition - 4);
			writer.BaseStream.Position = startPosition;
			writer.Write(dummyCb);
			writer.BaseStream.Position = endPosition;
		}

		public void SetFromDifferencialStyleRecord(DifferentialStyleRecord record, BiffWriterWorkbookContext context)
		{
			hasDXFn = true;
			Dxfn.SetFromDifferencialStyleRecord(record, context);
			// A fresh extension is created here, but it is written only after AddProperty sets
			// hasxfext.
			xfext=new XFExtNoFRT();
		}

		public void AddProperty(ExtProp create)
		{
		   xfext.AddProperty(create);
			hasxfext = true;
		}
	}

	internal class DXFN12List
	{
		DXFN dxfn;
		XFExtNoFRT? xfext;
		public DXFN12List (BinaryReader reader,int length)
		{
			Read(reader, length);
		}
		void Read(BinaryReader reader, int length)
		{
			var start = reader.BaseStream.Position;
			dxfn = new DXFN();
			dxfn.Read(reader);
			// length covers the DXFN plus any extension, so bytes left over after the DXFN mean an
			// extension follows.
			if (length > reader.BaseStream.Position - start)
			{
				xfext=new XFExtNoFRT();
				xfext.Value.Read(reader);
			}
		}

		public void Write(BinaryWriter writer)
		{
			dxfn.Write(writer);
			if(xfext!=null)
				xfext.Value.Write(writer);
		}

		/// <summary>
		/// Converts through DXFN, passing the extension as the property provider, then walks the
		/// extension's properties. Every property type throws, so conversion succeeds only when
		/// there is no extension or the extension has no properties.
		/// </summary>
		public DifferentialStyleRecord ToFormattingRecord(BiffReaderWorksheetContext context )
		{
			IPropertyProvider exRecord = null;
			if (xfext != null)
				exRecord = xfext.Value;
			DifferentialStyleRecord result = dxfn.ToDifferencialStyleRecord(context.ParentContext, exRecord);
			if (xfext != null)
			{
				var extRecord = xfext.Value;
				foreach (var item in extRecord.ExtProps)
				{
					switch (item.extType)
					{
						case ExtPropType.ForegroundColor:
						case ExtPropType.BackgroundColor:
						case ExtPropType.GradientFill:
						case ExtPropType.TopBorderColor:
						case ExtPropType.BottomBorderColor:
						case ExtPropType.LeftBorderColor:
						case ExtPropType.RightBorderColor:
						case ExtPropType.DiagonalBorderColor:
						case ExtPropType.CellTextColor:
						case ExtPropType.FontScheme:
						case ExtPropType.Indentation:
							throw new NotImplementedException();
						default:
							throw new NotSupportedException();
					}
				}
			}
			return result;
		}
	}


	/// <summary>
	/// Number-format sub-block. Create returns the user-string form when fIfmtUser is set and the
	/// built-in index form otherwise.
	/// </summary>
	internal abstract class DXFNum
	{
		public abstract void Read(BinaryReader reader);
		public abstract void Write(BinaryWriter writer);

		/// <summary>
		/// Get InternalNumberFormat for Differential style
		/// </summary>
		public abstract InternalNumberFormat  GetNumberFormat();

		public static DXFNum Create(bool fIfmtUser)
		{
			if (fIfmtUser)
				return new DXFNumUsr();
			return new DXFNumIFmt();
		}
	}
}
