/*
 * Maps a textdata element of the PowerPoint namespace onto this object and back. ReadXmlCore takes
 * its ext attribute, qualified with the VML namespace, and its unqualified id; WriteXmlCore writes
 * the same two under the same names.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Drawing;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Presentation
{
    /// <summary>
    /// Points a presentation shape to its text by id.
    /// </summary>
    public class TextData : ShapeElement
    {
        internal const string xmlName = "textdata";

        /// <summary>
        /// This field has no property, so the ext value only travels from ReadXmlCore to
        /// WriteXmlCore. It is nullable, so a missing attribute stays distinct from every enum
        /// value.
        /// </summary>
        private Ext? _ext;
        private string _id;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.PowerpointNamespace + xmlName))
            {
                _ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                Id = c.GetOptionalString("id");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.PowerpointNamespace + xmlName))
            {
                c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                c.SetOptionalString("id", Id);
            }
        }
    }
}
