/*
 * Offers a fixed list of preset conditional-format styles plus a custom-format entry, and writes
 * the chosen one into a standard rule's differential style record. Picking a preset replaces the
 * record directly. Picking the custom entry gives the rule an empty record, then shows a
 * properties dialog bound to a second view model over that same rule. The nested model builds font
 * and background formatters from the record on first use. On confirm, Apply pushes their edits
 * into the rule; on cancel, the earlier record is put back.
 */
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
    internal class ConditionalFormattingRuleViewModel
    {
        /// <summary>
        /// The rule being edited; it is never replaced, so Model, the command and both formatters
        /// all act on this one instance.
        /// </summary>
        private readonly ConditionalFormattingRule _model;
        /// <summary>
        /// Holds the last value given to SelectedItem; it starts null and is only stored, never
        /// compared with the Items entries.
        /// </summary>
        private object _selectedItem;
        /// <summary>
        /// Caches for the formatters, filled on first read of their properties; once built, they
        /// keep the record they were built from even if the rule later gets a new one.
        /// </summary>
        BackgroundFormatter _BackgroundFormatter;
        private FontFormatter _FontFormatter;

        public ConditionalFormattingRuleViewModel(ConditionalFormattingRule model)
        {
            _model = model;
            _selectedItem = null;
        }
        /// <summary>
        /// Parses WPF colour text such as the literals below into a Color and wraps it as an
        /// RgbColor; the cast is needed because ColorConverter returns object.
        /// </summary>
        private static RgbColor GetColor(string text)
        {
            return new RgbColor((Color)ColorConverter.ConvertFromString(text));
        }
        public IEnumerable<object> Items
        {
            // This is an iterator, so each enumeration builds new style records and a new command,
            // and entries from two reads are different objects; each preset sets only the font,
            // background or borders it lists.
            get
            {
                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.LightRedFillWithDarkRedText,
                    new DifferentialStyleRecord()
                    {
                        Font = new Spreadsheet.Internals.Font(f => f.Foreground = GetColor("#FF9C0006")),
                        Background = new PatternFill(GetColor("#FFFFC7CE"))
                    });

                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.YellowFillWithDarkYellowText,
                    new DifferentialStyleRecord()
                    {
                        Font = new Spreadsheet.Internals.Font(f => f.Foreground = GetColor("#FF9C6500")),
                        Background = PatternFill.NewBackgroundSolidFill(GetColor("#FFFFEB9C"))
                    });

                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.GreenFillWithDarkGreenText,
                    new DifferentialStyleRecord()
                    {
                        Font = new Spreadsheet.Internals.Font(f => f.Foreground = GetColor("#FF006100")),
                        Background = PatternFill.NewBackgroundSolidFill(GetColor("#FFC6EFCE"))
                    });

                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.LightRedFill,
                    new DifferentialStyleRecord()
                    {
                        Background = PatternFill.NewBackgroundSolidFill(GetColor("#FFFFC7CE"))
                    });

                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.RedText,
                    new DifferentialStyleRecord()
                    {
                        Font = new Spreadsheet.Internals.Font(f => f.Foreground = GetColor("#FF9C0006"))
                    });

                yield return new NamedDifferentialStyleRecord(
                    UIStringTable.RedBorder,
                    new DifferentialStyleRecord()
                    {
                        Borders = new Borders(
                            new Border()
                            {
                                Color = GetColor("#FF9C0006"),
                                Style = BorderStyle.Medium
                            })
                    });

                // The closing entry is not a style: selecting it through SelectedItem, or running
                // its command, opens the custom style editor.
                yield return new Message(UIStringTable.CustomFormat_, this.EditRuleStyleCommand);
            }
        }

        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;

                // The cast throws for any model that is not a StandardConditionalFormattingRule,
                // and it runs before the item is looked at.
                var rule = (StandardConditionalFormattingRule)Model;

                var item = value;
                if (item is Message)
                {
                    // There is no sender on this path, so the dialog gets no owner element.
                    EditRuleStyle(null, rule);
                }
                else
                {
                    // Any value that is not a Message must be a NamedDifferentialStyleRecord;
                    // other types, and null, fail at this cast or at Record.
                    rule.DifferentialStyleRecord = ((NamedDifferentialStyleRecord)item).Record;
                }
            }
        }

        public ICommand EditRuleStyleCommand
        {
            // A new command is made on each read; its parameter becomes the sender, and it is used
            // as the dialog's owner only when it is a FrameworkElement.
            get { return new DelegateCommand(o => EditRuleStyle(o, (StandardConditionalFormattingRule)Model)); }
        }

        public BackgroundFormatter BackgroundFormatter
        {
            get
            {
                // Built once over the record the rule holds at first read; while the model is not
                // a standard rule this returns null and caches nothing.
                if (_BackgroundFormatter != null) return _BackgroundFormatter;
                var rule = Model as StandardConditionalFormattingRule;
                if (rule == null) return null;
                _BackgroundFormatter = new BackgroundFormatter(rule.DifferentialStyleRecord);
                return _BackgroundFormatter;
            }
        }
        public FontFormatter FontFormatter
        {
            get
            {
                // Same lazy pattern as BackgroundFormatter, over the same record.
                if (_FontFormatter != null) return _FontFormatter;
                var rule = Model as StandardConditionalFormattingRule;
                if (rule == null) return null;
                _FontFormatter = new FontFormatter(rule.DifferentialStyleRecord);
                return _FontFormatter;
            }
        }


        public ConditionalFormattingRule Model
        {
            get
            {
                return _model;
            }
        }

        private void EditRuleStyle(object sender, StandardConditionalFormattingRule rule)
        {
            // Kept so that a cancelled dialog can put the rule back as it was.
            var style = rule.DifferentialStyleRecord;
            // The empty record must be in place before the nested model's formatters are first
            // read, since they capture rule.DifferentialStyleRecord then; the dialog therefore
            // starts from a blank style.
            rule.DifferentialStyleRecord = new DifferentialStyleRecord();
            var viewModel = new ConditionalFormattingRuleViewModel(rule);
            // A true result means the user confirmed the dialog.
            if (PropertyHelper.ShowPropertiesNonHostedFor(sender as FrameworkElement, UIStringTable.FormatCells, viewModel,
                new FormattingRuleStylePropertiesResources()))
            {
                // Writes the nested formatters' state into the rule, not the state of this
                // instance's formatters.
                viewModel.Apply(rule);
            }
            else
            {
                // On cancel, the saved record replaces the empty one.
                rule.DifferentialStyleRecord = style;
            }
        }

        private void Apply(StandardConditionalFormattingRule rule)
        {
            // Font is applied first, then background; each getter builds its formatter if the
            // dialog never read it.
            if (FontFormatter != null) FontFormatter.ApplyRule(rule);
            if (BackgroundFormatter != null) BackgroundFormatter.ApplyRule(rule);
        }
    }
}
