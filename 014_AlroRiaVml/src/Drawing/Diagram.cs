/*
 * Reads and writes the Office-namespace diagram element. Its attributes are held in nullable
 * fields and its only child is an optional relation table. ReadXml fills each field from the
 * attribute of the same name, and WriteXml passes the same fields to the matching optional setters
 * under the same names. Adding or renaming an attribute therefore means changing both methods.
 * Only ext is qualified with the VML namespace; every other attribute is looked up unqualified.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization; 

namespace AlroRia.Vml.Drawing
{
    public class Diagram:IOfficeXmlSerializable 
    {
        /// <summary>
        /// Nullable so that an absent attribute can be told apart from a default value.
        /// </summary>
        private Ext? _ext;
        private int? _dgmstyle;
        private bool? _autoformat;
        private bool? _reverse;
        private bool? _autolayout;
        private int? _dgmscalex;
        private int? _dgmscaley;
        private string _constrainbounds;
        /// <summary>
        /// Held as a child element rather than an attribute; it is null when no relationtable child
        /// was read.
        /// </summary>
        private RelationTable _relationtable;
        private int? _dgmbasetextscale;
        private int? _dgmfontsize;

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + "diagram"))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _dgmstyle = r.GetOptionalInteger("dgmstyle");
                _autoformat = r.GetOptionalBoolean("autoformat");
                _reverse = r.GetOptionalBoolean("reverse");
                _autolayout = r.GetOptionalBoolean("autolayout");
                _dgmscalex = r.GetOptionalInteger("dgmscalex");
                _dgmscaley = r.GetOptionalInteger("dgmscaley");
                _dgmfontsize = r.GetOptionalInteger("dgmfontsize");
                _constrainbounds = r.GetOptionalString("constrainbounds");
                _dgmbasetextscale = r.GetOptionalInteger("dgmbasetextscale");
                // Read after all the attributes, and written last in WriteXml as well, so the
                // child keeps its place after the attribute list.
                _relationtable = r.ReadOptionalElement<RelationTable>("relationtable"); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace + "diagram"))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.SetOptionalInteger("dgmstyle", _dgmstyle);
                w.SetOptionalBoolean("autoformat", _autoformat);
                w.SetOptionalBoolean("reverse", _reverse);
                w.SetOptionalBoolean("autolayout", _autolayout);
                w.SetOptionalInteger("dgmscalex", _dgmscalex);
                w.SetOptionalInteger("dgmscaley", _dgmscaley);
                w.SetOptionalInteger("dgmfontsize", _dgmfontsize);
                w.SetOptionalString("constrainbounds", _constrainbounds);
                w.SetOptionalInteger("dgmbasetextscale", _dgmbasetextscale);
                // The field is passed as it stands and may be null when the diagram had no
                // relationtable child.
                w.WriteOptionalElement(_relationtable);
            }
        }
    }
}
