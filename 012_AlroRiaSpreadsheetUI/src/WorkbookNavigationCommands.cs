/*
 * Defines five routed UI commands: move to first, last, next, previous, and move to. Each command
 * is a single static instance created with the class, and its property always hands out that same
 * instance, so command bindings and the controls that invoke a command refer to one object.
 */
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
    public class WorkbookNavigationCommands
    {
        /// <summary>
        /// The first argument is the display text, the second the command name and the third the
        /// owner type recorded with the command.
        /// </summary>
        private static readonly RoutedUICommand moveToFirst = new RoutedUICommand("go to first", "go to first", typeof(WorkbookNavigationCommands));
        private static readonly RoutedUICommand moveToLast = new RoutedUICommand("move to last", "Move to last", typeof(WorkbookNavigationCommands));
        private static readonly RoutedUICommand moveToNext = new RoutedUICommand("move to next", "move to next", typeof(WorkbookNavigationCommands));
        private static readonly RoutedUICommand moveToPrevious = new RoutedUICommand("move to previous", "move to previous", typeof(WorkbookNavigationCommands));
        /// <summary>
        /// This command's owner type is SpreadsheetCommands rather than this class.
        /// </summary>
        private static readonly RoutedUICommand moveTo = new RoutedUICommand("move to", "move to", typeof(SpreadsheetCommands));

        public static RoutedUICommand MoveToFirst
        {
            get { return moveToFirst; }
        }

        public static RoutedUICommand MoveToLast
        {
            get { return moveToLast; }
        }

        public static RoutedUICommand MoveToNext
        {
            get { return moveToNext; }
        }
        
        public static RoutedUICommand MoveToPrevious
        {
            get { return moveToPrevious; }
        }

        public static RoutedUICommand MoveTo
        {
            get { return moveTo; }
        }
    }
}
