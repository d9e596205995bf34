using AlroRia.Core.Serialization;

namespace AlroRia.Drawing.Serialization
{
    /// <summary>
    /// Reads an element the shared serializer does not know, or returns null to leave it to
    /// another provider.
    /// </summary>
    public interface IOfficeInstanceProvider
    {
        IOfficeXmlSerializable ReadInstance(ReadContext context);
    }
}
