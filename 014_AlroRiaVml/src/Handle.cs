/*
 * Serializes a handle element named h with optional attributes for position, polar, map, the two
 * inversion flags, switch and the ranges. Every value is a string except the two boolean inversion
 * flags.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Vml
{
    class Handle:IOfficeXmlSerializable 
    {
        private string radiusrange;
        private string position;
        private string polar;
        private string map;
        /// <summary>
        /// invx and invy are nullable so that an absent flag stays null instead of false.
        /// </summary>
        private bool? invy;
        private bool? invx;
        /// <summary>
        /// Prefixed with an underscore because switch is a C# keyword; the attribute itself is
        /// named switch.
        /// </summary>
        private string _switch;
        private string xrange;
        private string yrange;

        public void ReadXml(ReadContext context)
        {
            // The element name is the single letter h, unqualified.
            using (var r = context.Read("h"))
            {
                // Reads follow the same order as the writes below; radiusrange comes last in both,
                // even though its field is declared first.
                position = r.GetOptionalString("position");
                polar = r.GetOptionalString("polar"); 
                map = r.GetOptionalString("map");
                invx = r.GetOptionalBoolean("invx");
                invy = r.GetOptionalBoolean("invy"); 
                _switch = r.GetOptionalString("switch");
                xrange = r.GetOptionalString("xrange");
                yrange = r.GetOptionalString("yrange");
                radiusrange = r.GetOptionalString("radiusrange"); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write("h"))
            {
                w.SetOptionalString("position", position);
                w.SetOptionalString("polar", polar);
                w.SetOptionalString("map", map);
                w.SetOptionalBoolean("invx", invx);
                w.SetOptionalBoolean("invy", invy);
                w.SetOptionalString("switch", _switch);
                w.SetOptionalString("xrange", xrange);
                w.SetOptionalString("yrange", yrange);
                w.SetOptionalString("radiusrange", radiusrange); 
            }
        }
    }
}
