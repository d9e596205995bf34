/*
 * Provides extra frozen WPF dash styles for border drawing that the built-in DashStyles set lacks.
 * Each static property builds its style on first read, freezes it and caches it in a private
 * static field, so later reads return the same instance. Dash arrays are in multiples of the pen
 * thickness, alternating dash and gap lengths, and the second constructor argument is the starting
 * offset into the pattern.
 */
using System;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
    internal class DashStylesEx
    {
        /// <summary>
        /// One cache field per property; each stays null until its getter first runs.
        /// </summary>
        private static DashStyle _dashDoubled;
        private static DashStyle _dashDotDoubled;
        private static DashStyle _dashDotDotDoubled;
        private static DashStyle _dotDoubled;
        private static DashStyle _hair;
        private static DashStyle _MediumDashDot;
        private static DashStyle _MediumDashDotDot;

        public static DashStyle DashDoubled
        {
            get
            {
                // object.Equals with null is true only while the cache is unset, so the style is
                // built just once in the normal case.
                if (object.Equals(_dashDoubled, null))
                {
                    DashStyle dash = new DashStyle(new double[] { 2, 1 }, 2);
                    // Freezing makes the style immutable, so the single cached instance can be
                    // shared by every pen that uses it, including across threads.
                    dash.Freeze();
                    _dashDoubled = dash;
                }
                return _dashDoubled;   
            }
        }

        public static DashStyle Hair
        {
            get
            {
                if (object.Equals(_hair, null))
                {
                    // One unit dash, one unit gap, starting half a unit in; with a 1-pixel pen
                    // this repeats every 2 pixels.
                    DashStyle dash = new DashStyle(new double[] { 1, 1 }, 0.5);
                    dash.Freeze();
                    _hair = dash;
                }
                return _hair;
            }
        }

        public static DashStyle DashDotDoubled
        {
            get
            {
                if (object.Equals(_dashDotDoubled, null))
                {
                    // 8 on, 3 off, 3 on, 3 off: a long dash then a dot, repeating every 17 pen
                    // widths.
                    DashStyle dash = new DashStyle(new double[] { 8, 3, 3, 3 }, 0.5);
                    dash.Freeze();
                    _dashDotDoubled = dash;
                }
                return _dashDotDoubled;
            }
        }

        public static DashStyle DashDotDotDoubled
        {
            get
            {
                if (object.Equals(_dashDotDotDoubled, null))
                {
                    // Adds a second short dash to the dash-dot pattern, so the period becomes
                    // 8+3+3+3+3+3 = 23 pen widths.
                    DashStyle dash = new DashStyle(new double[] { 8, 3, 3, 3, 3, 3 }, 0.5);
                    dash.Freeze();
                    _dashDotDotDoubled = dash;
                }
                return _dashDotDotDoubled;
            }
        }

        public static DashStyle DotDoubled
        {
            get
            {
                if (object.Equals(_dotDoubled, null))
                {
                    // Equal 2-unit dashes and gaps with no offset, a period of 4 pen widths.
                    DashStyle dash = new DashStyle(new double[] { 2, 2 }, 0);
                    dash.Freeze();
                    _dotDoubled = dash;
                }
                return _dotDoubled;
            }
        }

        public static DashStyle MediumDashDot
        {
            get
            {
                if (object.Equals(_MediumDashDot, null))
                {
                    // A shorter dash-dot with period 4+2+2+2 = 10 pen widths, offset by one unit.
                    DashStyle dash = new DashStyle(new double[] { 4, 2, 2, 2 }, 1);
                    dash.Freeze();
                    _MediumDashDot = dash;
                }
                return _MediumDashDot;

            }
        }

        public static DashStyle MediumDashDotDot
        {
            get
            {
                if (object.Equals(_MediumDashDotDot, null))
                {
                    // Dash then two dots, period 4+2+2+2+2+2 = 14 pen widths, with no offset.
                    DashStyle dash = new DashStyle(new double[] { 4, 2, 2, 2, 2, 2 }, 0);
                    dash.Freeze();
                    _MediumDashDotDot = dash;
                }
                return _MediumDashDotDot;

            }
        }
    }
}
