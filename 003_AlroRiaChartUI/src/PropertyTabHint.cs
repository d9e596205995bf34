/*
 * Tab hint passed when showing a properties window; it is either None or View3D.
 */
using System.Windows.Controls;

namespace AlroRia.Chart.UI
{
    #region PropertyTabHint enum

    public enum PropertyTabHint
    {
        None,
        View3D,
    }
    #endregion
}
