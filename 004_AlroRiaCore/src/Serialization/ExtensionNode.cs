using System.Windows;
using System.Xaml;

namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// Represents a custom xml data element, typically in the source element tree.
    /// </summary>
    public abstract class ExtensionNode : IOfficeXmlSerializable
    {
        /// <summary>
        /// Subclasses do the real work; the interface methods below only forward to these internal
        /// hooks.
        /// </summary>
        internal abstract void ReadXmlCore(ReadContext context);
        internal abstract void WriteXmlCore(WriteContext context);

        void IOfficeXmlSerializable.ReadXml(ReadContext context) { this.ReadXmlCore(context); }
        void IOfficeXmlSerializable.WriteXml(WriteContext context) { this.WriteXmlCore(context); }
    }
}
