/*
 * Handles window messages for a ribbon window drawn over desktop composition: it extends the
 * client area into the frame and supplies its own hit testing, caption double-clicks, caption
 * button actions and top-edge resizing. WndProc sends each message to a handler. Hit tests go to
 * the composition layer first and, where it reports nothing, fall back to the window's border
 * width and caption height. A press on the top edge stores the start point and height in
 * _resizeTop, mouse moves resize the window while it is set, and the release clears it.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace AlroRia.UI.Interop
{
    internal class VistaWindowMessageProcessor : WindowMessageProcessor
    {
        /// <summary>
        /// Screen Y of the cursor and the window height, taken when a top-edge drag starts; mouse
        /// moves resize relative to these two values.
        /// </summary>
        private struct YAndHeight
        {
            public readonly double Height;
            public readonly double Y;

            public YAndHeight(double y, double h)
            {
                Y = y;
                Height = h;
            }


        }
        /// <summary>
        /// Non-null only between a left press on the top edge and the next left release; while set,
        /// MouseMove resizes the window instead of passing the message on.
        /// </summary>
        private YAndHeight? _resizeTop;

        public VistaWindowMessageProcessor(RibbonWindow w)
            : base(w)
        {
        }

        internal override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam,
            IntPtr lParam, ref bool handled)
        {
            var wm = (WindowsMessages)msg;

            switch (wm)
            {
                // Activation changes re-run the owner's margin adjustment, but the message stays
                // unhandled so default processing still happens.
                case WindowsMessages.Activate:
                case WindowsMessages.ActivateApp:
                    {
                        _owner.AdjustMargins();

                        break;
                    }
                case WindowsMessages.NcHitTest:
                    {
                        // The hit-test code is widened to an IntPtr because the window procedure
                        // returns it as the message result.
                        return (IntPtr)(int)onNcHitTest(hwnd, msg, wParam, lParam, ref handled);
                    }
                case WindowsMessages.NcCalcSize:
                    {
                        return onNcCalcSize(hwnd, msg, wParam, lParam, ref handled);
                    }
                case WindowsMessages.GetMinMaxInfo:
                    {
                        return OnGetMinMaxInfo(hwnd, msg, wParam, lParam, ref handled);
                    }
                case WindowsMessages.NcLButtonDblClk:
                case WindowsMessages.LButtonDblClk:
                    {
                        // Handled only when the point is on the caption, so other double clicks
                        // still reach other handlers.
                        if (getHitTest(hwnd, lParam) == HitTest.Caption)
                        {
                            _owner.ToggleMaximized();
                            handled = true;
                        }

                        return IntPtr.Zero;
                    }
                case WindowsMessages.LButtonDown:
                    {
                        return onLButtonDown(msg, hwnd, wParam, lParam, out handled);
                    }
                case WindowsMessages.LButtonUp:
                    {
                        return onLButtonUp(msg, hwnd, wParam, lParam, out handled);
                    }
                case WindowsMessages.ThemeChanged:
                    {
                        // A theme change can switch composition on or off, so the glass state is
                        // read again here.
                        _owner.IsGlass = NativeMethods.IsCompositionEnabled();

                        break;
                    }
                case WindowsMessages.MouseMove:
                    {
                        // Keeps the bottom edge fixed: the new top is the cursor's screen Y and
                        // the height changes by the same amount. Example: a drag that starts at Y
                        // 100 with height 500, with the cursor now at 80, gives top 80 and height
                        // 500 + 100 - 80 = 520.
                        if (_resizeTop.HasValue)
                        {
                            NativeMethods.POINT pt;
                            NativeMethods.GetCursorPos(out pt);

                            NativeMethods.SetWindowPos(hwnd,
                                IntPtr.Zero, (int)_owner.Left, pt.Y,
                                (int)_owner.ActualWidth, (int)(_resizeTop.Value.Height + _resizeTop.Value.Y - pt.Y), 0);

                            handled = true;
                            return IntPtr.Zero;
                        }

                        break;
                    }
            }

            return IntPtr.Zero;
        }

        private IntPtr onLButtonUp(int msg, IntPtr hwnd, IntPtr wParam, IntPtr lParam,
            out bool handled)
        {
            // lParam holds packed coordinates; getHitTest treats them as client-relative and maps
            // them to the screen itself.
            var screenPos = new NativeMethods.POINT((int)lParam);

            // Any release ends a top-edge drag and gives up the capture taken on the press,
            // wherever the release lands.
            _resizeTop = null;
            if (_owner == Mouse.Captured)
            {
                _owner.ReleaseMouseCapture();
            }

            var result = getHitTest(hwnd, (IntPtr)screenPos.ToInt32());

            var zero = IntPtr.Zero;
            // A button acts only if the release lands on a close, maximize or minimize area; other
            // results go to default processing and stay unhandled.
            switch (result)
            {
                case HitTest.Close:
                    {
                        _owner.Close();
                        handled = true;
                        return zero;
                    }
                case HitTest.MaxButton:
                    {
                        _owner.ToggleMaximized();
                        handled = true;
                        return zero;
                    }
                case HitTest.MinButton:
                    {
                        _owner.WindowState = WindowState.Minimized;
                        handled = true;
                        return zero;
                    }
            }

            handled = false;
            return NativeMethods.DefWindowProc(hwnd, msg, wParam, lParam);
        }

        private IntPtr onLButtonDown(int msg, IntPtr hwnd, IntPtr wParam, IntPtr lParam,
            out bool handled)
        {
            var hitTest = getHitTest(hwnd, lParam);

            handled = false;
            var zero = IntPtr.Zero;
            switch (hitTest)
            {
                // Caption presses return at once without DefWindowProc and stay unhandled, leaving
                // them to other handlers.
                case HitTest.Caption:
                    {
                        return zero;
                    }
                case HitTest.MaxButton:
                case HitTest.MinButton:
                case HitTest.Close:
                    {
                        // The press is sent back to the window as a non-client button press, with
                        // the hit-test code as the last argument, and is marked handled.
                        zero = NativeMethods.SendMessage(hwnd, (int)WindowsMessages.NcLButtonDown, IntPtr.Zero,
                            (int)hitTest);
                        handled = true;
                        return zero;
                    }
                case HitTest.Top:
                    {
                        // Capture keeps mouse moves arriving after the cursor leaves the window
                        // above its top edge. The start Y is in screen coordinates to match
                        // GetCursorPos in MouseMove. Default processing still runs afterwards.
                        _owner.CaptureMouse();
                        _resizeTop = new YAndHeight(_owner.PointToScreen(Mouse.GetPosition(_owner)).Y,
                            _owner.ActualHeight);
                        break;
                    }
            }
            return NativeMethods.DefWindowProc(hwnd, msg, wParam, lParam);
        }

        private HitTest getHitTest(IntPtr hwnd, IntPtr lParam)
        {
            // lParam packs a client point. It is unpacked, mapped to the screen through the owner,
            // packed again and sent as NcHitTest, so onNcHitTest decides the result.
            var lParamPoint = new NativeMethods.POINT(lParam.ToInt32());
            var ptScreen = lParamPoint.ToPoint();
            ptScreen = _owner.PointToScreen(ptScreen);
            lParamPoint = new NativeMethods.POINT(ptScreen);
            var lParamScreen = lParamPoint.ToInt32();

            var result = (HitTest)(int)NativeMethods.SendMessage(hwnd,
                 (int)WindowsMessages.NcHitTest, IntPtr.Zero,
                (IntPtr)lParamScreen);
            return result;
        }

        private static IntPtr onNcCalcSize(IntPtr hwnd, int msg, IntPtr wParam,
            IntPtr lParam, ref bool handled)
        {
            // The proposed window rectangle is copied first, because DefWindowProc overwrites it
            // with the default client rectangle.
            var clientRect =
                NativeMethods.NcCalcSizeParams.GetFrom(lParam).rgrc0;

            NativeMethods.DefWindowProc(hwnd, msg, wParam,
                lParam);

            // A wParam of 1 means lParam points to an NCCALCSIZE_PARAMS structure whose first
            // rectangle may be changed.
            if (wParam == new IntPtr(1))
            {
                var ncParams =
                    NativeMethods.NcCalcSizeParams.GetFrom(lParam);

                var ncRect = NativeMethods.GetBorderRect(hwnd);

                // When maximized, the sides are inset by the border widths and the top stays at
                // the original top. The bottom becomes the original bottom plus the original top,
                // less one: top -8 and bottom 1088 give bottom 1079.
                if (NativeMethods.IsMaximized(hwnd))
                {
                    var rc = clientRect;
                    rc.Left += ncRect.Left;
                    rc.Right -= ncRect.Right;
                    rc.Bottom += clientRect.Top;
                    rc.Bottom -= 1;
                    rc.Top = clientRect.Top;

                    ncParams.rgrc0 = rc;
                }
                else
                {
                    // A restored window keeps the default side and bottom borders but puts the top
                    // back at the window's own top, so no caption strip is kept outside the client
                    // area.
                    ncParams.rgrc0.Top = clientRect.Top;
                }

                // The edited structure is copied back into the memory lParam points to, which is
                // how the new client rectangle reaches Windows.
                Marshal.StructureToPtr(ncParams, lParam, false);

                handled = true;

                return IntPtr.Zero;
            }

            // With wParam 0 the code reaches this assertion and returns zero without setting
            // handled.
            Contract.Assert(false, "nc calc size");
            return IntPtr.Zero;
        }

        private HitTest onNcHitTest(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam,
            ref bool handled)
        {
            handled = false;

            var lParamPt = new NativeMethods.POINT((int)lParam);

            // The composition layer is asked first; the code below works out its own result only
            // when that layer reports NoWhere.
            var glassHt =
                (HitTest)(int)NativeMethods.CallDwmBase(hwnd, msg, wParam, lParam);

            if (glassHt == HitTest.NoWhere)
            {
                var pt = lParamPt.ToPoint();

                try
                {
                    pt = _owner.PointFromScreen(pt);
                }
                catch (InvalidOperationException)
                {
                    // observed: we are not running on the UI thread
                    // so we can't access the PointFromScreen
                    return glassHt;
                }

                // Points within the application menu's width, with a positive screen X, report
                // NoWhere so the menu, and not the caption, gets the click.
                if (_owner.ApplicationMenu != null)
                {
                    try
                    {
                        var ptApp = _owner.ApplicationMenu.PointFromScreen(lParamPt.ToPoint());


                        if (ptApp.X <= _owner.ApplicationMenu.ActualWidth
                            && lParamPt.X > 0)
                        {
                            return HitTest.NoWhere;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // observed: we are not running on the UI thread
                        // so we can't access the PointFromScreen
                        return glassHt;
                    }
                }

                var y = pt.Y;

                // Points closer to the top than the border width are the resize edge; this is the
                // only result that sets handled.
                if (y < SystemParameters.BorderWidth)
                {
                    handled = true;
                    return HitTest.Top;
                }

                // Other points down to the caption height count as caption; lower points keep
                // NoWhere.
                if (y <= _owner.CaptionHeight)
                    glassHt = HitTest.Caption;

                if (glassHt == HitTest.NoWhere)
                {
                    return glassHt;
                }
            }

            return glassHt;
        }
    }
}
