namespace AlroRia.Chart.UI.Internals
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using AlroRia.Core.Notification;

    /// <summary>
    /// Counts the changes of the objects it watches, so that a binding on Generation re-runs the
    /// converters that read them. A watched collection has its items watched too, and a watched
    /// object whose property changes to an observable value has that value watched from then on.
    /// Subscriptions are weak: the watched objects do not keep the observer alive.
    /// </summary>
    public class ChangeObserver : ViewModelBase
    {
        private int _generation;

        public ChangeObserver(object source, params object[] others)
        {
            Source = source;
            Watch(source);
            foreach (var other in others)
                Watch(other);
        }

        public object Source { get; private set; }

        public int Generation
        {
            get { return _generation; }
        }

        internal void Watch(object item)
        {
            var collection = item as INotifyCollectionChanged;
            if (collection != null)
            {
                WeakEventHelper.AddWeakCollectionChanged(collection, onCollectionChanged);
                foreach (var child in (IEnumerable)item)
                    Watch(child);
            }
            var notifier = item as INotifyPropertyChanged;
            if (notifier != null)
                WeakEventHelper.AddWeakPropertyChanged(notifier, onPropertyChanged);
        }

        private void onPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var property = string.IsNullOrEmpty(e.PropertyName) ? null : sender.GetType().GetProperty(e.PropertyName);
            if (property != null && property.GetIndexParameters().Length == 0)
                Watch(property.GetValue(sender, null));
            changed();
        }

        private void onCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var item in e.NewItems)
                    Watch(item);
            changed();
        }

        private void changed()
        {
            ++_generation;
            notifyPropertyChanged("Generation");
        }
    }
}
