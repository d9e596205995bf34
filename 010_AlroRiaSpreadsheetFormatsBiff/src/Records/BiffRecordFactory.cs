/*
 * Maps each BiffRecordType value to a new instance of the record class that handles it, using one
 * switch in NewRecord. The factory holds no state, so calls are independent. Each call returns a
 * freshly constructed object whose fields keep their defaults until the record's own reading code
 * fills them. Supporting a further record type takes both an enum member and a case here. A type
 * with no case is written to the debug output and raises NotSupportedException. Enum member names
 * and class names often differ, so this switch is where to find which class serves a type.
 */
using System;
using System.Diagnostics;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Static and internal, so it needs no instance and is reachable only from within this
    /// assembly.
    /// </summary>
    internal static class BiffRecordFactory
    {
        public static void Test()
        {
        }

        /// <summary>
        /// Returns a new, empty record for the given type on every call, never a shared or cached
        /// object. For BiffStyleRecord, for instance, the xf index, built-in flag, built-in id,
        /// level and name all stay at their defaults until its ReadContent runs. The caller gets an
        /// object that only knows its type, and nothing about the bytes that follow it.
        /// </summary>
        public static BiffRecord NewRecord(BiffRecordType type)
        {
            // The order of the cases has no effect on which one is chosen, so a new case can go
            // anywhere. C# rejects two case labels with the same constant value, so every value
            // listed here is distinct and each type maps to exactly one class.
            switch (type)
            {
                // Every case returns at once, so no case falls through to the next and nothing
                // after the switch runs for a matched type.
                case BiffRecordType.Format: return new FormatRecord();
                case BiffRecordType.Selection: return new SelectionRecord();
                // The class name drops the 8 that ends the enum member name, so a search by enum
                // name will not find the class.
                case BiffRecordType.BoundSheet8: return new BoundSheetRecord();
                case BiffRecordType.Continue: return new ContinueRecord();
                // Here and in the MergeCells and BoolErr cases just below, the class name is
                // spelled out differently from the enum member: ColumnInfo, MergedCells,
                // BoolOrError.
                case BiffRecordType.ColInfo: return new ColumnInfoRecord();
                case BiffRecordType.Lbl: return new LblRecord();
                case BiffRecordType.Font: return new FontRecord();
                case BiffRecordType.Blank: return new BlankRecord();
                case BiffRecordType.XF: return new XFRecord();
                case BiffRecordType.MergeCells: return new MergedCellsRecord();
                case BiffRecordType.BoolErr: return new BoolOrErrorRecord();
                case BiffRecordType.Formula: return new FormulaRecord();
                case BiffRecordType.SST: return new SstRecord();
                case BiffRecordType.LabelSst: return new LabelSstRecord();
                case BiffRecordType.RK: return new RkRecord();
                case BiffRecordType.Number: return new NumberRecord();
                // The class capitalises RK while the enum member uses Rk. C# names are
                // case-sensitive, so the spelling must match the class exactly as written here.
                case BiffRecordType.MulRk: return new MulRKRecord();
                case BiffRecordType.MulBlank: return new MulBlankRecord();
                case BiffRecordType.EOF: return new EofRecord();
                case BiffRecordType.BOF: return new BofRecord();
                case BiffRecordType.InterfaceHdr: return new InterfaceHdrRecord();
                // The enum member Mms maps to a class spelled with all capitals.
                case BiffRecordType.Mms: return new MMSRecord();
                case BiffRecordType.InterfaceEnd: return new InterfaceEndRecord();
                case BiffRecordType.Row: return new RowRecord();
                case BiffRecordType.ShrFmla: return new SharedFormulaRecord();
                case BiffRecordType.ExternName: return new ExternNameRecord();
                case BiffRecordType.RefreshAll: return new RefreshAllRecord();
                case BiffRecordType.CalcMode: return new CalcModeRecord();
                case BiffRecordType.String: return new StringRecord();
                case BiffRecordType.Window2: return new Window2Record();
                // The capitalisation is swapped relative to the enum in this case and the next:
                // Scl becomes SCLRecord, and ExtSST becomes ExtSstRecord.
                case BiffRecordType.Scl: return new SCLRecord();
                case BiffRecordType.ExtSST: return new ExtSstRecord();
                // Style is served by BiffStyleRecord, whose RecordType property returns
                // BiffRecordType.Style. A record built through this case therefore reports the
                // same type it was created for, and the writer marks it with that type.
                case BiffRecordType.Style: return new BiffStyleRecord();
                case BiffRecordType.Palette: return new PaletteRecord();
                case BiffRecordType.ExternSheet: return new ExternSheetRecord();
                case BiffRecordType.SupBook: return new SupBookRecord();
                case BiffRecordType.Array: return new ArrayRecord();
                case BiffRecordType.Password: return new PasswordRecord();
                // FilePass maps to FilePasswordRecord, and WinProtect a few cases below maps to
                // WindowProtectRecord. Both class names spell out the short enum member.
                case BiffRecordType.FilePass: return new FilePasswordRecord();
                case BiffRecordType.WriteAccess: return new WriteAccessRecord();
                case BiffRecordType.DSF: return new DsfRecord();
                case BiffRecordType.Excel9File: return new Excel9FileRecord();
                case BiffRecordType.RRTabId: return new RrTabIdRecord();
                case BiffRecordType.BuiltInFnGroupCount: return new BuiltInFnGroupCountRecord();
                case BiffRecordType.WinProtect: return new WindowProtectRecord();
                case BiffRecordType.Protect: return new ProtectRecord();
                case BiffRecordType.Window1: return new Window1Record();
                case BiffRecordType.Backup: return new BackupRecord();
                case BiffRecordType.HideObj: return new HideObjRecord();
                case BiffRecordType.Date1904: return new Date1904Record();
                case BiffRecordType.CalcPrecision: return new CalcPrecisionRecord();
                case BiffRecordType.BookBool: return new BookBoolRecord();
                case BiffRecordType.CodePage: return new CodePageRecord();
                case BiffRecordType.CodeName: return new CodeNameRecord();
                case BiffRecordType.Prot4Rev: return new Prot4RevRecord();
                // This block holds several casing differences between enum and class: Prot4RevPass
                // and Prot4RevpassRecord, XFCRC and XfcrcRecord, UsesELFs and UseselfsRecord,
                // MTRSettings and MtrSettingsRecord, ForceFullCalculation and
                // ForcefullCalculationRecord.
                case BiffRecordType.Prot4RevPass: return new Prot4RevpassRecord();
                case BiffRecordType.XFCRC: return new XfcrcRecord();
                case BiffRecordType.XFExt: return new XfExtRecord();
                case BiffRecordType.StyleExt: return new StyleExtRecord();
                case BiffRecordType.TableStyle: return new TableStyleRecord();
                case BiffRecordType.TableStyleElement: return new TableStyleElementRecord();
                case BiffRecordType.TableStyles: return new TableStylesRecord();
                case BiffRecordType.UsesELFs: return new UseselfsRecord();
                case BiffRecordType.MTRSettings: return new MtrSettingsRecord();
                case BiffRecordType.ForceFullCalculation: return new ForcefullCalculationRecord();
                case BiffRecordType.Country: return new CountryRecord();
                case BiffRecordType.Guts: return new GutsRecord();
                case BiffRecordType.Index: return new IndexRecord();
                case BiffRecordType.BookExt: return new BookExtRecord();
                case BiffRecordType.Theme: return new ThemeRecord();
                case BiffRecordType.CompressPictures: return new CompressPicturesRecord();
                case BiffRecordType.CalcCount: return new CalcCountRecord();
                case BiffRecordType.CalcRefMode: return new CalcRefModeRecord();
                case BiffRecordType.CalcIter: return new CalcIterRecord();
                case BiffRecordType.CalcDelta: return new CalcDeltaRecord();
                case BiffRecordType.CalcSaveRecalc: return new CalcSaveRecalcRecord();
                case BiffRecordType.GridSet: return new GridSetRecord();
                case BiffRecordType.WsBool: return new WsBoolRecord();
                case BiffRecordType.Header: return new HeaderRecord();
                case BiffRecordType.Footer: return new FooterRecord();
                case BiffRecordType.HCenter: return new HCenterRecord();
                case BiffRecordType.VCenter: return new VCenterRecord();
                case BiffRecordType.LeftMargin: return new LeftMarginRecord();
                case BiffRecordType.RightMargin: return new RightMarginRecord();
                case BiffRecordType.BottomMargin: return new BottomMarginRecord();
                case BiffRecordType.DBCell: return new DbCellRecord();
                case BiffRecordType.TopMargin: return new TopMarginRecord();
                case BiffRecordType.Dimensions: return new DimensionsRecord();
                case BiffRecordType.FeatHdr: return new FeatHdrRecord();
                // PLV is served by Plv12Record, and Plv2 on the next line by PlvRecord. The digits
                // in the enum names and the class names do not line up, so a change to either
                // class must keep this pairing.
                case BiffRecordType.PLV: return new Plv12Record();
                case BiffRecordType.Plv2: return new PlvRecord();
                case BiffRecordType.DefColWidth: return new DefColWidthRecord();
                case BiffRecordType.HeaderFooter: return new HeaderFooterRecord();
                case BiffRecordType.Setup: return new SetupRecord();
                case BiffRecordType.DefaultRowHeight: return new DefaultRowHeightRecord();
                case BiffRecordType.PrintGrid: return new PrintGridRecord();
                case BiffRecordType.PrintRowCol: return new PrintRowColRecord();
                case BiffRecordType.Compat12: return new Compat12Record();
                case BiffRecordType.RecalcId: return new RecalcIdRecord();
                case BiffRecordType.ObProj: return new ObProjRecord();
                case BiffRecordType.ObNoMacros: return new ObNoMacrosRecord();
                // GUIDTypeLib maps to GuidTypeLibRecord, with the capitals reduced in the class
                // name.
                case BiffRecordType.GUIDTypeLib: return new GuidTypeLibRecord();
                case BiffRecordType.Pls: return new PlsRecord();
                case BiffRecordType.DxGCol: return new DxGColRecord();
                case BiffRecordType.MsoDrawingGroup: return new MsoDrawingGroupRecord();
                case BiffRecordType.MsoDrawing: return new MsoDrawingRecord();
                case BiffRecordType.Sort: return new SortRecord();
                case BiffRecordType.FilterMode: return new FilterModeRecord();
                case BiffRecordType.AutoFilter: return new AutoFilterRecord();
                case BiffRecordType.AutoFilterInfo: return new AutoFilterInfoRecord();
                case BiffRecordType.Obj: return new ObjRecord();
                case BiffRecordType.Pane: return new PaneRecord();
                case BiffRecordType.Dv: return new DvRecord();
                case BiffRecordType.Feat: return new FeatRecord();
                case BiffRecordType.FnGrp12: return new FnGrp12Record();
                case BiffRecordType.Label: return new LabelRecord();
                case BiffRecordType.List12: return new List12Record();
                case BiffRecordType.MsoDrawingSelection: return new MsoDrawingSelectionRecord();
                case BiffRecordType.Note: return new NoteRecord();
                case BiffRecordType.ObjProtect: return new ObjProtectRecord();
                case BiffRecordType.Qsi: return new QsiRecord();
                case BiffRecordType.Qsif: return new QsifRecord();
                case BiffRecordType.Qsir: return new QsirRecord();
                case BiffRecordType.SheetExt: return new SheetExtRecord();
                case BiffRecordType.Sxvd: return new SxvdRecord();
                case BiffRecordType.SXVDEx: return new SXVDExRecord();
                case BiffRecordType.SXVDTEx: return new SXVDTExRecord();
                case BiffRecordType.SXVI: return new SXVIRecord();
                case BiffRecordType.SxView: return new SxViewRecord();
                case BiffRecordType.SXViewEx: return new SXViewExRecord();
                case BiffRecordType.Table: return new TableRecord();
                case BiffRecordType.Template: return new TemplateRecord();
                case BiffRecordType.Uncalced: return new UncalcedRecord();
                case BiffRecordType.BCUsrs: return new BCUsrsRecord();
                case BiffRecordType.BigName: return new BigNameRecord();
                case BiffRecordType.BkHim: return new BkHimRecord();
                case BiffRecordType.BopPopCustom: return new BopPopCustomRecord();
                case BiffRecordType.CatLab: return new CatLabRecord();
                case BiffRecordType.CbUsr: return new CbUsrRecord();
                case BiffRecordType.ChartFrtInfo: return new ChartFrtInfoRecord();
                case BiffRecordType.ClrtClient: return new ClrtClientRecord();
                case BiffRecordType.ContinueBigName: return new ContinueBigNameRecord();
                case BiffRecordType.CrtLayout12: return new CrtLayout12Record();
                case BiffRecordType.CrtLayout12A: return new CrtLayout12ARecord();
                case BiffRecordType.CrtLink: return new CrtLinkRecord();
                case BiffRecordType.CrtMlFrt: return new CrtMlFrtRecord();
                case BiffRecordType.CrtMlFrtContinue: return new CrtMlFrtContinueRecord();
                case BiffRecordType.CUsr: return new CUsrRecord();
                case BiffRecordType.Dat: return new DatRecord();
                case BiffRecordType.EndBlock: return new EndBlockRecord();
                case BiffRecordType.EndObject: return new EndObjectRecord();
                case BiffRecordType.EntExU2: return new EntExU2Record();
                case BiffRecordType.Fbi: return new FbiRecord();
                case BiffRecordType.Fbi2: return new Fbi2Record();
                case BiffRecordType.FileLock: return new FileLockRecord();
                case BiffRecordType.FrtFontList: return new FrtFontListRecord();
                case BiffRecordType.FrtWrapper: return new FrtWrapperRecord();
                case BiffRecordType.Intl: return new IntlRecord();
                case BiffRecordType.LegendException: return new LegendExceptionRecord();
                case BiffRecordType.Lel: return new LelRecord();
                case BiffRecordType.LRng: return new LRngRecord();
                case BiffRecordType.PhoneticInfo: return new PhoneticInfoRecord();
                case BiffRecordType.PivotChartBits: return new PivotChartBitsRecord();
                case BiffRecordType.PrintSize: return new PrintSizeRecord();
                case BiffRecordType.RichTextStream: return new RichTextStreamRecord();
                case BiffRecordType.RRAutoFmt: return new RRAutoFmtRecord();
                case BiffRecordType.RRDChgCell: return new RRDChgCellRecord();
                case BiffRecordType.RRDConflict: return new RRDConflictRecord();
                case BiffRecordType.RRDDefName: return new RRDDefNameRecord();
                case BiffRecordType.RRDHead: return new RRDHeadRecord();
                case BiffRecordType.RRDInfo: return new RRDInfoRecord();
                case BiffRecordType.RRDInsDel: return new RRDInsDelRecord();
                case BiffRecordType.RRDInsDelBegin: return new RRDInsDelBeginRecord();
                case BiffRecordType.RRDInsDelEnd: return new RRDInsDelEndRecord();
                case BiffRecordType.RRDMove: return new RRDMoveRecord();
                case BiffRecordType.RRDMoveBegin: return new RRDMoveBeginRecord();
                case BiffRecordType.RRDMoveEnd: return new RRDMoveEndRecord();
                case BiffRecordType.RRDRenSheet: return new RRDRenSheetRecord();
                case BiffRecordType.RRDRstEtxp: return new RRDRstEtxpRecord();
                case BiffRecordType.RRDTQSIF: return new RRDTQSIFRecord();
                case BiffRecordType.RRDUserView: return new RRDUserViewRecord();
                case BiffRecordType.RRFormat: return new RRFormatRecord();
                case BiffRecordType.RRInsertSh: return new RRInsertShRecord();
                case BiffRecordType.RRSort: return new RRSortRecord();
                case BiffRecordType.SeriesList: return new SeriesListRecord();
                case BiffRecordType.ShapePropsStream: return new ShapePropsStreamRecord();
                case BiffRecordType.StartBlock: return new StartBlockRecord();
                case BiffRecordType.StartObject: return new StartObjectRecord();
                case BiffRecordType.SxBool: return new SxBoolRecord();
                case BiffRecordType.SXDBB: return new SXDBBRecord();
                case BiffRecordType.SXDtr: return new SXDtrRecord();
                case BiffRecordType.SxErr: return new SxErrRecord();
                case BiffRecordType.SXFDB: return new SXFDBRecord();
                case BiffRecordType.SXInt: return new SXIntRecord();
                case BiffRecordType.SxIsxoper: return new SxIsxoperRecord();
                case BiffRecordType.SxNil: return new SxNilRecord();
                case BiffRecordType.SXNum: return new SXNumRecord();
                case BiffRecordType.SXRng: return new SXRngRecord();
                case BiffRecordType.Sync: return new SyncRecord();
                case BiffRecordType.TextPropsStream: return new TextPropsStreamRecord();
                case BiffRecordType.UsrChk: return new UsrChkRecord();
                case BiffRecordType.UsrExcl: return new UsrExclRecord();
                case BiffRecordType.UsrInfo: return new UsrInfoRecord();
                // In most cases from here to ValueRange, the class name is the enum member with a
                // Chart prefix added. LineFormat, AxisParent and GelFrame keep the plain name.
                // Some classes are named differently altogether: SIIndex becomes
                // SeriesIndexRecord, AxesUsed becomes ChartUsedAxesSetsRecord, and FontX becomes
                // ChartFontRecord.
                case BiffRecordType.Bar: return new ChartBarRecord();
                case BiffRecordType.Line: return new ChartLineRecord();
                case BiffRecordType.LineFormat: return new LineFormatRecord();
                case BiffRecordType.SIIndex: return new SeriesIndexRecord();
                case BiffRecordType.AxesUsed: return new ChartUsedAxesSetsRecord();
                case BiffRecordType.Units: return new ChartUnitsRecord();
                // Chart3DBarShape is served by a class whose name describes a data format rather
                // than a bar shape. Find it by this enum member, not by the class name.
                case BiffRecordType.Chart3DBarShape: return new Chart3DDataFormatRecord();
                case BiffRecordType.Area: return new ChartAreaRecord();
                case BiffRecordType.AreaFormat: return new ChartAreaFormatRecord();
                case BiffRecordType.AttachedLabel: return new ChartAttachedLabelRecord();
                case BiffRecordType.AxisParent: return new AxisParentRecord();
                case BiffRecordType.Axis: return new ChartAxisRecord();
                case BiffRecordType.AxisLine: return new ChartAxisLineRecord();
                case BiffRecordType.Begin: return new ChartBeginRecord();
                case BiffRecordType.Chart: return new ChartChartRecord();
                case BiffRecordType.Chart3d: return new ChartChart3DRecord();
                case BiffRecordType.DataFormat: return new ChartDataFormatRecord();
                case BiffRecordType.DefaultText: return new ChartDefaultTextRecord();
                case BiffRecordType.DropBar: return new ChartDropBarRecord();
                case BiffRecordType.End: return new ChartEndRecord();
                case BiffRecordType.GelFrame: return new GelFrameRecord();
                case BiffRecordType.FontX: return new ChartFontRecord();
                case BiffRecordType.ChartFormat: return new ChartFormatRecord();
                // AlRuns maps to ChartFormatRunsRecord and Pos maps to ChartFramePosRecord, two
                // lines below. The enum member name alone does not lead to these classes.
                case BiffRecordType.AlRuns: return new ChartFormatRunsRecord();
                case BiffRecordType.Frame: return new ChartFrameRecord();
                case BiffRecordType.Pos: return new ChartFramePosRecord();
                case BiffRecordType.Legend: return new ChartLegendRecord();
                case BiffRecordType.MarkerFormat: return new ChartMarkerFormatRecord();
                case BiffRecordType.ObjectLink: return new ChartObjectLinkRecord();
                case BiffRecordType.Pie: return new ChartPieRecord();
                case BiffRecordType.PieFormat: return new ChartPieFormatRecord();
                case BiffRecordType.PlotGrowth: return new ChartPlotGrowthRecord();
                case BiffRecordType.RadarArea: return new ChartRadarAreaRecord();
                // RadarArea and Radar map to ChartRadarAreaRecord and ChartRadarLineRecord, so the
                // plain Radar member ends up with the Line class.
                case BiffRecordType.Radar: return new ChartRadarLineRecord();
                case BiffRecordType.Scatter: return new ChartScatterRecord();
                case BiffRecordType.Text: return new ChartTextRecord();
                case BiffRecordType.Tick: return new ChartTickRecord();
                case BiffRecordType.ValueRange: return new ChartValueRangeRecord();
                // From here on, class names mostly repeat the enum member with Record appended.
                case BiffRecordType.AutoFilter12: return new AutoFilter12Record();
                case BiffRecordType.AxcExt: return new AxcExtRecord();
                case BiffRecordType.BopPop: return new BopPopRecord();
                case BiffRecordType.BRAI: return new BRAIRecord();
                case BiffRecordType.CatSerRange: return new CatSerRangeRecord();
                case BiffRecordType.CellWatch: return new CellWatchRecord();
                case BiffRecordType.CF: return new CFRecord();
                case BiffRecordType.CF12: return new CF12Record();
                case BiffRecordType.CFEx: return new CFExRecord();
                case BiffRecordType.CondFmt: return new CondFmtRecord();
                case BiffRecordType.CondFmt12: return new CondFmt12Record();
                case BiffRecordType.ContinueFrt: return new ContinueFrtRecord();
                case BiffRecordType.ContinueFrt11: return new ContinueFrt11Record();
                case BiffRecordType.ContinueFrt12: return new ContinueFrt12Record();
                case BiffRecordType.CrErr: return new CrErrRecord();
                case BiffRecordType.CRN: return new CRNRecord();
                case BiffRecordType.CrtLine: return new CrtLineRecord();
                case BiffRecordType.DataLabExt: return new DataLabExtRecord();
                case BiffRecordType.DataLabExtContents: return new DataLabExtContentsRecord();
                case BiffRecordType.DbOrParamQry: return new DbOrParamQryRecord();
                case BiffRecordType.DBQueryExt: return new DBQueryExtRecord();
                case BiffRecordType.DCon: return new DConRecord();
                case BiffRecordType.DConBin: return new DConBinRecord();
                case BiffRecordType.DConn: return new DConnRecord();
                case BiffRecordType.DConName: return new DConNameRecord();
                case BiffRecordType.DConRef: return new DConRefRecord();
                case BiffRecordType.DocRoute: return new DocRouteRecord();
                case BiffRecordType.DropDownObjIds: return new DropDownObjIdsRecord();
                case BiffRecordType.DVal: return new DValRecord();
                case BiffRecordType.DXF: return new DXFRecord();
                case BiffRecordType.ExtString: return new ExtStringRecord();
                case BiffRecordType.FeatHdr11: return new FeatHdr11Record();
                case BiffRecordType.Feature11: return new Feature11Record();
                case BiffRecordType.Feature12: return new Feature12Record();
                case BiffRecordType.FileSharing: return new FileSharingRecord();
                case BiffRecordType.FnGroupName: return new FnGroupNameRecord();
                case BiffRecordType.HFPicture: return new HFPictureRecord();
                case BiffRecordType.HLink: return new HLinkRecord();
                case BiffRecordType.HLinkTooltip: return new HLinkTooltipRecord();
                case BiffRecordType.HorizontalPageBreaks: return new HorizontalPageBreaksRecord();
                // Record is appended even though the enum member already ends in Record, which
                // gives IFmtRecordRecord.
                case BiffRecordType.IFmtRecord: return new IFmtRecordRecord();
                case BiffRecordType.LPr: return new LPrRecord();
                case BiffRecordType.MDB: return new MDBRecord();
                case BiffRecordType.MDTInfo: return new MDTInfoRecord();
                case BiffRecordType.MDXKPI: return new MDXKPIRecord();
                case BiffRecordType.MDXProp: return new MDXPropRecord();
                case BiffRecordType.MDXSet: return new MDXSetRecord();
                case BiffRecordType.MDXStr: return new MDXStrRecord();
                case BiffRecordType.MDXTuple: return new MDXTupleRecord();
                case BiffRecordType.NameCmt: return new NameCmtRecord();
                case BiffRecordType.NameFnGrp12: return new NameFnGrp12Record();
                case BiffRecordType.NamePublish: return new NamePublishRecord();
                case BiffRecordType.OleDbConn: return new OleDbConnRecord();
                case BiffRecordType.OleObjectSize: return new OleObjectSizeRecord();
                case BiffRecordType.PicF: return new PicFRecord();
                case BiffRecordType.PlotArea: return new PlotAreaRecord();
                case BiffRecordType.QsiSXTag: return new QsiSXTagRecord();
                case BiffRecordType.RealTimeData: return new RealTimeDataRecord();
                case BiffRecordType.RecipName: return new RecipNameRecord();
                case BiffRecordType.SBaseRef: return new SBaseRefRecord();
                case BiffRecordType.SCENARIO: return new SCENARIORecord();
                case BiffRecordType.ScenarioProtect: return new ScenarioProtectRecord();
                case BiffRecordType.ScenMan: return new ScenManRecord();
                case BiffRecordType.SerAuxErrBar: return new SerAuxErrBarRecord();
                case BiffRecordType.SerAuxTrend: return new SerAuxTrendRecord();
                case BiffRecordType.SerFmt: return new SerFmtRecord();
                case BiffRecordType.Series: return new SeriesRecord();
                case BiffRecordType.SeriesText: return new SeriesTextRecord();
                case BiffRecordType.SerParent: return new SerParentRecord();
                case BiffRecordType.SerToCrt: return new SerToCrtRecord();
                case BiffRecordType.ShtProps: return new ShtPropsRecord();
                case BiffRecordType.SortData: return new SortDataRecord();
                case BiffRecordType.Surf: return new SurfRecord();
                case BiffRecordType.SXAddl: return new SXAddlRecord();
                case BiffRecordType.SXDB: return new SXDBRecord();
                case BiffRecordType.SXDBEx: return new SXDBExRecord();
                case BiffRecordType.SXDI: return new SXDIRecord();
                case BiffRecordType.SxDXF: return new SxDXFRecord();
                case BiffRecordType.SXEx: return new SXExRecord();
                case BiffRecordType.SXFDBType: return new SXFDBTypeRecord();
                case BiffRecordType.SxFilt: return new SxFiltRecord();
                case BiffRecordType.SxFmla: return new SxFmlaRecord();
                case BiffRecordType.SxFormat: return new SxFormatRecord();
                case BiffRecordType.SXFormula: return new SXFormulaRecord();
                case BiffRecordType.SxItm: return new SxItmRecord();
                case BiffRecordType.SxIvd: return new SxIvdRecord();
                case BiffRecordType.SXLI: return new SXLIRecord();
                case BiffRecordType.SxName: return new SxNameRecord();
                case BiffRecordType.SXPair: return new SXPairRecord();
                case BiffRecordType.SXPI: return new SXPIRecord();
                case BiffRecordType.SXPIEx: return new SXPIExRecord();
                case BiffRecordType.SxRule: return new SxRuleRecord();
                case BiffRecordType.SxSelect: return new SxSelectRecord();
                // SXStreamID maps to SxStreamIdRecord, with different casing on both ends of the
                // name.
                case BiffRecordType.SXStreamID: return new SxStreamIdRecord();
                case BiffRecordType.SXString: return new SXStringRecord();
                case BiffRecordType.SXTbl: return new SXTblRecord();
                case BiffRecordType.SxTbpg: return new SxTbpgRecord();
                case BiffRecordType.SXTBRGIITM: return new SXTBRGIITMRecord();
                case BiffRecordType.SXTH: return new SXTHRecord();
                case BiffRecordType.SXViewEx9: return new SXViewEx9Record();
                case BiffRecordType.SXViewLink: return new SXViewLinkRecord();
                case BiffRecordType.SXVS: return new SXVSRecord();
                case BiffRecordType.TxO: return new TxORecord();
                case BiffRecordType.TxtQry: return new TxtQryRecord();
                case BiffRecordType.UserBView: return new UserBViewRecord();
                case BiffRecordType.UserSViewBegin: return new UserSViewBeginRecord();
                case BiffRecordType.UserSViewEnd: return new UserSViewEndRecord();
                case BiffRecordType.VerticalPageBreaks: return new VerticalPageBreaksRecord();
                case BiffRecordType.WebPub: return new WebPubRecord();
                case BiffRecordType.WOpt: return new WOptRecord();
                case BiffRecordType.WriteProtect: return new WriteProtectRecord();
                case BiffRecordType.XCT: return new XCTRecord();
                case BiffRecordType.YMult: return new YMultRecord();
                // This is a raw numeric value with no named enum member used for it here. Because
                // duplicate case constants do not compile, no other member listed in this switch
                // has the value 52. If this case were removed, the default message would print 34,
                // the hexadecimal form of 52.
                case (BiffRecordType)52: return new Record52();
                default:
                    // String concatenation calls the enum's ToString, which prints the member name
                    // if one exists and the decimal number otherwise. The {0:X} format prints the
                    // underlying value in hexadecimal. An undefined value of 300, for example,
                    // logs "PROBLEM WITH 300 12C". Debug.WriteLine is compiled only when DEBUG is
                    // defined, so release builds only throw.
                    Debug.WriteLine("PROBLEM WITH " + type + " " + string.Format("{0:X}", type));
                    throw new NotSupportedException();
            }
        }
    }
}
