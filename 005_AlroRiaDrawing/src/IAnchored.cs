namespace AlroRia.Drawing
{
    /// <summary>
    /// Marks the objects that can sit in a drawing anchor: shapes, groups and graphic frames.
    /// </summary>
    public interface IAnchored
    {
    }
}
