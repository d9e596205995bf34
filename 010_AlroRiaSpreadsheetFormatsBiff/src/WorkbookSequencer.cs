/*
 * Builds the full BIFF record stream for a workbook: the workbook globals substream comes first,
 * followed by one substream per worksheet. Most generator methods here yield either single records
 * or nested sequences, and Concat from the base Sequencer merges them into the returned record
 * stream. All methods share the context field. It is assigned in GetWorkbookRecords, and many
 * steps register fonts, number formats, formatting records, shared strings, blips and bound sheets
 * in it as they are enumerated. Because every step is lazy, those registrations happen only as the
 * stream is read, in the order the records appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Collections;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Functions;
using ExternalLink=AlroRia.Spreadsheet.ExternalLink;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    class WorkbookSequencer : Sequencer
    {
        /// <summary>
        /// Assigned only in GetWorkbookRecords, and read by every other instance method. Calling
        /// GetWorkbookGlobals directly therefore depends on the context already having been set on
        /// this instance.
        /// </summary>
        private BiffWriterWorkbookContext context;

        public IEnumerable<BiffRecord> GetWorkbookRecords(BiffWriterWorkbookContext context)
        {
            // Must be set before anything is enumerated, because every lazy step below reads the
            // field when it runs, not when it is created.
            this.context = context;
            // Globals come before the sheet substreams, so the registrations made while writing
            // the globals are already in the context when the worksheet records are produced.
            return Concat(GetWorkbookGlobals(),GetSheetsRecords());
        }

        private IEnumerable<object> GetSheetsRecords()
        {
            return context.Workbook.Sheets.SelectMany(sheet => GetSheetRecords(sheet));
        }

        private IEnumerable<object> GetSheetRecords(Sheet sheet)
        {
            // Chartsheets produce no substream, and BundleSheets skips them as well, so the sheet
            // substreams stay in step with the BoundSheet records.
            if (sheet is Chartsheet)
                return new BiffRecord[0];
            // Any sheet that is not a Chartsheet is cast to Worksheet, so any other Sheet type
            // throws InvalidCastException here.
            var ws = new WorksheetSequencer(context, (Worksheet)sheet);
            return ws.GetWorksheetRecords();
        }

        public IEnumerable<BiffRecord> GetWorkbookGlobals()
        {
            // The workbook-type BOF record opens the globals substream, and GetWorkbookContent
            // closes it with EOF.
            return Concat(new BofRecord(BofRecord.BofRecordType.Workbook),GetWorkbookContent());           
        }

        private IEnumerable<object> GetWorkbookContent()
        {
            yield return Interface();
                // The write-access name is the user name of the account running the process, not a
                // workbook property.
                yield return new WriteAccessRecord(Environment.UserName);
                yield return new CodePageRecord();
                yield return new DsfRecord();
                yield return new Excel9FileRecord();
                yield return new RrTabIdRecord();
                // When the workbook has no Name, the code name falls back to "ThisWorkbook".
                string codeName = context.Workbook.Name ?? "ThisWorkbook";
                yield return new CodeNameRecord(codeName);
                yield return new BuiltInFnGroupCountRecord();
                yield return Protection();
                yield return new Window1Record(context.Workbook);
                yield return new BackupRecord();
                yield return new HideObjRecord();
                yield return new Date1904Record();
                yield return new CalcPrecisionRecord();
                yield return new RefreshAllRecord();
                yield return new BookBoolRecord();
                // Formatting runs before BundleSheets and before the shared strings, so fonts,
                // formats and formatting records are in the context by the time later records need
                // them.
                yield return Formatting();
                yield return BundleSheets();
                yield return Metadata();
                yield return new CountryRecord();
                yield return AddIns();
                yield return SupBook();
                yield return Lbl();
                yield return GetMsoDrawingGroup();
                // Materialising the list enumerates GetXlStrings completely. That fills
                // context.StringTable and gives the total count that the SstRecord carries, before
                // any chunk is written.
                var strings = new List<XLUnicodeRichExtendedString>(GetXlStrings());
                bool first = true;
                List<XLUnicodeRichExtendedString> stringsSubset = new List<XLUnicodeRichExtendedString>();
                int subsetSize = 0;
                // Splits the strings into chunks whose summed Length stays at or below 8000. The
                // first chunk goes into SstRecord and later chunks into ContinueSSTRecord. For
                // lengths 5000, 4000 and 3000: 5000 is added; 4000 would make 9000, so [5000] is
                // written as SstRecord and a new chunk starts with 4000; 3000 brings it to 7000
                // and is added; after the loop [4000, 3000] is written as ContinueSSTRecord.
                foreach (var s in strings)
                {
                    if (subsetSize + s.Length > 8000)
                    {
                        if (first)
                        {
                            first = false;
                            yield return new SstRecord(strings.Count, stringsSubset);
                        }
                        else
                        {
                            yield return new ContinueSSTRecord(stringsSubset);
                        }
                        subsetSize = s.Length;
                        stringsSubset = new List<XLUnicodeRichExtendedString>(new[] {s});
                    }
                    else
                    {
                        stringsSubset.Add(s);
                        subsetSize += s.Length;
                    }
                }
                // Writes the last open chunk. The "|| first" test means an empty workbook still
                // gets one SstRecord, with a count of 0 and an empty list.
                if (stringsSubset.Count > 0 || first)
                {
                    if (first)
                    {
                        first = false;
                        yield return new SstRecord(strings.Count, stringsSubset);
                    }
                    else
                    {
                        yield return new ContinueSSTRecord(stringsSubset);
                    }
                }                
                yield return new ExtSstRecord();
            // The Theme record is written only when the workbook has a theme.
            if (context.Workbook.Theme != null)
                yield return Theme(context.Workbook);
            yield return new EofRecord();
        }
        
        private IEnumerable<BiffRecord> GetMsoDrawingGroup()
        {
            // Comment-bearing cells and pictures are what decide whether a drawing group is needed
            // at all. With neither, this method yields no records.
            var cells = context.Workbook.GetCells().Where(c => c.Comment != null).ToList();
            var pictures = context.Workbook.Sheets.OfType<Worksheet>().SelectMany(ws => WorksheetSequencer.GetPictures(ws, context.PictureContext)).ToList();

            if (cells.Count > 0 || pictures.Count > 0)
            {
                var drawingGroup = new OfficeArtDggContainer();//This is the documents drawing group.
                drawingGroup.DrawingGroup = new OfficeArtFDGGBlock();
                drawingGroup.DrawingGroup.Prepare();
                drawingGroup.DrawingPrimaryOptions = new OfficeArtFOPT();
                    
                // Default shape properties stored once in the drawing group, using scheme colours
                // for fill and line and 0 for both blip references.
                drawingGroup.DrawingPrimaryOptions.AddProperty(OpId.TextBooleanProperties, TextBooleanProperties.fAutoTextMargin | TextBooleanProperties.fUsefAutoTextMargin);
                drawingGroup.DrawingPrimaryOptions.AddProperty(OpId.FillColor, OfficeArtCOLORREF.SchemeColor(65));
                drawingGroup.DrawingPrimaryOptions.AddProperty(OpId.FillBlip, 0);
                drawingGroup.DrawingPrimaryOptions.AddProperty(OpId.LineColor, OfficeArtCOLORREF.SchemeColor(64));
                drawingGroup.DrawingPrimaryOptions.AddProperty(OpId.LineFillBlip, 0);                
                    

                if (pictures.Count > 0)
                {
                    // The blip sequence is enumerated twice, once for the BSE entries and once for
                    // AddBlip. The context therefore receives the blips in the same order as the
                    // entries in the blip store.
                    IEnumerable<AlroRia.Drawing.Blip> blips = pictures.Select(pic => pic.BlipFillProperties.Blip);
                    drawingGroup.BlipStore = new OfficeArtBStoreContainer(
                        blips.Select(
                            blip => new OfficeArtFBSE(OfficeArtBlip.Create(blip))));
                    foreach (AlroRia.Drawing.Blip blip in blips)
                        context.AddBlip(blip);
                }
                // The drawing group is serialised without its own header and split by
                // ContinueRecordHelper. The lambda ignores the chunk index, so every piece is
                // wrapped as an MsoDrawingGroupRecord.
                byte[] bytes = drawingGroup.GetBytesNoHeader();
                foreach (BiffRecord record in ContinueRecordHelper.GetRecords(((i, b) => new MsoDrawingGroupRecord(b)), bytes))
                    yield return record;
            }
        }

        private BiffRecord Theme(Workbook workbook)
        {
            return new ThemeRecord(workbook.Theme);
        }

        private IEnumerable<BiffRecord> AddIns()
        {
            // Collects function calls from the expressions of non-volatile worksheet cells. Both
            // the sub-expressions and the top-level expressions are included; Union removes
            // duplicates, and only AddInFunction targets are kept.
            var functions = context.Workbook.Sheets.OfType<Worksheet>().Select(ws => ws.Cells.NonVolatileCells).SelectMany(c => c).Where(c => c.Expression != null).Select(c => c.Expression).Select(e => e.GetSubExpressions()).SelectMany(e => e).Union(context.Workbook.Sheets.OfType<Worksheet>().Select(ws => ws.Cells.NonVolatileCells).SelectMany(c => c).Where(c => c.Expression != null).Select(c => c.Expression)).OfType<FunctionInvokeExpression>().Select(f => f.Function).OfType<AddInFunction>();
            
            // Functions whose add-in lives in the same assembly as StandardAddIn.MathFunctions are
            // excluded, so only add-ins from other assemblies get external records.
            var nonStandard = functions.Where(f => f.AddIn.Assembly != typeof (StandardAddIn.MathFunctions).Assembly).Distinct();

            // Groups the distinct functions by their AddIn, so that each add-in gets one SupBook
            // record followed by its names.
            var dict = new Dictionary<AddIn, List<Functions.Function>>();
            foreach (AddInFunction f in nonStandard)
            {
                List<Functions.Function> list;
                if (!dict.ContainsKey(f.AddIn))
                {
                    list = new List<Functions.Function>();
                    dict.Add(f.AddIn,list);
                }
                else
                {
                    list = dict[f.AddIn];
                }
                list.Add(f);
            }
            foreach (KeyValuePair<AddIn, List<Functions.Function>> item in dict)
            {
                // The ExternName index restarts at 0 for each add-in, so indices count within
                // their own SupBook: a second add-in's first function is again 0.
                ushort nameIndex = 0;
                yield return new SupBookRecord(item.Key);
                foreach (Functions.Function function in item.Value)
                {
                    yield return new ExternNameRecord(function, nameIndex++);
                }
                
            }
        }

        /// <summary>
        /// Emits names in three groups: the workbook's defined names, then names used in formulas
        /// but not defined, then one built-in filter name per worksheet AutoFilter range.
        /// </summary>
        private IEnumerable<BiffRecord> Lbl()
        {
            //GetNames:
            foreach (DefinedName definedName in context.Workbook.DefinedNames)
            {
                yield return new LblRecord(context, definedName);
            }
            // Walks every expression node of every worksheet cell formula and gathers the names
            // referenced through NameExpression.
            var names = new HashSet<string>((from c in context.Workbook.Sheets.OfType<Worksheet>().SelectMany(sh => sh.GetCells())
                                             where c.Expression != null
                                             select
                                                 c.Expression).SelectMany(
                                                     ExpressionHelper.GetAllExpressions).OfType<NameExpression>().Select(
                                                         ne => ne.Name).Distinct());
            var existing = new HashSet<string>(from dn in context.Workbook.DefinedNames
                   select dn.Name);
            // Matching uses the default string comparer of HashSet, which is ordinal and
            // case-sensitive. A reference that differs only in case from a defined name therefore
            // still gets its own LblRecord.
            IEnumerable<string> nonExisting = names.Where(ne => !existing.Contains(ne));
            foreach (var nonExistingName in nonExisting)
            {
                yield return new LblRecord(context, nonExistingName);
            }

            foreach (var range in context.Workbook.Sheets.OfType<Worksheet>().Where(sh => sh.AutoFilter != null).Select(ws => ws.AutoFilter.Range))
            {
                yield return LblRecord.CreateAutoFilterRecord(context, range);
            }
        }

        public IEnumerable<XLUnicodeRichExtendedString> GetXlStrings()
        {
            // This first pass only registers every string cell value in SharedStrings. The index
            // that GetIndex returns is discarded.
            foreach (String s in context.Workbook.Sheets.OfType<Worksheet>().Select(ws => ws.Cells.NonVolatileCells).SelectMany(c => c).Where(cell=>cell.Value is String).Select(cell => (String) cell.Value))
            {
                context.Workbook.SharedStrings.GetIndex(s);
                        //These are the strings that are shared
            }
            // Each unique shared item becomes one SST entry. Any item that is not a String throws
            // NotImplementedException.
            foreach (var item in context.Workbook.SharedStrings.GetUniqueItems())
            {
                if (item is String)
                {
                    var s = (String) item;
                    var xs = (XLUnicodeRichExtendedString) s;
                    // The value stored is the table's count before the add, so the first string
                    // gets 0, the second 1, and so on, matching its position in the SST.
                    context.StringTable.Add(xs, context.StringTable.Count);
                    yield return xs;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        private IEnumerable<BiffRecord> SupBook()
        {
                // A self-referencing SupBook is written before the ExternSheet record that the
                // context builds.
                var supbookself = new SupBookRecord();
                supbookself.IsSelfReferencing = true;
                yield return supbookself;
            
            yield return new ExternSheetRecord(context,null);
                        
        }

        
        private IEnumerable<object> Metadata()
        {
            return new object[0];
        }

        /// <summary>
        /// Writes one BoundSheet per worksheet and keeps it in context.SheetToBoundSheet, keyed by
        /// sheet. Sheets that are neither chartsheets nor worksheets throw NotImplementedException.
        /// </summary>
        private IEnumerable<object> BundleSheets()
        {
            foreach (Sheet sheet in context.Workbook.Sheets)
            {
                if (sheet is Chartsheet)
                    continue;
                if (sheet is Worksheet)
                {
                    BoundSheetRecord boundSheét = BoundSheetRecord.FromWorksheet((Worksheet)sheet);
                    context.SheetToBoundSheet[sheet] = boundSheét;
                    yield return boundSheét;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        private IEnumerable<object> Formatting()
        {
            // Fonts and formats are registered in the context before the XF records are produced,
            // since those records are built with the same context.
            yield return Fonts();
            yield return Formats();
            yield return XfAndXfExt();
            yield return Dxfs();
            yield return Styles();
            yield return TableStyles();
            // A Palette record is written only when the style sheet defines indexed colours.
            if (context.Workbook.StyleSheet.IndexedColors.Count > 0)
                yield return new PaletteRecord(context.Workbook.StyleSheet);
        }

        private IEnumerable<BiffRecord> TableStyles()
        {
            var tables =  context.Workbook.Sheets.OfType<Worksheet>().Select(ws => ws.Tables).SelectMany(t=>t).ToList();
            // The table style defaults are written once, and only when at least one worksheet has
            // a table.
            if (tables.Count > 0)
            {
                yield return new TableStylesRecord("TableStyleMedium2","PivotStyleLight16");
            }
            
        }

        /// <summary>
        /// Yields the built-in styles first, each replaced by a user-defined style of the same name
        /// when one exists, and then the remaining user styles. With built-ins Normal and Good and
        /// user styles Normal2 (same name as Normal) and Mine, the output is Normal2, Good, Mine.
        /// Normal2 is not repeated because the substituted style is what goes into builtIn.
        /// </summary>
        private static IEnumerable<CellStyle> GetAllStyles(Workbook workbook)
        {
            var userDefined = new HashSet<CellStyle>(workbook.Styles);
            var builtIn = new HashSet<CellStyle>();
            foreach (var style in workbook.BuiltInStyles)
            {
                var s = userDefined.FirstOrDefault(other => other.SameName(style));
                if (s == null)
                    s = style;
                yield return s;
                builtIn.Add(s);
            }
            foreach (var style in userDefined)
            {
                if (!builtIn.Contains(style))
                    yield return style;
            }
        }

        /// <summary>
        /// Returns false for every name, so Styles writes a record for every style.
        /// </summary>
        private static bool IsSkippedName(string s)
        {
            return false;
        }

        private IEnumerable<BiffRecord> Styles()
        {
            // Style records follow the order of GetAllStyles, with built-ins first.
            foreach (CellStyle style in GetAllStyles(context.Workbook))
            {
                if (IsSkippedName(style.Name))
                    continue;
                BiffStyleRecord styleRecord = BiffStyleRecord.Create(style, context);
                yield return styleRecord;
            }
        }

        private IEnumerable<BiffRecord> Dxfs()
        {
            yield break;
        }

        /// <summary>
        /// Writes the XFs of style records first and then those of cell formatting records. Each
        /// record is added to the context right after its XF is built, in the order the XFs are
        /// yielded. CheckFormattingRecords is called on the workbook before each pass.
        /// </summary>
        private IEnumerable<XFRecord> Xfs()
        {
            context.Workbook.CheckFormattingRecords();
            IEnumerable<FormattingRecord> formattingRecords = GetStyleStyleRecords(context.Workbook);
            foreach (FormattingRecord formattingRecord in formattingRecords)
            {
                var xfRecord = XFRecord.FromFormattingRecord(formattingRecord,context);
                context.AddFormattingRecord(formattingRecord);
                yield return xfRecord;
            }
            context.Workbook.CheckFormattingRecords();
            formattingRecords = GetCellStyleRecords(context.Workbook);
            foreach (var formattingRecord in formattingRecords)
            {
                var xf = XFRecord.FromFormattingRecord(formattingRecord,context);
                context.AddFormattingRecord(formattingRecord);
                yield return xf;
            }
        }

        private IEnumerable<BiffRecord> XfAndXfExt()
        {
            // ToList runs Xfs to completion, so every formatting record is registered and the CRC
            // covers the complete list before anything is yielded. The output order is all XFs,
            // then XFCRC, then the XFExt records of the XFs that have one.
            List<XFRecord> xfRecords = Xfs().ToList();
            IEnumerable<XfExtRecord> extRecords = xfRecords.Select(xf => xf.ExtRecord).Where(r=>r!=null);
            XfcrcRecord xfCrcRecord = new XfcrcRecord(xfRecords);
            foreach (XFRecord xf in xfRecords)
                yield return xf;
            yield return xfCrcRecord;
            foreach (XfExtRecord xfExt in extRecords)
                yield return xfExt;
        }

        private IEnumerable<BiffRecord> Formats()
        {
                // Eight standard number formats are always written first, under fixed ids, with
                // their codes taken from StandardFormats.
                const ushort number = 5;
                const ushort number_red = 6;
                const ushort currency = 7;
                const ushort accounting = 8;

                const ushort long_date = 0x2A;

                const ushort hrs_mins = 0x2E;

                const ushort texts = 0x2C;
                const ushort scientific = 0x2B;
                ushort[] formats = new ushort[]
                                       {number, number_red, currency, accounting, long_date, hrs_mins, texts,scientific};
                foreach (var item in formats)
                {
                    var code =
                        AlroRia.Spreadsheet.StandardFormats.GetFormat(item).Code.Replace("$", "\"$\"");
                    this.context.AddCodeId(code, item);
                    yield return new FormatRecord(code,item);
                }
            // After the standard ones, each distinct format code used by a style or cell
            // formatting record gets an id from EnsureCodeId and its own Format record.
            var allRecords = GetStyleStyleRecords(context.Workbook).Union(GetCellStyleRecords(context.Workbook));
            foreach (string formatCode in allRecords.Select(r=>r.FormatCode).Distinct())
            {
                ushort codeIndex = context.EnsureCodeId(formatCode);
                yield return new FormatRecord(formatCode, codeIndex);
            }
            
        }

        private IEnumerable<BiffRecord> Fonts()
        {
            // Fonts of all formatting records; null fonts are dropped a few lines below.
            var fonts = GetRecords(context.Workbook).Select(record=>record.Font);
            // Fonts of the text runs in cell comments, taken only from comments that have Text.
            var commentFonts = context.Workbook.GetCells().Select(c => c.Comment).Where(c => c != null && c.Text != null).Select(c => c.Text.Runs).SelectMany(r=>r).Select(r=>TxoRuns.GetFont(r));
            List<Internals.Font> tmp = new List<Internals.Font>( context.Workbook.GetCells().Select(c => c.Comment).Where(c => c != null && c.Text != null).Select(c => c.Text.Runs).SelectMany(r=>r).Select(r=>TxoRuns.GetFont(r)));
            foreach (Internals.Font font in tmp)
                System.Diagnostics.Debug.WriteLine(font);
            fonts = fonts.Where(f => f != null);
            // The four base fonts use the theme's minor Latin font, or Arial when the workbook has
            // no theme.
            System.Windows.Media.FontFamily theme = context.Workbook.Theme != null
                                             ? context.Workbook.Theme.FontScheme.MinorFont.Latin
                                             : new System.Windows.Media.FontFamily("Arial");
            var common = new List<Internals.Font>();
            common.Add(new Internals.Font(theme));
            common.Add(new Internals.Font(theme, f => f.FontWeight = System.Windows.FontWeights.Bold));
            common.Add(new Internals.Font(theme, f => f.FontStyle = System.Windows.FontStyles.Italic));
            common.Add(new Internals.Font(theme, f =>
            {
                f.FontWeight = System.Windows.FontWeights.Bold;
                f.FontStyle = System.Windows.FontStyles.Italic;
            }));
            // The base regular, bold, italic and bold-italic fonts come first, then
            // formatting-record fonts, then comment fonts. Union and Distinct keep the first
            // occurrence of each equal font.
            var allFonts = new List<Internals.Font>(common.Union(fonts.Union(commentFonts)).Distinct());
            foreach (Internals.Font font in allFonts)
            {
                // Every font is registered before any FontRecord is created, because FontRecord is
                // built with the context.
                context.AddFont(font);
            }
            foreach (Internals.Font font in allFonts)
            {
                yield return new FontRecord(font,context);
            }
        }

        public IEnumerable<FormattingRecord> GetRecords(Workbook workbook)
        {
            // Cell formatting records come first, then style records, with duplicates removed by
            // equality.
            IEnumerable<FormattingRecord> formattingRecords =
                    GetCellStyleRecords(workbook).Union<FormattingRecord>(GetStyleStyleRecords(workbook)).Distinct();
            return formattingRecords;
        }

        private IEnumerable<FormattingRecord> GetCellStyleRecords(Workbook workbook)
        {
            // The result is the style sheet's own list of style records. The loop below only
            // asserts that each column's formatting record is in that list.
            var styleRecords = new List<FormattingRecord>(workbook.StyleSheet.GetStyleRecords());
            foreach (Worksheet sheet in workbook.Sheets.OfType<Worksheet>())
            {
                foreach (var dimension in sheet.Columns)
                {
                    if (dimension.FormattingRecord!=null)
                        Contract.Assert(styleRecords.Contains(dimension.FormattingRecord));
                }
            }
            return styleRecords;
        }
        public IEnumerable<FormattingRecord> GetStyleStyleRecords(Workbook workbook)
        {
            // The dictionary pass only writes conflicts to debug output when two styles have equal
            // records; it does not change the result.
            var styles = GetAllStyles(workbook).Select(style => style.Record).ToList();
            var recordDict = new Dictionary<FormattingRecord,FormattingRecord>();
            foreach (var styleRecord in styles)
            {
                if (recordDict.ContainsKey(styleRecord))
                {
                    var other = recordDict[styleRecord];
                    Debug.WriteLine("Conflict" + styleRecord.GetHashCode() + " " +
                                    recordDict[styleRecord].GetHashCode());
                }
                else
                {
                    recordDict.Add(styleRecord, styleRecord);
               }
            }
            // Each style's record, in GetAllStyles order, with equal records collapsed to the
            // first one.
            IEnumerable<FormattingRecord> styleStyleRecords = GetAllStyles(workbook).Select(style => style.Record).Distinct().OfType<FormattingRecord>();
            
            return styleStyleRecords;
        }
        private void TestRecords(Workbook workbook)
        {
        }

        private IEnumerable<BiffRecord> Protection()
        {
            // The five protection records are all written using their default constructors.
            yield return new WindowProtectRecord();
            yield return new ProtectRecord();
            yield return new PasswordRecord();
            yield return new Prot4RevRecord();
            yield return new Prot4RevpassRecord();
        }

        private IEnumerable<object> Interface()

        {
            {
                // The interface block is header, MMS, then end, and it is the first content after
                // BOF.
                yield return new InterfaceHdrRecord();
                yield return new MMSRecord();
                yield return new InterfaceEndRecord();
            }
        }
    }
}
