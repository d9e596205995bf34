/*
 * Holds the idmap element's ext attribute and data string behind public properties. ReadXml and
 * WriteXml are implemented explicitly, so callers reach them only through the
 * IOfficeXmlSerializable interface.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    public class IdMap:IOfficeXmlSerializable
    {
        /// <summary>
        /// An unqualified element name shared by read and write, unlike the Office-prefixed names
        /// of most elements here.
        /// </summary>
        internal const string xmlName = "idmap"; 
        private Ext? _ext;
        private string _data;

        /// <summary>
        /// Assigns through the properties, so reading, writing and outside callers all go through
        /// the same backing fields.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var _r = context.Read(xmlName))
            {
                this.Ext = _r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext"); 
                Data = _r.GetOptionalString("data"); 
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var _w = context.Write(xmlName))
            {
                _w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", this.Ext);
                _w.SetOptionalString("data", Data); 
            }
        }

        public Ext? Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }

        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
