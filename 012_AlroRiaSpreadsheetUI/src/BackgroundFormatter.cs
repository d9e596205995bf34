/*
 * Holds the background fill being edited for either a cell format or a conditional-format record,
 * and passes it on to a range or a rule. Setting Background writes through to the differential
 * record when there is one, raises a change notification and marks the formatter dirty.
 * ApplyOverride copies the fill to a selection every time, while ApplyRule copies it only when the
 * formatter is dirty. AllColors yields the palette offered for picking, in rows of ten.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using AlroRia.Drawing;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.UI
{
    class BackgroundFormatter : FormatterBase
    {
        /// <summary>
        /// Only the differential-record constructor sets this, so it stays null for a
        /// FormattingRecord and that record is never written back to.
        /// </summary>
        private readonly DifferentialStyleRecord _record;
        private Fill _background;
        public BackgroundFormatter(FormattingRecord record)
        {
            _background = record.Background;
            // Requires a gradient fill to have at least one stop; a null or non-gradient fill
            // always passes.
            Contract.Assert(!(_background is GradientFill) || ((GradientFill)_background).Stops.Count != 0);
        }

        public BackgroundFormatter(DifferentialStyleRecord record)
        {
            _record = record;
            _background = record.Background;
            Contract.Assert(!(_background is GradientFill) || ((GradientFill)_background).Stops.Count != 0);
        }

        public Fill Background
        {
            get { return _background; }
            set
            {
                Contract.Assert(!(value is GradientFill) || ((GradientFill)value).Stops.Count != 0);
                _background = value;
                // Write-through keeps the conditional-format record in step with every edit,
                // without waiting for ApplyRule.
                if (_record != null)_record.Background = value;
                notifyPropertyChanged("Background");
                // Marking dirty is what lets ApplyRule tell an edited background from an untouched
                // one.
                SetDirty();
            }
        }

        /// <summary>
        /// The colour of the solid fill picked in the dialog: a cell's fill holds it as its
        /// foreground, a conditional format's as its background, as each keeps it.
        /// </summary>
        public SpreadsheetColor FillColor
        {
            // Gradient and null fills both read as null here, since only a pattern fill yields a
            // colour.
            get { return _background is PatternFill ? ((PatternFill)_background).GetColor() : null; }
            // Going through Background rather than the field keeps the assertion, write-through,
            // notification and dirty mark.
            set { Background = _record != null ? PatternFill.NewBackgroundSolidFill(value) : new PatternFill(value); }
        }

        protected override void ApplyOverride(Range selection)
        {
            // Copied unconditionally, so a null or unchanged fill still overwrites the selection's
            // background.
            selection.Background = Background;
        }
        /// <summary>
        /// First palette row: ten scheme colours, each without an adjustment value.
        /// </summary>
        private static readonly ColorSchemeIndex[] Indexes = new[]{
                ColorSchemeIndex.Text1,
                ColorSchemeIndex.Background1,
                ColorSchemeIndex.Text2,
                ColorSchemeIndex.Background2,
                ColorSchemeIndex.Accent1,
                ColorSchemeIndex.Accent2,
                ColorSchemeIndex.Accent3,
                ColorSchemeIndex.Accent4,
                ColorSchemeIndex.Accent5,
                ColorSchemeIndex.Accent6,
            };
        /// <summary>
        /// Later rows use these eight; Text1 and Background1 are left out because each row gives
        /// them their own values.
        /// </summary>
        private static readonly ColorSchemeIndex[] Indexes2 = new[]{
                ColorSchemeIndex.Text2,
                ColorSchemeIndex.Background2,
                ColorSchemeIndex.Accent1,
                ColorSchemeIndex.Accent2,
                ColorSchemeIndex.Accent3,
                ColorSchemeIndex.Accent4,
                ColorSchemeIndex.Accent5,
                ColorSchemeIndex.Accent6,
            };
        public IEnumerable<SpreadsheetColor> AllColors
        {
            get
            {
                foreach (ColorSchemeIndex index in Indexes)
                {
                    yield return new ThemeColor(index, null);
                }
                // Each shade row is two special entries plus eight from Indexes2, so every row has
                // ten, e.g. this row pairs Text1 0.5 and Background1 -0.05 with 0.8 for the rest.
                yield return new ThemeColor(ColorSchemeIndex.Text1, 0.5);
                yield return new ThemeColor(ColorSchemeIndex.Background1, -0.05);
                foreach (ColorSchemeIndex index in Indexes2)
                {
                    yield return new ThemeColor(index, 0.8);
                }
                yield return new ThemeColor(ColorSchemeIndex.Text1, 0.35);
                yield return new ThemeColor(ColorSchemeIndex.Background1, -0.15);
                foreach (ColorSchemeIndex index in Indexes2) {
                    yield return new ThemeColor(index, 0.6);
                }
                yield return new ThemeColor(ColorSchemeIndex.Text1, 0.25);
                yield return new ThemeColor(ColorSchemeIndex.Background1, -0.25);
                foreach (ColorSchemeIndex index in Indexes2) {
                    yield return new ThemeColor(index, 0.4);
                }
                yield return new ThemeColor(ColorSchemeIndex.Text1, 0.15);
                yield return new ThemeColor(ColorSchemeIndex.Background1, -0.35);
                foreach (ColorSchemeIndex index in Indexes2) {
                    yield return new ThemeColor(index, -0.25);
                }
                yield return new ThemeColor(ColorSchemeIndex.Text1, 0.05);
                yield return new ThemeColor(ColorSchemeIndex.Background1, -0.5);
                foreach (ColorSchemeIndex index in Indexes2) {
                    yield return new ThemeColor(index, -0.5);
                }
                // Ten fixed RGB colours form a seventh row after the six theme rows.
                yield return new RgbColor(System.Windows.Media.Colors.DarkRed);
                yield return new RgbColor(System.Windows.Media.Colors.Red);
                yield return new RgbColor(System.Windows.Media.Colors.Orange);
                yield return new RgbColor(System.Windows.Media.Colors.Yellow);
                yield return new RgbColor(System.Windows.Media.Colors.LightGreen);
                yield return new RgbColor(System.Windows.Media.Colors.Green);
                yield return new RgbColor(System.Windows.Media.Colors.LightBlue);
                yield return new RgbColor(System.Windows.Media.Colors.Blue);
                yield return new RgbColor(System.Windows.Media.Colors.DarkBlue);
                yield return new RgbColor(System.Windows.Media.Colors.Purple);
                // Automatic comes last, as the 71st entry after 60 theme and 10 RGB colours.
                yield return new AutomaticColor(true);
                yield break;
            }
        }


        public void ApplyRule(StandardConditionalFormattingRule rule)
        {
            // When nothing was edited, the rule keeps its existing background.
            if(IsDirty)rule.Background = Background;
        }
    }

}
