/*
 * Turns a paper size and orientation into page width and height in units of 1/96 inch, from
 * portrait sizes that landscape swaps.
 */
using System.Windows;
using AlroRia.Core;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The size of a sheet of paper in device independent units (1/96 inch), turned for
    /// landscape.
    /// </summary>
    public static class PaperSizeToSizeConverter
    {
        /// <summary>
        /// An inch is 25.4 mm, so Millimetre is about 3.78 units; A4 comes to about 793.7 × 1122.5.
        /// </summary>
        private const double Inch = 96, Millimetre = 96 / 25.4;

        public static Size GetSize(PaperSize paperSize, Orientation orientation)
        {
            Size size;
            switch (paperSize)
            {
                case PaperSize.Legal: size = new Size(8.5 * Inch, 14 * Inch); break;
                case PaperSize.Executive: size = new Size(7.25 * Inch, 10.5 * Inch); break;
                case PaperSize.A3: size = new Size(297 * Millimetre, 420 * Millimetre); break;
                case PaperSize.A4: size = new Size(210 * Millimetre, 297 * Millimetre); break;
                case PaperSize.A5: size = new Size(148 * Millimetre, 210 * Millimetre); break;
                case PaperSize.B4: size = new Size(257 * Millimetre, 364 * Millimetre); break;
                case PaperSize.B5: size = new Size(182 * Millimetre, 257 * Millimetre); break;
                // Any other PaperSize value falls back to 8.5 × 11 inches (816 × 1056).
                default: size = new Size(8.5 * Inch, 11 * Inch); break;
            }
            // Landscape swaps the sides, so A4 becomes 1122.5 × 793.7.
            return orientation == Orientation.Landscape ? new Size(size.Height, size.Width) : size;
        }
    }
}
