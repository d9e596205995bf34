/*
 * Reads and writes a text object record whose header sits in the record itself while its
 * characters and formatting runs follow in continue records. ReadContent parses the header,
 * choosing a control-info block or six reserved bytes based on the preceding object record, and
 * ReadWithContinue then pulls the string and runs from the following continue records. For output,
 * WriteContent emits the header with _cbRuns recomputed, and GetContinueRecords supplies the
 * string bytes and run bytes as separate continue records. GetRichTextParagraph turns the string
 * and runs into rich-text runs using workbook fonts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class TxORecord : BiffRecord
	{
		/// <summary>
		/// Takes the runs from the paragraph's formatting and _cchText from its full text length,
		/// with text locking on and an empty formula.
		/// </summary>
		public TxORecord(RichTextParagraph text, OfficeArtWriteContext context)
		{
			_runs = new TxoRuns(text, context);
			var fullText = text.Text;
			_stringNoCch = (XLUnicodeStringNoCch)fullText;
			_cchText = (ushort)fullText.Length;
			_fmla = new ObjFmla();
			_fLockText = true;
		}

		public TxORecord()
		{
		}

		/// <summary>
		/// Three-bit fields in Ah: horizontal in bits 1-3, vertical in bits 4-6.
		/// </summary>
		byte _hAlignment = 1;
		byte _vAlignment = 1;

        /// <summary>
        /// Shifts the alignments into place and adds three flag bits; alignments of 1 and 1 with
        /// _fLockText give 0x0002|0x0010|0x0200 = 0x0212.
        /// </summary>
        ushort Ah
        {
            get
            {
                ushort result = 0;
                result |= (ushort)(_hAlignment << 1);
                result |= (ushort)(_vAlignment << 4);
                if (_fLockText) { result |= 0x0200; }
                if (_fJustLast) { result |= 0x4000; }
                if (_fSecretEdit) { result |= 0x8000; }
                return result;
            }
        }
		bool _fLockText;
        ushort _rot;

        ControlInfo _controlInfo;
        byte[] _reserved;

        bool _fSecretEdit;

        ushort _cchText;
        ushort _cbRuns;
        ushort _ifntEmpty;
	    
        ObjFmla _fmla;


        TxoRuns _runs;
        XLUnicodeStringNoCch _stringNoCch;
        bool _fJustLast;


        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.TxO; }
        }

        /// <summary>
        /// Returns null for an empty or missing string. Each index pair marks the slice from
        /// StartIndex up to but not including EntIndex; empty slices are skipped, and each run
        /// takes bold, italic, size, family and foreground from the workbook font with that id. The
        /// asserts check that TxoRuns.GetFont maps the run back to an equal font.
        /// </summary>
        public RichTextParagraph GetRichTextParagraph(BiffReaderWorksheetContext context)
        {
            string result = (string)_stringNoCch;
            if (string.IsNullOrEmpty(result)) return null;
            RichTextParagraph output = new RichTextParagraph();
            foreach (var v in _runs.GetIndicePairs())
            {
                if (v.EntIndex > v.StartIndex)
                {

                    var ft = context.WorkbookContext.GetFont(v.FontId);
                    RichTextRun r = new RichTextRun(result.Substring(v.StartIndex, v.EntIndex - v.StartIndex));
                    if (ft.FontWeight == FontWeights.Bold)
                        r.IsBold = true;
                    if (ft.FontStyle == FontStyles.Italic)
                        r.IsItalic = true;
                    r.FontSize = ft.Size;
                    r.FontFamily = ft.FontFamily;
                    r.Foreground = ft.Foreground;
                    var font = TxoRuns.GetFont(r);

                    Contract.Assert(font.Equals(ft));
                    Contract.Assert(ft.Equals(TxoRuns.GetFont(r)));

                    output.Runs.Add(r);
                }
            }
            return output;
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
			var pos = context.Reader.BaseStream.Position;
			Contract.Assert(length == base.Length);
            var flags = context.ReadUInt16();
            // Masks with 7 after shifting, so each alignment is the three bits at its position.
            _hAlignment = (byte)((flags >> 1) & ((1 << 3) - 1));
            _vAlignment = (byte)((flags >> 4) & ((1 << 3) - 1));
            _fLockText = (flags & 0x0200) != 0;
            _fJustLast = (flags & 0x4000) != 0;
            _fSecretEdit = (flags & 0x8000) != 0;
            Contract.Assert(Ah == flags);

            _rot = context.ReadUInt16();

            // Whether the next six bytes are control info depends on the object record read just
            // before this one; otherwise they are kept as reserved bytes.
            ObjRecord record = context.PreviousRecord as ObjRecord;
            if (record != null && record.RequiresControlInfo)
            {
                _controlInfo = new ControlInfo();
                _controlInfo.Read(context);
            }
            else
            {
                _reserved = context.Reader.ReadBytes(6);
            }

            _cchText = context.ReadUInt16();
            _cbRuns = context.ReadUInt16();
            _ifntEmpty = context.ReadUInt16();
			_fmla = new ObjFmla();
			_fmla.Read(context.Reader,false);
			// Confirms the header, formula included, used exactly the declared length.
			Contract.Assert(context.Reader.BaseStream.Position == pos + length);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
			var pos = context.Writer.BaseStream.Position;
			context.WriteUInt16(Ah);
            context.WriteUInt16(_rot);

            // Mirrors the read choice: six zero bytes fill the block when no control info is
            // present.
            if(_controlInfo != null)
            {
                _controlInfo.Write(context);
            }
            else
            {
                context.Write(new byte[6]);
            }

			// Recomputed so the header matches the run bytes GetContinueRecords will emit; with no
			// text, no runs are declared.
			_cbRuns = _cchText > 0 ? _runs.TotalByteLength : (ushort)0;
			context.Write(_cchText);
            context.Write(_cbRuns);
            context.Write(_ifntEmpty);
            _fmla.Write(context.Writer);

        }



        /// <summary>
        /// Counts one byte per character, one flag byte and the run bytes, and adds the characters
        /// again when the low bit of the first continue byte is set; 5 characters and 16 run bytes
        /// give 22, or 27 with that bit set. Next must be a ContinueRecord or the cast throws.
        /// </summary>
        internal int FullLength
        {
            get
            {
                if (_cchText == 0) return 0;
                int value = _cchText + _cbRuns + 1;
                var r1 = (ContinueRecord)Next;
                byte v = r1.Buffer[0];
                bool fHighByte = (v & 0x01) != 0;
                if (fHighByte) value += _cchText;
                return value;
            }
            
        }

        private byte[] GetfollowingContinueBytes()
        {
            return GetFollowingContinueBytesImp().ToArray();
        }

        [Obsolete]
        public void ReadWithContinueObsolete()
        {
            if (_cchText == 0)
            {
                Contract.Assert(!(Next is ContinueRecord));
                //all data has been read
                return;
            }
            var source = new MultiBinaryReader(GetFollowingContinueBuffers() );
            _stringNoCch.Read(source.Reader, _cchText);
            if (_cbRuns > 0)
            {
                _runs = new TxoRuns();
                _runs.Read(source, _cbRuns / 8 - 1);
            }
        }

        /// <summary>
        /// Joins the buffers of all following continue records into one reader so the string and
        /// runs can cross record boundaries; the run count passed is _cbRuns / 8 - 1, so 24 bytes
        /// yields 2.
        /// </summary>
        public override void ReadWithContinue()
        {
            if (_cchText == 0)
            {
                Contract.Assert(!(Next is ContinueRecord));
                //all data has been read
                return;
            }

            var continueRecords = GetFollowingContinueRecords();
            var list = continueRecords.Select(
                    r => r.Buffer
                ).ToList();

            var source = new MultiBinaryReader(list);
            // The string is read first because the runs begin right after its last byte.
            _stringNoCch.ReadMulti(source, _cchText);
            if (_cbRuns > 0)
            {
                _runs = new TxoRuns();
                _runs.ReadMulti(source, _cbRuns / 8 - 1);
            }
        }

        private IEnumerable<byte> GetFollowingContinueBytesImp()
        {
            var items = GetFollowingContinueRecords();
            return items.SelectMany(r => r.Buffer);
        }

        private IEnumerable<byte[]> GetFollowingContinueBuffers()
        {
            var items = GetFollowingContinueRecords();
            return items.Select(r => r.Buffer);
        }

        /// <summary>
        /// Serializes the string and the runs into separate byte arrays and splits each into
        /// continue records, so the two never share a record; nothing is produced when _cchText is
        /// 0.
        /// </summary>
        public IEnumerable<ContinueRecord> GetContinueRecords()
		{
            if (_cchText > 0)
			{
				//We use xlunicodestringnocch for this ...
				//since fHighByte is the same for each strings
				//in the rich-text and we already know it for
				//the main string
				byte[] stringBytes = new byte[_stringNoCch.TotalByteLength];
				using (var ms = new MemoryStream(stringBytes))
				using (var writer = new BinaryWriter(ms))
				{
					_stringNoCch.Write(writer);
				}
				foreach (var record in ContinueRecordHelper .GetRecords(stringBytes) )
				{
					yield return record;
				}

				byte[] runBytes = new byte[_runs.TotalByteLength];
				using (var ms = new MemoryStream(runBytes))
				using (var writer = new BinaryWriter(ms))
				{
					_runs.Write(writer);
					// The array was sized from TotalByteLength, so this checks that Write filled
					// exactly that many bytes.
					Contract.Assert(ms.Position == _runs.TotalByteLength);
				}
				foreach (var record in ContinueRecordHelper.GetRecords(runBytes))
				{
					yield return record;
				}
			}
		}
    }
}
