/*
 * Describes the number formats offered for cells. FormatCategory groups a list of NamedFormat
 * entries under a name, and FormatCategories holds a list of categories. The ContentProperty
 * attributes make both fill in from XAML child elements. AllCategories builds the built-in set in
 * a fixed order, with fresh instances on each enumeration. The date and time categories come from
 * '|'-separated strings in the UI string table, split by CreateDates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Linq;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI.Internals {
    /// <summary>
    /// Child elements written inside a FormatCategory in XAML are added to the existing Formats
    /// list, since that property has no setter.
    /// </summary>
    [ContentProperty("Formats")]
    public class FormatCategory {
        private string name;

        /// <summary>
        /// Needed for XAML creation; the category starts with an empty Formats list.
        /// </summary>
        public FormatCategory() { }
        /// <summary>
        /// Chains to the enumerable overload, which copies the array into a list owned by the
        /// category.
        /// </summary>
        public FormatCategory(string name, params NamedFormat[] formats)
            : this(name, (IEnumerable<NamedFormat>)formats) {
            this.name = name;
            this.formats = new List<NamedFormat>(formats);
        }

        /// <summary>
        /// Copying into a new List runs a lazy sequence, such as the Select in CreateDates, exactly
        /// once. A null sequence throws.
        /// </summary>
        public FormatCategory(string name, IEnumerable<NamedFormat> formats) {
            this.name = name;
            this.formats = new List<NamedFormat>(formats);
        }

        public string CategoryName {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Initialised here so every constructor path yields a non-null list.
        /// </summary>
        private List<NamedFormat> formats = new List<NamedFormat>();
        public List<NamedFormat> Formats {
            get { return formats; }
        }

        /// <summary>
        /// For example, "a|b" produces two formats, one per segment, each made by
        /// NamedFormat.CreateDateFormat.
        /// </summary>
        public static FormatCategory CreateDates(string name, string dateFormats) {
            return new FormatCategory(name, dateFormats.Split('|').Select(ff => NamedFormat.CreateDateFormat(ff)));
        }

        /// <summary>
        /// An iterator, so each enumeration rebuilds every category. Edits to a yielded category do
        /// not carry over to the next enumeration.
        /// </summary>
        public static IEnumerable<FormatCategory> AllCategories {
            get {
                yield return new FormatCategory("General", NamedFormat.CreateNamedFormat("General", "General"));
                // The second string of each pair uses spreadsheet format-code syntax: ';'
                // separates positive and negative sections, [Red] colours a section, and "_)" pads
                // by the width of a ')'.
                yield return new FormatCategory("Number",
                    NamedFormat.CreateNamedFormat("1234", "0.00"),
                    NamedFormat.CreateNamedFormat("0.00;[Red]0.00", "0.00;[Red]0.00"),
                    NamedFormat.CreateNamedFormat("0.00;[Red]0.00", "0.00_);(0.00)"),
                    NamedFormat.CreateNamedFormat("(1234.00)", "0.00_);[Red](0.00)")
                );

                yield return new FormatCategory("Currency",
                                NamedFormat.CreateNamedFormat("$123", "$#,##0.00"),
                                    NamedFormat.CreateNamedFormat("$123", "$#,##0.00;[Red]$#,##0.00"),
                                    NamedFormat.CreateNamedFormat("($123)", "$#,##0.00_);($#,##0.00)"),
                                    NamedFormat.CreateNamedFormat("($123)", "$#,##0.00_);[Red]($#,##0.00)")
                              );

                yield return new FormatCategory("Accounting",
                                NamedFormat.CreateNamedFormat("$123", "_($* #,##0.00_);_($* (#,##0.00);_($* \"-\"??_);_(@_)")
                              );

                // Date and time categories take both their names and their format lists from
                // localized strings.
                yield return CreateDates(UIStringTable.Date, UIStringTable.DateFormats);
                yield return CreateDates(UIStringTable.Time, UIStringTable.TimeFormats);

                yield return new FormatCategory(UIStringTable.Percentage, NamedFormat.CreateNamedFormat("0.00%", "0.00%"));
                // In these codes, '?' reserves a digit position for the fraction, and a fixed
                // number such as "/4" fixes the denominator.
                yield return new FormatCategory(UIStringTable.Fraction,
                                                NamedFormat.CreateNamedFormat("Up to one digit (1/4)", "# ?/?"),
                                                NamedFormat.CreateNamedFormat("Up to two digits (21/25)", "# ??/??"),
                                                NamedFormat.CreateNamedFormat("Up to three digits (312/943)", "# ???/???"),
                                                NamedFormat.CreateNamedFormat("As halves (1/2)", "# ?/2"),
                                                NamedFormat.CreateNamedFormat("As quarters (2/4)", "# ?/4"),
                                                NamedFormat.CreateNamedFormat("As heights (4/8)", "# ?/8"),
                                                NamedFormat.CreateNamedFormat("As sixteens (8/16)", "# ?/16"),
                                                NamedFormat.CreateNamedFormat("As tenth (3/10)", "# ?/10"),
                                                NamedFormat.CreateNamedFormat("As hundreds (31/100)", "# ?/100")
                                           );

                yield return new FormatCategory("Scientific", NamedFormat.CreateNamedFormat("0.00E+00", "0.00E+00"));
                yield return new FormatCategory("Text", NamedFormat.CreateNamedFormat("Text", "@"));

                yield return new FormatCategory("Special",
                                NamedFormat.CreateNamedFormat("Zip code", "00000"),
                                NamedFormat.CreateNamedFormat("Zip code+4", "00000-0000"),
                                NamedFormat.CreateNamedFormat("Phone number", "[<=9999999]###-####;(###) ###-####"),
                                NamedFormat.CreateNamedFormat("Social security number", "000-00-0000")
                               );

                // Created through the params constructor with no formats, so Custom starts empty.
                yield return new FormatCategory("Custom");
            }
        }
    }

    /// <summary>
    /// Root container for a XAML-declared list of categories. Child elements fill Categories.
    /// </summary>
    [ContentProperty("Categories")]
    public class FormatCategories {
        /// <summary>
        /// Unlike Formats, this list has a setter, so the whole list can be replaced.
        /// </summary>
        public List<FormatCategory> Categories { get { return categories; } set { categories = value; } }
        private List<FormatCategory> categories = new List<FormatCategory>();
    }
}
