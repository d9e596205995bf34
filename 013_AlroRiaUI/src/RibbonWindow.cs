using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using AlroRia.UI.Interop;

namespace AlroRia.UI
{
    /// <summary>
    /// Office style main window holding an application menu, a quick access toolbar and a ribbon
    /// above its content. With desktop composition (IsGlass) the caption is drawn on the glass
    /// frame (VistaOfficeWindowResources, VistaWindowMessageProcessor); without it the window
    /// draws its own caption and buttons (XPOfficeWindowResources, XpWindowMessageProcessor).
    /// </summary>
    public class RibbonWindow : Window
    {
        private static VistaOfficeWindowResources _vistaResources;
        private static XPOfficeWindowResources _xpResources;
        private WindowMessageProcessor _processor;

        public static readonly DependencyProperty IsGlassProperty =
            DependencyProperty.Register("IsGlass", typeof(bool), typeof(RibbonWindow),
                new FrameworkPropertyMetadata(false, onIsGlassChanged));

        public static readonly DependencyProperty CaptionHeightProperty =
            DependencyProperty.Register("CaptionHeight", typeof(double), typeof(RibbonWindow),
                new FrameworkPropertyMetadata(SystemParameters.CaptionHeight + SystemParameters.ResizeFrameHorizontalBorderHeight));

        public static readonly DependencyProperty ApplicationMenuProperty =
            DependencyProperty.Register("ApplicationMenu", typeof(FrameworkElement), typeof(RibbonWindow));

        public static readonly DependencyProperty QuickAccessToolbarProperty =
            DependencyProperty.Register("QuickAccessToolbar", typeof(FrameworkElement), typeof(RibbonWindow));

        public static readonly DependencyProperty RibbonProperty =
            DependencyProperty.Register("Ribbon", typeof(Ribbon), typeof(RibbonWindow));

        public RibbonWindow()
        {
            applyChrome();
        }

        public bool IsGlass
        {
            get { return (bool)GetValue(IsGlassProperty); }
            set { SetValue(IsGlassProperty, value); }
        }

        /// <summary>
        /// Height of the caption band, in device independent units, measured from the top of the
        /// client area.
        /// </summary>
        public double CaptionHeight
        {
            get { return (double)GetValue(CaptionHeightProperty); }
            set { SetValue(CaptionHeightProperty, value); }
        }

        public FrameworkElement ApplicationMenu
        {
            get { return (FrameworkElement)GetValue(ApplicationMenuProperty); }
            set { SetValue(ApplicationMenuProperty, value); }
        }

        public FrameworkElement QuickAccessToolbar
        {
            get { return (FrameworkElement)GetValue(QuickAccessToolbarProperty); }
            set { SetValue(QuickAccessToolbarProperty, value); }
        }

        public Ribbon Ribbon
        {
            get { return (Ribbon)GetValue(RibbonProperty); }
            set { SetValue(RibbonProperty, value); }
        }

        /// <summary>
        /// Once the handle exists, composition is read and every message of the window goes to the
        /// processor matching it.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            IsGlass = NativeMethods.IsCompositionEnabled();
            _processor = createProcessor();
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(
                (IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) =>
                    _processor.WndProc(hwnd, msg, wParam, lParam, ref handled));
        }

        internal void ToggleMaximized()
        {
            WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }

        /// <summary>
        /// Extends the glass frame down over the caption band, so the caption drawn by the template
        /// sits on glass. Does nothing without composition or before the handle exists.
        /// </summary>
        internal void AdjustMargins()
        {
            var handle = new WindowInteropHelper(this).Handle;
            if (!IsGlass || handle == IntPtr.Zero)
                return;
            var toDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
            var margins = new NativeMethods.MARGINS { Top = (int)Math.Ceiling(CaptionHeight * toDevice.M22) };
            NativeMethods.DwmExtendFrameIntoClientArea(handle, ref margins);
        }

        private static void onIsGlassChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (RibbonWindow)d;
            window.applyChrome();
            if (window._processor != null)
                window._processor = window.createProcessor();
        }

        private WindowMessageProcessor createProcessor()
        {
            return IsGlass ? (WindowMessageProcessor)new VistaWindowMessageProcessor(this) : new XpWindowMessageProcessor(this);
        }

        /// <summary>
        /// The glass window keeps the system frame; the other one draws its caption itself.
        /// </summary>
        private void applyChrome()
        {
            ResourceDictionary resources;
            if (IsGlass)
                resources = _vistaResources ?? (_vistaResources = new VistaOfficeWindowResources());
            else
                resources = _xpResources ?? (_xpResources = new XPOfficeWindowResources());
            Template = (ControlTemplate)resources["WindowTemplate"];
            WindowStyle = IsGlass ? WindowStyle.SingleBorderWindow : WindowStyle.None;
        }
    }
}
