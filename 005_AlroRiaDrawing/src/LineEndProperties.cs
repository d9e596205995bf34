using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The decoration at one end of a line ("headEnd", "tailEnd"): its type (none, triangle,
    /// stealth, diamond, oval, arrow) and its width and length (sm, med, lg).
    /// </summary>
    public class LineEndProperties : IOfficeXmlSerializableAs
    {
        private string type;
        private string w;
        private string len;

        public string Type { get { return type; } set { type = value; } }
        public string Width { get { return w; } set { w = value; } }
        public string Length { get { return len; } set { len = value; } }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                Type = c.GetOptionalString("type");
                Width = c.GetOptionalString("w");
                Length = c.GetOptionalString("len");
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                c.SetOptionalString("type", Type);
                c.SetOptionalString("w", Width);
                c.SetOptionalString("len", Length);
            }
        }
    }
}
