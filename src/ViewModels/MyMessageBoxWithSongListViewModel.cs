/*
 * Holds a title, a message and a list of songs for a message box, copying the given songs into
 * ListBoxSongs when constructed.
 */
using MP3ListagoWPF.Classes;
using System.Collections.Generic;

namespace MP3ListagoWPF.ViewModels
{
    class MyMessageBoxWithSongListViewModel : ViewModelBase
    {
        #region - Class-Level Fields -

        private List<Song> _songsToProcess;

        private string _message;

        private string _dialogTitle;

        private List<Song> _listBoxSongs;

        #endregion

        #region - Constructors -

        // constructor
        public MyMessageBoxWithSongListViewModel(List<Song> songsToProcess, string dialogTitle, string message)
        {
            _dialogTitle = dialogTitle;
            _message = message;
            _songsToProcess = songsToProcess;
            // A new list is created so that ListBoxSongs holds its own entries; later adds or
            // removals on songsToProcess do not appear in it.
            ListBoxSongs = new List<Song>();
            LoadSongListBox();
            
            
        }

        #endregion

        #region - Public Properties -

        public string DialogTitle
        {
            get { return _dialogTitle; }
            set
            {
                _dialogTitle = value;
                OnPropertyChanged("DialogTitle");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public List<Song> SongsToProcess
        {
            get { return _songsToProcess; }
            set
            {
                _songsToProcess = value;
                OnPropertyChanged("SongsToProcess");
            }
        }

        /// <summary>
        /// Assigning a new list notifies bindings; changes made inside the list do not.
        /// </summary>
        public List<Song> ListBoxSongs
        {
            get { return _listBoxSongs; }
            set
            {
                _listBoxSongs = value;
                OnPropertyChanged("ListBoxSongs");
            }
        }

        #endregion

        #region - Private Methods -

        // loads the data in the listbox
        private void LoadSongListBox()
        {
            // A null songsToProcess throws here. List.Add raises no change notification, so
            // filling the list works because it runs in the constructor before any binding reads
            // it.
            foreach (Song song in _songsToProcess)
            {
                ListBoxSongs.Add(song);
            }
        }

        #endregion
    }
}
