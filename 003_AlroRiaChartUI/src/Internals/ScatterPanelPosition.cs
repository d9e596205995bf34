/*
 * Names five panel positions: the center and the four sides.
 */
namespace AlroRia.Chart.UI.Internals
{
    public enum ScatterPanelPosition
    {
        Center,
        Top,
        Left,
        Bottom,
        Right,
    };
}
