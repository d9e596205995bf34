/*
 * Contract for a list of table rows that raises collection-change and property-change
 * notifications. It exposes the table name and the items, and declares deleting, updating by index
 * and saving changes.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EvriMex.SessionManager.Interfaces
{
    public interface IDataCollection:IList,INotifyCollectionChanged,INotifyPropertyChanged
    {
        #region properties
        string TableName { get;}
        IEnumerable Items { get; }
        #endregion

        #region methods
        void DeleteItem(int index);
        void udpateItem(int index, object newRaw);
        void SaveChanges();
        #endregion
    }
}
