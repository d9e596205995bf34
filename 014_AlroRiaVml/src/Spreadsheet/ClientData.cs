using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Spreadsheet
{
    /// <summary>
    /// The spreadsheet data of a shape: the kind of object it is (Note for a comment, Button,
    /// Checkbox...) and its settings such as Anchor, Row, Column and Visible. The settings are
    /// kept as the elements read, in their order, and written back unchanged.
    /// </summary>
    public class ClientData : ShapeElement
    {
        internal const string xmlName = "ClientData";

        private string _objectType;
        private readonly List<IOfficeXmlSerializable> _elements = new List<IOfficeXmlSerializable>();

        public string ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.ExcelNamespace + xmlName))
            {
                // ObjectType is required, so it is read with GetString.
                ObjectType = c.GetString("ObjectType");
                _elements.Clear();
                while (c.ReaderLocalName != null)
                    _elements.Add(UnknownElementHelper.Read(c));
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.ExcelNamespace + xmlName))
            {
                c.SetString("ObjectType", ObjectType);
                c.WriteElements(_elements);
            }
        }
    }
}
