// Stands in for DevExpress.Xpf.Docking, which 012 imports without naming a type of it: only its
// layout root, as a plain ContentControl.
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : ContentControl
    {
    }
}
