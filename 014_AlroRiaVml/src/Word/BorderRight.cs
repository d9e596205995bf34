namespace AlroRia.Vml.Word
{
    /// <summary>
    /// The right border of a shape.
    /// </summary>
    public class BorderRight : Border
    {
        internal override string XmlName
        {
            get { return "borderright"; }
        }
    }
}
