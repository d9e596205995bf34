namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// An object that reads and writes its own element: ReadXml enters the element by its name
    /// and WriteXml writes it.
    /// </summary>
    public interface IOfficeXmlSerializable
    {
        void ReadXml(ReadContext context);
        void WriteXml(WriteContext context);
    }
}
