namespace AlroRia.Vml.Word
{
    /// <summary>
    /// The left border of a shape.
    /// </summary>
    public class BorderLeft : Border
    {
        internal override string XmlName
        {
            get { return "borderleft"; }
        }
    }
}
