/*
 * Represents an undo step that, when run, sets one dependency property on its target to the value
 * captured at construction.
 */
using AlroRia.Core.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Core
{
    public class PropertyUndoUnit : IUndoUnit
    {
        readonly DependencyObject target;
        readonly DependencyProperty property;
        readonly object _value;

        public PropertyUndoUnit(DependencyObject target, DependencyProperty property, object value)
        {
            this.target = target;
            this.property = property;
            this._value = value;
        }

        public void Do()
        {
            target.SetValue(property, _value);
        }

        public bool Merge(IUndoUnit unit)
        {
            // Never combines with another unit, so each property change stays a separate step.
            return false;
        }
    }
}
