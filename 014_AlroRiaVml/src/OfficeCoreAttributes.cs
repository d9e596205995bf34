/*
 * Holds a set of Office-namespace attributes as plain strings and moves them between an XML
 * element and this object. ReadXml pulls each attribute through a ReadContext into its property,
 * and WriteXml pushes each property back through a WriteContext under the same qualified name. One
 * instance can therefore carry attributes from a read to a later write. No value is parsed or
 * checked here, so the text passes through as it was read.
 */
namespace AlroRia.Vml
{
    using AlroRia.Core.Serialization;
    using AlroRia.Vml.Serialization;

    /// <summary>
    /// The class keeps no state beyond its 23 auto-properties, and neither method depends on a
    /// prior call; a freshly created instance holds null in every property.
    /// </summary>
    internal class OfficeCoreAttributes
    {
        /// <summary>
        /// Assigns every property, so reading into a reused instance replaces all earlier values
        /// rather than merging with them. Each attribute name is the Office namespace combined with
        /// a lowercase local name, and it must match the name used in WriteXml for a value to
        /// round-trip.
        /// </summary>
        public void ReadXml(ReadContext c)
        {
            Spid = c.GetOptionalString(VmlConstants.OfficeNamespace + "spid");
            Oned = c.GetOptionalString(VmlConstants.OfficeNamespace + "oned");
            RegroupId = c.GetOptionalString(VmlConstants.OfficeNamespace + "regroupid");
            DoubleClickNotify = c.GetOptionalString(VmlConstants.OfficeNamespace + "doubleclicknotify");
            Button = c.GetOptionalString(VmlConstants.OfficeNamespace + "button");
            UserHidden = c.GetOptionalString(VmlConstants.OfficeNamespace + "userhidden");
            Bullet = c.GetOptionalString(VmlConstants.OfficeNamespace + "bullet");
            Hr = c.GetOptionalString(VmlConstants.OfficeNamespace + "hr");
            HrStd = c.GetOptionalString(VmlConstants.OfficeNamespace + "hrstd");
            HrNoShade = c.GetOptionalString(VmlConstants.OfficeNamespace + "hrnoshade");
            HrPct = c.GetOptionalString(VmlConstants.OfficeNamespace + "hrpct");
            HrAlign = c.GetOptionalString(VmlConstants.OfficeNamespace + "hralign");
            AllowIncell = c.GetOptionalString(VmlConstants.OfficeNamespace + "allowincell");
            AllowOverlap = c.GetOptionalString(VmlConstants.OfficeNamespace + "allowoverlap");
            UserDrawn = c.GetOptionalString(VmlConstants.OfficeNamespace + "userdrawn");
            BorderTopColor = c.GetOptionalString(VmlConstants.OfficeNamespace + "bordertopcolor");
            BorderLeftColor = c.GetOptionalString(VmlConstants.OfficeNamespace + "borderleftcolor");
            BorderBottomColor = c.GetOptionalString(VmlConstants.OfficeNamespace + "borderbottomcolor");
            BorderRightColor = c.GetOptionalString(VmlConstants.OfficeNamespace + "borderrightcolor");
            // The diagram properties use shortened local names: DiagramLayout comes from
            // dgmlayout, DiagramNodeKind from dgmnodekind and DiagramlayoutMru from dgmlayoutmru.
            // The attribute name cannot be derived from the property name here.
            DiagramLayout = c.GetOptionalString(VmlConstants.OfficeNamespace + "dgmlayout");
            DiagramNodeKind = c.GetOptionalString(VmlConstants.OfficeNamespace + "dgmnodekind");
            DiagramlayoutMru = c.GetOptionalString(VmlConstants.OfficeNamespace + "dgmlayoutmru");
            InsetMode = c.GetOptionalString(VmlConstants.OfficeNamespace + "insetmode");
        }

        /// <summary>
        /// Emits the attributes in the same order and under the same names as ReadXml. Each
        /// property, null or not, is handed to SetOptionalString, which decides what goes into the
        /// output.
        /// </summary>
        public void WriteXml(WriteContext c)
        {
            c.SetOptionalString(VmlConstants.OfficeNamespace + "spid", Spid);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "oned", Oned);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "regroupid", RegroupId);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "doubleclicknotify", DoubleClickNotify);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "button", Button);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "userhidden", UserHidden);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "bullet", Bullet);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "hr", Hr);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "hrstd", HrStd);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "hrnoshade", HrNoShade);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "hrpct", HrPct);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "hralign", HrAlign);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "allowincell", AllowIncell);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "allowoverlap", AllowOverlap);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "userdrawn", UserDrawn);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "bordertopcolor", BorderTopColor);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "borderleftcolor", BorderLeftColor);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "borderbottomcolor", BorderBottomColor);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "borderrightcolor", BorderRightColor);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "dgmlayout", DiagramLayout);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "dgmnodekind", DiagramNodeKind);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "dgmlayoutmru", DiagramlayoutMru);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "insetmode", InsetMode);
        }

        /// <summary>
        /// No property is converted to a typed value. Callers that need one must parse the text
        /// themselves and must store text back for WriteXml to emit.
        /// </summary>
        public string Spid { get; set; }
        public string Oned { get; set; }
        public string RegroupId { get; set; }
        public string DoubleClickNotify { get; set; }
        public string Button { get; set; }
        public string UserHidden { get; set; }
        public string Bullet { get; set; }
        public string Hr { get; set; }
        public string HrStd { get; set; }
        public string HrNoShade { get; set; }
        public string HrPct { get; set; }
        public string HrAlign { get; set; }
        public string AllowIncell { get; set; }
        public string AllowOverlap { get; set; }
        public string UserDrawn { get; set; }
        public string BorderTopColor { get; set; }
        public string BorderLeftColor { get; set; }
        public string BorderBottomColor { get; set; }
        public string BorderRightColor { get; set; }
        public string DiagramLayout { get; set; }
        public string DiagramNodeKind { get; set; }
        public string DiagramlayoutMru { get; set; }
        public string InsetMode { get; set; }
    }
}
