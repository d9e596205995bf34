/*
 * Token classes in this namespace return one of these ids from TokenId. Operand tokens pick the
 * reference, value or array form according to the accessor type they were built with.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The ptg byte that starts each token of a BIFF8 formula [MS-XLS 2.5.198.25]. Operand tokens
    /// come three times: the plain code gives a reference, +0x20 a value (V) and +0x40 an array (A).
    /// </summary>
    internal enum FormulaTokenId : byte
    {
        /// <summary>
        /// Id 0 names no token; NoneToken reports it and throws when asked for an expression.
        /// </summary>
        None = 0x00,
        Exp = 0x01,
        Tbl = 0x02,
        Add = 0x03,
        Sub = 0x04,
        Mul = 0x05,
        Div = 0x06,
        Power = 0x07,
        Concat = 0x08,
        LT = 0x09,
        LE = 0x0A,
        EQ = 0x0B,
        GE = 0x0C,
        GT = 0x0D,
        NE = 0x0E,
        Isect = 0x0F,
        Union = 0x10,
        Range = 0x11,
        Uplus = 0x12,
        Uminus = 0x13,
        Percent = 0x14,
        Paren = 0x15,
        MissArg = 0x16,
        Str = 0x17,
        Extended = 0x18,
        Attr = 0x19,
        Sheet = 0x1A,
        EndSheet = 0x1B,
        Err = 0x1C,
        Bool = 0x1D,
        Int = 0x1E,
        Num = 0x1F,

        /// <summary>
        /// Reference forms use ids 0x20 to 0x3D. No ids are defined from 0x30 to 0x37.
        /// </summary>
        Array = 0x20, Func = 0x21, FuncVar = 0x22, Name = 0x23, Ref = 0x24, Area = 0x25,
        MemArea = 0x26, MemErr = 0x27, MemNoMem = 0x28, MemFunc = 0x29, RefErr = 0x2A, AreaErr = 0x2B,
        RefN = 0x2C, AreaN = 0x2D, MemAreaN = 0x2E, MemNoMemN = 0x2F, FuncCE = 0x38, NameX = 0x39,
        Ref3d = 0x3A, Area3d = 0x3B, RefErr3d = 0x3C, AreaErr3d = 0x3D,

        /// <summary>
        /// Each value form is its reference id plus 0x20. For example, FuncVar 0x22 + 0x20 =
        /// FuncVarV 0x42.
        /// </summary>
        ArrayV = 0x40, FuncV = 0x41, FuncVarV = 0x42, NameV = 0x43, RefV = 0x44, AreaV = 0x45,
        MemAreaV = 0x46, MemErrV = 0x47, MemNoMemV = 0x48, MemFuncV = 0x49, RefErrV = 0x4A, AreaErrV = 0x4B,
        RefNV = 0x4C, AreaNV = 0x4D, MemAreaNV = 0x4E, MemNoMemNV = 0x4F, FuncCEV = 0x58, NameXV = 0x59,
        Ref3dV = 0x5A, Area3dV = 0x5B, RefErr3dV = 0x5C, AreaErr3dV = 0x5D,

        /// <summary>
        /// Each array form is its reference id plus 0x40. For example, Ref 0x24 + 0x40 = RefA 0x64,
        /// and Name 0x23 + 0x40 = NameA 0x63.
        /// </summary>
        ArrayA = 0x60, FuncA = 0x61, FuncVarA = 0x62, NameA = 0x63, RefA = 0x64, AreaA = 0x65,
        MemAreaA = 0x66, MemErrA = 0x67, MemNoMemA = 0x68, MemFuncA = 0x69, RefErrA = 0x6A, AreaErrA = 0x6B,
        RefNA = 0x6C, AreaNA = 0x6D, MemAreaNA = 0x6E, MemNoMemNA = 0x6F, FuncCEA = 0x78, NameXA = 0x79,
        Ref3dA = 0x7A, Area3dA = 0x7B, RefErr3dA = 0x7C, AreaErr3dA = 0x7D,
    }
}
