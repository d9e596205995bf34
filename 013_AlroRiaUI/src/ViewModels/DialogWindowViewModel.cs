/*
 * Holds display flags for a dialog window and raises PropertyChanged so bound views refresh; each
 * setter notifies even when the value is unchanged.
 */
using System.ComponentModel;

namespace AlroRia.UI.ViewModels
{
    public class DialogWindowViewModel : INotifyPropertyChanged
    {
        private bool showsWaitingMessage;
        private bool _showsFront;

        public DialogWindowViewModel()
        {
            // The front side starts visible.
            _showsFront = true;
        }

        public bool ShowsFront
        {
            get { return _showsFront; }
            set
            {
                _showsFront = value;
                Notify("ShowsFront");
            }
        }

        public bool ShowsWaitingMessage
        {
            get { return showsWaitingMessage; }
            set
            {
                showsWaitingMessage = value;
                // BackScreenIndex has no backing field or setter, so it is announced here, the
                // only place its input changes.
                Notify("ShowsWaitingMessage", "BackScreenIndex");
            }
        }

        public int BackScreenIndex
        {
            get
            {
                // Waiting shown gives index 1, otherwise 0.
                return ShowsWaitingMessage ? 1 : 0;
            }
        }

        private void Notify(params string[] propertyNames)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                foreach (string propertyName in propertyNames)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
