namespace AlroRia.UI
{
    /// <summary>
    /// A skin dictionary, known by the colour name it shows, e.g. "Blue".
    /// </summary>
    public interface ISkin
    {
        string Name { get; }
    }
}
