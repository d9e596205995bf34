/*
 * Window-procedure hook for a RibbonWindow that acts on three messages and returns zero for all
 * others. A theme change refreshes the window's IsGlass flag from the current desktop composition
 * state. Min/max sizing is handed to the base class. Non-client hit testing reports the system
 * menu for a caption-height square at the window's top-left corner.
 */
using System;

namespace AlroRia.UI.Interop
{
   internal class XpWindowMessageProcessor : WindowMessageProcessor
   {
      public XpWindowMessageProcessor(RibbonWindow w)
         : base(w)
      {
      }

      internal override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
      {
         switch ((WindowsMessages)msg)
         {
            case WindowsMessages.ThemeChanged:
               _owner.IsGlass = NativeMethods.IsCompositionEnabled();
               break;

            case WindowsMessages.GetMinMaxInfo:
               return OnGetMinMaxInfo(hwnd, msg, wParam, lParam, ref handled);

            case WindowsMessages.NcHitTest:
               // The HitTest enum value is returned as the message result; it only takes effect
               // when handled is set to true.
               return (IntPtr)(int)onNcHitTest(hwnd, msg, wParam, lParam, ref handled);
         }
         return IntPtr.Zero;
      }

      HitTest onNcHitTest(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
      {
         handled = false;
         // lParam carries the cursor's screen coordinates, which are turned into window-relative
         // units before comparing. For example, with a caption height of 23 a point at (10, 5)
         // gives SysMenu, while (30, 5) gives NoWhere with handled left false, so default
         // processing decides.
         NativeMethods.POINT pt = new NativeMethods.POINT((Int32)lParam);
         System.Windows.Point pt2 = pt.ToPoint();
         pt2 = _owner.PointFromScreen(pt2);

         if (pt2.Y < System.Windows.SystemParameters.CaptionHeight)
         {
            if (pt2.X < System.Windows.SystemParameters.CaptionHeight)
            {
               handled = true;
               return HitTest.SysMenu;
            }
         }
         return HitTest.NoWhere;
      }
   }
}
