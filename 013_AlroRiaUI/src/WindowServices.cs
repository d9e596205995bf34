/*
 * Static helpers that walk the WPF visual tree and show dialog content. Ancestor lookups find the
 * nearest element of a type, and the Window they find becomes the owner of new dialogs. Dialogs
 * open as a Window on the desktop, or as a centred Popup when the application runs inside a
 * browser. Close undoes either form by locating the hosting popup or window from an element inside
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace AlroRia.UI
{
    internal static class WindowServices
    {
        /// <summary>
        /// Starts at sender itself, so an element that is already a T is returned as is. Returns
        /// default(T) when no ancestor matches or when sender is not a DependencyObject.
        /// </summary>
        public static T GetAncestor<T>(object sender)
        {
            for (var current = sender as DependencyObject; current != null; current = VisualTreeHelper.GetParent(current))
            {
                if (current is T)
                    return (T)((object)current);
            }
            return default(T);
        }

        /// <summary>
        /// Yields lazily, starting with the nearest parent and excluding the visual itself.
        /// </summary>
        public static IEnumerable<Visual> GetAncestors(Visual visual)
        {
            for (var current = (Visual)VisualTreeHelper.GetParent(visual); current != null; current = (Visual)VisualTreeHelper.GetParent(current))
            {
                yield return current;
            }
        }

        /// <summary>
        /// Depth-first, pre-order listing that includes the root; each tree level adds a nested
        /// iterator, so the cost grows with the depth of the tree.
        /// </summary>
        internal static IEnumerable<Visual> GetDescendants(Visual root)
        {
            yield return root;

            var count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
                foreach (var visual in GetDescendants((Visual)VisualTreeHelper.GetChild(root, i)))
                    yield return visual;
        }

        /// <summary>
        /// At each step the element's TemplatedParent is checked as well, so a part inside a
        /// control template can resolve to the templated control before the walk reaches it.
        /// </summary>
        public static T GetAncestorUsingTemplatedParent<T>(object sender)
        {
            for (var current = sender as DependencyObject; current != null; current = VisualTreeHelper.GetParent(current))
            {
                if (current is T)
                    return (T)(object)current;
                if (current is FrameworkElement && ((FrameworkElement)current).TemplatedParent is T)
                    return (T)(object)((FrameworkElement)current).TemplatedParent;
            }
            return default(T);
        }

        /// <summary>
        /// Both handlers are attached before ShowDialog, which blocks until the window closes. Each
        /// handler passes the content to its callback and then closes the window that holds the
        /// sender.
        /// </summary>
        public static void ShowDialogOkCancel<T>(T content, string title, UIElement owner, Action<object> onOK, Action<object> onCancel) where T : FrameworkElement, Interfaces.IDialogResultControl
        {
            content.OnOkButtonClicked += (sender, args) =>
                {
                    onOK(content);
                    content_OnOkButtonClicked(sender, args);
                };
            content.OnCancelButtonClicked += (sender, args) =>
                {
                    onCancel(content);
                    content_OnOkButtonClicked(sender, args);
                };
            var window = new Window()
            {
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Title = title,
                SizeToContent = SizeToContent.WidthAndHeight,
                Content = content,
            };
            // Merging DialogResources lets the content resolve the dialog styles from inside this
            // separate window.
            window.Resources.MergedDictionaries.Add(new DialogResources());
            // Owner becomes null when the owner element is not inside a Window.
            window.Owner = GetAncestor<Window>(owner);
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.Topmost = true;
            window.ShowDialog();
        }

        static void content_OnCancelButtonClicked(object sender, EventArgs e)
        {
            var window = Window.GetWindow(sender as Control);
            if (window != null)
                window.Close();
        }

        static void content_OnOkButtonClicked(object sender, EventArgs e)
        {
            var window = Window.GetWindow(sender as Control);
            if (window != null)
                window.Close();
        }

        /// <summary>
        /// On the desktop this blocks, and onOK runs only when the dialog returns true and
        /// HasError(content) is false. In a browser it returns at once, and onOK runs on close
        /// whenever the popup's attached dialog result is true.
        /// </summary>
        public static void ShowDialog<T>(
            T content, 
            string title, 
            UIElement owner, 
            Action<object> onOK,
            Func<T, bool> HasError) where T : FrameworkElement
        {

            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                var window = new DialogWindow()
                    {
                        Title = title,
                        isDialog = true
                    };
                window.FrontContent.Content = content;
                window.Resources.MergedDictionaries.Add(new DialogResources());
                window.Owner = GetAncestor<Window>(owner);


                window.Owner = GetAncestor<Window>(owner);

                window.SetValidator(HasError);

                if (window.ShowDialog() == true)
                {
                    if (!HasError(content))
                        onOK(null);

                }
            }
            else
            { //browser-hosted
                var popup = new Popup();
                // The popup does not block, so the result is read in Closed rather than after
                // IsOpen is set.
                popup.Closed += (s, a) =>
                        {
                            if (DialogResources.GetDialogResult(popup) == true)
                            {
                                onOK(null);

                            }

                        };
                setupPopup(popup, owner, content);
                popup.IsOpen = true;
            }
        }

        
        /// <summary>
        /// Wraps the content in a templated ContentControl centred on the owner, then fixes the
        /// popup to the wrapper's measured size. Measuring against 1000 x 1000 caps that size; for
        /// example, content asking for 1200 wide yields a popup 1000 wide.
        /// </summary>
        static void setupPopup(Popup popup, UIElement owner, FrameworkElement toShow)
        {
          
           

            popup.Resources.MergedDictionaries.Add(new DialogResources());

            popup.Style = Styles.PopupDialogStyle;

            popup.PlacementTarget = owner;

            var cc = new ContentControl()
                {
                    Template = PopupServiceResources.PopupContentControl,
                };
            popup.Child = cc;
            cc.Content = toShow;
            popup.Placement = PlacementMode.Center;

            //set size to that of content.
            cc.Measure(new Size(1000, 1000));
            popup.Width = cc.DesiredSize.Width;
            popup.Height = cc.DesiredSize.Height;
        }


        /// <summary>
        /// Modeless variant: the desktop path returns right after Window.Show, and neither path
        /// reports a result.
        /// </summary>
        public static void Show(FrameworkElement content, string title, UIElement owner)
        {
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                var window = new DialogWindow()
                    {
                        Title = title,
                        Content = content,
                    };
                window.Resources.MergedDictionaries.Add(new DialogResources());
                window.Owner = GetAncestor<Window>(owner);
                window.Show();

            }
            else
            {

                var popup = new Popup();

                setupPopup(popup, owner, content);

                popup.IsOpen = true;
            }

        }

        /// <summary>
        /// In a browser the walk stops at the first element whose logical parent is a Popup, such
        /// as the wrapper made by setupPopup, and result is not used. On the desktop, result is
        /// applied only when non-null, because WPF allows DialogResult only on windows opened with
        /// ShowDialog.
        /// </summary>
        internal static void Close(FrameworkElement owned, bool? result)
        {
            if (BrowserInteropHelper.IsBrowserHosted)
            {
                Popup popup = null;
                for (DependencyObject current = owned; current != null && popup == null; current = VisualTreeHelper.GetParent(current))
                    if (current is FrameworkElement)
                        popup = ((FrameworkElement)current).Parent as Popup;
                popup.IsOpen = false;
            }
            else
            {
                var window = GetAncestor<Window>(owned);
                if (result != null)
                    window.DialogResult = result;
                window.Close();
            }
        }

        /// <summary>
        /// Searches the windows owned by sender's window and returns the first whose Content is a
        /// T, or null if none matches.
        /// </summary>
        internal static Window GetOwnerWindow<T>(object sender) where T : FrameworkElement
        {
            if (BrowserInteropHelper.IsBrowserHosted)
                throw new NotImplementedException();
            else
            {
                var ancestor = GetAncestor<Window>(sender);
                if (ancestor != null)
                {
                    foreach (Window ownedWindow in ancestor.OwnedWindows)
                        if (ownedWindow.Content is T)
                            return ownedWindow;

                }
            }
            return null;
        }


    }
}
