/*
 * Lists two chart element kinds that the code tells apart: floor and background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace AlroRia.Chart.UI
{
    internal enum ChartElementType
    {
        Floor,
        Background,
    }
}
