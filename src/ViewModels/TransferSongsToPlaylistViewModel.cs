/*
 * Backs the dialog that picks a target playlist when songs are copied or moved between playlists.
 * The constructor fills the title, message and button texts for either copy or move, preselects
 * the first playlist and builds two commands. Yes moves the data model's current destination
 * folder into the source slot and points the destination at the chosen playlist under the selected
 * project's root folder. It then records Yes in the result handler passed in and closes the view.
 * Cancel only closes the view.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Views;
using System.IO;

namespace MP3ListagoWPF.ViewModels {
    class TransferSongsToPlaylistViewModel : ViewModelBase {
        private string _title;
        private string _message;
        private string _buttonMoveCopyText;
        private string _buttonMoveCopyTooltip;
        private TransferType _transferType;
        private List<string> _availablePlaylists;
        private TransferSongsToPlaylistView _transferSongsToPlaylistView;
        /// <summary>
        /// Shared with the creator of this view model. Only Yes writes to it, so cancelling or
        /// closing leaves whatever result it already held.
        /// </summary>
        private DialogResultHandler _dialogResultHandler;
        private string _selectedPlaylist;

        public TransferSongsToPlaylistViewModel(Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel, TransferType transferType, List<string> availablePlaylists, TransferSongsToPlaylistView transferSongsToPlaylistView, DialogResultHandler dialogResultHandler) {
            Mp3ListagoViewModel = mp3ListagoViewModel;
            DataModel = dataModel;

            _transferType = transferType;
            _availablePlaylists = availablePlaylists;
            _transferSongsToPlaylistView = transferSongsToPlaylistView;
            _dialogResultHandler = dialogResultHandler;

            // Any transfer type other than CopyFromOtherPlaylist gets the move texts.
            if (_transferType == TransferType.CopyFromOtherPlaylist) {
                _title = Resources.AppStrings.FrmCopyMove_DialogTitle_Copy;
                _message = Resources.AppStrings.FrmCopyMove_Msg_Copy;
                _buttonMoveCopyText = Resources.AppStrings.FrmCopyMove_buttonMoveCopy_Copy;
                _buttonMoveCopyTooltip = Resources.AppStrings.FrmCopyMove_buttonMoveCopy_CopyTT;
            } else {
                _title = Resources.AppStrings.FrmCopyMove_DialogTitle_Move;
                _message = Resources.AppStrings.FrmCopyMove_Msg_Move;
                _buttonMoveCopyText = Resources.AppStrings.FrmCopyMove_buttonMoveCopy_Move;
                _buttonMoveCopyTooltip = Resources.AppStrings.FrmCopyMove_buttonMoveCopy_MoveTT;
            }

            // Requires a non-empty list: an empty one makes this index throw, so the constructor
            // fails.
            _selectedPlaylist = _availablePlaylists[0];
            
            CreateCommands();
        }

        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }
        public DataModel DataModel { get; set; }
        public List<string> AvailablePlaylists {
            get { return _availablePlaylists; }
            set {
                _availablePlaylists = value;
                OnPropertyChanged("AvailablePlaylists");
            }
        }
        public string SelectedPlaylist {
            get { return _selectedPlaylist; }
            set {
                _selectedPlaylist = value;
                OnPropertyChanged("SelectedPlaylist");
            }
        }
        public string Title {
            get { return _title; }
            set {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        public string Message {
            get { return _message; }
            set {
                _message = value;
                OnPropertyChanged("Message");
            }
        }
        public string ButtonMoveCopyText {
            get { return _buttonMoveCopyText; }
            set {
                _buttonMoveCopyText = value;
                OnPropertyChanged("ButtonMoveCopyText");
            }
        }
        public string ButtonMoveCopyTooltip {
            get { return _buttonMoveCopyTooltip; }
            set {
                _buttonMoveCopyTooltip = value;
                OnPropertyChanged("ButtonMoveCopyTooltip");
            }
        }

        public ICommand YesClicked { get; set; }
        public ICommand CancelClicked { get; set; }
        
        private void CreateCommands() {
            YesClicked = new CommandBase(
                arg => {
                    // Order matters: the current destination must be saved as the source before
                    // the next line overwrites it. For example, if the destination was X and
                    // playlist B is chosen, the source becomes X and the destination becomes
                    // RootFolder combined with B.
                    DataModel.CurrentSourceFolderForMovingCopying = string.Copy(DataModel.CurrentDestinationPlaylistFolder);
                    DataModel.CurrentDestinationPlaylistFolder = Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, SelectedPlaylist);
                    // Set before Close, so the result is already in place once the dialog has
                    // closed.
                    _dialogResultHandler.DialogResults = DialogResults.Yes;
                    _transferSongsToPlaylistView.Close();
                }, arg => true);

            CancelClicked = new CommandBase(
              arg => {
                  // Closes without touching the result handler.
                  _transferSongsToPlaylistView.Close();
              }, arg => true);
        }
    }
}
