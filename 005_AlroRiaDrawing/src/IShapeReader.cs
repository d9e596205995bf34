using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Reads the next shape of a shape tree (shape, picture, connector, group or frame), or
    /// returns null when the next element is none of them. The owner of the tree adds it as data
    /// of the read context.
    /// </summary>
    public interface IShapeReader
    {
        IOfficeXmlSerializable ReadContent(ReadContext context);
    }
}
