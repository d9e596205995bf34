/*
 * Holds one geometry guide as a name and a formula string, and reads and writes it as a "gd"
 * element; the formula text is kept as written and is never parsed or evaluated here.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A named formula of a geometry ("gd"), such as an adjust value "val 50000".
    /// </summary>
    public class GeometryGuide : IOfficeXmlSerializable
    {
        private string name;
        private string fmla;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Formula
        {
            get { return fmla; }
            set { fmla = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("gd"))
            {
                // GetString rather than GetOptionalString, so both attributes are treated as
                // required when read.
                Name = c.GetString("name");
                Formula = c.GetString("fmla");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("gd"))
            {
                c.SetString("name", Name);
                c.SetString("fmla", Formula);
            }
        }
    }
}
