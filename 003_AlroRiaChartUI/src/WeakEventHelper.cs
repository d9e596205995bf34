namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;

    /// <summary>
    /// Subscribes through WPF's weak event managers, so the owner does not keep the handler's
    /// target alive. The managers hold that target weakly: it must be kept alive elsewhere.
    /// </summary>
    internal static class WeakEventHelper
    {
        public static void AddWeakPropertyChanged(INotifyPropertyChanged owner, PropertyChangedEventHandler value)
        {
            PropertyChangedEventManager.AddHandler(owner, (EventHandler<PropertyChangedEventArgs>)
                Delegate.CreateDelegate(typeof(EventHandler<PropertyChangedEventArgs>), value.Target, value.Method), string.Empty);
        }

        public static void AddWeakCollectionChanged(INotifyCollectionChanged owner, NotifyCollectionChangedEventHandler value)
        {
            CollectionChangedEventManager.AddHandler(owner, (EventHandler<NotifyCollectionChangedEventArgs>)
                Delegate.CreateDelegate(typeof(EventHandler<NotifyCollectionChangedEventArgs>), value.Target, value.Method));
        }
    }
}
