/*
 * Size levels for a group, with Collapsed as a fourth level after Small.
 */
namespace AlroRia.UI
{
    public enum GroupState
    {
        Large,
        Medium,
        Small,
        Collapsed
    }
}
