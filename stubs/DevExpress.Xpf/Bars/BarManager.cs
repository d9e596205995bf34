// Stands in for DevExpress.Xpf.Bars, which 012 imports without naming a type of it: only its
// bar host, as a plain ContentControl.
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarManager : ContentControl
    {
    }
}
