namespace AlroRia.Drawing
{
    /// <summary>
    /// An object whose look is given by shape properties.
    /// </summary>
    public interface IShape
    {
        ShapeProperties ShapeProperties { get; set; }
    }
}
