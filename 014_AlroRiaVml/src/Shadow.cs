/*
 * Carries the eleven attributes of a shadow element in the VML namespace through a read and a
 * write. ReadXmlCore copies each attribute into its property within one read scope, and
 * WriteXmlCore writes the properties back under the same attribute names. The two lists match one
 * to one, so an attribute added to one method must also be added to the other, or it is lost on
 * the round trip.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// The shadow of a shape. Only on and obscured are parsed, as tri-state flags; the rest stay
    /// the strings read.
    /// </summary>
    public class Shadow : ShapeElement
    {
        /// <summary>
        /// Local name shared by ReadXmlCore and WriteXmlCore; each of them prefixes it with the VML
        /// namespace.
        /// </summary>
        internal const string xmlName = "shadow";

        private string _id;
        private bool? _on;
        private string _type;
        private bool? _obscured;
        private string _color;
        /// <summary>
        /// Opacity is kept as text, so whatever form the input used is written back as it was.
        /// </summary>
        private string _opacity;
        private string _offset;
        private string _color2;
        private string _offset2;
        private string _origin;
        private string _matrix;

        /// <summary>
        /// Assigns through the public setters. These only store the value, so reading has the same
        /// effect as filling the fields directly.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                Id = c.GetOptionalString("id");
                On = c.GetOptionalBoolean("on");
                Type = c.GetOptionalString("type");
                Obscured = c.GetOptionalBoolean("obscured");
                Color = c.GetOptionalString("color");
                Opacity = c.GetOptionalString("opacity");
                Offset = c.GetOptionalString("offset");
                Color2 = c.GetOptionalString("color2");
                Offset2 = c.GetOptionalString("offset2");
                Origin = c.GetOptionalString("origin");
                Matrix = c.GetOptionalString("matrix");
            }
        }

        /// <summary>
        /// Attributes are written in this fixed order, whatever order the input had.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                c.SetOptionalString("id", Id);
                // The nullable flag is passed on as is, so the helper can tell a flag that was
                // never set from one set to false.
                c.SetOptionalBoolean("on", On);
                c.SetOptionalString("type", Type);
                c.SetOptionalBoolean("obscured", Obscured);
                c.SetOptionalString("color", Color);
                c.SetOptionalString("opacity", Opacity);
                c.SetOptionalString("offset", Offset);
                c.SetOptionalString("color2", Color2);
                c.SetOptionalString("offset2", Offset2);
                c.SetOptionalString("origin", Origin);
                c.SetOptionalString("matrix", Matrix);
            }
        }

        /// <summary>
        /// Like the other properties, this is a plain accessor without checks: any string, null
        /// included, is kept and later written as given.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool? On
        {
            get { return _on; }
            set { _on = value; }
        }

        /// <summary>
        /// single, double, emboss or perspective.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool? Obscured
        {
            get { return _obscured; }
            set { _obscured = value; }
        }

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public string Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public string Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public string Color2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        public string Offset2
        {
            get { return _offset2; }
            set { _offset2 = value; }
        }

        public string Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public string Matrix
        {
            get { return _matrix; }
            set { _matrix = value; }
        }
    }
}
