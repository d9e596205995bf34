namespace AlroRia.Vml.Word
{
    /// <summary>
    /// The bottom border of a shape.
    /// </summary>
    public class BorderBottom : Border
    {
        internal override string XmlName
        {
            get { return "borderbottom"; }
        }
    }
}
