/*
 * Gives this UI namespace its own entry points for weak property and collection change
 * subscriptions, passing each call unchanged to the chart UI's helper.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System.Collections.Specialized;
    using System.ComponentModel;

    internal static class WeakEventHelper
    {
        /// <summary>
        /// The arguments are passed on exactly as received.
        /// </summary>
        internal static void AddWeakPropertyChanged(INotifyPropertyChanged owner, PropertyChangedEventHandler value)
        {
            AlroRia.Chart.UI.WeakEventHelper.AddWeakPropertyChanged(owner, value);
        }

        public static void AddWeakCollectionChanged(INotifyCollectionChanged owner, NotifyCollectionChangedEventHandler value)
        {
            AlroRia.Chart.UI.WeakEventHelper.AddWeakCollectionChanged(owner, value);
        }
    }
}
