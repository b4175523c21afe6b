/*
 * Backs a two-button Yes/No dialog whose title and message raise property-change notifications
 * when set, so bound text updates. The constructor keeps the window and a result holder, then
 * builds the commands. Each command records its answer in the holder before closing the window, so
 * the choice can still be read from the holder afterwards. This class writes only Yes or No.
 */
using System.Windows;
using System.Windows.Input;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;

namespace MP3ListagoWPF.ViewModels
{
    class MyMessageBoxYesNoViewModel : ViewModelBase
    {
		#region Private Fields

        private string _title;
        private string _message;
        private Window _window;
        /// <summary>
        /// Shared with the code that created the dialog; the commands put the chosen answer here.
        /// </summary>
        private DialogResultHandler _dialogResultHandler;

        #endregion // Private Fields

        #region Constructor

		/// <summary>
		/// The window passed in is the one both commands close. Title and message go through their
		/// setters, so their notifications fire.
		/// </summary>
		public MyMessageBoxYesNoViewModel(string title, string message, DialogResultHandler dialogResultHandler, Window window)
        {
            Title = title;
            Message = message;
            _dialogResultHandler = dialogResultHandler;
            _window = window;

            CreateCommands();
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
        
        public ICommand YesClicked { get; set; }

        public ICommand NoClicked { get; set; }

        #endregion // Public Properties

        #region Private Methods

		private void CreateCommands()
		{
			// The answer is stored before Close, and the second lambda returning true means both
			// commands can always execute.
			YesClicked = new CommandBase(
				arg =>
				{
					_dialogResultHandler.DialogResults = DialogResults.Yes;
					_window.Close();
				},
				arg => true
			);
			
			NoClicked = new CommandBase(
				arg =>
				{
					_dialogResultHandler.DialogResults = DialogResults.No;
					_window.Close();
				},
				arg => true
			);
		}

		#endregion // Private Methods
	}
}
