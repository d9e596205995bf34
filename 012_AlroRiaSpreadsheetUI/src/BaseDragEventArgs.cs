/*
 * Abstract routed-event arguments for drag and drop: subclasses supply the pointer position, data
 * lookup by format, allowed and chosen effects, and key states, so handlers work against one
 * argument shape.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    internal abstract class BaseDragEventArgs : RoutedEventArgs
    {
        public abstract Point GetPosition(IInputElement relativeTo);

        public abstract object GetData(string format);
        public abstract DragDropEffects Effects { get; set; }
        public abstract bool GetDataPresent(string format);
        public abstract DragDropEffects AllowedEffects { get; }
        public abstract DragDropKeyStates KeyStates { get; }

        public BaseDragEventArgs() { }
        public BaseDragEventArgs(RoutedEvent evnt) : base(evnt) { }

        /// <summary>
        /// Redeclares Handled as virtual over RoutedEventArgs.Handled so a subclass can override
        /// it; by default it just reads and writes the base flag.
        /// </summary>
        public virtual bool Handled
        {
            get
            {
                return base.Handled;
            }
            set
            {
                base.Handled = value;
            }
        }
    }
}
