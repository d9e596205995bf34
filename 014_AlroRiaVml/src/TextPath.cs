/*
 * Carries the eight attributes of a textpath element in the VML namespace through a read and a
 * write. ReadXmlCore fills each property from its attribute inside one read scope, and
 * WriteXmlCore writes them back under the same names and in the same order. Five of the attributes
 * go through the boolean helpers, and the other three stay text.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Text drawn along the path of a shape (word art). The flags are tri-state, so an absent one
    /// is not written as false.
    /// </summary>
    public class TextPath : ShapeElement
    {
        /// <summary>
        /// Local name used by both methods, joined with the VML namespace.
        /// </summary>
        internal const string xmlName = "textpath";

        private string _id;
        private string _style;
        /// <summary>
        /// The five flag fields are nullable; null stands for an attribute that was not present on
        /// read or was never set in code.
        /// </summary>
        private bool? _on;
        private bool? _fitshape;
        private bool? _fitpath;
        private bool? _trim;
        private bool? _xscale;
        private string _string;

        /// <summary>
        /// Uses the public setters, which only store the value.
        /// </summary>
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                Id = c.GetOptionalString("id");
                Style = c.GetOptionalString("style");
                On = c.GetOptionalBoolean("on");
                FitShape = c.GetOptionalBoolean("fitshape");
                FitPath = c.GetOptionalBoolean("fitpath");
                Trim = c.GetOptionalBoolean("trim");
                XScale = c.GetOptionalBoolean("xscale");
                // The drawn text is taken from the string attribute, not from the content of the
                // element.
                String = c.GetOptionalString("string");
            }
        }

        /// <summary>
        /// Writes in the fixed order above, whatever order the input used.
        /// </summary>
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.VmlNamespace + xmlName))
            {
                c.SetOptionalString("id", Id);
                c.SetOptionalString("style", Style);
                c.SetOptionalBoolean("on", On);
                c.SetOptionalBoolean("fitshape", FitShape);
                c.SetOptionalBoolean("fitpath", FitPath);
                c.SetOptionalBoolean("trim", Trim);
                c.SetOptionalBoolean("xscale", XScale);
                c.SetOptionalString("string", String);
            }
        }

        /// <summary>
        /// The properties here are plain accessors without checks; any value, null included, is
        /// stored and written back as given.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The font of the text, as inline style text.
        /// </summary>
        public string Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public bool? On
        {
            get { return _on; }
            set { _on = value; }
        }

        public bool? FitShape
        {
            get { return _fitshape; }
            set { _fitshape = value; }
        }

        public bool? FitPath
        {
            get { return _fitpath; }
            set { _fitpath = value; }
        }

        public bool? Trim
        {
            get { return _trim; }
            set { _trim = value; }
        }

        public bool? XScale
        {
            get { return _xscale; }
            set { _xscale = value; }
        }

        /// <summary>
        /// The text drawn along the path.
        /// </summary>
        public string String
        {
            get { return _string; }
            set { _string = value; }
        }
    }
}
