/*
 * Detects the next change to the system clipboard by putting a hidden, transparent window into the
 * Win32 clipboard viewer chain. At most one such window is kept per editor root, in the Monitor
 * attached property. EnsureMonitored creates it, the constructor shows it, Loaded hooks its
 * messages and joins the chain, and OnMessage raises ClipboardChanged on WM_DRAWCLIPBOARD once
 * joined. The first change clears the root's highlight, detaches the monitor and closes the
 * window, whose OnClosing leaves the chain; watching again needs a new EnsureMonitored call.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    internal class ClipboardMonitor : Window
    {
        private readonly DependencyObject _target;
        private const int WM_DRAWCLIPBOARD = 0x0308;
        private const int WM_CHANGECBCHAIN = 0x030D;
        /// <summary>
        /// Next window in the viewer chain, kept current by WM_CHANGECBCHAIN and handed on when
        /// leaving the chain.
        /// </summary>
        private IntPtr _nextHwnd;
        private bool _inChain;
        public static readonly DependencyProperty MonitorProperty =
            DependencyProperty.RegisterAttached(
            "Monitor",
            typeof(ClipboardMonitor),
            typeof(ClipboardMonitor),
            new UIPropertyMetadata(null));
        [DllImport("user32.dll")]
        static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);
        [DllImport("user32.dll")]
        private static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam); 

        public static ClipboardMonitor GetMonitor(DependencyObject obj)
        {
            return (ClipboardMonitor)obj.GetValue(MonitorProperty);
        }

        public static void SetMonitor(DependencyObject obj, ClipboardMonitor value)
        {
            obj.SetValue(MonitorProperty, value);
        }

        internal static void EnsureMonitored(DependencyObject element)
        {
            DependencyObject container = EditionElement.GetEditorRoot(element);
            // Monitors live on the editor root, so elements sharing a root share one monitor and a
            // repeated call does nothing.
            ClipboardMonitor monitor = GetMonitor(container);
            if (monitor != null)
                return;
            monitor = new ClipboardMonitor(container);
            SetMonitor(container, monitor);
            monitor.ClipboardChanged += MonitorClipboardChanged;
        }

        internal static void ClearMonitor(DependencyObject element)
        {
            // Reads the monitor from the given element itself, not from its editor root, so only a
            // monitor stored on that element is closed.
            ClipboardMonitor monitor = GetMonitor(element);
            if (monitor != null)
            {
                monitor.Close();
                SetMonitor(element, null);
            }
        }

        private static void MonitorClipboardChanged(object sender, EventArgs e)
        {
            var monitor = (ClipboardMonitor)sender;
            // The monitor is one-shot: it detaches before closing, so the next EnsureMonitored on
            // this root builds a fresh one.
            SetMonitor(monitor._target, null);
            SpreadsheetElement.SetHighlightFor(monitor._target, null);
            monitor.Close();
        }

        public ClipboardMonitor(DependencyObject target)
        {
            _target = target;
            Loaded += ClipboardMonitorLoaded;
            Visibility = Visibility.Hidden;
            Opacity = 0;
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = null;
            ResizeMode = ResizeMode.NoResize;
            // Shown without taking the focus from the sheet, and out of the taskbar.
            ShowActivated = false;
            ShowInTaskbar = false;
            // Showing creates the window handle; the Loaded handler subscribed above then joins
            // the clipboard chain.
            Show();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            var interopHelper = new WindowInteropHelper(this);
            HwndSource hwndSource = HwndSource.FromHwnd(interopHelper.Handle);
            // Unlinks this window from the viewer chain, naming its next link so the chain can be
            // joined around it.
            ChangeClipboardChain(hwndSource.Handle, _nextHwnd);
        }

        void ClipboardMonitorLoaded(object sender, RoutedEventArgs e)
        {
            var interopHelper = new WindowInteropHelper(this);
            HwndSource hwndSource = HwndSource.FromHwnd(interopHelper.Handle);
            hwndSource.AddHook(OnMessage);
            // The returned handle is the next viewer in the chain and is needed to forward chain
            // messages and to unlink on close.
            // The WM_DRAWCLIPBOARD sent during this call is no change: it is ignored until the call returns.
            _nextHwnd = SetClipboardViewer(interopHelper.Handle);
            _inChain = true;
        }

        private IntPtr OnMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            switch (msg)
            {
                case WM_DRAWCLIPBOARD:
                    {
                        if (_inChain && ClipboardChanged != null)
                            ClipboardChanged(this, EventArgs.Empty);
                        handled = true;
                    }
                    break;
                case WM_CHANGECBCHAIN:
                    {
                        // If the window being removed is our next link, the chain now continues at
                        // lparam; otherwise the message is passed along so later viewers see it
                        // too.
                        if (wparam == _nextHwnd)
                            _nextHwnd = lparam;
                        else
                            SendMessage(_nextHwnd, msg, wparam, lparam);
                    }
                    break;
            }
            return IntPtr.Zero;
        }

        public event EventHandler ClipboardChanged;
    }
}
