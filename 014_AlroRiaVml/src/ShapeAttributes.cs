/*
 * Moves eight shape attributes that have no namespace qualifier between XML and this object. It
 * reads them through a ReadContext and writes them through a WriteContext under the same plain
 * names.
 */
namespace AlroRia.Vml
{
    using AlroRia.Core.Serialization;

    internal class ShapeAttributes
    {
        public void ReadXml(ReadContext c)
        {
            ChromaKey = c.GetOptionalString("chromakey");
            // Filled is the only typed member: it goes through GetOptionalBoolean, without a
            // default argument, into a nullable Boolean, so it can hold a third state besides true
            // and false. Stroked stays as text.
            Filled = c.GetOptionalBoolean("filled");
            FillColor = c.GetOptionalString("fillcolor");
            Opacity = c.GetOptionalString("opacity");
            Stroked = c.GetOptionalString("stroked");
            StrokeColor = c.GetOptionalString("strokecolor");
            StrokeWeight = c.GetOptionalString("strokeweight");
            InsetPen = c.GetOptionalString("insetpen");
        }

        public void WriteXml(WriteContext c)
        {
            c.SetOptionalString("chromakey", ChromaKey);
            c.SetOptionalBoolean("filled", Filled);
            c.SetOptionalString("fillcolor", FillColor);
            c.SetOptionalString("opacity", Opacity);
            c.SetOptionalString("stroked", Stroked);
            c.SetOptionalString("strokecolor", StrokeColor);
            c.SetOptionalString("strokeweight", StrokeWeight);
            c.SetOptionalString("insetpen", InsetPen);
        }

        public string ChromaKey { get; set; }
        public string InsetPen { get; set; }

        public string FillColor { get; set; }
        public System.Nullable<bool> Filled { get; set; }
        public string Opacity { get; set; }

        public string Stroked { get; set; }
        public string StrokeColor { get; set; }
        public string StrokeWeight { get; set; }
    }
}
