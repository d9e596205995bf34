/*
 * Serializes the Office-namespace lock element, a flat set of boolean flags plus ext. Each value
 * is kept in a nullable field, so an attribute that was absent stays null rather than false.
 * ReadXmlCore and WriteXmlCore are the ShapeElement hooks, and both build the element name from
 * the Office namespace and xmlName.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class Lock:ShapeElement
    {
        /// <summary>
        /// Holds the local name only; both methods prefix it with the Office namespace.
        /// </summary>
        internal const string xmlName = "lock"; 
        private Ext? _ext;
        private bool? _position;
        private bool? _grouping;
        private bool? _ungrouping;
        private bool? _rotation;
        private bool? _cropping;
        private bool? _verticies;
        private bool? _adjusthandles;
        private bool? _aspectratio;
        private bool? _text;
        private bool? _shapetype;
        /// <summary>
        /// Read directly after position and written in the same slot, so selection is the second
        /// flag in both methods.
        /// </summary>
        private bool? _selection;

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + xmlName))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _position = r.GetOptionalBoolean("position");
                _selection = r.GetOptionalBoolean("selection");
                _grouping = r.GetOptionalBoolean("grouping");
                _ungrouping = r.GetOptionalBoolean("ungrouping");
                _rotation = r.GetOptionalBoolean("rotation");
                _cropping = r.GetOptionalBoolean("cropping");
                _verticies = r.GetOptionalBoolean("verticies");
                _adjusthandles = r.GetOptionalBoolean("adjusthandles");
                _aspectratio = r.GetOptionalBoolean("aspectratio");
                _text = r.GetOptionalBoolean("text");
                _shapetype = r.GetOptionalBoolean("shapetype"); 
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace+ xmlName))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.SetOptionalBoolean("position", _position);
                w.SetOptionalBoolean("selection", _selection);
                w.SetOptionalBoolean("grouping", _grouping);
                w.SetOptionalBoolean("ungrouping", _ungrouping);
                w.SetOptionalBoolean("rotation", _rotation);
                w.SetOptionalBoolean("cropping", _cropping);
                w.SetOptionalBoolean("verticies", _verticies);
                w.SetOptionalBoolean("adjusthandles", _adjusthandles);
                // text is emitted before aspectratio here, while ReadXmlCore reads them the other
                // way round; the written attribute order follows this method.
                w.SetOptionalBoolean("text", _text);
                w.SetOptionalBoolean("aspectratio", _aspectratio);
                w.SetOptionalBoolean("shapetype", _shapetype);
            }
        }
    }
}
