/*
 * Holds the display texts of commands as compile-time constants, each inlined at every use.
 */
namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Display texts of the office and view commands.
    /// </summary>
    internal static class UIStringTable
    {
        public const string Exit = "Exit";
        public const string Options = "Options";
        public const string Insert = "Insert";
        /// <summary>
        /// The constant names differ from their texts here and in the two colour constants below.
        /// </summary>
        public const string CheckSpelling = "Spelling";
        public const string SetForeground = "Font Color";
        public const string SetBackground = "Fill Color";
        public const string SetZoom = "Zoom";
        public const string SetZoom100 = "100%";
        public const string ZoomToSelection = "Zoom to Selection";
    }
}
