namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// An object whose element name is chosen by its owner, such as a paragraph property set that
    /// is written as defPPr or lvl1pPr.
    /// </summary>
    public interface IOfficeXmlSerializableAs
    {
        void ReadXmlAs(string name, ReadContext context);
        void WriteXmlAs(string name, WriteContext context);
    }
}
