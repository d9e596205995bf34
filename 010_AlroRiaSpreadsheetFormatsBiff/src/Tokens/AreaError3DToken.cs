namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A #REF! reference: an area of another sheet that no longer exists, a sheet index and 8 unused bytes, kept to be written back.
    /// </summary>
    internal sealed class AreaError3DToken : AreaErrorToken
    {
        public AreaError3DToken(AccessorType type)
            : base(type, 10)
        {
        }

        public override FormulaTokenId TokenId
        {
            get { return GetTokenId(_type, FormulaTokenId.AreaErr3dA, FormulaTokenId.AreaErr3d, FormulaTokenId.AreaErr3dV); }
        }
    }
}
