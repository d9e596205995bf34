using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A named colour ("prstClr", such as "red" or "dkSlateGray"); the names are the web colour
    /// names with dk, lt and med standing for Dark, Light and Medium.
    /// </summary>
    public class PresetColor : ColorBase
    {
        string val;

        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        internal override string ElementName
        {
            get { return "prstClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            Value = context.GetString("val");
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetString("val", Value);
        }

        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            var name = Value;
            if (name.StartsWith("dk"))
                name = "Dark" + name.Substring(2);
            else if (name.StartsWith("lt"))
                name = "Light" + name.Substring(2);
            else if (name.StartsWith("med"))
                name = "Medium" + name.Substring(3);
            return (Color)ColorConverter.ConvertFromString(name);
        }
    }
}
