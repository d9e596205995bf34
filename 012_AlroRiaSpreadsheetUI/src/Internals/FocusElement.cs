using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using AlroRia.UI;
namespace AlroRia.Spreadsheet.UI.Internals {
    /// <summary>
    /// Forces focus to a user interface element
    /// 
    /// Attached Dependency properties:
    /// GotFocus command: executes when target element gets a focus. This dependency property
    ///                     only works on the framework elements (e.g., WPF controls)           
    /// AutoFocus: used to setup focus on an element when it's laoded           
    /// FocusRoot:   <summary>
    ///     When moving to the next focus element the focus is captured at the FocusRoot. Useful when providing localized
    ///     focused navigation (navigating to the next focused element within a parent user interface element)
    ///     </summary>
    /// </summary>
    public class FocusElement : DependencyObject {

        #region GotFocusCommand Dependency property
        /// <summary>
        /// GotFocus command: executes when target element gets a focus. 
        /// This dependency property only works on the framework elements (e.g., WPF controls)
        /// </summary>
        public static readonly DependencyProperty GotFocusCommandProperty =
              DependencyProperty.RegisterAttached("GotFocusCommand", typeof(ICommand),
              typeof(FocusElement), new UIPropertyMetadata(null, OnGotFocusCommandChanged));

        public static ICommand GetGotFocusCommand(DependencyObject obj) {
            return (ICommand)obj.GetValue(GotFocusCommandProperty);
        }

        public static void SetGotFocusCommand(DependencyObject obj, ICommand value) {
            obj.SetValue(GotFocusCommandProperty, value);
        }

        /// <summary>
        /// With both an old and a new command, the handler is removed and re-added, so an element
        /// keeps a single subscription. Setting null detaches it. The target must be a UIElement or
        /// the cast throws.
        /// </summary>
        private static void OnGotFocusCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            //Only works on frameworke elements
            UIElement el = (UIElement)d;

            ICommand oldCommand = (ICommand)e.OldValue;
            ICommand newCommand = (ICommand)e.NewValue;

            //prevent potential memory leaks
            if (oldCommand != null) el.GotFocus -= new RoutedEventHandler(target_GotFocus);
            if (newCommand != null) el.GotFocus += new RoutedEventHandler(target_GotFocus);
        }

        /// <summary>
        /// GotFocus bubbles, so this also runs when a descendant of the element gets focus. The
        /// sender is the element that carries the property.
        /// </summary>
        private static void target_GotFocus(object sender, RoutedEventArgs e) {
            ICommand command = GetGotFocusCommand((DependencyObject)sender);
            // A RoutedCommand is routed from the focused element so its command bindings are
            // found. Any other command runs with a null parameter. The handler is attached only
            // while a command is set.
            if (command is RoutedCommand)
                ((RoutedCommand)command).Execute(null, (IInputElement)sender);
            else
                command.Execute(null);
        }
        #endregion
        #region AutoFocus dependency property (used for a default focus element)

        /// <summary>
        /// Used to setup focus on an element when it's laoded
        /// </summary>
        public static readonly DependencyProperty AutoFocusProperty =
              DependencyProperty.RegisterAttached("AutoFocus", typeof(bool),
              typeof(FocusElement), new UIPropertyMetadata(false, OnAutoFocusChanged));

        public static bool GetAutoFocus(DependencyObject obj) {
            return (bool)obj.GetValue(AutoFocusProperty);
        }

        public static void SetAutoFocus(DependencyObject obj, bool value) {
            obj.SetValue(AutoFocusProperty, value);
        }

