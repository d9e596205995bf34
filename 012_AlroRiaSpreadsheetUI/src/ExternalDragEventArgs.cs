/*
 * Adapts a WPF DragEventArgs to the BaseDragEventArgs abstraction by forwarding every member to
 * the wrapped instance. The setters for Effects and Handled write through, so changes made by a
 * handler of the abstraction reach the original drag event.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Wrapper for <see cref="DragEventArgs"/> that implements <see cref="BaseDragEventArgs"/>.
    /// </summary>
    internal class ExternalDragEventArgs : BaseDragEventArgs
    {
        /// <summary>
        /// The wrapped args are stored unchecked, so a null value only fails on the first member
        /// access.
        /// </summary>
        public ExternalDragEventArgs(DragEventArgs inner)
        {
            this.inner = inner;
        }

        private readonly DragEventArgs inner;

        public override Point GetPosition(IInputElement relativeTo)
        {
            return this.inner.GetPosition(relativeTo);
        }

        /// <summary>
        /// Setting Effects changes the wrapped event, which is how the result reaches the
        /// drag-and-drop system.
        /// </summary>
        public override DragDropEffects Effects
        {
            get
            {
                return this.inner.Effects;
            }
            set
            {
                this.inner.Effects = value;
            }
        }

        /// <summary>
        /// Reads from the IDataObject carried by the wrapped event.
        /// </summary>
        public override object GetData(string format)
        {
            return this.inner.Data.GetData(format);
        }

        public override bool GetDataPresent(string format)
        {
            return this.inner.Data.GetDataPresent(format);
        }

        public override DragDropEffects AllowedEffects
        {
            get { return this.inner.AllowedEffects; }
        }

        /// <summary>
        /// Setting Handled marks the original routed event as handled.
        /// </summary>
        public override bool Handled
        {
            get
            {
                return this.inner.Handled;
            }
            set
            {
                this.inner.Handled = value;
            }
        }

        public override DragDropKeyStates KeyStates
        {
            get { return this.inner.KeyStates; }
        }
    }
}
