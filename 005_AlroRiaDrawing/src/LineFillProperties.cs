namespace AlroRia.Drawing
{
    /// <summary>
    /// The fills a line can take as well as a shape: none, solid, gradient and pattern. Picture and
    /// group fills are shape fills only.
    /// </summary>
    public abstract class LineFillProperties : FillProperties
    {
        /// <summary>
        /// Returns null when the current element is not a line fill.
        /// </summary>
        internal static LineFillProperties ReadLineFillProperties(Core.Serialization.ReadContext c)
        {
            switch (c.ReaderLocalName)
            {
                case "noFill":
                case "solidFill":
                case "gradFill":
                case "pattFill":
                    return (LineFillProperties)ReadFillProperties(c);
                default:
                    return null;
            }
        }
    }
}
