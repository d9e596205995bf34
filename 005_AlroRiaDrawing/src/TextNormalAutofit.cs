/*
 * Round-trips a normAutofit element whose two integer attributes say how text is scaled to fit: a
 * font scale and a line-spacing reduction.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    internal class TextNormalAutofit : TextAutofit
    {
        #region Fields and Properties

        /// <summary>
        /// Starts at 100000, the same default the reader uses when fontScale is absent; in
        /// DrawingML's thousandths of a percent that is 100%, or no scaling.
        /// </summary>
        private int fontScale = 100000;
        public int FontScale
        {
            get { return fontScale; }
            set { fontScale = value; }
        }


        /// <summary>
        /// Starts at 0, like the read default, so a new instance matches one read from an element
        /// without the attribute.
        /// </summary>
        private int lnSpcReduction;
        public int LineSpaceReduction
        {
            get { return lnSpcReduction; }
            set { lnSpcReduction = value; }
        }
        

        #endregion
        #region ReadWrite
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var reader = context.Read("normAutofit"))
            {
                this.FontScale = reader.GetOptionalInteger("fontScale", 100000);
                this.LineSpaceReduction = reader.GetOptionalInteger("lnSpcReduction", 0);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var writer = context.Write("normAutofit"))
            {
                writer.SetOptionalInteger("fontScale", this.FontScale, 100000);
                writer.SetOptionalInteger("lnSpcReduction", this.LineSpaceReduction, 0);
            }
        }
        #endregion
    }
}
