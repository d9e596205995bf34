/*
 * Wraps one spreadsheet document for the UI, exposing its name and visibility with change
 * notifications. It can also snapshot the document's dirty flag and put it back later.
 */
using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet.UI
{
    public class DocumentContainer : ViewModelBase
    {
        bool _isVisible = true;
        SpreadsheetDocument _document;
        /// <summary>
        /// Dirty flag saved by GetIsDirty; it stays false until that method is first called.
        /// </summary>
        bool _wasDirty;


        public DocumentContainer(SpreadsheetDocument doc)
        {
            _document = doc;
        }
        public DocumentContainer()
        {
        }
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value;notifyPropertyChanged("IsVisible"); }
        }

        public string Name
        {
            get
            {
                // An empty container, as made by the parameterless constructor, shows an empty
                // name.
                if (_document == null) return "";
                return _document.Name;
            }
        }

        #region IsDirty logic

        /// <summary>
        /// Call this before ResetIsDirty. Both methods read Document, so a null document throws
        /// NullReferenceException.
        /// </summary>
        public void GetIsDirty()
        {
            _wasDirty = Document.IsDirty;
        }

        public void ResetIsDirty()
        {
            Document.IsDirty = _wasDirty;
        }

        #endregion

        #region Document
        public SpreadsheetDocument Document
        {
            get { return _document; }
            set
            {
                _document = value;
                notifyPropertyChanged("Document");
                // Name is derived from the document, so it is announced as changed too.
                notifyPropertyChanged("Name");
            }
        }
        #endregion
    }
}
