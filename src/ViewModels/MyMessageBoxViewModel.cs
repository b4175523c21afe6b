/*
 * Holds the title and message shown by the message box views; the big-text and left-aligned view
 * models only pass their two strings on to this constructor. The constructor goes through the
 * property setters, so each value is stored and its property name is handed to OnPropertyChanged
 * just as a later change would be.
 */
namespace MP3ListagoWPF.ViewModels
{
    class MyMessageBoxViewModel : ViewModelBase
    {
        #region Private Fields

        private string _title;
        private string _message;

        #endregion // Private Fields

        #region Constructor

        public MyMessageBoxViewModel(string title, string message)
        {
            Title = title;
            Message = message;
        }

        #endregion // Constructor

        #region Public Properties

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        #endregion // Public Properties
    }
}
