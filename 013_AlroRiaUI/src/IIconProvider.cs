/*
 * Contract for getting an icon object for a given WPF command.
 */
using System.Windows.Input;

namespace AlroRia.UI
{
    public interface IIconProvider
    {
        object GetIcon(ICommand command);
    }
}
