using System.Windows;
using AlroRia.Core.Serialization;
using AlroRia.Core.Serialization.Internal;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A point of a custom geometry whose coordinates are either numbers in path units or the
    /// names of guides; both are kept as the raw attribute strings.
    /// </summary>
    public class AdjPoint2D : IOfficeXmlSerializableAs
    {
        private string x;
        private string y;

        public string X
        {
            get { return x; }
            set { x = value; }
        }

        public string Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Only numeric coordinates convert; a guide name throws a FormatException.
        /// </summary>
        public Point ToPoint()
        {
            return new Point(XmlValues.ParseDouble(X), XmlValues.ParseDouble(Y));
        }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                X = c.GetString("x");
                Y = c.GetString("y");
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                c.SetString("x", X);
                c.SetString("y", Y);
            }
        }
    }
}
