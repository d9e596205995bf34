using System;
using System.Runtime.InteropServices;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// Base of the window hooks of a RibbonWindow; the window routes every message of its handle
    /// to the processor it currently uses.
    /// </summary>
    internal abstract class WindowMessageProcessor
    {
        protected readonly RibbonWindow _owner;

        protected WindowMessageProcessor(RibbonWindow owner)
        {
            _owner = owner;
        }

        internal abstract IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);

        /// <summary>
        /// A window drawing its own frame would cover the task bar when maximized, so the maximized
        /// size and position are set to the work area of the window's monitor, and the minimum
        /// track size to the window's MinWidth and MinHeight.
        /// </summary>
        protected IntPtr OnGetMinMaxInfo(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            var mmi = (NativeMethods.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(NativeMethods.MINMAXINFO));
            var monitor = NativeMethods.MonitorFromWindow(hwnd, NativeMethods.MONITOR_DEFAULTTONEAREST);
            if (monitor != IntPtr.Zero)
            {
                var info = new NativeMethods.MONITORINFO { cbSize = Marshal.SizeOf(typeof(NativeMethods.MONITORINFO)) };
                NativeMethods.GetMonitorInfo(monitor, ref info);
                var work = info.rcWork;
                var area = info.rcMonitor;
                mmi.ptMaxPosition.X = work.Left - area.Left;
                mmi.ptMaxPosition.Y = work.Top - area.Top;
                mmi.ptMaxSize.X = work.Right - work.Left;
                mmi.ptMaxSize.Y = work.Bottom - work.Top;
            }
            mmi.ptMinTrackSize.X = Math.Max(mmi.ptMinTrackSize.X, (int)_owner.MinWidth);
            mmi.ptMinTrackSize.Y = Math.Max(mmi.ptMinTrackSize.Y, (int)_owner.MinHeight);
            Marshal.StructureToPtr(mmi, lParam, true);
            handled = true;
            return IntPtr.Zero;
        }
    }
}
