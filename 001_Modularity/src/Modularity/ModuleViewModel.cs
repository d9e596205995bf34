/*
 * Generic view model holding one data module of type T, created with its parameterless constructor
 * on first read of CurrentDataModule and reused after that. TableName and TableComment raise
 * PropertyChanged with their own names when set, so bound views refresh; CurrentTable can only be
 * written and is just stored.
 */
using System;
using System.ComponentModel;

using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Interfaces;

namespace Modularity
{
    public class ModuleViewModel<T> : INotifyPropertyChanged where T : IDataModule, new() 
    {
        private Table _CurrentTable = null;
        private T _CurrentDataModule = default(T);

        
        private String _tableName = null;
        private String _tableComment = null;        

        #region Public properties

        public Table CurrentTable
        {
            set
            {
                _CurrentTable = value;
            }
        }


        public T CurrentDataModule
        {
            get
            {
                // A class-typed module is created here once and the same instance is returned on
                // every later read.
                if(_CurrentDataModule == null)
                {
                    _CurrentDataModule = new T();
                }

                return _CurrentDataModule;
            }
        }

        public String TableName
        {
            get
            {
                return _tableName;
            }

            set
            {
                _tableName = value;
                OnPropertyChanged("TableName");
            }
        }

        public String TableComment
        {
            get
            {
                return _tableComment;
            }

            set
            {
                _tableComment = value;
                OnPropertyChanged("TableComment");
            }
        }

        #endregion Public interface

        #region INotifyPropertyChanged interface
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The check skips raising the event when there are no subscribers; the name passed
            // must match the property name exactly for bindings to refresh.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged interface
    }
}
