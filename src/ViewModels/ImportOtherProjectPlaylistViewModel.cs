/*
 * Offers playlists from another project. It lists projects other than the selected one whose root
 * folder exists and has at least one subfolder, and shows the sorted subfolder names of the chosen
 * project as playlists. Choosing a project through SelectedProject reloads the playlist list, and
 * the first entry of each list is preselected. YesClicked records Yes on the dialog handler before
 * closing; CancelClicked only closes.
 */
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;

namespace MP3ListagoWPF.ViewModels
{
    class ImportOtherProjectPlaylistViewModel : ViewModelBase
    {
        #region - Class-Level Fields -

        private ImportOtherProjectPlaylistView _importOtherProjectPlaylistView;

        private DialogResultHandler _dialogResultHandler;

        #endregion

        #region - Constructors -

        // constructor
        public ImportOtherProjectPlaylistViewModel(Mp3ListagoViewModel mp3ListagoViewModel, ImportOtherProjectPlaylistView importOtherProjectPlaylistView, DialogResultHandler dialogResultHandler)
        {
            Mp3ListagoViewModel = mp3ListagoViewModel;
            _importOtherProjectPlaylistView = importOtherProjectPlaylistView;
            _dialogResultHandler = dialogResultHandler;
            // LoadProjects must run first. Setting SelectedProject there already calls
            // LoadPlaylists through the setter, and this call repeats it for the same project.
            LoadProjects();
            LoadPlaylists();
            CreateCommands();
        }

        #endregion

        #region - Public Properties -

        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }

        public ObservableCollection<CDProject> AvailableProjects
        {
            get { return _availableProjects; }
            set
            {
                _availableProjects = value;
                OnPropertyChanged("AvailableProjects");
            }
        }

        public CDProject SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                // Reference inequality guards the reload, so assigning the project already
                // selected does not rescan its folders.
                if (_selectedProject != value)
                {
                    _selectedProject = value;
                    OnPropertyChanged("SelectedProject");
                    LoadPlaylists();
                }
            }
        }

        public ObservableCollection<string> AvailablePlaylists
        {
            get { return _availablePlaylists; }
            set
            {
                _availablePlaylists = value;
                OnPropertyChanged("AvailablePlaylists");
            }
        }

        public string SelectedPlaylist
        {
            get { return _selectedPlaylist; }
            set
            {
                if (_selectedPlaylist != value)
                {
                    _selectedPlaylist = value;
                    OnPropertyChanged("SelectedPlaylist");
                }
            }
        }

        public System.Windows.Input.ICommand YesClicked { get; set; }
        public System.Windows.Input.ICommand CancelClicked { get; set; }

        #endregion

        #region - Private Methods -

        // creates the commands
        private void CreateCommands()
        {
            YesClicked = new CommandBase((arg) =>
            {
                _dialogResultHandler.DialogResults = DialogResults.Yes;
                _importOtherProjectPlaylistView.Close();
            }, (arg) =>
            {
                return true;
            });

            // Closes without setting a dialog result.
            CancelClicked = new CommandBase((arg) =>
            {
                _importOtherProjectPlaylistView.Close();
            }, (arg) =>
            {
                return true;
            });
        }

        // load projects
        private void LoadProjects()
        {
            ObservableCollection<CDProject> tempList = new ObservableCollection<CDProject>();
            
            foreach (CDProject cdProject in Mp3ListagoViewModel.ProjectList)
            {
                // A project is offered only when its name differs from the current project's and
                // its root folder exists and holds at least one subfolder. This keeps
                // LoadPlaylists from finding nothing for it.
                if (cdProject.Name != Mp3ListagoViewModel.SelectedProject.Name && Directory.Exists(cdProject.RootFolder)
                    && Directory.GetDirectories(cdProject.RootFolder).Length > 0)
                    tempList.Add(cdProject);
            }

            AvailableProjects = tempList;
            // Indexing the first entry throws ArgumentOutOfRangeException when no project
            // qualifies, so at least one other project with a subfolder is required.
            SelectedProject = AvailableProjects[0];
        }

        // load playlists
        private void LoadPlaylists()
        {
            // Throws if SelectedProject is null, since its RootFolder is read directly.
            List<string> playlistFolders = new List<string>(Directory.GetDirectories(SelectedProject.RootFolder));

            // With no subfolders, both playlist properties keep whatever they held before.
            if (playlistFolders.Count() > 0)
            {
                
                ObservableCollection<string> tempList = new ObservableCollection<string>();
                string lopOff = string.Empty;
                // The default string sort runs on full paths; they share one parent folder, so the
                // order follows the folder names.
                playlistFolders.Sort(); // sort the array
                foreach (var item in playlistFolders)
                {
                    // Each entry shown is whatever LopOffLastItemInPath returns in lopOff for that
                    // path.
                    HelperMethods.LopOffLastItemInPath(item, out lopOff);

                    tempList.Add(lopOff);
                }

                AvailablePlaylists = tempList;

                SelectedPlaylist = AvailablePlaylists[0];
            }



        }

        #endregion

        #region - Class-Level Properties -

        ObservableCollection<string> _availablePlaylists;

        ObservableCollection<CDProject> _availableProjects;

        private string _selectedPlaylist;

        private CDProject _selectedProject;

        #endregion

        
    }
}
