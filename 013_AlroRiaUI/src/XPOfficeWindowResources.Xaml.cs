/*
 * Code-behind for a window template's resource dictionary. Its handlers, attached to elements
 * inside a Window template, reach the window through the sender's TemplatedParent and then
 * minimize, close or drag it, or toggle it between maximized and normal. The restore button and a
 * mouse gesture share the same toggle.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlroRia.UI;

namespace AlroRia.UI
{
    public partial class XPOfficeWindowResources : ResourceDictionary
    {
        public XPOfficeWindowResources()
        {
            InitializeComponent();
        }

        private void OnRestore(object sender, RoutedEventArgs args)
        {
            OnToggleWindowStateImp(sender, args);
        }

        private void OnMinimize(object sender, RoutedEventArgs args)
        {
            var fe = (FrameworkElement)sender;
            // The cast requires the sender to sit directly in a Window's template; otherwise
            // TemplatedParent is not a Window and the cast throws.
            var window = (Window)fe.TemplatedParent;
            window.WindowState = WindowState.Minimized;
        }


        private void OnToggleWindowState(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            OnToggleWindowStateImp(sender, mouseButtonEventArgs);
        }

        private void OnToggleWindowStateImp(object sender, EventArgs mouseButtonEventArgs)
        {
            try
            {
                Debug.WriteLine("OnToggleWindowState");

                var fe = (FrameworkElement)sender;
                var window = (Window)fe.TemplatedParent;

                // Minimized counts as not maximized, so toggling from the minimized state
                // maximizes the window.
                if (window.WindowState == WindowState.Maximized)
                    window.WindowState = WindowState.Normal;
                else
                    window.WindowState = WindowState.Maximized;

            }
            catch (Exception ex)
            {
                // The exception is written to debug output and then rethrown unchanged.
                Debug.WriteLine(ex);
                throw;
            }

        }

        private void OnClose(object sender, RoutedEventArgs args)
        {
            var fe = (FrameworkElement)sender;
            var window = (Window)fe.TemplatedParent;
            window.Close();
        }

        private void OnRectangleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var control = (DockPanel)sender;
            var win = (Window)control.TemplatedParent;
            // DragMove is valid only while the left button is down, hence this check; marking the
            // event handled keeps the press from reaching other handlers.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                win.DragMove();
                e.Handled = true;
            }
        }
    }

 
}
