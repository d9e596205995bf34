/*
 * Declares the identifier for the chart's design tab component.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace AlroRia.Chart.UI
{
    internal enum ChartComponentId
    {
        DesignTab,
    };
}
