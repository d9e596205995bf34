using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
namespace AlroRia.Core
{
    /// <summary>
    /// A stack that raises CollectionChanged on Push, Pop and Clear. The members are hidden with
    /// new, not overridden, so calls made through a Stack&lt;T&gt; reference raise no events.
    /// </summary>
    public class ObservableStack<T>:Stack<T>,INotifyCollectionChanged
    {
        public new void Push(T item)
        {
            // The item is pushed before the event is raised, so handlers already see it on top.
            base.Push(item);
            if(collectionChanged!=null)
            collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }
                /// <summary>
        /// Removes and returns the object at the top of the <see cref="T:System.Collections.Generic.Stack`1"/>.
        /// </summary>
        /// <returns>
        /// The object removed from the top of the <see cref="T:System.Collections.Generic.Stack`1"/>.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">The <see cref="T:System.Collections.Generic.Stack`1"/> is empty. </exception><filterpriority>2</filterpriority>
        public new T Pop()
        {
            T item = base.Pop();
            if(collectionChanged!=null)
            collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item,Count));
            return item;
        }
        NotifyCollectionChangedEventHandler collectionChanged;
        public new void Clear()
        {
            base.Clear();
            // Reset carries no items, so listeners have to re-read the whole stack.
            if(collectionChanged!=null)
            collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        }
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { collectionChanged += value; }
            remove { collectionChanged -= value; }
        }
    }
}
