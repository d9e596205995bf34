/*
 * Supplies page-setup and zoom commands as lazily created singletons. Each public property maps to
 * a CommandId and asks EnsureCommand for the matching RoutedUICommand, which is built on first use
 * and cached in an array indexed by that id. The command name is the name of the enum member, and
 * the display text comes from GetUIText.
 */
using System;
using System.Windows.Input;
using AlroRia.UI.Internals;

namespace AlroRia.UI
{
    public class ViewCommands
    {
        #region public members

        public static RoutedUICommand SetPageMargin { get { return EnsureCommand(CommandId.SetMargin); } }
        public static RoutedUICommand SetOrientation { get { return EnsureCommand(CommandId.SetOrientation); } }
        public static RoutedUICommand SetPaperSize { get { return EnsureCommand(CommandId.SetPaperSize); } }
        public static RoutedUICommand ZoomToSelection { get { return EnsureCommand(CommandId.ZoomToSelection); } }
        public static RoutedUICommand SetZoom { get { return EnsureCommand(CommandId.SetZoom); } }
        /// <summary>
        /// Typed as RoutedCommand, but it returns the same cached RoutedUICommand instance as the
        /// other properties.
        /// </summary>
        public static RoutedCommand SetZoom100 { get { return EnsureCommand(CommandId.SetZoom100); } }

        #endregion
        #region Private Data

        //  this is the id for each UI command. 

        private enum CommandId
        {
            ZoomToSelection,
            SetZoom,
            SetZoom100,

            SetPaperSize,
            SetOrientation,
            SetMargin,

            /// <summary>
            /// Last sets the size of the cache array, so any new id must be added before it.
            /// </summary>
            Last, //must be last
        }

        /// <summary>
        /// One slot for each CommandId; each slot stays null until that command is first requested.
        /// </summary>
        private static readonly RoutedUICommand[] _internalCommands = new RoutedUICommand[(int)CommandId.Last];

        #endregion Private Data

        private static RoutedUICommand EnsureCommand(CommandId commandId)
        {
            return EnsureCommand(commandId, commandId.ToString());
        }

        private static RoutedUICommand EnsureCommand(CommandId idCommand, string propertyName, params InputGesture[] gestures)
        {

            // The lock makes the null check and the store one atomic step, so concurrent first
            // calls still share a single instance.
            lock (_internalCommands.SyncRoot) {
                //Only create these singleton globals if they are needed. 
                if (_internalCommands[(int) idCommand] == null) {
                    // GetUIText throws for an id that has no case, so the fallback text applies
                    // only when a UIStringTable entry returns null.
                    var displayName = GetUIText(idCommand) ?? "!!Missing" + idCommand;
                    var cmd = new RoutedUICommand(displayName, propertyName, typeof (ViewCommands));
                    // With no gestures passed, as from the one-argument overload, params supplies
                    // an empty array, so nothing is added.
                    if (gestures != null) {
                        foreach (var gesture in gestures)
                            cmd.InputGestures.Add(gesture);
                    }
                    _internalCommands[(int)idCommand] = cmd;
                }
            }
            return _internalCommands[(int)idCommand];
        }
        private static string GetUIText(CommandId idCommand)
        {
            switch (idCommand) {
                // Listed first but reached only for ids that have no case, Last among them.
                default: throw new System.NotSupportedException(idCommand.ToString());
                case CommandId.SetMargin: return "SetMargin";
                case CommandId.SetOrientation: return "SetOrientation";
                case CommandId.SetZoom: return UIStringTable.SetZoom;
                case CommandId.SetZoom100: return UIStringTable.SetZoom100;
                case CommandId.ZoomToSelection: return UIStringTable.ZoomToSelection;
                case CommandId.SetPaperSize: return "SetPaperSize";
            }
        }




    }
}
