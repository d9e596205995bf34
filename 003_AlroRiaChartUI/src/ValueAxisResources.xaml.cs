/*
 * Loads the value-axis resource dictionary once into a static instance and exposes its two numeric
 * templates by key. It also holds the command and mouse handlers for axis actions. Each Executed
 * handler takes the Axis from the command parameter and either changes it or opens a properties
 * window for it through PropertyHelper. The CanExecute handlers share onCanExecute, which disables
 * a command whenever the parameter is null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlroRia.Chart;
using AlroRia.Chart.UI.Internals;
using AlroRia.Drawing;
using AlroRia.Drawing.UI;

namespace AlroRia.Chart.UI
{
    public partial class ValueAxisResources : ResourceDictionary
    {
        /// <summary>
        /// Created at type initialization, and the static template getters look their keys up in
        /// this one instance; a missing key gives a null template.
        /// </summary>
        private static readonly ValueAxisResources _singleton = new ValueAxisResources();

        public ValueAxisResources()
        {
            this.InitializeComponent();
        }

        public static DataTemplate NumericValueLabelTemplate
        {
            get
            {
                return (DataTemplate)_singleton["NumericValueLabelTemplate"];
            }
        }

        public static DataTemplate NumericValueTickTemplate
        {
            get
            {
                return (DataTemplate)_singleton["NumericValueTickTemplate"];
            }
        }

        private void onFormatAxis(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;
            // Passes the FormatAxis command text to PropertyHelper with no tab hint.
            PropertyHelper.ShowPropertiesFor(axis, sender as FrameworkElement, ChartCommands.FormatAxis.Text, PropertyTabHint.None);
            e.Handled = true;
        }

        private void onDelete(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;
            // Deleting only sets the axis's Delete flag; the Axis object itself stays in place.
            axis.Delete = true;
            e.Handled = true;
        }

        private void onAddMajorGridLines(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;
            // Adds major gridlines by assigning a new ChartLines; the minor handler below works
            // the same way.
            axis.MajorGridLines = new ChartLines();
            e.Handled = true;
        }

        private void onAddMinorGridLines(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;
            axis.MinorGridLines = new ChartLines();
            e.Handled = true;
        }

        private void onFormatMajorGridLines(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;

            // With no major gridlines the handler returns without setting Handled, so the command
            // keeps routing.
            if (axis.MajorGridLines == null)
                return;

            PropertyHelper.ShowPropertiesFor(axis.MajorGridLines, sender as FrameworkElement, ChartCommands.FormatMajorGridLines.Text, PropertyTabHint.None);
            e.Handled = true;
        }

        private void onFormatMinorGridLines(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;

            if (axis.MinorGridLines == null)
                return;

            PropertyHelper.ShowPropertiesFor(axis.MinorGridLines, sender as FrameworkElement, ChartCommands.FormatMinorGridLines.Text, PropertyTabHint.None);
            e.Handled = true;
        }

        private void onCanAddMajorGridLines(object sender, CanExecuteRoutedEventArgs e)
        {
            onCanExecute(e, axis => axis.MajorGridLines == null);
        }

        private void onCanAddMinorGridLines(object sender, CanExecuteRoutedEventArgs e)
        {
            // Minor gridlines can be added only when none exist yet and major gridlines already
            // do.
            onCanExecute(e, axis => axis.MinorGridLines == null && axis.MajorGridLines != null);
        }

        private void onCanFormatMajorGridLines(object sender, CanExecuteRoutedEventArgs e)
        {
            onCanExecute(e, axis => axis.MajorGridLines != null);
        }

        private void onCanFormatMinorGridLines(object sender, CanExecuteRoutedEventArgs e)
        {
            onCanExecute(e, axis => axis.MinorGridLines != null);
        }

        /// <summary>
        /// Func here is this namespace's own delegate, which takes precedence over System.Func. A
        /// null parameter disables the command without calling fn, and the event is always marked
        /// handled, so outer CanExecute handlers never see it.
        /// </summary>
        private static void onCanExecute(CanExecuteRoutedEventArgs e, Func<Axis, bool> fn)
        {
            Axis axis = (Axis)e.Parameter;
            e.CanExecute = axis != null && fn(axis);
            e.Handled = true;
        }

        /// <summary>
        /// Focuses the pressed element and marks the press handled so it stops routing to parent
        /// elements.
        /// </summary>
        private void onMouseDown(object sender, MouseButtonEventArgs args)
        {
            ((IInputElement)sender).Focus();
            args.Handled = true;
        }

        private void onAddTitle(object sender, ExecutedRoutedEventArgs e)
        {
            Axis axis = (Axis)e.Parameter;
            // The new title starts with UIStringTable.DefaultTitle as its text.
            axis.Title = new Title(new Drawing.TextBody(UIStringTable.DefaultTitle));
            e.Handled = true;
        }

        private void onCanAddTitle(object sender, CanExecuteRoutedEventArgs e)
        {
            onCanExecute(e, axis => axis != null && axis.Title == null);
        }

        private void onDeleteTitle(object sender, ExecutedRoutedEventArgs e)
        {
            // Unlike the other handlers, this one gets the axis from the sender through
            // AxisElement.GetAxis rather than from the command parameter.
            Axis axis = AxisElement.GetAxis((DependencyObject)sender);
            axis.Title = null;
            e.Handled = true;
        }


    }
}
