/*
 * States a ribbon can be in: expanded, minimized or open.
 */
namespace AlroRia.UI
{
    public enum RibbonState
    {
        Expanded,
        Minimized,
        Open,
    }
}
