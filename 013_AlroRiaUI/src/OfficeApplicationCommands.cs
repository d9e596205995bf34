using System;
using System.Windows.Input;
using AlroRia.UI.Internals;

namespace AlroRia.UI
{
/// <summary>
/// Provides the routed application commands for RibbonWindow.
/// </summary>
/// <remarks>
/// A command is a directive to perform a specific task. Windows currently comes with common
/// commands such as cut, copy, paste, etc... The aim of the ApplicationCommands class is to provide 
/// the functionnality ready to use to provide such commands.
/// </remarks>
public class OfficeApplicationCommands
{

#region Constructors/Destructor
#endregion

#region Properties
        /// <summary>
        /// Gets the routed command to do Exit.
        /// </summary>
        public static RoutedUICommand Exit
        {
            get { return ensureCommand(CommandId.Exit); }
        }

        /// <summary>
        /// Gets the routed command to do RepeatLastCommand.
        /// </summary>
        public static RoutedUICommand RepeatLastCommand
        {
            get { return ensureCommand(CommandId.RepeadLastCommand); }
        }

        /// <summary>
        /// Gets the routed command to do CheckSpelling.
        /// </summary>
        public static RoutedUICommand CheckSpelling
        {
            get { return ensureCommand(CommandId.CheckSpelling); }
        }

        /// <summary>
        /// Gets the routed command to do Options.
        /// </summary>
        public static RoutedUICommand Options
        {
            get { return ensureCommand(CommandId.Options); }
        }

        /// <summary>
        /// Gets the routed command to do SetForeground.
        /// </summary>
        public static RoutedUICommand SetForeground
        {
            get { return ensureCommand(CommandId.SetForeground); }
        }

        /// <summary>
        /// Gets the routed command to do SetBackground.
        /// </summary>
        public static RoutedUICommand SetBackground
        {
            get { return ensureCommand(CommandId.SetBackground); }
        }
#endregion

#region Methods
        /// <summary>
        /// One slot per CommandId before Last, so Last must stay the final enum member and the
        /// values must stay contiguous from 0; adding an id after Last would index out of range.
        /// </summary>
        private static readonly RoutedUICommand[] _internalCommands = new RoutedUICommand[(int)CommandId.Last];

        /// <summary>
        /// Every id used by a property must have a case here. An id without one throws
        /// NotSupportedException the first time its command is requested.
        /// </summary>
        private static string getUIText(CommandId idCommand)
        {
            switch (idCommand)
            {
                case CommandId.Exit:
                    return UIStringTable.Exit;
                case CommandId.CheckSpelling:
                    return UIStringTable.CheckSpelling;
                case CommandId.Options:
                    return UIStringTable.Options;
                case CommandId.SetForeground:
                    return UIStringTable.SetForeground;
                case CommandId.SetBackground:
                    return UIStringTable.SetBackground;
                case CommandId.RepeadLastCommand:
                    // Unlike the other ids, this text is a literal and does not come from
                    // UIStringTable, so it is not taken from the string table.
                    return "Repeat"; 
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Commands are created lazily and cached, so every access to a property returns the same
        /// RoutedUICommand instance. CommandBindings rely on that identity.
        /// </summary>
        private static RoutedUICommand ensureCommand(CommandId idCommand)
        {
            // The lock keeps two threads from each creating a command for the same slot and
            // handing out different instances.
            lock (_internalCommands.SyncRoot)
            {
                if (_internalCommands[(int)idCommand] == null)
                {
                    // The command name comes from the enum member name, so renaming a member
                    // changes the command's Name, e.g. "RepeadLastCommand".
                    _internalCommands[(int)idCommand] = new RoutedUICommand(getUIText(idCommand), idCommand.ToString(),
                                                                            typeof (OfficeApplicationCommands));
                }
            }

            // Read outside the lock. This is fine because the slot is only ever written once, from
            // null to a command, inside the lock.
            return _internalCommands[(int)idCommand];
        }

        /// <summary>
        /// Values double as array indices into _internalCommands; Last is a count sentinel, not a
        /// command.
        /// </summary>
        private enum CommandId
        {
            Exit = 0,
            Options,
            SetForeground,
            SetBackground,
            CheckSpelling,
            RepeadLastCommand,
            Last
        }

#endregion
}//end of OfficeApplicationCommands

}//end of namespace AlroRia.UI
