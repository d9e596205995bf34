/*
 * Lists surface kinds; only Floor is defined so far.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace AlroRia.Chart.UI
{
    public enum SurfaceTypes
    {
        Floor,
    }
}
