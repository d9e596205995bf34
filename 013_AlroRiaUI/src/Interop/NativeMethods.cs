using System;
using System.Runtime.InteropServices;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// The user32 and dwmapi calls and structures used by the ribbon window and the shell dialogs.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Options of the shell file dialog (FOS_*).
        /// </summary>
        [Flags]
        internal enum FOS : uint
        {
            OverwritePrompt = 0x2,
            StrictFileTypes = 0x4,
            NoChangeDir = 0x8,
            PickFolders = 0x20,
            ForceFileSystem = 0x40,
            AllowMultiSelect = 0x200,
            PathMustExist = 0x800,
            FileMustExist = 0x1000,
            CreatePrompt = 0x2000,
        }

        /// <summary>
        /// Where AddPlace puts a place in the dialog's navigation pane (FDAP_*).
        /// </summary>
        internal enum FDAP
        {
            Bottom = 0,
            Top = 1,
        }

        /// <summary>
        /// Form of the name that IShellItem.GetDisplayName returns (SIGDN_*).
        /// </summary>
        internal enum SIGDN : uint
        {
            NormalDisplay = 0,
            FileSysPath = 0x80058000,
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;

            /// <summary>
            /// Unpacks a mouse message lParam: X in the low word, Y in the high word, both signed so
            /// that points left of or above the primary monitor stay negative.
            /// </summary>
            public POINT(int packed)
            {
                X = (short)(packed & 0xFFFF);
                Y = (short)((packed >> 16) & 0xFFFF);
            }

            public POINT(System.Windows.Point pt)
            {
                X = (int)pt.X;
                Y = (int)pt.Y;
            }

            public System.Windows.Point ToPoint()
            {
                return new System.Windows.Point(X, Y);
            }

            /// <summary>
            /// Packs the point back the way the constructor from an int reads it.
            /// </summary>
            public int ToInt32()
            {
                return (Y << 16) | (X & 0xFFFF);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MARGINS
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        /// <summary>
        /// The lParam of WM_NCCALCSIZE when wParam is 1: the proposed window rectangle comes first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct NcCalcSizeParams
        {
            public RECT rgrc0;
            public RECT rgrc1;
            public RECT rgrc2;
            public IntPtr lppos;

            public static NcCalcSizeParams GetFrom(IntPtr lParam)
            {
                return (NcCalcSizeParams)Marshal.PtrToStructure(lParam, typeof(NcCalcSizeParams));
            }
        }

        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        internal const int MONITOR_DEFAULTTONEAREST = 2;

        [DllImport("user32.dll")]
        internal static extern bool GetCursorPos(out POINT pt);

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        [DllImport("user32.dll", EntryPoint = "DefWindowProcW")]
        internal static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        private static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        private static extern bool AdjustWindowRectEx(ref RECT rect, int style, bool menu, int exStyle);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hWnd, int flags);

        [DllImport("user32.dll")]
        internal static extern bool GetMonitorInfo(IntPtr monitor, ref MONITORINFO info);

        [DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool enabled);

        [DllImport("dwmapi.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DwmDefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, out IntPtr result);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS margins);

        /// <summary>
        /// Desktop composition (glass) exists from Vista on; before that dwmapi is absent.
        /// </summary>
        internal static bool IsCompositionEnabled()
        {
            if (Environment.OSVersion.Version.Major < 6)
                return false;
            bool enabled;
            DwmIsCompositionEnabled(out enabled);
            return enabled;
        }

        /// <summary>
        /// Lets the desktop window manager answer first, so the glass caption buttons hit-test;
        /// zero (HitTest.NoWhere) when it leaves the message to the window.
        /// </summary>
        internal static IntPtr CallDwmBase(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            IntPtr result;
            DwmDefWindowProc(hWnd, msg, wParam, lParam, out result);
            return result;
        }

        internal static bool IsMaximized(IntPtr hWnd)
        {
            return IsZoomed(hWnd);
        }

        /// <summary>
        /// Thickness of the non-client frame on each side, all positive, for the window's styles.
        /// </summary>
        internal static RECT GetBorderRect(IntPtr hWnd)
        {
            var rect = new RECT();
            AdjustWindowRectEx(ref rect, GetWindowLong(hWnd, GWL_STYLE), false, GetWindowLong(hWnd, GWL_EXSTYLE));
            return new RECT { Left = -rect.Left, Top = -rect.Top, Right = rect.Right, Bottom = rect.Bottom };
        }
    }
}
