namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Record type codes. Each is the 16-bit type that starts a record header, so no two members
    /// may share a value. The chart records sit in the 0x1000 range.
    /// </summary>
    internal enum BiffRecordType : ushort
    {
        /// <summary>
        /// Record 52 (0x0034), which the specification does not name
        /// </summary>
        Unknown52 = 0x0034,
        /// <summary>
        /// Formula
        /// </summary>
        Formula = 0x0006,
        /// <summary>
        /// End of file
        /// </summary>
        EOF = 0x000A,
        /// <summary>
        /// Count of iterations
        /// </summary>
        CalcCount = 0x000C,
        /// <summary>
        /// Calculation mode
        /// </summary>
        CalcMode = 0x000D,
        /// <summary>
        /// Precision setting
        /// </summary>
        CalcPrecision = 0x000E,
        /// <summary>
        /// R1C1 mode
        /// </summary>
        CalcRefMode = 0x000F,
        /// <summary>
        /// Convergence 
        /// </summary>
        CalcDelta = 0x0010,
        /// <summary>
        /// Iteration mode
        /// </summary>
        CalcIter = 0x0011,
        /// <summary>
        /// Locks sheet for editing
        /// </summary>
        Protect = 0x0012,
        /// <summary>
        /// Sheet protection pw
        /// </summary>
        Password = 0x0013,
        /// <summary>
        /// Print header
        /// </summary>
        Header = 0x0014,
        /// <summary>
        /// Print footer
        /// </summary>
        Footer = 0x0015,
        /// <summary>
        /// Holds external sheet references that formulas index into.
        /// </summary>
        ExternSheet = 0x0017,
        /// <summary>
        /// Name definition
        /// </summary>
        Lbl = 0x0018,
        /// <summary>
        /// Special options
        /// </summary>
        WinProtect = 0x0019,
        /// <summary>
        /// Specifies the column positions of each page break
        /// </summary>
        VerticalPageBreaks = 0x001A,
        /// <summary>
        /// Specifies the row positions of each page break
        /// </summary>
        HorizontalPageBreaks = 0x001B,
        /// <summary>
        /// Comment associated with a cell
        /// </summary>
        Note = 0x001C,
        /// <summary>
        /// Indicates selected cells
        /// </summary>
        Selection = 0x001D,
        /// <summary>
        /// 1904 date system
        /// </summary>
        Date1904 = 0x0022,
        /// <summary>
        /// Seems to be used as an index to the SUPBOOK
        /// </summary>
        ExternName = 0x0023,
        /// <summary>
        /// Left Margin
        /// </summary>
        LeftMargin = 0x0026,
        /// <summary>
        /// Right Margin
        /// </summary>
        RightMargin = 0x0027,
        /// <summary>
        /// Top Margin
        /// </summary>
        TopMargin = 0x0028,
        /// <summary>
        /// Bottom Margin
        /// </summary>
        BottomMargin = 0x0029,
        /// <summary>
        /// Print row/col
        /// </summary>
        PrintRowCol = 0x002A,
        /// <summary>
        /// Print grid
        /// </summary>
        PrintGrid = 0x002B,
        /// <summary>
        /// Its presence means the rest of the stream is encrypted.
        /// </summary>
        FilePass = 0x002F,
        /// <summary>
        /// Font
        /// </summary>
        Font = 0x0031,
        /// <summary>
        /// Paper size
        /// </summary>
        PrintSize = 0x0033,
        /// <summary>
        /// Continues the preceeding record into another.
        /// </summary>
        Continue = 0x003C,
        /// <summary>
        /// Window1
        /// </summary>
        Window1 = 0x003D,
        /// <summary>
        /// Save with backup
        /// </summary>
        Backup = 0x0040,
        /// <summary>
        /// Split and frozen pane position.
        /// </summary>
        Pane = 0x0041,
        /// <summary>
        /// Code page
        /// </summary>
        CodePage = 0x0042,
        /// <summary>
        /// Printer settings block.
        /// </summary>
        Pls = 0x004D,
        /// <summary>
        /// Specifies information about a range of source data permitted for a consolidation
        /// </summary>
        DCon = 0x0050,
        /// <summary>
        /// Specifies information about a source range of external data of sheet consolidation
        /// </summary>
        DConRef = 0x0051,
        /// <summary>
        /// Specifies information about a defined name of source data of sheet consolidation
        /// </summary>
        DConName = 0x0052,
        /// <summary>
        /// Default cell width
        /// </summary>
        DefColWidth = 0x0055,
        /// <summary>
        /// Specifies the count of supporting records for cached data items
        /// </summary>
        XCT = 0x0059,
        /// <summary>
        /// Specifies a cell value in the external worksheet
        /// </summary>
        CRN = 0x005A,
        /// <summary>
        /// Write reservation settings.
        /// </summary>
        FileSharing = 0x005B,
        WriteAccess = 0x005C,
        /// <summary>
        /// Describes an embedded object
        /// </summary>
        Obj = 0x005D,
        /// <summary>
        /// Cells do not recalculate
        /// </summary>
        Uncalced = 0x005E,
        /// <summary>
        /// Recompute all
        /// </summary>
        CalcSaveRecalc = 0x005F,
        /// <summary>
        /// Book is a TEMPLATE
        /// </summary>
        Template = 0x0060,
        /// <summary>
        /// International info
        /// </summary>
        Intl = 0x0061,
        /// <summary>
        /// Embedded object has print protection
        /// </summary>
        ObjProtect = 0x0063,
        /// <summary>
        /// Column formatting information
        /// </summary>
        ColInfo = 0x007D,
        /// <summary>
        /// Row and column gutter sizes
        /// </summary>
        Guts = 0x0080,
        /// <summary>
        /// Additional workspace information
        /// </summary>
        WsBool = 0x0081,
        /// <summary>
        /// Gridlines flag
        /// </summary>
        GridSet = 0x0082,
        /// <summary>
        /// Center sheet horizontally
        /// </summary>
        HCenter = 0x0083,
        /// <summary>
        /// Center sheet vertically
        /// </summary>
        VCenter = 0x0084,
        /// <summary>
        /// Sheet record
        /// </summary>
        BoundSheet8 = 0x0085,
        /// <summary>
        /// Workbook is write-protected
        /// </summary>
        WriteProtect = 0x0086,
        /// <summary>
        /// Hidden-object display mode and sort settings follow.
        /// </summary>
        Country = 0x008C,
        HideObj = 0x008D,
        Sort = 0x0090,
        Palette = 0x0092,
        Sync = 0x0097,
        LPr = 0x0098,
        DxGCol = 0x0099,
        FnGroupName = 0x009A,
        FilterMode = 0x009B,
        BuiltInFnGroupCount = 0x009C,
        AutoFilterInfo = 0x009D,
        AutoFilter = 0x009E,
        /// <summary>
        /// Window zoom magnification
        /// </summary>
        Scl = 0x00A0,
        /// <summary>
        /// Page setup
        /// </summary>
        Setup = 0x00A1,
        ScenMan = 0x00AE,
        SCENARIO = 0x00AF,
        /// <summary>
        /// Pivot Table and Chart Extensions
        /// </summary>
        SxView = 0x00B0,
        /// <summary>
        /// View Fields
        /// </summary>
        Sxvd = 0x00B1,
        /// <summary>
        /// View Item
        /// </summary>
        SXVI = 0x00B2,
        /// <summary>
        /// Selected Row Level Items
        /// </summary>
        SxIvd = 0x00B4,
        /// <summary>
        /// Row/Column Line Item Array
        /// </summary>
        SXLI = 0x00B5,
        /// <summary>
        /// SXPIs
        /// </summary>
        SXPI = 0x00B6,
        DocRoute = 0x00B8,
        RecipName = 0x00B9,
        /// <summary>
        /// Multiple RK records
        /// </summary>
        MulRk = 0x00BD,
        /// <summary>
        /// Multiple attrib records
        /// </summary>
        MulBlank = 0x00BE,
        /// <summary>
        /// Reserved for menu settings.
        /// </summary>
        Mms = 0x00C1,
        /// <summary>
        /// Consolidation Data Item
        /// </summary>
        SXDI = 0x00C5,
        /// <summary>
        /// Pivot Table Data
        /// </summary>
        SXDB = 0x00C6,
        /// <summary>
        /// Field in PivotTable Cache
        /// </summary>
        SXFDB = 0x00C7,
        /// <summary>
        /// Shared Items
        /// </summary>
        SXDBB = 0x00C8,
        /// <summary>
        /// Flt
        /// </summary>
        SXNum = 0x00C9,
        /// <summary>
        /// Flt
        /// </summary>
        SxBool = 0x00CA,
        /// <summary>
        /// Flt
        /// </summary>
        SxErr = 0x00CB,
        /// <summary>
        /// Flt
        /// </summary>
        SXInt = 0x00CC,
        /// <summary>
        /// Flt
        /// </summary>
        SXString = 0x00CD,
        /// <summary>
        /// Flt
        /// </summary>
        SXDtr = 0x00CE,
        SxNil = 0x00CF,
        SXTbl = 0x00D0,
        SXTBRGIITM = 0x00D1,
        /// <summary>
        /// Page Item(Table)
        /// </summary>
        SxTbpg = 0x00D2,
        ObProj = 0x00D3,
        /// <summary>
        /// PivotTable and PivotChart
        /// </summary>
        SXStreamID = 0x00D5,
        /// <summary>
        /// Offset to the first cell of partof records of a row in a worksheet
        /// </summary>
        DBCell = 0x00D7,
        SXRng = 0x00D8,
        SxIsxoper = 0x00D9,
        BookBool = 0x00DA,
        /// <summary>
        /// Database Query(obsolete)
        /// </summary>
        DbOrParamQry = 0x00DC,
        ScenarioProtect = 0x00DD,
        OleObjectSize = 0x00DE,
        /// <summary>
        /// Extended Format
        /// </summary>
        XF = 0x00E0,
        InterfaceHdr = 0x00E1,
        InterfaceEnd = 0x00E2,
        /// <summary>
        /// View Source(obsolete)
        /// </summary>
        SXVS = 0x00E3,
        MergeCells = 0x00E5,
        /// <summary>
        /// Bitmap(obsolete)
        /// </summary>
        BkHim = 0x00E9,
        /// <summary>
        /// Drawing data; large data continues in Continue records.
        /// </summary>
        MsoDrawingGroup = 0x00EB,
        MsoDrawing = 0x00EC,
        MsoDrawingSelection = 0x00ED,
        /// <summary>
        /// Phonetic Text
        /// </summary>
        PhoneticInfo = 0x00EF,
        SxRule = 0x00F0,
        SXEx = 0x00F1,
        SxFilt = 0x00F2,
        /// <summary>
        /// Pivot Table Formatting
        /// </summary>
        SxDXF = 0x00F4,
        /// <summary>
        /// Parameters for Row and/or Column
        /// </summary>
        SxItm = 0x00F5,
        /// <summary>
        /// PTQSD?
        /// </summary>
        SxName = 0x00F6,
        /// <summary>
        /// PageItem
        /// </summary>
        SxSelect = 0x00F7,
        /// <summary>
        /// PageItem
        /// </summary>
        SXPair = 0x00F8,
        /// <summary>
        /// PCDCalcItem
        /// </summary>
        SxFmla = 0x00F9,
        SxFormat = 0x00FB,
        /// <summary>
        /// String Table
        /// </summary>
        SST = 0x00FC,
        /// <summary>
        /// Cell Value, String Constant/SST
        /// </summary>
        LabelSst = 0x00FD,
        /// <summary>
        /// SST Extended Information
        /// </summary>
        ExtSST = 0x00FF,
        /// <summary>
        /// Pivot Table and Chart Extended Data
        /// </summary>
        SXVDEx = 0x0100,
        /// <summary>
        /// Named Formula
        /// </summary>
        SXFormula = 0x0103,
        /// <summary>
        /// Runs of revision records for change tracking.
        /// </summary>
        SXDBEx = 0x0122,
        RRDInsDel = 0x0137,
        RRDHead = 0x0138,
        RRDChgCell = 0x013B,
        RRTabId = 0x013D,
        RRDRenSheet = 0x013E,
        RRSort = 0x013F,
        RRDMove = 0x0140,
        RRFormat = 0x014A,
        RRAutoFmt = 0x014B,
        RRInsertSh = 0x014D,
        RRDMoveBegin = 0x014E,
        RRDMoveEnd = 0x014F,
        RRDInsDelBegin = 0x0150,
        RRDInsDelEnd = 0x0151,
        /// <summary>
        /// Change Tracking resolution of conflict
        /// </summary>
        RRDConflict = 0x0152,
        RRDDefName = 0x0153,
        RRDRstEtxp = 0x0154,
        /// <summary>
        /// Range Privilege Information
        /// </summary>
        LRng = 0x015F,
        UsesELFs = 0x0160,
        DSF = 0x0161,
        /// <summary>
        /// User Information
        /// </summary>
        CUsr = 0x0191,
        /// <summary>
        /// User Information Continued
        /// </summary>
        CbUsr = 0x0192,
        UsrInfo = 0x0193,
        UsrExcl = 0x0194,
        FileLock = 0x0195,
        RRDInfo = 0x0196,
        BCUsrs = 0x0197,
        UsrChk = 0x0198,
        UserBView = 0x01A9,
        UserSViewBegin = 0x01AA,
        UserSViewEnd = 0x01AB,
        RRDUserView = 0x01AC,
        Qsi = 0x01AD,
        /// <summary>
        /// Supporting External Workbook
        /// </summary>
        SupBook = 0x01AE,
        Prot4Rev = 0x01AF,
        CondFmt = 0x01B0,
        CF = 0x01B1,
        /// <summary>
        /// Data Validation criteria
        /// </summary>
        DVal = 0x01B2,
        DConBin = 0x01B5,
        TxO = 0x01B6,
        RefreshAll = 0x01B7,
        HLink = 0x01B8,
        Lel = 0x01B9,
        CodeName = 0x01BA,
        SXFDBType = 0x01BB,
        Prot4RevPass = 0x01BC,
        ObNoMacros = 0x01BD,
        /// <summary>
        /// Data validation criteria
        /// </summary>
        Dv = 0x01BE,
        /// <summary>
        /// Flags for filess which use features new to Microsoft Excel 9.0
        /// </summary>
        Excel9File = 0x01C0,
        RecalcId = 0x01C1,
        EntExU2 = 0x01C2,
        /// <summary>
        /// Cell Table Size
        /// </summary>
        Dimensions = 0x0200,
        /// <summary>
        /// Cell Value, Blank Cell
        /// </summary>
        Blank = 0x0201,
        /// <summary>
        /// Cell Value, Floating-Point Number
        /// </summary>
        Number = 0x0203,
        /// <summary>
        /// Cell Value, String Constant
        /// </summary>
        Label = 0x0204,
        /// <summary>
        /// Cell Value, Boolean or Error
        /// </summary>
        BoolErr = 0x0205,
        /// <summary>
        /// String Value of a Formula
        /// </summary>
        String = 0x0207,
        /// <summary>
        /// Describes a row
        /// </summary>
        Row = 0x0208,
        /// <summary>
        /// Row block offsets.
        /// </summary>
        Index = 0x020B,
        Array = 0x0221,
        /// <summary>
        /// Default Row Height
        /// </summary>
        DefaultRowHeight = 0x0225,
        Table = 0x0236,
        /// <summary>
        /// Window 2
        /// </summary>
        Window2 = 0x023E,
        /// <summary>
        /// Indexed Cell Value, Floating-Point Number
        /// </summary>
        RK = 0x027E,
        /// <summary>
        /// Set Style
        /// </summary>
        Style = 0x0293,
        /// <summary>
        /// Name defintion
        /// </summary>
        BigName = 0x0418,
        /// <summary>
        /// Number format
        /// </summary>
        Format = 0x041E,
        /// <summary>
        /// Continues the preceeding record into another
        /// </summary>
        ContinueBigName = 0x043C,
        /// <summary>
        /// Indexed shared formula
        /// </summary>
        ShrFmla = 0x04BC,
        /// <summary>
        /// Future-record range begins here; these records carry a frt header.
        /// </summary>
        HLinkTooltip = 0x0800,
        /// <summary>
        /// Web Publish Item
        /// </summary>
        WebPub = 0x0801,
        /// <summary>
        /// Web Query Settings
        /// </summary>
        QsiSXTag = 0x0802,
        DBQueryExt = 0x0803,
        /// <summary>
        /// Extended String Data
        /// </summary>
        ExtString = 0x0804,
        /// <summary>
        /// Text Query Settings
        /// </summary>
        TxtQry = 0x0805,
        Qsir = 0x0806,
        Qsif = 0x0807,
        RRDTQSIF = 0x0808,
        /// <summary>
        /// Begin of substream
        /// </summary>
        BOF = 0x0809,
        /// <summary>
        /// Connection parameters for OLE DB datasource
        /// </summary>
        OleDbConn = 0x080A,
        WOpt = 0x080B,
        SXViewEx = 0x080C,
        SXTH = 0x080D,
        SXPIEx = 0x080E,
        SXVDTEx = 0x080F,
        SXViewEx9 = 0x0810,
        ContinueFrt = 0x0812,
        RealTimeData = 0x0813,
        /// <summary>
        /// Chart FrtInfo
        /// </summary>
        ChartFrtInfo = 0x0850,
        FrtWrapper = 0x0851,
        StartBlock = 0x0852,
        EndBlock = 0x0853,
        StartObject = 0x0854,
        EndObject = 0x0855,
        /// <summary>
        /// Category Labels
        /// </summary>
        CatLab = 0x0856,
        YMult = 0x0857,
        SXViewLink = 0x0858,
        PivotChartBits = 0x0859,
        FrtFontList = 0x085A,
        /// <summary>
        /// Excel 2007 sheet extensions
        /// </summary>
        SheetExt = 0x0862,
        BookExt = 0x0863,
        SXAddl = 0x0864,
        /// <summary>
        /// Description of an error in a shared formula
        /// </summary>
        CrErr = 0x0865,
        HFPicture = 0x0866,
        /// <summary>
        /// Feature Header
        /// </summary>
        FeatHdr = 0x0867,
        /// <summary>
        /// Feature
        /// </summary>
        Feat = 0x0868,
        DataLabExt = 0x086A,
        DataLabExtContents = 0x086B,
        CellWatch = 0x086C,
        /// <summary>
        /// Feature Header 11
        /// </summary>
        FeatHdr11 = 0x0871,
        /// <summary>
        /// Feature 11
        /// </summary>
        Feature11 = 0x0872,
        DropDownObjIds = 0x0874,
        ContinueFrt11 = 0x0875,
        DConn = 0x0876,
        List12 = 0x0877,
        Feature12 = 0x0878,
        CondFmt12 = 0x0879,
        CF12 = 0x087A,
        CFEx = 0x087B,
        XFCRC = 0x087C,
        XFExt = 0x087D,
        AutoFilter12 = 0x087E,
        ContinueFrt12 = 0x087F,
        /// <summary>
        /// MDX metadata.
        /// </summary>
        MDTInfo = 0x0884,
        /// <summary>
        /// MDXString.
        /// </summary>
        MDXStr = 0x0885,
        /// <summary>
        /// MDX member set.
        /// </summary>
        MDXTuple = 0x0886,
        /// <summary>
        /// MDX set.
        /// </summary>
        MDXSet = 0x0887,
        /// <summary>
        /// Dimension property.
        /// </summary>
        MDXProp = 0x0888,
        /// <summary>
        /// MDXKPIs.
        /// </summary>
        MDXKPI = 0x0889,
        /// <summary>
        /// Cached shared items.
        /// </summary>
        MDB = 0x088A,
        /// <summary>
        /// OLAP data.
        /// </summary>
        PLV = 0x088B,
        /// <summary>
        /// Listed out of numeric order: 0x08C8 is larger than the codes next to it.
        /// </summary>
        Plv2 = 0x08C8,
        Compat12 = 0x088C,
        DXF = 0x088D,
        TableStyles = 0x088E,
        TableStyle = 0x088F,
        TableStyleElement = 0x0890,
        /// <summary>
        /// Extended style information
        /// </summary>
        StyleExt = 0x0892,
        NamePublish = 0x0893,
        NameCmt = 0x0894,
        SortData = 0x0895,
        Theme = 0x0896,
        GUIDTypeLib = 0x0897,
        FnGrp12 = 0x0898,
        NameFnGrp12 = 0x0899,
        MTRSettings = 0x089A,
        CompressPictures = 0x089B,
        /// <summary>
        /// Header/Footer effect documentation.
        /// </summary>
        HeaderFooter = 0x089C,
        CrtLayout12 = 0x089D,
        CrtMlFrt = 0x089E,
        CrtMlFrtContinue = 0x089F,
        ForceFullCalculation = 0x08A3,
        ShapePropsStream = 0x08A4,
        TextPropsStream = 0x08A5,
        RichTextStream = 0x08A6,
        CrtLayout12A = 0x08A7,
        /// <summary>
        /// Chart Units
        /// </summary>
        Units = 0x1001,
        /// <summary>
        /// Chart
        /// </summary>
        Chart = 0x1002,
        /// <summary>
        /// Series
        /// </summary>
        Series = 0x1003,
        /// <summary>
        /// Data Format
        /// </summary>
        DataFormat = 0x1006,
        /// <summary>
        /// Chart Line Format
        /// </summary>
        LineFormat = 0x1007,
        /// <summary>
        /// Chart Marker Format
        /// </summary>
        MarkerFormat = 0x1009,
        /// <summary>
        /// Area Format
        /// </summary>
        AreaFormat = 0x100A,
        /// <summary>
        /// Pie Format
        /// </summary>
        PieFormat = 0x100B,
        /// <summary>
        /// Attached Label
        /// </summary>
        AttachedLabel = 0x100C,
        /// <summary>
        /// Series Text
        /// </summary>
        SeriesText = 0x100D,
        /// <summary>
        /// Chart Format
        /// </summary>
        ChartFormat = 0x1014,
        /// <summary>
        /// Legend
        /// </summary>
        Legend = 0x1015,
        /// <summary>
        /// Series List
        /// </summary>
        SeriesList = 0x1016,
        /// <summary>
        /// Bar Chart data
        /// </summary>
        Bar = 0x1017,
        /// <summary>
        /// Line Chart Data
        /// </summary>
        Line = 0x1018,
        /// <summary>
        /// Pie Chart Data
        /// </summary>
        Pie = 0x1019,
        /// <summary>
        /// Area Chart Data
        /// </summary>
        Area = 0x101A,
        /// <summary>
        /// Scatter Chart Data
        /// </summary>
        Scatter = 0x101B,
        /// <summary>
        /// Chart Line
        /// </summary>
        CrtLine = 0x101C,
        /// <summary>
        /// Axis
        /// </summary>
        Axis = 0x101D,
        /// <summary>
        /// Tick 
        /// </summary>
        Tick = 0x101E,
        /// <summary>
        /// Value Range
        /// </summary>
        ValueRange = 0x101F,
        /// <summary>
        /// Series or Category Ranges
        /// </summary>
        CatSerRange = 0x1020,
        /// <summary>
        /// Axis Line
        /// </summary>
        AxisLine = 0x1021,
        /// <summary>
        /// Data Label Extensions
        /// </summary>
        CrtLink = 0x1022,
        /// <summary>
        /// Default Data Label Text Properties
        /// </summary>
        DefaultText = 0x1024,
        /// <summary>
        /// Text/Data Label
        /// </summary>
        Text = 0x1025,
        /// <summary>
        /// Pre-BIFF8 Font Record
        /// </summary>
        FontX = 0x1026,
        /// <summary>
        /// This record contains additional information used to specify the linked value and its definition(formula)
        /// </summary>
        ObjectLink = 0x1027,
        /// <summary>
        /// Chart Frame
        /// </summary>
        Frame = 0x1032,
        /// <summary>
        /// Chart Begin
        /// </summary>
        Begin = 0x1033,
        /// <summary>
        /// Chart End
        /// </summary>
        End = 0x1034,
        /// <summary>
        /// Plot Area
        /// </summary>
        PlotArea = 0x1035,
        /// <summary>
        /// Chart 3d
        /// </summary>
        Chart3d = 0x103A,
        /// <summary>
        /// Picture Fmt
        /// </summary>
        PicF = 0x103C,
        /// <summary>
        /// Drop Bar
        /// </summary>
        DropBar = 0x103D,
        /// <summary>
        /// Radar Data
        /// </summary>
        Radar = 0x103E,
        /// <summary>
        /// Surface Data
        /// </summary>
        Surf = 0x103F,
        /// <summary>
        /// Radar Area
        /// </summary>
        RadarArea = 0x1040,
        /// <summary>
        /// Axis Parent
        /// </summary>
        AxisParent = 0x1041,
        /// <summary>
        /// Legend Exception
        /// </summary>
        LegendException = 0x1043,
        /// <summary>
        /// Chart sheet properties.
        /// </summary>
        ShtProps = 0x1044,
        /// <summary>
        /// Chart display Units
        /// </summary>
        SerToCrt = 0x1045,
        /// <summary>
        /// Axes Used
        /// </summary>
        AxesUsed = 0x1046,
        /// <summary>
        /// Series Data
        /// </summary>
        SBaseRef = 0x1048,
        /// <summary>
        /// Position of series in combination chart
        /// </summary>
        SerParent = 0x104A,
        /// <summary>
        /// Series Trendline
        /// </summary>
        SerAuxTrend = 0x104B,
        /// <summary>
        /// Number Format Index (Used by SERIESFORMAT)
        /// </summary>
        IFmtRecord = 0x104E,
        /// <summary>
        /// Position
        /// </summary>
        Pos = 0x104F,
        /// <summary>
        /// Additional Text Information
        /// </summary>
        AlRuns = 0x1050,
        /// <summary>
        /// Bounding box of bitmap.
        /// </summary>
        BRAI = 0x1051,
        /// <summary>
        /// Series Error Bars
        /// </summary>
        SerAuxErrBar = 0x105B,
        /// <summary>
        /// Custom Chart Colors
        /// </summary>
        ClrtClient = 0x105C,
        /// <summary>
        /// PointFormat Record
        /// </summary>
        SerFmt = 0x105D,
        /// <summary>
        /// Shape Properties
        /// </summary>
        Chart3DBarShape = 0x105F,
        /// <summary>
        /// Begin embedded font data.
        /// </summary>
        Fbi = 0x1060,
        /// <summary>
        /// Changes Positions and/or Sizes of legend, plot area, and chart for user-defined layouts
        /// </summary>
        BopPop = 0x1061,
        /// <summary>
        /// Axis extension
        /// </summary>
        AxcExt = 0x1062,
        /// <summary>
        /// Table
        /// </summary>
        Dat = 0x1063,
        /// <summary>
        /// Plot Area Resizing
        /// </summary>
        PlotGrowth = 0x1064,
        /// <summary>
        /// Algorithm
        /// </summary>
        SIIndex = 0x1065,
        /// <summary>
        /// Gradient fill data for charts.
        /// </summary>
        GelFrame = 0x1066,
        /// <summary>
        /// Custom Positions
        /// </summary>
        BopPopCustom = 0x1067,
        /// <summary>
        /// Begin embedded font data.
        /// </summary>
        Fbi2 = 0x1068,
    }
}
