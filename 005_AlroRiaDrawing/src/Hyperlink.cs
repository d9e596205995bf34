/*
 * Reads and writes a hyperlink under the element name the caller passes, so one class serves both
 * click and mouse-over links. Each attribute maps to one property, and the relationship id sits in
 * the relationships namespace. Booleans fall back to their defaults when read and are left out
 * when written if they equal those defaults. A "snd" child is passed to WarnIf but not stored, so
 * it is not written back.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A link on text or a shape ("hlinkClick", "hlinkMouseOver"): the relationship of its target,
    /// or an action such as a jump within the document.
    /// </summary>
    public class Hyperlink : IOfficeXmlSerializableAs
    {
        private string id;
        private string invalidUrl;
        private string action;
        private string tgtFrame;
        private string tooltip;
        /// <summary>
        /// Starts as true to match the default used when reading and writing, so a link built in
        /// code and a link read without the attribute agree, and neither writes it.
        /// </summary>
        private bool history = true;
        private bool highlightClick;
        private bool endSnd;

        public string RelationshipId { get { return id; } set { id = value; } }
        public string InvalidUrl { get { return invalidUrl; } set { invalidUrl = value; } }
        public string Action { get { return action; } set { action = value; } }
        public string TargetFrame { get { return tgtFrame; } set { tgtFrame = value; } }
        public string Tooltip { get { return tooltip; } set { tooltip = value; } }
        public bool History { get { return history; } set { history = value; } }
        public bool HighlightClick { get { return highlightClick; } set { highlightClick = value; } }
        public bool EndSound { get { return endSnd; } set { endSnd = value; } }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (var c = context.Read(name))
            {
                RelationshipId = c.GetOptionalString(OfficeConstants.RelationshipNamespace + "id");
                InvalidUrl = c.GetOptionalString("invalidUrl");
                Action = c.GetOptionalString("action");
                TargetFrame = c.GetOptionalString("tgtFrame");
                Tooltip = c.GetOptionalString("tooltip");
                // Example: history="0" reads as false and is written back, while a link with no
                // history attribute reads as true and writes nothing.
                History = c.GetOptionalBoolean("history", true);
                HighlightClick = c.GetOptionalBoolean("highlightClick", false);
                EndSound = c.GetOptionalBoolean("endSnd", false);
                c.WarnIf("snd");
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var c = context.Write(name))
            {
                c.SetOptionalString(OfficeConstants.RelationshipNamespace + "id", RelationshipId);
                c.SetOptionalString("invalidUrl", InvalidUrl);
                c.SetOptionalString("action", Action);
                c.SetOptionalString("tgtFrame", TargetFrame);
                c.SetOptionalString("tooltip", Tooltip);
                c.SetOptionalBoolean("history", History, true);
                c.SetOptionalBoolean("highlightClick", HighlightClick, false);
                c.SetOptionalBoolean("endSnd", EndSound, false);
            }
        }
    }
}
