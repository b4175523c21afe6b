/*
 * Backs the new-playlist dialog. The save command checks the typed name in turn for being empty,
 * for illegal characters and for an existing folder under the selected project's root, and only
 * then creates that folder. On success it stores the name in NewPlaylist, sets the shared result
 * handler to Yes and closes the view. Failure paths show a message, and only a failed create also
 * closes the dialog.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;

namespace MP3ListagoWPF.ViewModels
{
    /// <summary>
    ///  Creates a new playlist in the project's root folder.
    /// </summary>
    class CreatePlaylistViewModel : ViewModelBase
    {
        private DialogResultHandler _dialogResultHandler;
        private CreatePlaylistView _createPlaylistView;
        private string _playlistNameText;

        public CreatePlaylistViewModel(Mp3ListagoViewModel mp3ListagoViewModel, CreatePlaylistView createPlaylistView, DialogResultHandler dialogResultHandler)
        {
            Mp3ListagoViewModel = mp3ListagoViewModel;
            _createPlaylistView = createPlaylistView;
            _dialogResultHandler = dialogResultHandler;

            CreateCommands();
        }


        /// <summary>
        /// Set only after the folder has been created, so it stays unassigned if validation fails,
        /// creation fails or the user cancels.
        /// </summary>
        public string NewPlaylist { get; set; }


        public string PlaylistNameText
        {
            get { return _playlistNameText; }
            set
            {
                _playlistNameText = value;
                OnPropertyChanged("PlaylistNameText");
            }
        }


        public ICommand SavePlaylistCommand { get; set; }



        public ICommand CancelCommand { get; set; }



        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }



        private void CreateCommands()
        {
            SavePlaylistCommand = new CommandBase(arg =>
            {
                //validate playlist folder name
                if (string.IsNullOrEmpty(PlaylistNameText))
                {
                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorCreatingPlaylist, AppStrings.ErrorInvalidPlaylistName, _createPlaylistView);
                    return;
                }

                // Backslash and colon are refused here as well, so the name stays a single folder
                // directly under the root; for example, "Rock\Live" is rejected rather than
                // creating a nested folder.
                if (HelperMethods.ContainsIllegalNameCharacters(PlaylistNameText))
                {
                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorCreatingPlaylist, AppStrings.ErrorPlaylistInvalidChars, _createPlaylistView);
                    return;
                }

                // make sure the playlist does not already exist
                if (Directory.Exists(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText)))
                {
                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorCreatingPlaylist, string.Format(AppStrings.ErrorPlaylistAlreadyExists, PlaylistNameText), _createPlaylistView);
                    return;
                }

                try
                {
                    Directory.CreateDirectory(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText));
                    NewPlaylist = PlaylistNameText;
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);

                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorCreatingPlaylist, string.Format(AppStrings.ErrorCreatePlaylistFolderFailed, PlaylistNameText), _createPlaylistView);
                    // Closing here leaves DialogResults unset to Yes, so a failed create is not
                    // reported as success.
                    _createPlaylistView.Close();
                    return;
                }

                _dialogResultHandler.DialogResults = DialogResults.Yes;
                _createPlaylistView.Close();
            }
            , arg => true);

            // Cancel closes without touching DialogResults or NewPlaylist.
            CancelCommand = new CommandBase(arg =>
            {
                _createPlaylistView.Close();
            }
            , arg => true);
        }
    }
}
