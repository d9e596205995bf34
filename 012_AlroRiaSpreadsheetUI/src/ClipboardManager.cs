/*
 * Routes the sheet's copy, cut and paste lookups to one clipboard store, chosen on first use, and
 * records whether the stored range came from a cut. The store is the in-memory one when the
 * clipboard permission demand fails and the system-backed one otherwise, and it is kept for the
 * rest of the run. Copy and Cut both go through PutInClipboard, which resets the cut flags before
 * storing the range, so CopiedRange returns what the latest of them stored.
 */
using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Handles all clipboard operations.
    /// </summary>
    internal static class ClipboardManager
    {
        private static ClipboardBase _currentClipboard;
        /// <summary>
        /// Set by every Copy or Cut; true only when the latest stored range came from Cut.
        /// </summary>
        public static bool LastWasCut = false;

        /// <summary>
        /// Whether the cut last put in the clipboard was pasted: a cut is pasted once.
        /// </summary>
        internal static bool CutWasPasted;

        internal static void Copy(Range selection)
        {
            PutInClipboard(selection, false);
        }

        public static void SetSelectionAddress(string address)
        {
            CurrentClipboard.SetSelectionAddress(address);
        }

        private static ClipboardBase CurrentClipboard
        {
            get
            {
                // Chosen once: later calls get the same instance, except that Clear replaces an
                // in-memory store with a new one.
                if (_currentClipboard == null)
                {
                    if (!HasClipboardAccess)
                        _currentClipboard = new InternalClipboard();
                    else
                        _currentClipboard = new WindowsClipboard();
                }

                return _currentClipboard;
            }
        }

        private static bool HasClipboardAccess
        {
            get
            {
                try
                {
                    var testPermission = new System.Security.Permissions.UIPermission(
                        System.Security.Permissions.UIPermissionClipboard.AllClipboard);
                    testPermission.Demand();
                    return true;
                }
                catch (SecurityException)
                {
                    return false;
                }
            }
        }

        private static void PutInClipboard(Range selection, bool isCut)
        {
            LastWasCut = isCut;
            // Reset on every store, so each new cut can be pasted once again.
            CutWasPasted = false;
            CurrentClipboard.SetRange(selection);
        }

        internal static void Cut(Range selection)
        {
            PutInClipboard(selection, true);
        }

        internal static void Clear()
        {
            // Clears the in-memory store when that is in use, otherwise the system clipboard.
            if (CurrentClipboard is InternalClipboard)
                _currentClipboard = new InternalClipboard();
            else
                Clipboard.Clear();
        }

        internal static Range CopiedRange()
        {
            return CurrentClipboard.Copied();
        }

    }
}
