using System.Windows;

namespace EvriMex.Quantum
{
    /// <summary>
    /// The program: opens the main window.
    /// </summary>
    public partial class App : Application
    {
    }
}
