/*
 * Carries eleven Office-namespace shape attributes as raw strings, copying them in from a
 * ReadContext and out to a WriteContext. ReadXml and WriteXml use identical attribute names in the
 * same order, so a value read into a property is written back under the name it came from.
 */
namespace AlroRia.Vml
{
    using AlroRia.Core.Serialization;
    using AlroRia.Vml.Serialization;

    /// <summary>
    /// Unlike OfficeCoreAttributes, this class declares IOfficeXmlSerializable. Its public ReadXml
    /// and WriteXml are the only methods in the class.
    /// </summary>
    internal class OfficeShapeAttributes : IOfficeXmlSerializable
    {
        public string SPt { get; set; }
        public string ConnectorType { get; set; }
        public string BWMode { get; set; }
        public string BWPure { get; set; }
        public string BWNormal { get; set; }
        public string ForceDash { get; set; }
        public string OleIcon { get; set; }
        public string Ole { get; set; }
        public string PreferRelative { get; set; }
        public string ClipToWrap { get; set; }
        public string Clip { get; set; }

        /// <summary>
        /// Overwrites all eleven properties on each call, including any set beforehand, with
        /// whatever the context returns for each attribute.
        /// </summary>
        public void ReadXml(ReadContext c)
        {
            // SPt maps to the local name spt; the property's capitalization does not carry into
            // the attribute name.
            SPt = c.GetOptionalString(VmlConstants.OfficeNamespace + "spt");
            ConnectorType = c.GetOptionalString(VmlConstants.OfficeNamespace + "connectortype");
            BWMode = c.GetOptionalString(VmlConstants.OfficeNamespace + "bwmode");
            BWPure = c.GetOptionalString(VmlConstants.OfficeNamespace + "bwpure");
            BWNormal = c.GetOptionalString(VmlConstants.OfficeNamespace + "bwnormal");
            ForceDash = c.GetOptionalString(VmlConstants.OfficeNamespace + "forcedash");
            OleIcon = c.GetOptionalString(VmlConstants.OfficeNamespace + "oleicon");
            Ole = c.GetOptionalString(VmlConstants.OfficeNamespace + "ole");
            PreferRelative = c.GetOptionalString(VmlConstants.OfficeNamespace + "preferrelative");
            ClipToWrap = c.GetOptionalString(VmlConstants.OfficeNamespace + "cliptowrap");
            Clip = c.GetOptionalString(VmlConstants.OfficeNamespace + "clip");
        }

        /// <summary>
        /// Sends each property to SetOptionalString without checking it, so whatever a caller sets
        /// is written as given.
        /// </summary>
        public void WriteXml(WriteContext c)
        {
            c.SetOptionalString(VmlConstants.OfficeNamespace + "spt", SPt);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "connectortype", ConnectorType);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "bwmode", BWMode);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "bwpure", BWPure);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "bwnormal", BWNormal);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "forcedash", ForceDash);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "oleicon", OleIcon);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "ole", Ole);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "preferrelative", PreferRelative);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "cliptowrap", ClipToWrap);
            c.SetOptionalString(VmlConstants.OfficeNamespace + "clip", Clip);
        }
    }
}
