/*
 * Three size levels a control can take: Large, Medium and Small.
 */
namespace AlroRia.UI
{
    public enum ControlState
    {
        Large,
        Medium,
        Small
    }
}
