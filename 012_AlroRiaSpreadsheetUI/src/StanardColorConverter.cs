/*
 * Builds the list of colors a color picker shows. It is a WPF value converter that takes a
 * workbook and returns a flat list of SpreadsheetColor entries. With a non-null workbook, the list
 * starts with sixty theme colors laid out as six rows of ten, and their columns line up by scheme
 * slot. The ten fixed RGB colors and one automatic entry follow in every case. The two subclasses
 * differ only in the ForFill flag passed to that automatic entry.
 */
using System; 

using System.Collections.Generic; 

using System.Windows.Data; 
using System.Globalization; 
using AlroRia.Drawing; 
using System.Windows; 
using System.Windows.Media; 

namespace AlroRia.Spreadsheet.UI
{
    internal abstract class StandardColorConverter : IValueConverter
    {
        /// <summary>
        /// The first row of the palette: ten scheme slots whose order fixes the column of each slot
        /// in every later row.
        /// </summary>
        private static readonly ColorSchemeIndex[] Indexes =
        {
            ColorSchemeIndex.Text1,
            ColorSchemeIndex.Background1,
            ColorSchemeIndex.Background2,
            ColorSchemeIndex.Text2,
            ColorSchemeIndex.Accent1,
            ColorSchemeIndex.Accent2,
            ColorSchemeIndex.Accent3,
            ColorSchemeIndex.Accent4,
            ColorSchemeIndex.Accent5,
            ColorSchemeIndex.Accent6,
        }; 

        /// <summary>
        /// The same slots as Indexes without Text1 and Background1, which get their own second
        /// values in each later row; appending these eight keeps every row at ten entries in the
        /// same column order.
        /// </summary>
        private static readonly ColorSchemeIndex[] Indexes2 =
        {
            ColorSchemeIndex.Background2,
            ColorSchemeIndex.Text2,
            ColorSchemeIndex.Accent1,
            ColorSchemeIndex.Accent2,
            ColorSchemeIndex.Accent3,
            ColorSchemeIndex.Accent4,
            ColorSchemeIndex.Accent5,
            ColorSchemeIndex.Accent6, 
        }; 

        /// <summary>
        /// Passed to AutomaticColor, so the last entry is the only one that differs between the
        /// fill and text palettes.
        /// </summary>
        public abstract bool ForFill { get; } 

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a Workbook throws InvalidCastException here; null passes and
            // skips the theme rows.
            Workbook wb = (Workbook)value; 

            List<SpreadsheetColor> colors = new List<SpreadsheetColor>(); 
            // The workbook is only tested for null, so without one the result holds just the 11
            // standard and automatic entries, and with one it holds 71.
            if (wb != null)
            {
                //walk the theme colors 
                ColorSchemeIndex index; 

                for (int i = 0; i < Indexes.Length;i++)
                {
                    index = Indexes[i]; 

                    colors.Add(new ThemeColor(index)); 
                }
                
                // Each later row is Text1 and Background1 with their own second values, then the
                // eight Indexes2 slots sharing one value; here that is .5, -.05 and .8, so this
                // row's Accent1 sits in the fifth column under the plain Accent1.
                colors.Add(new ThemeColor(ColorSchemeIndex.Text1, .5)); 
                colors.Add(new ThemeColor(ColorSchemeIndex.Background1, -.05)); 
                foreach (ColorSchemeIndex i in Indexes2)
                {
                    index = i; 
                    colors.Add(new ThemeColor(index, .8));
                }
                colors.Add(new ThemeColor(ColorSchemeIndex.Text1, .35)); 
                colors.Add(new ThemeColor(ColorSchemeIndex.Background1, -.15)); 
                foreach (ColorSchemeIndex i in Indexes2)
                {
                    index = i; 
                    colors.Add(new ThemeColor(index, .6));
                }
                colors.Add(new ThemeColor(ColorSchemeIndex.Text1, .25)); 
                colors.Add(new ThemeColor(ColorSchemeIndex.Background1, -.25)); 
                foreach (ColorSchemeIndex i in Indexes2)
                {
                    index = i; 
                    colors.Add(new ThemeColor(index, .4));
                }
                colors.Add(new ThemeColor(ColorSchemeIndex.Text1, .15)); 
                colors.Add(new ThemeColor(ColorSchemeIndex.Background1, -.35)); 
                // From this row on, the value shared by the Indexes2 slots is negative: -.25 here
                // and -.50 in the last row. Text1 keeps a positive value throughout.
                foreach (ColorSchemeIndex i in Indexes2)
                {
                    index = i; 
                    colors.Add(new ThemeColor(index, -.25));
                }
                colors.Add(new ThemeColor(ColorSchemeIndex.Text1, .05)); 
                colors.Add(new ThemeColor(ColorSchemeIndex.Background1, -.50)); 
                foreach (ColorSchemeIndex i in Indexes2)
                {
                    index = i; 
                    colors.Add(new ThemeColor(index, -.50));
                }
            }

            // These ten fixed colors form the final full row and are added whether or not a
            // workbook was given.
            colors.Add(new RgbColor(Colors.DarkRed));
            colors.Add(new RgbColor(Colors.Red));
            colors.Add(new RgbColor(Colors.Orange));
            colors.Add(new RgbColor(Colors.Yellow));
            colors.Add(new RgbColor(Colors.LightGreen));
            colors.Add(new RgbColor(Colors.Green));
            colors.Add(new RgbColor(Colors.LightBlue));
            colors.Add(new RgbColor(Colors.Blue));
            colors.Add(new RgbColor(Colors.DarkBlue));
            colors.Add(new RgbColor(Colors.Purple));

            colors.Add(new AutomaticColor(ForFill)); 

            return colors; 
        }

        /// <summary>
        /// The conversion is one-way; a binding that writes back gets NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(); 
        }
    }

    internal class StandardFillColorConverter : StandardColorConverter
    {
        public override bool ForFill
        {
            get { return true; }
        }        
    }

    internal class StandardTextColorConverter : StandardColorConverter
    {
        public override bool ForFill
        {
            get { return false; }
        }
    }
}
