/*
 * Backs the shape resource dictionary and supplies a color palette built as a fixed grid of theme
 * colors followed by standard colors. ShapeResources only loads its XAML, while ColorManager holds
 * two orderings of scheme colors and combines them with second-argument values into one list.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AlroRia.Drawing.UI.Internals;
using AlroRia.UI;

namespace AlroRia.Drawing.UI
{
    public partial class ShapeResources : ResourceDictionary
    {
        public ShapeResources()
        {
            InitializeComponent();
        }
    }

    public class ColorManager
    {
        /// <summary>
        /// First row: the ten scheme colors with no second argument; this order also fixes the
        /// column order of every later row.
        /// </summary>
        private static readonly SchemeColorValue[] Values = { 
                    SchemeColorValue.Background1,
                    SchemeColorValue.Text1,
                    SchemeColorValue.Background2,
                    SchemeColorValue.Text2,
                    SchemeColorValue.Accent1,
                    SchemeColorValue.Accent2,
                    SchemeColorValue.Accent3,
                    SchemeColorValue.Accent4,
                    SchemeColorValue.Accent5,
                    SchemeColorValue.Accent6
                };
        /// <summary>
        /// Same as Values without Background1 and Text1, whose per-row values differ, so each later
        /// row is Background1, Text1, then these eight.
        /// </summary>
        private static readonly SchemeColorValue[] Indexes2 = new[]
                    {
                        SchemeColorValue.Background2,
                        SchemeColorValue.Text2,
                        SchemeColorValue.Accent1,
                        SchemeColorValue.Accent2,
                        SchemeColorValue.Accent3,
                        SchemeColorValue.Accent4,
                        SchemeColorValue.Accent5,
                        SchemeColorValue.Accent6
                    };

        public static System.Collections.Generic.List<ColorBase> UIColors
        {
            get
            {
                // A new list and new color objects are built on each read, so a caller may change
                // the result without affecting other callers.
                var list = new System.Collections.Generic.List<ColorBase>();

                list.AddRange(from value in Values select new ThemeColor(value));
                // Ten entries per row and seven rows make 70 entries; for example, index 23 is row
                // 2, column 3, which is Text2 with 0.6.
                list.Add(new ThemeColor(SchemeColorValue.Background1, 0.5));
                list.Add(new ThemeColor(SchemeColorValue.Text1, -0.05));
                list.AddRange(from value in Indexes2 select new ThemeColor(value, 0.8));
                list.Add(new ThemeColor(SchemeColorValue.Background1, 0.35));
                list.Add(new ThemeColor(SchemeColorValue.Text1, -0.15));
                list.AddRange(from value in Indexes2 select new ThemeColor(value, 0.6));
                list.Add(new ThemeColor(SchemeColorValue.Background1, 0.25));
                list.Add(new ThemeColor(SchemeColorValue.Text1, -0.25));
                list.AddRange(from value in Indexes2 select new ThemeColor(value, 0.4));
                list.Add(new ThemeColor(SchemeColorValue.Background1, 0.15));
                list.Add(new ThemeColor(SchemeColorValue.Text1, -0.35));
                // From here the last eight columns switch to negative values, while Background1
                // keeps small positive ones and Text1 keeps negative ones.
                list.AddRange(from value in Indexes2 select new ThemeColor(value, -0.25));
                list.Add(new ThemeColor(SchemeColorValue.Background1, 0.05));
                list.Add(new ThemeColor(SchemeColorValue.Text1, -0.5));
                list.AddRange(from value in Indexes2 select new ThemeColor(value, -0.5));
                // The last row is ten fixed RGB colors that do not depend on the scheme.
                list.Add(new SRgbColor(System.Windows.Media.Colors.DarkRed));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Red));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Orange));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Yellow));
                list.Add(new SRgbColor(System.Windows.Media.Colors.LightGreen));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Green));
                list.Add(new SRgbColor(System.Windows.Media.Colors.LightBlue));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Blue));
                list.Add(new SRgbColor(System.Windows.Media.Colors.DarkBlue));
                list.Add(new SRgbColor(System.Windows.Media.Colors.Purple));
                return list;
            }
        }
    }
}
