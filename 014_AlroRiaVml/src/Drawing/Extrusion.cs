/*
 * ext and on of an o:extrusion element are parsed into typed nullable fields, and every other
 * attribute is copied as raw text into a slot of _values. ReadXmlCore and WriteXmlCore both walk
 * attributeNames by index, so slot i always holds the attribute named at index i. No value is
 * checked or converted.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// 3-D extrusion settings of a shape. Apart from ext and on, the attributes are kept as the
    /// strings read, in the order of attributeNames, and an absent one stays absent on write.
    /// </summary>
    class Extrusion : ShapeElement
    {
        internal const string xmlName = "extrusion";

        /// <summary>
        /// This array fixes both the slot of each value and the order the attributes are written.
        /// Adding a name grows _values with it, since that array takes its length from here.
        /// </summary>
        static readonly string[] attributeNames =
        {
            "type", "render", "viewpointorigin", "viewpoint", "plane", "skewangle", "skewamt",
            "foredepth", "backdepth", "orientation", "orientationangle", "lockrotationcenter",
            "autorotationcenter", "rotationcenter", "rotationangle", "colormode", "color",
            "shininess", "specularity", "diffusity", "metal", "edge", "facet", "lightface",
            "brightness", "lightposition", "lightlevel", "lightharsh", "lightposition2",
            "lightlevel2", "lightharsh2"
        };

        private Ext? _ext;
        private bool? _on;
        private readonly string[] _values = new string[attributeNames.Length];

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + xmlName))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _on = r.GetOptionalBoolean("on");
                // Every slot is assigned on each read, so no value from an earlier read stays
                // behind.
                for (int i = 0; i < attributeNames.Length; i++)
                    _values[i] = r.GetOptionalString(attributeNames[i]);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace + xmlName))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.SetOptionalBoolean("on", _on);
                // Same index walk as the read, so each value is written back under the name it was
                // read from.
                for (int i = 0; i < attributeNames.Length; i++)
                    w.SetOptionalString(attributeNames[i], _values[i]);
            }
        }
    }
}
