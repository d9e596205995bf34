/*
 * ReadXml fills the five fields from one o:colormenu element and WriteXml emits them again under
 * the same names, so within this class the values are only carried through a load and save, never
 * inspected.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// The colors last chosen in the color menus, kept as the strings read.
    /// </summary>
    class ColorMenu : IOfficeXmlSerializable
    {
        /// <summary>
        /// Nullable, so an element without v:ext can be told apart from one that names any Ext
        /// value.
        /// </summary>
        Ext? _ext;
        string _strokecolor;
        string _fillcolor;
        string _shadowcolor;
        string _extrusioncolor;

        public void ReadXml(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.OfficeNamespace + "colormenu"))
            {
                // ext is taken from the VML namespace, while the four color attributes below are
                // read unqualified.
                this._ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                this._strokecolor = c.GetOptionalString("strokecolor");
                this._fillcolor = c.GetOptionalString("fillcolor");
                this._shadowcolor = c.GetOptionalString("shadowcolor");
                this._extrusioncolor = c.GetOptionalString("extrusioncolor");
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.OfficeNamespace + "colormenu"))
            {
                // The write mirrors the read attribute for attribute, so a name changed in one
                // method must change in the other.
                c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", this._ext);
                c.SetOptionalString("strokecolor", this._strokecolor);
                c.SetOptionalString("fillcolor", this._fillcolor);
                c.SetOptionalString("shadowcolor", this._shadowcolor);
                c.SetOptionalString("extrusioncolor", this._extrusioncolor);
            }
        }
    }
}
