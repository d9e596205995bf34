namespace AlroRia.Vml.Word
{
    /// <summary>
    /// The top border of a shape.
    /// </summary>
    public class BorderTop : Border
    {
        internal override string XmlName
        {
            get { return "bordertop"; }
        }
    }
}