        /// <summary>
        /// Calling Focus on an element that is not loaded yet has no effect, so the call waits for
        /// Loaded.
        /// </summary>
        private static void OnAutoFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            FrameworkElement element = (FrameworkElement)d;
            if (element.IsLoaded)
                element.Focus();
            else
                element.Loaded += new RoutedEventHandler((sender, param) => { element.Focus(); });
        }
        #endregion

        #region FocusRoot dependency property
        /// <summary>
        /// When moving to the next focus element the focus is captured at the FocusRoot. Useful when providing localized
        /// focused navigation (navigating to the next focused element within a parent user interface element)
        /// </summary>
        public static readonly DependencyProperty FocusRootProperty =
              DependencyProperty.RegisterAttached("FocusRoot", typeof(IInputElement),
              typeof(FocusElement), new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The FocusRoot value is inherited. Setting it on a container gives every descendant the
        /// same root unless a descendant overrides it.
        /// </summary>
        public static IInputElement GetFocusRoot(DependencyObject obj) {
            return (IInputElement)obj.GetValue(FocusRootProperty);
        }

        public static void SetFocusRoot(DependencyObject obj, IInputElement value) {
            obj.SetValue(FocusRootProperty, value);
        }
        #endregion

        #region NextFocused element. The focused element is set to the defined by this dependency property.
        /// <summary>
        /// This value is also inherited down the element tree, like FocusRoot.
        /// </summary>
        public static readonly DependencyProperty NextFocusedElementProperty =
              DependencyProperty.RegisterAttached("NextFocusedElement", typeof(IInputElement),
              typeof(FocusElement), new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Next focus element
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IInputElement GetNextFocusedElement(DependencyObject obj) {
            return (IInputElement)obj.GetValue(NextFocusedElementProperty);
        }

        /// <summary>
        /// Set the next focus element
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetNextFocusedElement(DependencyObject obj, IInputElement value) {
            obj.SetValue(NextFocusedElementProperty, value);
        }
        #endregion

        #region Redirect focus (when the focuse should be redirectred)
        /// <summary>
        /// When the element gets focus, the focus will be redirected to the defined element.
        /// </summary>
        public static readonly DependencyProperty FocusRedirectProperty =
              DependencyProperty.RegisterAttached("FocusRedirect", typeof(IInputElement),
              typeof(FocusElement), new FrameworkPropertyMetadata(null,OnFocusRedirectChanged));

        public static IInputElement GetFocusRedirect(DependencyObject obj) {
            return (IInputElement)obj.GetValue(FocusRedirectProperty);
        }

        public static void SetFocusRedirect(DependencyObject obj, IInputElement value) {
            obj.SetValue(FocusRedirectProperty, value);
        }

        /// <summary>
        /// Equal values leave the subscription as it is, and a null value detaches the redirect
        /// handler.
        /// </summary>
        private static void OnFocusRedirectChanged(object sender, DependencyPropertyChangedEventArgs e) {
            IInputElement oldElement = (IInputElement)e.OldValue;
            IInputElement newElement = (IInputElement)e.NewValue;

            if (oldElement == newElement) return;
            FrameworkElement t = (FrameworkElement) sender;
            if (newElement != null)
                t.GotFocus += new RoutedEventHandler(t_GotFocus);
            else
                t.GotFocus -= new RoutedEventHandler(t_GotFocus);
        }

        /// <summary>
        /// Runs on the element that carries FocusRedirect. It moves focus to the redirect target,
        /// resolved further by the loop below.
        /// </summary>
        static void t_GotFocus(object sender, RoutedEventArgs e) {
            IInputElement focusRedirect = GetFocusRedirect((DependencyObject)sender);
            FrameworkElement newFocus = (FrameworkElement)focusRedirect;
            // The element redirects to itself. Marking the event handled stops ancestors that have
            // their own redirect from moving focus again as the event bubbles.
            if (newFocus == sender)
            {
                e.Handled = true;
                return;
            }

            if (e.OriginalSource is MenuItem) return; //do not set focus to rendering panel

            //do not change the focus once again when menu was clicked
            if (WindowServices.GetAncestors((Visual)e.Source).Any(v => v == newFocus)) return;

            // With no redirect target set, focus stays where it landed.
            if (newFocus == null) return;
            // Resolves the final target. It jumps to the element's FocusRoot until the element is
            // its own root, has none, or its root was already passed through. It descends through
            // a single visual child when the element is a ContentPresenter or has FocusDown set.
            // Each visual child stepped into must be a FrameworkElement.
            var visited = new HashSet<FrameworkElement>();
            while ((GetFocusRoot(newFocus) != null && GetFocusRoot(newFocus) != newFocus) ||
                  (VisualTreeHelper.GetChildrenCount(newFocus) == 1 &&
                  (newFocus is ContentPresenter || GetFocusDown(newFocus))))
            {
                visited.Add(newFocus);
                if (newFocus is ContentPresenter) {
                    var condition = VisualTreeHelper.GetChildrenCount(newFocus) == 1;
                    // A ContentPresenter reached through FocusRoot without exactly one child ends
                    // the redirect and leaves focus unchanged.
                    if (!condition) return;
                    newFocus = (FrameworkElement) VisualTreeHelper.GetChild(newFocus, 0);
                } else if (GetFocusDown(newFocus) && VisualTreeHelper.GetChildrenCount(newFocus) == 1) {
                    var condition = VisualTreeHelper.GetChildrenCount(newFocus) == 1;
                    if (!condition) return;
                    newFocus = (FrameworkElement) VisualTreeHelper.GetChild(newFocus, 0);
                } else {
                    var root = (FrameworkElement)GetFocusRoot(newFocus);
                    if (visited.Contains(root)) break;
                    newFocus = root;
                }
            }

            newFocus.Focus();
        }

        #endregion

        #region Focus down
        /// <summary>
        /// The metadata has no Inherits flag, so FocusDown must be set on each element the redirect
        /// should descend through.
        /// </summary>
        public static readonly DependencyProperty FocusDownProperty =
              DependencyProperty.RegisterAttached("FocusDown", typeof(bool),
              typeof(FocusElement), new UIPropertyMetadata(false));

        /// <summary>
        /// Should the next focus element be found by digging down or should it be defined
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetFocusDown(DependencyObject obj) {
            return (bool)obj.GetValue(FocusDownProperty);
        }

        public static void SetFocusDown(DependencyObject obj, bool value) {
            obj.SetValue(FocusDownProperty, value);
        }
        #endregion
    }
}
