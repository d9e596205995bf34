/*
 * Opens a modal property editor for a chart object. In a browser host it shows a PropertiesControl
 * through WindowServices. Otherwise it opens a PropertiesWindow owned by the caller's window. Both
 * paths make the object the DataContext and object context, copy the chart context values from the
 * caller, and set the tab hint. Bindings inside the editor can then resolve the same chart, area,
 * theme and color scheme as the element that asked.
 */
namespace AlroRia.Chart.UI
{
    using System.Collections.Generic;
    using System.Windows;
    using AlroRia.Drawing.UI;
    using AlroRia.UI;

    class PropertyHelper
    {
        public static void ShowPropertiesFor(object obj, FrameworkElement caller, string title, PropertyTabHint hint)
        {
            // The title argument is passed to neither path, so it does not reach either editor.
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                ShowPropertiesHostedFor(caller, obj, hint);
            else
                showPropertiesNonHostedFor(caller, obj, hint);
        }

        static void ShowPropertiesHostedFor(FrameworkElement caller, object obj, PropertyTabHint hint)
        {
            var ctrl = new PropertiesControl {
                DataContext = obj
            };

            // The copy takes the caller's values at this moment; later changes on the caller are
            // not followed.
            transferProperties(caller, ctrl);

            // This runs after the transfer, so for a Series the copied series value is replaced by
            // the object being edited.
            if (obj is Series)
                SeriesElement.SetSeries(ctrl, (Series)obj);

            ChartElement.SetObjectContext(ctrl, obj);
            PropertyElement.SetPropertyTabHint(ctrl, hint);

            // An empty title is passed, along with a handler that does nothing and a predicate
            // that always returns true.
            WindowServices.ShowDialog(ctrl, "", caller, o => { }, o => true);
        }

        static void showPropertiesNonHostedFor(FrameworkElement caller, object obj, PropertyTabHint hint)
        {
            var win = new PropertiesWindow {
                Owner = WindowServices.GetAncestor<Window>(caller)
            };

            win.DataContext = obj;

            transferProperties(caller, win);

            if (obj is Series)
                SeriesElement.SetSeries(win, (Series)obj);

            ChartElement.SetObjectContext(win, obj);
            PropertyElement.SetPropertyTabHint(win, hint);

            // ShowDialog blocks until the window closes.
            win.ShowDialog();
        }

        static void transferProperties(FrameworkElement caller, FrameworkElement container)
        {
            foreach (var property in tranferProperties)
            {
                transferProperty(container, caller, property);
            }
        }

        /// <summary>
        /// Lists, in a fixed order, the six properties copied from caller to editor; a new sequence
        /// is produced on each enumeration.
        /// </summary>
        static IEnumerable<DependencyProperty> tranferProperties
        {
            get
            {
                yield return ChartElement.ChartAreaProperty;
                yield return ChartElement.ChartProperty;
                yield return ChartElement.PlotAreaProperty;
                yield return SeriesElement.SeriesProperty;
                yield return DrawingElement.ThemeProperty;
                yield return DrawingElement.ColorSchemeProperty;
            }
        }

        static void transferProperty(FrameworkElement target, FrameworkElement source, DependencyProperty property)
        {
            // GetValue returns the effective value, which is then stored on the target as a local
            // value.
            target.SetValue(property, source.GetValue(property));
        }
    }
}
