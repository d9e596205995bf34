namespace AlroRia.Spreadsheet.StandardAddIn {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FunctionTable {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FunctionTable() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlroRia.Spreadsheet.StandardAddIn.FunctionTable", typeof(FunctionTable).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ABS {
            get {
                return ResourceManager.GetString("ABS", resourceCulture);
            }
        }
        
        internal static string ACOS {
            get {
                return ResourceManager.GetString("ACOS", resourceCulture);
            }
        }
        
        internal static string ACOSH {
            get {
                return ResourceManager.GetString("ACOSH", resourceCulture);
            }
        }
        
        internal static string ADDRESS {
            get {
                return ResourceManager.GetString("ADDRESS", resourceCulture);
            }
        }
        
        internal static string AND {
            get {
                return ResourceManager.GetString("AND", resourceCulture);
            }
        }
        
        internal static string AREAS {
            get {
                return ResourceManager.GetString("AREAS", resourceCulture);
            }
        }
        
        internal static string ASC {
            get {
                return ResourceManager.GetString("ASC", resourceCulture);
            }
        }
        
        internal static string ASIN {
            get {
                return ResourceManager.GetString("ASIN", resourceCulture);
            }
        }
        
        internal static string ASINH {
            get {
                return ResourceManager.GetString("ASINH", resourceCulture);
            }
        }
        
        internal static string ATAN {
            get {
                return ResourceManager.GetString("ATAN", resourceCulture);
            }
        }
        
        internal static string ATAN2 {
            get {
                return ResourceManager.GetString("ATAN2", resourceCulture);
            }
        }
        
        internal static string ATANH {
            get {
                return ResourceManager.GetString("ATANH", resourceCulture);
            }
        }
        
        internal static string AVEDEV {
            get {
                return ResourceManager.GetString("AVEDEV", resourceCulture);
            }
        }
        
        internal static string AVERAGE {
            get {
                return ResourceManager.GetString("AVERAGE", resourceCulture);
            }
        }
        
        internal static string AVERAGEA {
            get {
                return ResourceManager.GetString("AVERAGEA", resourceCulture);
            }
        }
        
        internal static string AVERAGEIF {
            get {
                return ResourceManager.GetString("AVERAGEIF", resourceCulture);
            }
        }
        
        internal static string BAHTTEXT {
            get {
                return ResourceManager.GetString("BAHTTEXT", resourceCulture);
            }
        }
        
        internal static string BESSELI {
            get {
                return ResourceManager.GetString("BESSELI", resourceCulture);
            }
        }
        
        internal static string BETADIST {
            get {
                return ResourceManager.GetString("BETADIST", resourceCulture);
            }
        }
        
        internal static string BETAINV {
            get {
                return ResourceManager.GetString("BETAINV", resourceCulture);
            }
        }
        
        internal static string BINOMDIST {
            get {
                return ResourceManager.GetString("BINOMDIST", resourceCulture);
            }
        }
        
        internal static string CEILING {
            get {
                return ResourceManager.GetString("CEILING", resourceCulture);
            }
        }
        
        internal static string CELL {
            get {
                return ResourceManager.GetString("CELL", resourceCulture);
            }
        }
        
        internal static string CHAR {
            get {
                return ResourceManager.GetString("CHAR", resourceCulture);
            }
        }
        
        internal static string CHIDIST {
            get {
                return ResourceManager.GetString("CHIDIST", resourceCulture);
            }
        }
        
        internal static string CHIINV {
            get {
                return ResourceManager.GetString("CHIINV", resourceCulture);
            }
        }
        
        internal static string CHITEST {
            get {
                return ResourceManager.GetString("CHITEST", resourceCulture);
            }
        }
        
        internal static string CHOOSE {
            get {
                return ResourceManager.GetString("CHOOSE", resourceCulture);
            }
        }
        
        internal static string CLEAN {
            get {
                return ResourceManager.GetString("CLEAN", resourceCulture);
            }
        }
        
        internal static string CODE {
            get {
                return ResourceManager.GetString("CODE", resourceCulture);
            }
        }
        
        internal static string COLUMN {
            get {
                return ResourceManager.GetString("COLUMN", resourceCulture);
            }
        }
        
        internal static string COLUMNS {
            get {
                return ResourceManager.GetString("COLUMNS", resourceCulture);
            }
        }
        
        internal static string COMBIN {
            get {
                return ResourceManager.GetString("COMBIN", resourceCulture);
            }
        }
        
        internal static string COMPLEX {
            get {
                return ResourceManager.GetString("COMPLEX", resourceCulture);
            }
        }
        
        internal static string CONCATENATE {
            get {
                return ResourceManager.GetString("CONCATENATE", resourceCulture);
            }
        }
        
        internal static string CONFIDENCE {
            get {
                return ResourceManager.GetString("CONFIDENCE", resourceCulture);
            }
        }
        
        internal static string CORREL {
            get {
                return ResourceManager.GetString("CORREL", resourceCulture);
            }
        }
        
        internal static string COS {
            get {
                return ResourceManager.GetString("COS", resourceCulture);
            }
        }
        
        internal static string COSH {
            get {
                return ResourceManager.GetString("COSH", resourceCulture);
            }
        }
        
        internal static string COUNT {
            get {
                return ResourceManager.GetString("COUNT", resourceCulture);
            }
        }
        
        internal static string COUNTA {
            get {
                return ResourceManager.GetString("COUNTA", resourceCulture);
            }
        }
        
        internal static string COUNTBLANK {
            get {
                return ResourceManager.GetString("COUNTBLANK", resourceCulture);
            }
        }
        
        internal static string COUNTIF {
            get {
                return ResourceManager.GetString("COUNTIF", resourceCulture);
            }
        }
        
        internal static string COVAR {
            get {
                return ResourceManager.GetString("COVAR", resourceCulture);
            }
        }
        
        internal static string CRITBINOM {
            get {
                return ResourceManager.GetString("CRITBINOM", resourceCulture);
            }
        }
        
        internal static string DATE {
            get {
                return ResourceManager.GetString("DATE", resourceCulture);
            }
        }
        
        internal static string DATEVALUE {
            get {
                return ResourceManager.GetString("DATEVALUE", resourceCulture);
            }
        }
        
        internal static string DAVERAGE {
            get {
                return ResourceManager.GetString("DAVERAGE", resourceCulture);
            }
        }
        
        internal static string DAY {
            get {
                return ResourceManager.GetString("DAY", resourceCulture);
            }
        }
        
        internal static string DAYS360 {
            get {
                return ResourceManager.GetString("DAYS360", resourceCulture);
            }
        }
        
        internal static string DEGREES {
            get {
                return ResourceManager.GetString("DEGREES", resourceCulture);
            }
        }
        
        internal static string DEVSQ {
            get {
                return ResourceManager.GetString("DEVSQ", resourceCulture);
            }
        }
        
        internal static string DMAX {
            get {
                return ResourceManager.GetString("DMAX", resourceCulture);
            }
        }
        
        internal static string DMIN {
            get {
                return ResourceManager.GetString("DMIN", resourceCulture);
            }
        }
        
        internal static string DPRODUCT {
            get {
                return ResourceManager.GetString("DPRODUCT", resourceCulture);
            }
        }
        
        internal static string DURATION {
            get {
                return ResourceManager.GetString("DURATION", resourceCulture);
            }
        }
        
        internal static string DVAR {
            get {
                return ResourceManager.GetString("DVAR", resourceCulture);
            }
        }
        
        internal static string DVARP {
            get {
                return ResourceManager.GetString("DVARP", resourceCulture);
            }
        }
        
        internal static string EDATE {
            get {
                return ResourceManager.GetString("EDATE", resourceCulture);
            }
        }
        
        internal static string EOMONTH {
            get {
                return ResourceManager.GetString("EOMONTH", resourceCulture);
            }
        }
        
        internal static string ERF {
            get {
                return ResourceManager.GetString("ERF", resourceCulture);
            }
        }
        
        internal static string ERROR_TYPE {
            get {
                return ResourceManager.GetString("ERROR.TYPE", resourceCulture);
            }
        }
        
        internal static string EVEN {
            get {
                return ResourceManager.GetString("EVEN", resourceCulture);
            }
        }
        
        internal static string EXACT {
            get {
                return ResourceManager.GetString("EXACT", resourceCulture);
            }
        }
        
        internal static string EXP {
            get {
                return ResourceManager.GetString("EXP", resourceCulture);
            }
        }
        
        internal static string EXPONDIST {
            get {
                return ResourceManager.GetString("EXPONDIST", resourceCulture);
            }
        }
        
        internal static string FACT {
            get {
                return ResourceManager.GetString("FACT", resourceCulture);
            }
        }
        
        internal static string FALSE {
            get {
                return ResourceManager.GetString("FALSE", resourceCulture);
            }
        }
        
        internal static string FDIST {
            get {
                return ResourceManager.GetString("FDIST", resourceCulture);
            }
        }
        
        internal static string FIND {
            get {
                return ResourceManager.GetString("FIND", resourceCulture);
            }
        }
        
        internal static string FINV {
            get {
                return ResourceManager.GetString("FINV", resourceCulture);
            }
        }
        
        internal static string FISHER {
            get {
                return ResourceManager.GetString("FISHER", resourceCulture);
            }
        }
        
        internal static string FISHERINVERSE {
            get {
                return ResourceManager.GetString("FISHERINVERSE", resourceCulture);
            }
        }
        
        internal static string FIXED {
            get {
                return ResourceManager.GetString("FIXED", resourceCulture);
            }
        }
        
        internal static string FLOOR {
            get {
                return ResourceManager.GetString("FLOOR", resourceCulture);
            }
        }
        
        internal static string FORECAST {
            get {
                return ResourceManager.GetString("FORECAST", resourceCulture);
            }
        }
        
        internal static string FREQUENCY {
            get {
                return ResourceManager.GetString("FREQUENCY", resourceCulture);
            }
        }
        
        internal static string FTEST {
            get {
                return ResourceManager.GetString("FTEST", resourceCulture);
            }
        }
        
        internal static string FV {
            get {
                return ResourceManager.GetString("FV", resourceCulture);
            }
        }
        
        internal static string GAMMADIST {
            get {
                return ResourceManager.GetString("GAMMADIST", resourceCulture);
            }
        }
        
        internal static string GAMMAINV {
            get {
                return ResourceManager.GetString("GAMMAINV", resourceCulture);
            }
        }
        
        internal static string GAMMALN {
            get {
                return ResourceManager.GetString("GAMMALN", resourceCulture);
            }
        }
        
        internal static string GEOMEAN {
            get {
                return ResourceManager.GetString("GEOMEAN", resourceCulture);
            }
        }
        
        internal static string GETPIVOTDATA {
            get {
                return ResourceManager.GetString("GETPIVOTDATA", resourceCulture);
            }
        }
        
        internal static string GROWTH {
            get {
                return ResourceManager.GetString("GROWTH", resourceCulture);
            }
        }
        
        internal static string HARMEAN {
            get {
                return ResourceManager.GetString("HARMEAN", resourceCulture);
            }
        }
        
        internal static string HLOOKUP {
            get {
                return ResourceManager.GetString("HLOOKUP", resourceCulture);
            }
        }
        
        internal static string HOUR {
            get {
                return ResourceManager.GetString("HOUR", resourceCulture);
            }
        }
        
        internal static string HYPERLINK {
            get {
                return ResourceManager.GetString("HYPERLINK", resourceCulture);
            }
        }
        
        internal static string HYPGEOMDIST {
            get {
                return ResourceManager.GetString("HYPGEOMDIST", resourceCulture);
            }
        }
        
        internal static string IF {
            get {
                return ResourceManager.GetString("IF", resourceCulture);
            }
        }
        
        internal static string INDEX {
            get {
                return ResourceManager.GetString("INDEX", resourceCulture);
            }
        }
        
        internal static string INDIRECT {
            get {
                return ResourceManager.GetString("INDIRECT", resourceCulture);
            }
        }
        
        internal static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        
        internal static string INT {
            get {
                return ResourceManager.GetString("INT", resourceCulture);
            }
        }
        
        internal static string INTERCEPT {
            get {
                return ResourceManager.GetString("INTERCEPT", resourceCulture);
            }
        }
        
        internal static string IPMT {
            get {
                return ResourceManager.GetString("IPMT", resourceCulture);
            }
        }
        
        internal static string IRR {
            get {
                return ResourceManager.GetString("IRR", resourceCulture);
            }
        }
        
        internal static string ISBLANK {
            get {
                return ResourceManager.GetString("ISBLANK", resourceCulture);
            }
        }
        
        internal static string ISERR {
            get {
                return ResourceManager.GetString("ISERR", resourceCulture);
            }
        }
        
        internal static string ISERROR {
            get {
                return ResourceManager.GetString("ISERROR", resourceCulture);
            }
        }
        
        internal static string ISLOGICAL {
            get {
                return ResourceManager.GetString("ISLOGICAL", resourceCulture);
            }
        }
        
        internal static string ISNA {
            get {
                return ResourceManager.GetString("ISNA", resourceCulture);
            }
        }
        
        internal static string ISNONTEXT {
            get {
                return ResourceManager.GetString("ISNONTEXT", resourceCulture);
            }
        }
        
        internal static string ISNUMBER {
            get {
                return ResourceManager.GetString("ISNUMBER", resourceCulture);
            }
        }
        
        internal static string ISPMT {
            get {
                return ResourceManager.GetString("ISPMT", resourceCulture);
            }
        }
        
        internal static string ISREF {
            get {
                return ResourceManager.GetString("ISREF", resourceCulture);
            }
        }
        
        internal static string ISTEXT {
            get {
                return ResourceManager.GetString("ISTEXT", resourceCulture);
            }
        }
        
        internal static string KURT {
            get {
                return ResourceManager.GetString("KURT", resourceCulture);
            }
        }
        
        internal static string LARGE {
            get {
                return ResourceManager.GetString("LARGE", resourceCulture);
            }
        }
        
        internal static string LEFT {
            get {
                return ResourceManager.GetString("LEFT", resourceCulture);
            }
        }
        
        internal static string LEN {
            get {
                return ResourceManager.GetString("LEN", resourceCulture);
            }
        }
        
        internal static string LINEST {
            get {
                return ResourceManager.GetString("LINEST", resourceCulture);
            }
        }
        
        internal static string LN {
            get {
                return ResourceManager.GetString("LN", resourceCulture);
            }
        }
        
        internal static string LOG {
            get {
                return ResourceManager.GetString("LOG", resourceCulture);
            }
        }
        
        internal static string LOG10 {
            get {
                return ResourceManager.GetString("LOG10", resourceCulture);
            }
        }
        
        internal static string LOGEST {
            get {
                return ResourceManager.GetString("LOGEST", resourceCulture);
            }
        }
        
        internal static string LOGINV {
            get {
                return ResourceManager.GetString("LOGINV", resourceCulture);
            }
        }
        
        internal static string LOGNORMDIST {
            get {
                return ResourceManager.GetString("LOGNORMDIST", resourceCulture);
            }
        }
        
        internal static string LOOKUP {
            get {
                return ResourceManager.GetString("LOOKUP", resourceCulture);
            }
        }
        
        internal static string LOWER {
            get {
                return ResourceManager.GetString("LOWER", resourceCulture);
            }
        }
        
        internal static string MATCH {
            get {
                return ResourceManager.GetString("MATCH", resourceCulture);
            }
        }
        
        internal static string MAX {
            get {
                return ResourceManager.GetString("MAX", resourceCulture);
            }
        }
        
        internal static string MAXA {
            get {
                return ResourceManager.GetString("MAXA", resourceCulture);
            }
        }
        
        internal static string MDETERM {
            get {
                return ResourceManager.GetString("MDETERM", resourceCulture);
            }
        }
        
        internal static string MEDIAN {
            get {
                return ResourceManager.GetString("MEDIAN", resourceCulture);
            }
        }
        
        internal static string MID {
            get {
                return ResourceManager.GetString("MID", resourceCulture);
            }
        }
        
        internal static string MIDB {
            get {
                return ResourceManager.GetString("MIDB", resourceCulture);
            }
        }
        
        internal static string MIN {
            get {
                return ResourceManager.GetString("MIN", resourceCulture);
            }
        }
        
        internal static string MINA {
            get {
                return ResourceManager.GetString("MINA", resourceCulture);
            }
        }
        
        internal static string MINUTE {
            get {
                return ResourceManager.GetString("MINUTE", resourceCulture);
            }
        }
        
        internal static string MINVERSE {
            get {
                return ResourceManager.GetString("MINVERSE", resourceCulture);
            }
        }
        
        internal static string MIRR {
            get {
                return ResourceManager.GetString("MIRR", resourceCulture);
            }
        }
        
        internal static string MMULT {
            get {
                return ResourceManager.GetString("MMULT", resourceCulture);
            }
        }
        
        internal static string MOD {
            get {
                return ResourceManager.GetString("MOD", resourceCulture);
            }
        }
        
        internal static string MODE {
            get {
                return ResourceManager.GetString("MODE", resourceCulture);
            }
        }
        
        internal static string MONTH {
            get {
                return ResourceManager.GetString("MONTH", resourceCulture);
            }
        }
        
        internal static string N {
            get {
                return ResourceManager.GetString("N", resourceCulture);
            }
        }
        
        internal static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        internal static string NEGBINOMDIST {
            get {
                return ResourceManager.GetString("NEGBINOMDIST", resourceCulture);
            }
        }
        
        internal static string NORMDIST {
            get {
                return ResourceManager.GetString("NORMDIST", resourceCulture);
            }
        }
        
        internal static string NORMINV {
            get {
                return ResourceManager.GetString("NORMINV", resourceCulture);
            }
        }
        
        internal static string NORMSDIST {
            get {
                return ResourceManager.GetString("NORMSDIST", resourceCulture);
            }
        }
        
        internal static string NORMSINV {
            get {
                return ResourceManager.GetString("NORMSINV", resourceCulture);
            }
        }
        
        internal static string NOT {
            get {
                return ResourceManager.GetString("NOT", resourceCulture);
            }
        }
        
        internal static string NOW {
            get {
                return ResourceManager.GetString("NOW", resourceCulture);
            }
        }
        
        internal static string NPER {
            get {
                return ResourceManager.GetString("NPER", resourceCulture);
            }
        }
        
        internal static string NPV {
            get {
                return ResourceManager.GetString("NPV", resourceCulture);
            }
        }
        
        internal static string ODD {
            get {
                return ResourceManager.GetString("ODD", resourceCulture);
            }
        }
        
        internal static string OFFSET {
            get {
                return ResourceManager.GetString("OFFSET", resourceCulture);
            }
        }
        
        internal static string OR {
            get {
                return ResourceManager.GetString("OR", resourceCulture);
            }
        }
        
        internal static string PEARSON {
            get {
                return ResourceManager.GetString("PEARSON", resourceCulture);
            }
        }
        
        internal static string PERCENTILE {
            get {
                return ResourceManager.GetString("PERCENTILE", resourceCulture);
            }
        }
        
        internal static string PERCENTRANK {
            get {
                return ResourceManager.GetString("PERCENTRANK", resourceCulture);
            }
        }
        
        internal static string PERMUT {
            get {
                return ResourceManager.GetString("PERMUT", resourceCulture);
            }
        }
        
        internal static string PHONETIC {
            get {
                return ResourceManager.GetString("PHONETIC", resourceCulture);
            }
        }
        
        internal static string PI {
            get {
                return ResourceManager.GetString("PI", resourceCulture);
            }
        }
        
        internal static string POISSON {
            get {
                return ResourceManager.GetString("POISSON", resourceCulture);
            }
        }
        
        internal static string POWER {
            get {
                return ResourceManager.GetString("POWER", resourceCulture);
            }
        }
        
        internal static string PROB {
            get {
                return ResourceManager.GetString("PROB", resourceCulture);
            }
        }
        
        internal static string PRODUCT {
            get {
                return ResourceManager.GetString("PRODUCT", resourceCulture);
            }
        }
        
        internal static string PROPER {
            get {
                return ResourceManager.GetString("PROPER", resourceCulture);
            }
        }
        
        internal static string PV {
            get {
                return ResourceManager.GetString("PV", resourceCulture);
            }
        }
        
        internal static string QUARTILE {
            get {
                return ResourceManager.GetString("QUARTILE", resourceCulture);
            }
        }
        
        internal static string RADIANS {
            get {
                return ResourceManager.GetString("RADIANS", resourceCulture);
            }
        }
        
        internal static string RAND {
            get {
                return ResourceManager.GetString("RAND", resourceCulture);
            }
        }
        
        internal static string RANK {
            get {
                return ResourceManager.GetString("RANK", resourceCulture);
            }
        }
        
        internal static string RATE {
            get {
                return ResourceManager.GetString("RATE", resourceCulture);
            }
        }
        
        internal static string REPLACE {
            get {
                return ResourceManager.GetString("REPLACE", resourceCulture);
            }
        }
        
        internal static string REPT {
            get {
                return ResourceManager.GetString("REPT", resourceCulture);
            }
        }
        
        internal static string RIGHT {
            get {
                return ResourceManager.GetString("RIGHT", resourceCulture);
            }
        }
        
        internal static string ROMAN {
            get {
                return ResourceManager.GetString("ROMAN", resourceCulture);
            }
        }
        
        internal static string ROUND {
            get {
                return ResourceManager.GetString("ROUND", resourceCulture);
            }
        }
        
        internal static string ROUNDDOWN {
            get {
                return ResourceManager.GetString("ROUNDDOWN", resourceCulture);
            }
        }
        
        internal static string ROUNDUP {
            get {
                return ResourceManager.GetString("ROUNDUP", resourceCulture);
            }
        }
        
        internal static string ROW {
            get {
                return ResourceManager.GetString("ROW", resourceCulture);
            }
        }
        
        internal static string ROWS {
            get {
                return ResourceManager.GetString("ROWS", resourceCulture);
            }
        }
        
        internal static string RSQ {
            get {
                return ResourceManager.GetString("RSQ", resourceCulture);
            }
        }
        
        internal static string RTD {
            get {
                return ResourceManager.GetString("RTD", resourceCulture);
            }
        }
        
        internal static string SECOND {
            get {
                return ResourceManager.GetString("SECOND", resourceCulture);
            }
        }
        
        internal static string SIGN {
            get {
                return ResourceManager.GetString("SIGN", resourceCulture);
            }
        }
        
        internal static string SIN {
            get {
                return ResourceManager.GetString("SIN", resourceCulture);
            }
        }
        
        internal static string SINH {
            get {
                return ResourceManager.GetString("SINH", resourceCulture);
            }
        }
        
        internal static string SKEW {
            get {
                return ResourceManager.GetString("SKEW", resourceCulture);
            }
        }
        
        internal static string SLN {
            get {
                return ResourceManager.GetString("SLN", resourceCulture);
            }
        }
        
        internal static string SLOPE {
            get {
                return ResourceManager.GetString("SLOPE", resourceCulture);
            }
        }
        
        internal static string SMALL {
            get {
                return ResourceManager.GetString("SMALL", resourceCulture);
            }
        }
        
        internal static string SQRT {
            get {
                return ResourceManager.GetString("SQRT", resourceCulture);
            }
        }
        
        internal static string STANDARDIZE {
            get {
                return ResourceManager.GetString("STANDARDIZE", resourceCulture);
            }
        }
        
        internal static string STDEV {
            get {
                return ResourceManager.GetString("STDEV", resourceCulture);
            }
        }
        
        internal static string STDEVA {
            get {
                return ResourceManager.GetString("STDEVA", resourceCulture);
            }
        }
        
        internal static string STDEVP {
            get {
                return ResourceManager.GetString("STDEVP", resourceCulture);
            }
        }
        
        internal static string STDEVPA {
            get {
                return ResourceManager.GetString("STDEVPA", resourceCulture);
            }
        }
        
        internal static string STEYX {
            get {
                return ResourceManager.GetString("STEYX", resourceCulture);
            }
        }
        
        internal static string SUBSTITUTE {
            get {
                return ResourceManager.GetString("SUBSTITUTE", resourceCulture);
            }
        }
        
        internal static string SUBTOTAL {
            get {
                return ResourceManager.GetString("SUBTOTAL", resourceCulture);
            }
        }
        
        internal static string SUM {
            get {
                return ResourceManager.GetString("SUM", resourceCulture);
            }
        }
        
        internal static string SUMIF {
            get {
                return ResourceManager.GetString("SUMIF", resourceCulture);
            }
        }
        
        internal static string SUMIFS {
            get {
                return ResourceManager.GetString("SUMIFS", resourceCulture);
            }
        }
        
        internal static string SUMPRODUCT {
            get {
                return ResourceManager.GetString("SUMPRODUCT", resourceCulture);
            }
        }
        
        internal static string SUMSQ {
            get {
                return ResourceManager.GetString("SUMSQ", resourceCulture);
            }
        }
        
        internal static string SUMX2MY2 {
            get {
                return ResourceManager.GetString("SUMX2MY2", resourceCulture);
            }
        }
        
        internal static string SUMX2PY2 {
            get {
                return ResourceManager.GetString("SUMX2PY2", resourceCulture);
            }
        }
        
        internal static string SUMXMY2 {
            get {
                return ResourceManager.GetString("SUMXMY2", resourceCulture);
            }
        }
        
        internal static string SYD {
            get {
                return ResourceManager.GetString("SYD", resourceCulture);
            }
        }
        
        internal static string T {
            get {
                return ResourceManager.GetString("T", resourceCulture);
            }
        }
        
        internal static string TAN {
            get {
                return ResourceManager.GetString("TAN", resourceCulture);
            }
        }
        
        internal static string TANH {
            get {
                return ResourceManager.GetString("TANH", resourceCulture);
            }
        }
        
        internal static string TDIST {
            get {
                return ResourceManager.GetString("TDIST", resourceCulture);
            }
        }
        
        internal static string TEXT {
            get {
                return ResourceManager.GetString("TEXT", resourceCulture);
            }
        }
        
        internal static string TIME {
            get {
                return ResourceManager.GetString("TIME", resourceCulture);
            }
        }
        
        internal static string TIMEVALUE {
            get {
                return ResourceManager.GetString("TIMEVALUE", resourceCulture);
            }
        }
        
        internal static string TINV {
            get {
                return ResourceManager.GetString("TINV", resourceCulture);
            }
        }
        
        internal static string TODAY {
            get {
                return ResourceManager.GetString("TODAY", resourceCulture);
            }
        }
        
        internal static string TRANSPOSE {
            get {
                return ResourceManager.GetString("TRANSPOSE", resourceCulture);
            }
        }
        
        internal static string TREND {
            get {
                return ResourceManager.GetString("TREND", resourceCulture);
            }
        }
        
        internal static string TRIMMEAN {
            get {
                return ResourceManager.GetString("TRIMMEAN", resourceCulture);
            }
        }
        
        internal static string TRUE {
            get {
                return ResourceManager.GetString("TRUE", resourceCulture);
            }
        }
        
        internal static string TRUNC {
            get {
                return ResourceManager.GetString("TRUNC", resourceCulture);
            }
        }
        
        internal static string TTEST {
            get {
                return ResourceManager.GetString("TTEST", resourceCulture);
            }
        }
        
        internal static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        internal static string UPPER {
            get {
                return ResourceManager.GetString("UPPER", resourceCulture);
            }
        }
        
        internal static string VALUE {
            get {
                return ResourceManager.GetString("VALUE", resourceCulture);
            }
        }
        
        internal static string VAR {
            get {
                return ResourceManager.GetString("VAR", resourceCulture);
            }
        }
        
        internal static string VARA {
            get {
                return ResourceManager.GetString("VARA", resourceCulture);
            }
        }
        
        internal static string VARP {
            get {
                return ResourceManager.GetString("VARP", resourceCulture);
            }
        }
        
        internal static string VARPA {
            get {
                return ResourceManager.GetString("VARPA", resourceCulture);
            }
        }
        
        internal static string VDB {
            get {
                return ResourceManager.GetString("VDB", resourceCulture);
            }
        }
        
        internal static string VLOOKUP {
            get {
                return ResourceManager.GetString("VLOOKUP", resourceCulture);
            }
        }
        
        internal static string WEEKDAY {
            get {
                return ResourceManager.GetString("WEEKDAY", resourceCulture);
            }
        }
        
        internal static string WEEKNUM {
            get {
                return ResourceManager.GetString("WEEKNUM", resourceCulture);
            }
        }
        
        internal static string WEIBULL {
            get {
                return ResourceManager.GetString("WEIBULL", resourceCulture);
            }
        }
        
        internal static string YEAR {
            get {
                return ResourceManager.GetString("YEAR", resourceCulture);
            }
        }
        
        internal static string ZTEST {
            get {
                return ResourceManager.GetString("ZTEST", resourceCulture);
            }
        }
    }
}
