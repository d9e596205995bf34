using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// A shape (the shape element). Its type attribute names a shape type by "#" and its id; the
    /// shape type is looked up through the ShapeTypeResolver of the read context once all are read,
    /// and the shape then writes that shape type's current id.
    /// </summary>
    internal class Shape : ShapeBase
    {
        internal const string xmlName = "shape";

        private string _type;
        private ShapeType _shapeType;
        private string _adj;
        private string _path;
        private string _gfxdata;
        private string _equationxml;

        public override void ReadXml(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                _type = c.GetOptionalString("type");
                _adj = c.GetOptionalString("adj");
                _path = c.GetOptionalString("path");
                _gfxdata = c.GetOptionalString(VmlConstants.OfficeNamespace + "gfxdata");
                _equationxml = c.GetOptionalString("equationxml");

                // As for ShapeType, the read context must carry a ShapeTypeResolver.
                if (_type != null && _type.StartsWith("#"))
                    c.GetData<ShapeTypeResolver>().AddAction(_type.Substring(1), t => _shapeType = t);

                ReadXmlContent(c);
            }
        }

        public override void WriteXml(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                c.SetOptionalString("type", _shapeType != null ? "#" + _shapeType.Id : _type);
                c.SetOptionalString("adj", _adj);
                c.SetOptionalString("path", _path);
                c.SetOptionalString(VmlConstants.OfficeNamespace + "gfxdata", _gfxdata);
                c.SetOptionalString("equationxml", _equationxml);

                WriteXmlContent(c);
            }
        }
    }
}
