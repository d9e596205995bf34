/*
 * Supplies the preset conditional-formatting choices: six single-colour data-bar rules and eight
 * colour-scale rules, each colour parsed from an "#AARRGGBB" string into an RgbColor.
 */
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.UI
{
    public static class ConditionalFormattingRules
    {
        /// <summary>
        /// Iterator property: every enumeration runs the loop again and yields new rule objects, so
        /// callers never share one instance.
        /// </summary>
        public static IEnumerable<DataBarFormattingRule> DataBars
        {
            get
            {
                foreach (string s in new string[] { "#FF638EC6", "#FF63C384", "#FFFF555A", "#FFFFB628", "#FF008AEF", "#FFD6007B" })
                {
                    // A null type-descriptor context is accepted here; a malformed string would
                    // make ConvertFromString throw while enumerating.
                    Color color = (Color)new ColorConverter().ConvertFromString(null, s);
                    yield return new DataBarFormattingRule(new RgbColor(color));
                }
            }
        }

        /// <summary>
        /// Parses one "#AARRGGBB" string through ColorConverter and wraps it as a SpreadsheetColor
        /// for the colour-scale constructors.
        /// </summary>
        private static SpreadsheetColor GetColor(string s)
        {
            return new RgbColor((Color)new ColorConverter().ConvertFromString(null, s));
        }

        public static IEnumerable<ColorScaleFormattingRule> ColorScales
        {
            get
            {
                // The first four presets pass three colours (low, middle, high), each pair being
                // the same stops in reverse order.
                yield return new ColorScaleFormattingRule(GetColor("#FFF8696B"), GetColor("#FFFFEB84"), GetColor("#FF63BE7B"));
                yield return new ColorScaleFormattingRule(GetColor("#FF63BE7B"), GetColor("#FFFFEB84"), GetColor("#FFF8696B"));
                yield return new ColorScaleFormattingRule(GetColor("#FFF8696B"), GetColor("#FFFFEB84"), GetColor("#FF5A8AC6"));
                yield return new ColorScaleFormattingRule(GetColor("#FF5A8AC6"), GetColor("#FFFFEB84"), GetColor("#FFF8696B"));
                // The last four presets pass only two colours, giving two-stop scales, again
                // paired as forward and reversed.
                yield return new ColorScaleFormattingRule(GetColor("#FFFF7128"), GetColor("#FFFFEF9C"));
                yield return new ColorScaleFormattingRule(GetColor("#FFFFEF9C"), GetColor("#FFFF7128"));
                yield return new ColorScaleFormattingRule(GetColor("#FFFFEF9C"), GetColor("#FF63BE7B"));
                yield return new ColorScaleFormattingRule(GetColor("#FF63BE7B"), GetColor("#FFFFEF9C"));
            }
        }
    }
}
