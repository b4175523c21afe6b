/*
 * Main view model of the MP3 playlist window. It holds the bindable state for projects, playlists,
 * the source song list and the progress bar, and turns user commands into dialogs, message boxes,
 * launched processes or work on new threads. The constructor creates one DataModel and hands it,
 * together with this instance, to the controller, the project and playlist handlers and the ID3
 * edit view model. It then builds the commands and runs the first project load. Most handlers
 * check the project or playlist folder on disk, copy the chosen songs into plain lists and start a
 * controller method on its own thread with an args object. Setting SelectedProject or
 * SelectedPlaylist to a non-null value immediately calls the matching handler, so assigning either
 * property does real work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MP3ListagoWPF.Classes;

namespace MP3ListagoWPF.ViewModels
{
    /// <summary>
    /// This class is the main data model of the Mp3Listago application. As is Model-View-ViewModel
    /// (MVVM) architecture standard, the view (CS .xaml file) has a reference to this class, and uses it
    /// in binding statements. A data model is an implementation of the INotifyPropertyChanged
    /// interface.
    /// </summary>
    class Mp3ListagoViewModel : ViewModelBase
    {
        #region Member Variables
        /// <summary>
        /// Lock for the read-copy-replace of SourceSongList in
        /// PerformRemoveSongsFromSourceListCommand and FinishRefreshSourceSongList. Without it, a
        /// removal and a merge of newly built songs could both start from the same old list, and
        /// whichever assigned last would drop the other's result.
        /// </summary>
        private readonly object _sourceSongListLocker = new object();

        /// <summary>
        /// Drag flags. The drop handlers below set IsUserDraggingOnSourceBox or
        /// IsUserDraggingOnPlaylistBox back to false when they reject a drop.
        /// </summary>
        private bool _isUserDragging;
        private bool _isUserDraggingOnSourceBox;
        private bool _isUserDraggingOnPlaylistBox;
        /// <summary>
        /// Busy flag. Every command whose CanExecute starts with !IsTaskInProgress is disabled
        /// while it is true. The context-menu commands and the cancel command do not test it.
        /// </summary>
        private bool _isTaskInProgress;
        private bool _enableCancelButton;
        private bool _isSourceSongListRefreshing;
        private bool _isPlaylistSongsRefreshing;
        private bool _hasTaskBeenPerformed;
        /// <summary>
        /// Cancel request shared with running work. PerformCancelTask sets it, and it is cleared
        /// right before each UpdatePlaylist or ImportPlaylistFromOtherProject thread starts, so an
        /// earlier cancel does not carry into those tasks.
        /// </summary>
        private bool _cancelTransferClicked;
        private ObservableCollection<CDProject> _projectList;
        private CDProject _selectedProject;
        private CDProject _currentProjectForStartUp;
        /// <summary>
        /// Starts as c:\ and is the folder the browse dialog opens at.
        /// </summary>
        private string _currentSourceFolder;
        /// <summary>
        /// This collection is usually replaced by a new instance rather than edited in place (see
        /// FinishRefreshSourceSongList and the remove command), so views must bind through the
        /// SourceSongList property and not keep the old instance.
        /// </summary>
        private ObservableCollection<Song> _sourceSongList;
        /// <summary>
        /// Playlist names, not paths. They are combined with SelectedProject.RootFolder to find
        /// each playlist's folder.
        /// </summary>
        private ObservableCollection<String> _playlists;
        private ObservableCollection<Song> _playlistSongs;
        private string _selectedPlaylist;
        private string _projectSizeString;
        private string _projectSpaceRemainingString;
        private string _playlistDurationString;
        /// <summary>
        /// Two independent flags for the top/bottom radio pair. ScrollTransferredItemsIntoView
        /// tests the top flag first.
        /// </summary>
        private bool _radioButtonTopChecked;
        private bool _radioButtonBottomChecked;
        private bool _selectAllChecked;
        /// <summary>
        /// The selection list handed over by the view. Its setter also refreshes SelectedSongCount.
        /// </summary>
        private IList _selectedSourceSongs;
        private int _selectedSongCount;
        private IList _selectedPlaylistSongs;
        private int _progressBarMinimum;
        private int _progressBarMaximum;
        private int _progressBarValue;
        private string _progressBarText;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Creation order matters. DataModel comes first because the controller and the three
        /// helpers each receive it along with this instance. All of them exist before
        /// CreateCommands and the first-load call run. EditPlaylistId3ViewModel is created last,
        /// after the first load has finished.
        /// </summary>
        public Mp3ListagoViewModel(MainWindowViewModel mainWindowViewModel)
        {
            MainWindowViewModel = mainWindowViewModel;
            DataModel = new DataModel();
            Mp3ListagoController = new Controllers.Mp3ListagoController(this, DataModel);
            ProjectFilesReaderWriter = new ProjectFilesReaderWriter(this, DataModel);
            ProjectHandler = new ProjectHandler(this, DataModel);
            PlaylistHandler = new PlaylistHandler(this, DataModel);

            // Initialize lists and collections:
            _sourceSongList = new ObservableCollection<Song>();
            // Fields are assigned directly instead of through the properties. This raises no
            // PropertyChanged, and the SelectedProject setter's HandleProjectChange call does not
            // run during construction. The selection starts as an empty collection, so CanExecute
            // predicates and the transfer command see a non-null list before the view supplies its
            // own.
            _selectedSourceSongs = new ObservableCollection<Song>();
            _currentSourceFolder = @"c:\";
            _projectList = new ObservableCollection<CDProject>();
            _playlists = new ObservableCollection<String>();
            _playlistSongs = new ObservableCollection<Song>();
            _selectedProject = null;

            // Initialize bools
            _radioButtonTopChecked = true;
            // The top radio button is checked and the bottom one is not, so scrolling after a
            // transfer starts in top mode.
            _radioButtonBottomChecked = false;
            _isTaskInProgress = false;
            _isPlaylistSongsRefreshing = false;
            _isSourceSongListRefreshing = false;
            _selectAllChecked = false;
            _cancelTransferClicked = false;
            // HasTaskBeenPerformed starts true; of the fields set here, it is the only flag that
            // starts true apart from RadioButtonTopChecked.
            _hasTaskBeenPerformed = true;
            _progressBarText = String.Empty;

            // The command lambdas capture this instance and read IsTaskInProgress, SelectedProject
            // and the other properties each time CanExecute is queried. They reflect later state
            // without being rebuilt.
            CreateCommands();          
            // The first load passes null as its project. In this class, Create and Edit pass the
            // project produced by their dialog, while FirstLoad, SelectNew and Delete pass null.
            ProjectHandler.HandleProjectChange(ProjectChangeType.FirstLoad, null);
            EditPlaylistId3ViewModel = new EditPlaylistId3ViewModel(this, DataModel);
        }

        #endregion Constructor


        #region Command Handling

        /// <summary>
        /// Each command pairs an action with a CanExecute predicate, and the predicates carry the
        /// preconditions the handlers rely on. Handlers that read item 0 of SelectedSourceSongs or
        /// SelectedPlaylistSongs are gated on exactly one selected item. The edit and delete
        /// project handlers, which use SelectedProject, are gated on it being non-null.
        /// </summary>
        private void CreateCommands()
        {
            // Project commands
            CreateProjectCommand = new CommandBase((arg) => PerformCreateProjectCommand(),
                (arg) => !IsTaskInProgress);
            // Edit and delete both need a selected project. Delete reads SelectedProject.Name for
            // its confirmation text.
            EditProjectCommand = new CommandBase((arg) => HandleEditProjectCommand(),
                (arg) => !IsTaskInProgress && SelectedProject != null);
            DeleteProjectCommand = new CommandBase((arg) => HandleDeleteProjectCommand(),
                (arg) => !IsTaskInProgress && SelectedProject != null);

            // Playlist commands
            CreatePlaylistCommand = new CommandBase((arg) => PerformCreatePlaylistCommand(),
                (arg) => !IsTaskInProgress && SelectedProject != null);
            // Edit and delete playlist only need a non-null SelectedPlaylist name. Folder checks
            // happen inside the handlers.
            EditPlaylistCommand = new CommandBase((arg) => PerformEditPlaylistCommand(),
                (arg) => !IsTaskInProgress && SelectedPlaylist != null);
            DeletePlaylistCommand = new CommandBase((arg) => PerformDeletePlaylistCommand(),
                (arg) => !IsTaskInProgress && SelectedPlaylist != null);
            // Transfer is gated only on busy state. The handler itself reports a missing project,
            // playlist or selection with a message.
            TransferSongsCommand = new CommandBase((arg) => PerformTransferSongsCommand(),
                (arg) => !IsTaskInProgress);

            // Playlist, M3U Commands
            ImportM3uPlaylistCommand = new CommandBase((arg) => PerformImportM3uPlaylistCommand(),
                (arg) => !IsTaskInProgress && SelectedPlaylist != null);
            // Needs at least two projects, because the current project is always left out of the
            // import choices.
            ImportPlaylistFromOtherProjectCommand = new CommandBase((arg) => PerformImportPlaylistFromOtherProjectCommand(),
                (arg) => !IsTaskInProgress && ProjectList.Count > 1);
            ListenToPlaylistCommand = new CommandBase((arg) => PerformListenToPlaylistCommand(),
                (arg) => !IsTaskInProgress && SelectedPlaylist != null);
            // Cancel is gated only on EnableCancelButton and not on IsTaskInProgress, so it stays
            // clickable while a task runs.
            CancelTaskCommand = new CommandBase((arg) => PerformCancelTask(), (arg) => EnableCancelButton);
            CreateM3uPlaylistsCommand = new CommandBase((arg) => PerformCreateM3uPlaylistsCommand(),
                (arg) => !IsTaskInProgress && SelectedProject != null);

            // Other
            ViewAllProjectFoldersCommand = new CommandBase((arg) => PerformViewAllProjectFoldersCommand(),
                (arg) => !IsTaskInProgress && ProjectList.Count > 0);

            // Context menu
            ListenToSourceSongCommand = new CommandBase((arg) => PerformListenToSourceSongCommand(),
                (arg) => SelectedSourceSongs != null && SelectedSourceSongs.Count == 1);
            ViewSourceSongInformationCommand = new CommandBase((arg) => PerformViewSourceSongInformationCommand(),
                (arg) => SelectedSourceSongs != null && SelectedSourceSongs.Count == 1);
            ListenToPlaylistSongCommand = new CommandBase((arg) => PerformListenToPlaylistSongCommand(),
                (arg) => SelectedPlaylistSongs != null && SelectedPlaylistSongs.Count == 1);
            ViewPlaylistSongInformationCommand = new CommandBase((arg) => PerformViewPlaylistSongInformationCommand(),
                (arg) => SelectedPlaylistSongs != null && SelectedPlaylistSongs.Count == 1);
            // Copy and move accept any non-empty playlist selection; both go through
            // CopyOrMoveSongsToAnotherPlaylist.
            CopySongsToAnotherPlaylistCommand = new CommandBase((arg) => PerformCopySongsToAnotherPlaylistCommand(),
                (arg) => SelectedPlaylistSongs != null && SelectedPlaylistSongs.Count > 0);
            MoveSongsToAnotherPlaylistCommand = new CommandBase((arg) => PerformMoveSongsToAnotherPlaylistCommand(),
                (arg) => SelectedPlaylistSongs != null && SelectedPlaylistSongs.Count > 0);
            // Remove works on any non-empty source selection and does not start a thread.
            RemoveSongsFromSourceListCommand = new CommandBase((arg) => PerformRemoveSongsFromSourceListCommand(),
                (arg) => SelectedSourceSongs != null && SelectedSourceSongs.Count > 0);
            ViewSongSourceLocationCommand = new CommandBase((arg) => PerformViewSongSourceLocationCommand(),
                (arg) => SelectedSourceSongs != null && SelectedSourceSongs.Count == 1);

            // Menu (Top)
            LaunchHelpFileCommand = new CommandBase((arg) => PerformLaunchHelpFileCommand(),
                (arg) => !IsTaskInProgress);
            LaunchHelpAboutCommand = new CommandBase((arg) => PerformLaunchHelpAboutCommand(),
                (arg) => !IsTaskInProgress);
            EmailYourCommentsCommand = new CommandBase((arg) => PerformEmailYourCommentsCommand(),
                (arg) => !IsTaskInProgress);
            TellAFriendCommand = new CommandBase((arg) => PerformTellAFriendCommand(),
                (arg) => !IsTaskInProgress);
            ViewSongSelectionShortcutsCommand = new CommandBase((arg) => PerformViewSongSelectionShortcutsCommand(),
                (arg) => !IsTaskInProgress);

            // Buttons
            OpenProjectFolderInExplorerCommand = new CommandBase((arg) => PerformOpenProjectFolderInExplorerCommand(),
                (arg) => !IsTaskInProgress);
            // The browse command runs HandleBrowseForSourceSongFolder, which refuses to continue
            // without a selected project.
            BrowseForFolderCommand = new CommandBase((arg) => HandleBrowseForSourceSongFolder(),
                (arg) => !IsTaskInProgress);
        }

        #region Project Commands

        /// <summary>
        /// Command properties are assigned once, in CreateCommands, and bound by the view.
        /// </summary>
        public ICommand CreateProjectCommand { get; set; }
        public ICommand EditProjectCommand { get; set; }
        public ICommand DeleteProjectCommand { get; set; }
        public ICommand ViewAllProjectFoldersCommand { get; set; }
        public ICommand OpenProjectFolderInExplorerCommand { get; set; }

        #endregion Project Commands

        #region Playlist Commands

        public ICommand CreatePlaylistCommand { get; set; }
        public ICommand EditPlaylistCommand { get; set; }
        public ICommand DeletePlaylistCommand { get; set; }
        public ICommand ImportM3uPlaylistCommand { get; set; }
        public ICommand ImportPlaylistFromOtherProjectCommand { get; set; }
        public ICommand ListenToPlaylistCommand { get; set; }
        public ICommand CreateM3uPlaylistsCommand { get; set; }
        public ICommand TransferSongsCommand { get; set; }

        #endregion Playlist Commands

        #region Context Menu Commands

        public ICommand ListenToSourceSongCommand { get; set; }
        public ICommand ListenToPlaylistSongCommand { get; set; }
        public ICommand ViewSourceSongInformationCommand { get; set; }
        public ICommand ViewPlaylistSongInformationCommand { get; set; }
        public ICommand CopySongsToAnotherPlaylistCommand { get; set; }
        public ICommand MoveSongsToAnotherPlaylistCommand { get; set; }
        public ICommand RemoveSongsFromSourceListCommand { get; set; }
        public ICommand ViewSongSourceLocationCommand { get; set; }

        #endregion Context Menu Commands

        #region Menu Item Commands

        public ICommand LaunchHelpFileCommand { get; set; }
        public ICommand LaunchHelpAboutCommand { get; set; }
        public ICommand EmailYourCommentsCommand { get; set; }
        public ICommand TellAFriendCommand { get; set; }
        public ICommand ViewSongSelectionShortcutsCommand { get; set; }

        #endregion Menu Item Commands

        #region Button Commands

        public ICommand BrowseForFolderCommand { get; set; }
        
        /// <summary>
        /// Bound to the cancel control; its availability follows EnableCancelButton.
        /// </summary>
        public ICommand CancelTaskCommand { get; set; }

        #endregion Button Commands

        #endregion Command Handling


        #region Properties

        /// <summary>
        /// The one DataModel instance shared with the controller, the helpers and several dialog
        /// view models.
        /// </summary>
        public DataModel DataModel { get; set; }
        // References to all view models
        public MainWindowViewModel MainWindowViewModel { get; set; }
        /// <summary>
        /// Its methods serve as thread entry points for the long-running work started from this
        /// class.
        /// </summary>
        public Controllers.Mp3ListagoController Mp3ListagoController { get; set; }
        public ProjectFilesReaderWriter ProjectFilesReaderWriter { get; set; }
        public EditPlaylistId3ViewModel EditPlaylistId3ViewModel { get; set; }
        public ProjectHandler ProjectHandler { get; set; }
        public PlaylistHandler PlaylistHandler { get; set; }

        // References to ListBox controls so that these can be scrolled into view
        public ListBox ListBoxPlaylist { get; set; }

        /// <summary>
        /// The ListBox of the source MP3's isn't directly bound, so we need a reference to the ListBox to
        /// scroll into view (to scroll the selected items into view on screen).
        /// </summary>
        public ListBox ListBoxSourceSongs { get; set; }

        /// <summary>
        /// Track whether the user is dragging.
        /// </summary>
        public bool IsUserDragging
        {
            get { return _isUserDragging; }
            // Every assignment raises PropertyChanged, even when the value is unchanged, because
            // the setter does not compare old and new values.
            set
            {
                _isUserDragging = value;
                OnPropertyChanged("IsUserDragging");
                // InvalidateRequerySuggested asks WPF's CommandManager to raise RequerySuggested.
                // Commands listening to it re-check CanExecute now instead of waiting for the next
                // input event.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public bool IsUserDraggingOnSourceBox
        {
            get { return _isUserDraggingOnSourceBox; }
            set
            {
                _isUserDraggingOnSourceBox = value;
                OnPropertyChanged("IsUserDraggingOnSourceBox");
                // Requery follows the change so command availability is re-checked.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public bool IsUserDraggingOnPlaylistBox
        {
            get { return _isUserDraggingOnPlaylistBox; }
            set
            {
                _isUserDraggingOnPlaylistBox = value;
                OnPropertyChanged("IsUserDraggingOnPlaylistBox");
                // Requery follows the change so command availability is re-checked.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Track whether a long task is in progress. When this is true the app should disallow
        /// other user options. The app will change the status bar messages accordingly as well.
        /// </summary>
        public bool IsTaskInProgress
        {
            get { return _isTaskInProgress; }
            set
            {
                _isTaskInProgress = value;
                OnPropertyChanged("IsTaskInProgress");
                // This requery re-enables or disables the !IsTaskInProgress commands as soon as a
                // task starts or ends. Such a change can come from code rather than from user
                // input, and user input is what would otherwise trigger a re-check.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// If true, a task that cancelling is supported has started so the progress bar
        /// and status label will display a status symbol and the message to 'Cancel task'.
        /// </summary>
        public bool EnableCancelButton
        {
            get { return _enableCancelButton; }
            set
            {
                _enableCancelButton = value;
                OnPropertyChanged("EnableCancelButton");
                // The cancel command's only predicate reads this flag, so this requery is what
                // turns the cancel control on or off.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// If true, the source file list is being built so the progress bar
        /// and status label will display a status symbol and 'Loading source files...'.
        /// </summary>
        public bool IsSourceSongListRefreshing
        {
            get { return _isSourceSongListRefreshing; }
            set
            {
                _isSourceSongListRefreshing = value;
                OnPropertyChanged("IsSourceSongListRefreshing");
                // Raises a command requery like the other status flags.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// If true, the destination playlist songs list is being built so the progress bar
        /// and status label will display a status symbol and 'Loading playlist...'.
        /// </summary>
        public bool IsPlaylistSongsRefreshing
        {
            get { return _isPlaylistSongsRefreshing; }
            set
            {
                _isPlaylistSongsRefreshing = value;
                OnPropertyChanged("IsPlaylistSongsRefreshing");
                // Raises a command requery like the other status flags.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Track to see if a task beside creating a project has been performed. If not
        /// in edit mode, the new project has to be deleted from the file system (If no user
        /// action besides creating a project is performed and then the app is exited, there
        /// is no utility to keeping the new empty project). Until a task besides project creation
        /// has been performed (like creating playlist or copying a song) the value is false.
        /// </summary>
        public bool HasTaskBeenPerformed
        {
            get { return _hasTaskBeenPerformed; }
            set
            {
                _hasTaskBeenPerformed = value;
                // No requery here, because no command predicate reads this flag.
                OnPropertyChanged("HasTaskBeenPerformed");
            }
        }

        public bool CancelTransferClicked
        {
            get { return _cancelTransferClicked; }
            set
            {
                _cancelTransferClicked = value;
                // No command predicate reads this flag, so the setter raises only PropertyChanged.
                OnPropertyChanged("CancelTransferClicked");
            }
        }

        /// <summary>
        /// All the user projects (A subfolder of your 'My Documents' called 'MP3Projects' is created so
        /// the app can manage user projects.
        /// </summary>
        public ObservableCollection<CDProject> ProjectList
        {
            get { return _projectList; }
            set
            {
                // Replacing the collection raises PropertyChanged. The
                // ImportPlaylistFromOtherProject and ViewAllProjectFolders predicates read
                // ProjectList.Count, so the value must not be null whenever CanExecute is queried.
                _projectList = value;
                OnPropertyChanged("ProjectList");
            }
        }

        /// <summary>
        /// The current project the app is working on.
        /// </summary>
        public CDProject SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                // The field is set before HandleProjectChange(SelectNew) runs, so the handler sees
                // the new project through SelectedProject. PropertyChanged is raised only after
                // the handler returns. Assigning null stores null and raises PropertyChanged
                // without calling the handler.
                _selectedProject = value;
                if (value != null)
                    ProjectHandler.HandleProjectChange(ProjectChangeType.SelectNew, null);
                OnPropertyChanged("SelectedProject");
            }
        }

        /// <summary>
        /// Only set when user changes the current project. This is necessary for the startup routine
        /// when getting focus of the project.  Note that we only want a changed value in this case,
        /// always setting this value would cause problems with the User Interface updating.
        /// </summary>
        public CDProject CurrentProjectForStartUp
        {
            get { return _currentProjectForStartUp; }
            set
            {
                // Plain store. Unlike SelectedProject, setting it starts no project change.
                _currentProjectForStartUp = value;
                OnPropertyChanged("CurrentProjectForStartUp");
            }
        }

        /// <summary>
        /// The folder of the MP3 files to be used in a cooresponding playlist (_sourceSongList collection).
        /// </summary>
        public string CurrentSourceFolder
        {
            get { return _currentSourceFolder; }
            set
            {
                // Select All is cleared only when the folder actually changes, so a Select All
                // made for the old folder's list is not kept for the new one. Example: with
                // SelectAllChecked true, moving from C:\A to C:\B sets it false, while assigning
                // C:\A again when already at C:\A leaves it as it is.
                if ((_currentSourceFolder != value) && (SelectAllChecked))
                {
                    SelectAllChecked = false;
                }
                _currentSourceFolder = value;
                OnPropertyChanged("CurrentSourceFolder");
            }
        }

        /// <summary>
        /// The source song list. These songs are not yet in the playlist. Only after
        /// transferring will the engine add the song to the playlist. The playlist db
        /// (XML file) will be refreshed as will the UI.
        /// </summary>
        public ObservableCollection<Song> SourceSongList
        {
            get { return _sourceSongList; }
            set
            {
                // A new instance raises PropertyChanged so the bound list picks it up. In-place
                // edits such as Clear rely on the ObservableCollection's own change events
                // instead.
                _sourceSongList = value;
                OnPropertyChanged("SourceSongList");
            }
        }

        /// <summary>
        /// The playlist has the same songs also in the source list minus the song file name (which
        /// is different name in the project playlist. The actual playlist songs are the source
        /// songs with a new name, and filtered to those that fit the project space.
        /// </summary>
        public ObservableCollection<String> Playlists
        {
            get { return _playlists; }
            set
            {
                // Playlists.Count == 0 is one of the conditions that block transfers and playlist
                // drops.
                _playlists = value;
                OnPropertyChanged("Playlists");
            }
        }

        /// <summary>
        /// The songs in the destination playlist.
        /// </summary>
        public ObservableCollection<Song> PlaylistSongs
        {
            get { return _playlistSongs; }
            set
            {
                // The destination list shown for the selected playlist. It is assigned as a whole
                // through this property.
                _playlistSongs = value;
                OnPropertyChanged("PlaylistSongs");
            }
        }

        /// <summary>
        /// The currently user-selected playlist.
        /// </summary>
        public string SelectedPlaylist
        {
            get { return _selectedPlaylist; }
            set
            {
                // Same order as SelectedProject: field first, then HandlePlaylistChange(SelectNew)
                // for a non-null value, then PropertyChanged. An empty string is non-null, so it
                // does call the handler, while null does not.
                _selectedPlaylist = value;
                if (value != null)
                    PlaylistHandler.HandlePlaylistChange(PlaylistChangeType.SelectNew, null);
                OnPropertyChanged("SelectedPlaylist");
            }
        }

        /// <summary>
        /// The current project size.
        /// </summary>
        public string ProjectSizeString
        {
            get { return _projectSizeString; }
            set
            {
                // Set by UpdateProjectSizeString in the form "250 MB".
                _projectSizeString = value;
                OnPropertyChanged("ProjectSizeString");
            }
        }

        /// <summary>
        /// The remaining space in the project.
        /// </summary>
        public string ProjectSpaceRemainingString
        {
            get { return _projectSpaceRemainingString; }
            set
            {
                // Either a signed number of megabytes or the unlimited text; see
                // UpdateProjectSizeString.
                _projectSpaceRemainingString = value;
                OnPropertyChanged("ProjectSpaceRemainingString");
            }
        }

        /// <summary>
        /// The current playlist duration (also contains playlist total file size).
        /// </summary>
        public string PlaylistDurationString
        {
            get { return _playlistDurationString; }
            set
            {
                _playlistDurationString = value;
                OnPropertyChanged("PlaylistDurationString");
            }
        }

        /// <summary>
        /// Show transferred songs at the top of the playlist.
        /// </summary>
        public bool RadioButtonTopChecked
        {
            get { return _radioButtonTopChecked; }
            set
            {
                // Setting this does not change RadioButtonBottomChecked.
                // ScrollTransferredItemsIntoView gives the top flag priority.
                _radioButtonTopChecked = value;
                OnPropertyChanged("RadioButtonTopChecked");
            }
        }
        /// <summary>
        /// Show transferred songs at the bottom of the playlist.
        /// </summary>
        public bool RadioButtonBottomChecked
        {
            get { return _radioButtonBottomChecked; }
            set
            {
                _radioButtonBottomChecked = value;
                OnPropertyChanged("RadioButtonBottomChecked");
            }
        }

        /// <summary>
        /// Select all song checkbox is checked in the listbox of available source songs (you can only
        /// do this if the total # songs in the source folder will fit in the current project. You cannot
        /// enable this indvidually, the user should clear and see what songs fit in the project, or should
        /// change the CD size. If all songs fit, then user can check the 'select all' check box.
        /// </summary>
        public bool SelectAllChecked
        {
            get { return _selectAllChecked; }
            set
            {
                // Plain store. Within this class, only the CurrentSourceFolder setter clears it
                // automatically.
                _selectAllChecked = value;
                OnPropertyChanged("SelectAllChecked");
            }
        }

        /// <summary>
        /// The source MP3 song IList (A reference to the user selected songs in the list box of the CS or VB UI layer).
        /// </summary>
        public IList SelectedSourceSongs
        {
            get { return _selectedSourceSongs; }
            set
            {
                // value.Count is read, so assigning null throws here; the constructor's empty
                // collection keeps the initial value non-null. The count is copied only at
                // assignment time, so later changes inside the same IList are not reflected until
                // the property is set again.
                _selectedSourceSongs = value;
                SelectedSongCount = value.Count;
                OnPropertyChanged("SelectedSourceSongs");
            }
        }

        /// <summary>
        /// The count of source songs selected by the user.
        /// </summary>
        public int SelectedSongCount
        {
            get { return _selectedSongCount; }
            set
            {
                // A snapshot count for display, refreshed only through the SelectedSourceSongs
                // setter.
                _selectedSongCount = value;
                OnPropertyChanged("SelectedSongCount");
            }
        }

        /// <summary>
        /// The destination playlist songs IList collection (A reference to the CS or VB UI layer Playlist).
        /// </summary>
        public IList SelectedPlaylistSongs
        {
            get { return _selectedPlaylistSongs; }
            set
            {
                // No count mirror here, unlike SelectedSourceSongs. The predicates read
                // SelectedPlaylistSongs.Count directly and tolerate null.
                _selectedPlaylistSongs = value;
                OnPropertyChanged("SelectedPlaylistSongs");
            }
        }

        /// <summary>
        /// Progress bar minimum value.
        /// </summary>
        public int ProgressBarMinimum
        {
            get { return _progressBarMinimum; }
            set
            {
                _progressBarMinimum = value;
                OnPropertyChanged("ProgressBarMinimum");
            }
        }

        /// <summary>
        /// Progress bar maximum value.
        /// </summary>
        public int ProgressBarMaximum
        {
            get { return _progressBarMaximum; }
            set
            {
                _progressBarMaximum = value;
                OnPropertyChanged("ProgressBarMaximum");
            }
        }

        /// <summary>
        /// Progress bar current value.
        /// </summary>
        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                // Plain store bound by the progress bar; nothing here keeps it between
                // ProgressBarMinimum and ProgressBarMaximum.
                _progressBarValue = value;
                OnPropertyChanged("ProgressBarValue");
            }
        }
        
        /// <summary>
        /// The progress bar's text.
        /// </summary>
        public string ProgressBarText
        {
            get { return _progressBarText; }
            set
            {
                // PerformCancelTask overwrites this text with the cancelling message while the
                // task winds down.
                _progressBarText = value;
                OnPropertyChanged("ProgressBarText");
            }
        }
        #endregion Properties


        #region Command Methods

        #region Project Command Methods

        /// <summary>
        /// Dialog pattern used throughout this class. A DialogResultHandler that starts at Cancel
        /// is shared with the dialog's view model, and the window is shown modally, centred on the
        /// main window. Afterwards only a Yes left in the handler leads to action, so closing the
        /// dialog any other way changes nothing.
        /// </summary>
        private void PerformCreateProjectCommand()
        {
            DialogResultHandler handler = new DialogResultHandler(DialogResults.Cancel);
            Views.CreateProjectView createProjectView = new Views.CreateProjectView();
            CreateProjectViewModel createProjectViewModel = new CreateProjectViewModel(this, DataModel, createProjectView, handler);
            createProjectView.DataContext = createProjectViewModel;
            createProjectView.Owner = Application.Current.MainWindow;
            createProjectView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            createProjectView.ShowDialog();

            // NewProject is read only after ShowDialog returns, once the dialog has set the
            // result.
            if (handler.DialogResults == DialogResults.Yes)
            {
                ProjectHandler.HandleProjectChange(ProjectChangeType.Create, createProjectViewModel.NewProject);
            }
        }

        /// <summary>
        /// Project is being edited.
        /// </summary>
        private void HandleEditProjectCommand()
        {
            // The folder is checked before the dialog opens. A failed check has already shown an
            // error and run the Delete project change, so the dialog never opens for a vanished
            // folder.
            if (IsCurrentProjectFolderReady())
            {
                DialogResultHandler handler = new DialogResultHandler(DialogResults.Cancel);
                Views.EditProjectView editProjectView = new Views.EditProjectView();
                EditProjectViewModel editProjectViewModel = new EditProjectViewModel(this, DataModel, editProjectView, handler);
                editProjectView.DataContext = editProjectViewModel;
                editProjectView.Owner = Application.Current.MainWindow;
                editProjectView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                editProjectView.ShowDialog();

                // The folder is checked again after the dialog closes, because it can be removed
                // while the modal dialog is open. The Edit change is applied only when both the
                // answer and the folder are good.
                if ((handler.DialogResults == DialogResults.Yes) && (IsCurrentProjectFolderReady()))
                {
                    ProjectHandler.HandleProjectChange(ProjectChangeType.Edit, editProjectViewModel.ThisProject);
                }
            }
        }

        /// <summary>
        /// Project is being deleted. Yes removes the project folder as well, No only removes
        /// the project from the list.
        /// </summary>
        private void HandleDeleteProjectCommand()
        {
            DialogResults messageBoxResult = MessageHandler.ShowMessageBoxYesNoCancel(Resources.AppStrings.TitleDeleteProjectConfirmation,
                String.Format(Resources.AppStrings.DeleteProjectConfirmation, SelectedProject.Name));
            if (messageBoxResult == DialogResults.Yes)
            {
                // The folder is deleted before the Delete change because DeleteProjectFolder reads
                // SelectedProject, which the project change can alter. A failed folder delete is
                // reported inside DeleteProjectFolder, and the project is still dropped from the
                // list.
                DeleteProjectFolder();
                ProjectHandler.HandleProjectChange(ProjectChangeType.Delete, null);
            }
            // Any answer other than Yes or No, such as Cancel, leaves both the folder and the list
            // untouched.
            if (messageBoxResult == DialogResults.No)
            {
                ProjectHandler.HandleProjectChange(ProjectChangeType.Delete, null);
            }
        }

        private void PerformViewAllProjectFoldersCommand()
        {
            // The projects folder is created on demand so Explorer opens an existing folder even
            // before any project has been made.
            if (!Directory.Exists(DataModel.ProjectsFolder))
            {
                Directory.CreateDirectory(DataModel.ProjectsFolder);
            }
            try
            {
                // Explorer is launched with the folder as its argument. A launch failure is logged
                // and shown, not thrown.
                System.Diagnostics.Process.Start("Explorer.exe", DataModel.ProjectsFolder);
            }
            catch (Exception exception)
            {
                ErrorLogging.WriteToLog(exception);
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorLaunchingExplorer, Resources.AppStrings.ErrorUnableToLaunchExplorer);
            }
        }

        #endregion Project Command Methods

        #region Playlist Command Methods

        private void PerformCreatePlaylistCommand()
        {
            DialogResultHandler handler = new DialogResultHandler(DialogResults.Cancel);
            Views.CreatePlaylistView createPlaylistView = new Views.CreatePlaylistView();
            CreatePlaylistViewModel createPlaylistViewModel = new CreatePlaylistViewModel(this, createPlaylistView, handler);
            createPlaylistView.DataContext = createPlaylistViewModel;
            createPlaylistView.Owner = Application.Current.MainWindow;
            createPlaylistView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            createPlaylistView.ShowDialog();

            // NewPlaylist is read after the dialog closes and passed to the Create change.
            if (handler.DialogResults == DialogResults.Yes)
            {
                PlaylistHandler.HandlePlaylistChange(PlaylistChangeType.Create, createPlaylistViewModel.NewPlaylist);
            }
        }
        
        /// <summary>
        /// This method is called when the user clicks the Edit playlist button
        /// </summary>
        private void PerformEditPlaylistCommand()
        {
            // Checks run in order: playlist folder on disk (a failure there also runs the Delete
            // playlist change), then project, then a selected playlist name, then at least one
            // file in the playlist folder. Only when all pass does the main window switch content.
            if (this.IsCurrentPlaylistFolderReady())
            {
                if (this.SelectedProject == null)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError, Resources.AppStrings.ErrorNoProjectSelected);
                }
                else if (String.IsNullOrEmpty(this.SelectedPlaylist))
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError, Resources.AppStrings.ErrorMustCreatePlaylist);
                }
                else if (Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder).Count() == 0)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError, Resources.AppStrings.ErrorPlaylistEmptyNoEdit);
                }
                else
                {
                    // ReInitialize runs before ActiveContent is switched, so the edit view model
                    // is reset before it replaces this view model on screen.
                    EditPlaylistId3ViewModel.ReInitialize();
                    this.MainWindowViewModel.ActiveContent = this.EditPlaylistId3ViewModel;
                }
            }
        }

        /// <summary>
        /// Delete Playlist.
        /// </summary>
        private void PerformDeletePlaylistCommand()
        {
            // Two-button box. Only Yes deletes, through the playlist handler, which receives null
            // as its argument.
            DialogResults messageBoxResult = MessageHandler.ShowMessageBoxYesNo(Resources.AppStrings.TitleDeletePlaylistConfirmation,
                String.Format(Resources.AppStrings.DeletePlaylistConfirmation, SelectedPlaylist));
            if (messageBoxResult == DialogResults.Yes)
            {
                PlaylistHandler.HandlePlaylistChange(PlaylistChangeType.Delete, null);
            }
        }

        /// <summary>
        /// Import the songs of an M3U playlist file into the selected playlist.
        /// </summary>
        private void PerformImportM3uPlaylistCommand()
        {
            // A missing playlist folder stops the import here and runs the Delete playlist change.
            if (IsCurrentPlaylistFolderReady())
            {
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.Title = Resources.AppStrings.BrowseM3UFileMessage;
                dlg.DefaultExt = "m3u";
                dlg.Filter = "m3u playlist files (*.m3u)|*.m3u";

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // A typed file name can bypass the dialog filter, so the extension is checked
                    // again, ignoring case. "List.M3U" passes and "list.txt" is refused.
                    if (!dlg.FileName.EndsWith(".m3u", StringComparison.OrdinalIgnoreCase))
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                            Resources.AppStrings.ErrorInvalidM3UFile);
                    }
                    else if ((new Uri(dlg.FileName)).IsUnc)
                    {
                        // Uri.IsUnc is true for network paths such as \\host\share\list.m3u, and
                        // those are refused.
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorUNCPathsNotSupported,
                            Resources.AppStrings.ErrorUNCFilesNotSupported);
                    }
                    else
                    {
                        // ProcessM3UFile reads the entries and starts the transfer thread itself.
                        ProcessM3UFile(dlg.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Import a playlist from another project into the selected playlist.
        /// </summary>
        private void PerformImportPlaylistFromOtherProjectCommand()
        {
            // Candidates are projects whose Name differs from the current one and whose root
            // folder exists and holds at least one subfolder, since each playlist is a subfolder
            // of the project root.
            List<CDProject> otherProjects = new List<CDProject>();
            foreach (CDProject project in ProjectList)
            {
                if (project.Name != SelectedProject.Name && Directory.Exists(project.RootFolder))
                {
                    List<string> projectPlaylists = new List<string>(Directory.GetDirectories(project.RootFolder));
                    if (projectPlaylists.Count > 0)
                    {
                        otherProjects.Add(project);
                    }
                }
            }

            // With no candidate, the user is told and no dialog is shown.
            if (otherProjects.Count == 0)
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                    Resources.AppStrings.TitleErrorNoOtherProjectsToImport);
                return;
            }

            DialogResultHandler handler = new DialogResultHandler(DialogResults.Cancel);
            Views.ImportOtherProjectPlaylistView importView = new Views.ImportOtherProjectPlaylistView();
            ImportOtherProjectPlaylistViewModel importViewModel = new ImportOtherProjectPlaylistViewModel(this, importView, handler);
            importView.DataContext = importViewModel;
            importView.Owner = Application.Current.MainWindow;
            importView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            importView.ShowDialog();

            if (handler.DialogResults == DialogResults.Yes)
            {
                // The cancel flag is reset before the import thread starts, so an earlier cancel
                // does not stop it.
                CancelTransferClicked = false;
                // The source folder is the chosen project's root plus the chosen playlist name.
                // For example, root C:\P\Rock and playlist Mix give C:\P\Rock\Mix.
                string playlistFolder = Path.Combine(importViewModel.SelectedProject.RootFolder, importViewModel.SelectedPlaylist);
                ImportPlaylistFromOtherProjectArgs importArgs = new ImportPlaylistFromOtherProjectArgs(playlistFolder);
                // Thread.Start(object) hands the args object to the controller method as its
                // parameter. Threads created this way are foreground threads by default, so the
                // process stays alive until they finish.
                Thread importThread = new Thread(Mp3ListagoController.ImportPlaylistFromOtherProject);
                importThread.Start(importArgs);
            }
        }

        /// <summary>
        /// Play the selected playlist.
        /// </summary>
        private void PerformListenToPlaylistCommand()
        {
            // Same order of checks as editing a playlist. Playback starts only for an existing,
            // non-empty playlist folder of a selected project.
            if (IsCurrentPlaylistFolderReady())
            {
                if (SelectedProject == null)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError, Resources.AppStrings.ErrorNoProjectSelected);
                }
                else if (String.IsNullOrEmpty(SelectedPlaylist))
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError, Resources.AppStrings.ErrorMustCreatePlaylist);
                }
                else if (Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder).ToList().Count == 0)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError, Resources.AppStrings.ErrorPlaylistEmptyNoPlay);
                }
                else
                {
                    // PlayPlaylist is started without an argument.
                    Thread playPlaylistThread = new Thread(Mp3ListagoController.PlayPlaylist);
                    playPlaylistThread.Start();
                }
            }
        }
        
        /// <summary>
        /// Create M3U Playlists.
        /// </summary>
        private void PerformCreateM3uPlaylistsCommand()
        {
            if (this.IsCurrentProjectFolderReady())
            {
                // Every playlist name must match an existing subfolder of the project root. The
                // loop stops at the first missing one.
                bool foldersExist = true;

                foreach (string playlist in Playlists)
                {
                    if (!Directory.Exists(Path.Combine(SelectedProject.RootFolder, playlist)))
                    {
                        foldersExist = false;
                        break;
                    }
                }

                // When a folder is missing, the user is told and the playlist combo box and size
                // strings are refreshed. The M3U thread below still starts afterwards, in either
                // case.
                if (!foldersExist)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorCreatingM3U, Resources.AppStrings.ErrorPlaylistFoldersRemoved);
                    PlaylistHandler.RefreshSelectPlaylistComboBox(null);
                    UpdateProjectSizeString();
                }

                // CreateM3UPlaylists runs on its own thread with no argument.
                Thread createM3uPlaylistsThread = new Thread(Mp3ListagoController.CreateM3UPlaylists);
                createM3uPlaylistsThread.Start();
            }
        }

        #endregion Playlist Command Methods

        #region Transfer Command Methods

        /// <summary>
        /// Transfer songs from Source song list box to selected playlist.
        /// </summary>
        private void PerformTransferSongsCommand()
        {
            // Checks run in order: project, a usable destination, a non-empty selection, then the
            // playlist folder on disk. The destination is unusable when its folder string is
            // empty, no playlist name is selected, the folder equals the project root itself, or
            // the project has no playlists.
            if (SelectedProject == null)
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError, Resources.AppStrings.ErrorNoProjectSelected);
            }
            else if ((String.IsNullOrEmpty(DataModel.CurrentDestinationPlaylistFolder)) ||
                (String.IsNullOrEmpty(SelectedPlaylist)) ||
                (DataModel.CurrentDestinationPlaylistFolder == SelectedProject.RootFolder) ||
                (Playlists.Count == 0))
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError, Resources.AppStrings.ErrorMustCreatePlaylist);
            }
            else if (SelectedSourceSongs.Count == 0)
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSelectionError, Resources.AppStrings.ErrorNoSongsSelected);
            }
            else
            {
                if (IsCurrentPlaylistFolderReady())
                {
                    CancelTransferClicked = false;
                    List<Song> songs = new List<Song>();
                    // Songs are copied into a new List, and their Status is cleared, before the
                    // thread starts. The worker therefore gets a fixed list that does not follow
                    // later selection changes in the ListBox. The Song objects themselves are
                    // shared with the source list, so clearing Status is visible there too.
                    foreach (Song song in SelectedSourceSongs)
                    {
                        song.Status = String.Empty;
                        songs.Add(song);
                    }
                    // FromTransferButton marks where the songs came from. The same UpdatePlaylist
                    // entry point also serves M3U import and copy or move between playlists, each
                    // with its own TransferType.
                    var updatePlaylistArgs = new UpdatePlaylistArgs(songs, TransferType.FromTransferButton);
                    Thread playListThread = new Thread(Mp3ListagoController.UpdatePlaylist);
                    playListThread.Start(updatePlaylistArgs);
                }
            }
        }

        private void PerformCancelTask()
        {
            // Only the flag and the progress text change here. Stopping is left to the running
            // task, and this method does not wait for it.
            CancelTransferClicked = true;
            ProgressBarText = Resources.AppStrings.CancellingTaskProgressTextLowercase;
        }

        private void PerformCopySongsToAnotherPlaylistCommand()
        {
            // Copy and move share one path and differ only in the TransferType carried to
            // UpdatePlaylist.
            CopyOrMoveSongsToAnotherPlaylist(TransferType.CopyFromOtherPlaylist);
        }

        private void PerformMoveSongsToAnotherPlaylistCommand()
        {
            CopyOrMoveSongsToAnotherPlaylist(TransferType.MoveFromOtherPlaylist);
        }

        private void PerformRemoveSongsFromSourceListCommand()
        {
            lock (_sourceSongListLocker)
            {
                // Removal works on a copy, so the bound collection is not changed while the
                // selection list is being enumerated. The new collection is then assigned in one
                // step, raising one property change.
                ObservableCollection<Song> sourceSongList = new ObservableCollection<Song>(SourceSongList);
                foreach (Song song in SelectedSourceSongs)
                {
                    sourceSongList.Remove(song);
                }
                this.SourceSongList = sourceSongList;
            }
        }

        private void PerformViewSongSourceLocationCommand()
        {
            // The predicate guarantees exactly one selected song, so index 0 is that song. The
            // file is checked on disk because it may have moved since the list was built.
            Song song = (Song)SelectedSourceSongs[0];
            if (File.Exists(song.FullPath))
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSourceFileLocation, 
                    String.Format(Resources.AppStrings.SourceFileLocation, song.FileName, song.FolderPath));
            }
            else
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorSongMissing,
                    String.Format(Resources.AppStrings.ErrorSongMissing, song.FolderPath));
            }
        }

        #endregion Transfer Command Methods

        #region Context Menu Command Methods

        private void PerformListenToSourceSongCommand()
        {
            // Exactly one song is selected here, guaranteed by the command predicate.
            Song song = (Song)SelectedSourceSongs[0];
            ListenToSong(song);
        }

        private void PerformViewSourceSongInformationCommand()
        {
            Song song = (Song)SelectedSourceSongs[0];
            // true selects the source-song wording for the information dialog.
            ViewSongInformation(song, true);
        }

        private void PerformListenToPlaylistSongCommand()
        {
            // Exactly one playlist song is selected here, guaranteed by the command predicate.
            Song song = (Song)SelectedPlaylistSongs[0];
            ListenToSong(song);
        }

        private void PerformViewPlaylistSongInformationCommand()
        {
            Song song = (Song)SelectedPlaylistSongs[0];
            // false selects the playlist-song wording for the information dialog.
            ViewSongInformation(song, false);
        }

        #endregion Context Menu Command Methods

        #region Menu Command Methods

        private void PerformLaunchHelpFileCommand()
        {
            try
            {
                // The help file is looked up beside the running assembly, not in the working
                // directory. Any launch failure is logged and reported with a message.
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MP3LTGHelp.htm");
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception exception)
            {
                ErrorLogging.WriteToLog(exception);
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleUnableToLaunchHTMLHelpFile,
                    Resources.AppStrings.ErrorUnableToLaunchHelpFile);
            }
        }

        private void PerformLaunchHelpAboutCommand()
        {
            // Modal About window; no result is read from it.
            Views.MyMessageBoxHelpAboutView helpWindow = new Views.MyMessageBoxHelpAboutView();
            MyMessageBoxHelpAboutViewModel newViewModel = new MyMessageBoxHelpAboutViewModel(helpWindow);
            helpWindow.Owner = Application.Current.MainWindow;
            helpWindow.DataContext = newViewModel;
            helpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            helpWindow.ShowDialog();
        }

        private void PerformEmailYourCommentsCommand()
        {
            try
            {
                // A mailto: link built from DataModel.EmailAddress is handed to the shell. A
                // failure is logged and reported with the no-default-mail-client message.
                System.Diagnostics.Process.Start("mailto:" + DataModel.EmailAddress);
            }
            catch (Exception exception)
            {
                ErrorLogging.WriteToLog(exception);
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleEmailProblem, Resources.AppStrings.ErrorNoDefaultEmailClient);
            }
        }

        private void PerformTellAFriendCommand()
        {
            Views.TellAFriendView tellAFriendView = new Views.TellAFriendView();
            // The dialog's view model receives this instance and the window; nothing is read back
            // after it closes.
            TellAFriendViewModel tellAFriendViewModel = new TellAFriendViewModel(this, tellAFriendView);
            tellAFriendView.Owner = Application.Current.MainWindow;
            tellAFriendView.DataContext = tellAFriendViewModel;
            tellAFriendView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            tellAFriendView.ShowDialog();
        }

        private void PerformViewSongSelectionShortcutsCommand()
        {
            // The left-aligned box keeps the multi-line shortcut list readable.
            MessageHandler.ShowMessageBoxLeftAligned(Resources.AppStrings.TitleKeyboardShortcuts, Resources.AppStrings.KeyboardShortcutsMessage);
        }

        #endregion Menu Command Methods

        #region Button Command Methods

        private void PerformOpenProjectFolderInExplorerCommand()
        {
            try
            {
                // The current project's root folder is opened in Explorer. Failures are logged and
                // shown.
                System.Diagnostics.Process.Start("Explorer.exe", SelectedProject.RootFolder);
            }
            catch (Exception exception)
            {
                ErrorLogging.WriteToLog(exception);
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorLaunchingExplorer, Resources.AppStrings.ErrorUnableToLaunchExplorer);
            }
        }

        private void HandleBrowseForSourceSongFolder()
        {
            // A project must be selected before a source folder can be chosen.
            if (SelectedProject == null)
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError, Resources.AppStrings.ErrorNoProjectSelected);
            }
            else
            {
                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.Description = Resources.AppStrings.BrowseSourceMessage;
                // The dialog opens at the current source folder, which is c:\ on first use.
                dlg.SelectedPath = CurrentSourceFolder;
                System.Windows.Forms.DialogResult result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Three rejections follow: UNC paths, paths for which
                    // ContainsIllegalCharacters is true, and folders inside
                    // DataModel.ProjectsFolder, so a project's own folder cannot serve as a
                    // source.
                    if ((new Uri(dlg.SelectedPath)).IsUnc)
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorUNCPathsNotSupported,
                            Resources.AppStrings.ErrorUNCFoldersNotSupported);
                    }
                    else if (HelperMethods.ContainsIllegalCharacters(dlg.SelectedPath))
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorUNCPathsNotSupported,
                            Resources.AppStrings.ErrorUNCFoldersNotSupported);
                    }
                    else if (HelperMethods.IsPathWithinFolder(dlg.SelectedPath, DataModel.ProjectsFolder))
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSourceFolderError,
                            Resources.AppStrings.ErrorSourceFolderWithinProject);
                    }
                    else
                    {                       
                        // SelectedSourcePaths is reduced to just the chosen folder. The refresh
                        // receives that same list as its folders argument, so folders[0] is the
                        // chosen path.
                        DataModel.SelectedSourcePaths.Clear();
                        DataModel.SelectedSourcePaths.Add(dlg.SelectedPath);
                        // false means a normal refresh: StartRefreshSourceSongList replaces
                        // CurrentSourceFolder and clears the current list before building a new
                        // one.
                        StartRefreshSourceSongList(DataModel.SelectedSourcePaths, null, false);
                    }
                }
            }
        }
        #endregion Button Command Methods

        #endregion Command Methods


        #region ProjectHandler & PlaylistHandler Support

        /// <summary>
        /// Internal entry for raising PropertyChanged from other classes in the assembly. Null or
        /// empty names are ignored, so it cannot send WPF's all-properties notification.
        /// </summary>
        internal void CallOnPropertyChanged(string property)
        {
            if (!String.IsNullOrEmpty(property))
            {
                OnPropertyChanged(property);
            }
        }
        
        internal void DeleteProjectFolder()
        {
            // Only an existing root folder is deleted. Errors are logged and shown but not
            // rethrown, so the caller carries on.
            if (Directory.Exists(SelectedProject.RootFolder))
            {
                try
                {
                    HelperMethods.DeleteFolderAndWait(SelectedProject.RootFolder, true);
                }
                catch (Exception exception)
                {
                    ErrorLogging.WriteToLog(exception);
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorRemovingProjectFolder,
                        String.Format(Resources.AppStrings.ErrorRemovingProjectFolder, SelectedProject.Name));
                }
            }
        }
        #endregion ProjectHandler & PlaylistHandler Support


        #region Methods
        
        #region For Source Songs and Dest. Playlist Refresh

        /// <summary>
        /// Two modes. Without drag-drop, folders[0] becomes CurrentSourceFolder (so folders must be
        /// non-null and non-empty) and the list is cleared, so the worker starts from nothing. With
        /// drag-drop, the current list is kept and its songs are passed along with the new paths.
        /// When both folders and files are null, no thread starts.
        /// </summary>
        internal void StartRefreshSourceSongList(List<string> folders, List<string> files, bool isDragDrop)
        {
            if (!isDragDrop)
            {
                //Update the UI non modal status bar as the folder loads.
                CurrentSourceFolder = folders[0];
                // Clear raises the collection's own change events; the extra PropertyChanged that
                // follows also notifies any binding on the property itself.
                SourceSongList.Clear();
                OnPropertyChanged("SourceSongList");
            }

            // A snapshot array is passed to the worker, so later changes to SourceSongList on the
            // UI side do not reach it. After a non-drag clear, the array is empty.
            Song[] songs = new Song[SourceSongList.Count];
            if (SourceSongList.Count > 0)
                SourceSongList.CopyTo(songs, 0);

            if ((folders != null) || (files != null))
            {
                BuildSourceFileListArgs args = new BuildSourceFileListArgs(folders, files, songs, isDragDrop);
                // BuildSourceFileList runs on a new thread. FinishRefreshSourceSongList is the
                // public counterpart that merges DataModel.SourceSongsToAddFinal into the list.
                Thread thread = new Thread(Mp3ListagoController.BuildSourceFileList);
                thread.Start(args);
            }
        }

        /// <summary>
        /// Nothing happens when SourceSongsToAddFinal is empty. Otherwise, under the lock, current
        /// songs plus new songs are sorted by FileName and assigned as a new collection. Example:
        /// existing [b.mp3] plus new [c.mp3, a.mp3] gives [a.mp3, b.mp3, c.mp3]. Duplicates are not
        /// removed here, and OrderBy is stable, so equal names keep existing-before-new order.
        /// </summary>
        public void FinishRefreshSourceSongList()
        {
            // 1 Convert SourceSongList to List<Song> type:
            if (DataModel.SourceSongsToAddFinal.Count > 0)
            {
                lock (_sourceSongListLocker)
                {
                    List<Song> sourceSongList = new List<Song>(SourceSongList);
                    // 2 Convert _sourceSongsToAdd to List<Song> type:
                    List<Song> thisSourceSongsToAdd = new List<Song>(DataModel.SourceSongsToAddFinal);
                    // 3 Call .AddRange() method to combine the lists:
                    sourceSongList.AddRange(thisSourceSongsToAdd);
                    // Bring in via ObservableCollection<Song>, and then order by title.
                    SourceSongList = new ObservableCollection<Song>(sourceSongList.OrderBy(a => a.FileName));
                }
            }
        }

        /// <summary>
        /// An internal method to call the controller object's method to pull back the most
        /// recent info to show the correct project size.
        /// </summary>
        internal void UpdateProjectSizeString()
        {
            // Does nothing without a selected project. The controller measures the root folder
            // (the second argument, 0, is passed as given), and remaining space is MaxSize minus
            // that size.
            if (SelectedProject != null)
            {
                long size = Mp3ListagoController.GetCurrentCDSize(SelectedProject.RootFolder, 0);
                long diskSpaceRemaining = SelectedProject.MaxSize - size;
                ProjectSizeString = size.ToString() + " MB";
                // Example: MaxSize 700 and size 250 give "250 MB" and "450 MB". Size 720 would
                // give "-20 MB". A MaxSize of exactly 1000000 is shown as the unlimited text
                // instead of a number.
                if (SelectedProject.MaxSize == 1000000)
                {
                    ProjectSpaceRemainingString = Resources.AppStrings.UnlimitedDiskSpace + " MB";
                }
                else
                {
                    ProjectSpaceRemainingString = diskSpaceRemaining.ToString() + " MB";
                }
            }
        }
        
        /// <summary>
        /// Update the track durations when changing the playlist dropdown selection.
        /// </summary>
        internal void UpdateTrackDurations()
        {
            // Durations are refreshed on a new thread, and only when a playlist name is selected.
            if (SelectedPlaylist != null)
            {
                Thread trackDurationsThread = new Thread(Mp3ListagoController.UpdateTrackDurationsOnThread);
                trackDurationsThread.Start();
            }
        }
        #endregion For Source Songs and Dest. Playlist Refresh


        #region ID3 Tag Editing Song List Methods

        #region M3U Read

        /// <summary>
        /// Reads an M3U file line by line and starts one UpdatePlaylist thread with every song it
        /// could build. Files inside DataModel.ProjectsFolder are refused, so one project's
        /// playlist cannot be imported from its own output. Any unexpected exception closes the
        /// reader, is logged, shows a generic read error, and starts no thread.
        /// </summary>
        private void ProcessM3UFile(string filePath)
        {
            TextReader tr = null;
            try
            {
                if (HelperMethods.IsPathWithinFolder(filePath, DataModel.ProjectsFolder))
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                        Resources.AppStrings.ErrorM3UFromAnotherProject);
                }
                else  // Ok.
                {
                    tr = new StreamReader(filePath);
                    string path = String.Empty;
                    // The returned value is the base for relative entries, and the out value is
                    // shown in the missing-file message.
                    string rootFolder = HelperMethods.LopOffLastItemInPath(filePath, out path);
                    string curLine;
                    string songPath = String.Empty;
                    List<Song> songsToAdd = new List<Song>();
                    bool fileNotFound = false;
                    // Peek returns -1 at end of stream, so every line is read once.
                    while (tr.Peek() != -1)
                    {
                        curLine = tr.ReadLine();
                        // Skip comment lines (such as '#EXTM3U'), UNC paths and web addresses.
                        if ((!curLine.StartsWith("#")) &&
                            (!curLine.StartsWith(@"\\") &&
                            (!curLine.StartsWith("http"))))
                        {
                            // The root drive could appear.
                            if (Path.IsPathRooted(curLine.Trim()))
                            {
                                // Rooted entries are used as they are after trimming. For example,
                                // "D:\Music\a.mp3" stays unchanged, while "Rock\a.mp3" becomes
                                // Path.Combine(rootFolder, "Rock\a.mp3").
                                songPath = curLine.Trim(); // This is the full path already.
                            }
                            else
                            {
                                songPath = Path.Combine(rootFolder, curLine.Trim());
                            }

                            try
                            {
                                // The Song constructor is where a missing file shows up, as
                                // FileNotFoundException. Other exception types from it fall
                                // through to the outer catch and end the whole import.
                                Song song = new Song(songPath);
                                songsToAdd.Add(song);
                            }
                            catch (FileNotFoundException fnfException)
                            {
                                ErrorLogging.WriteToLog(fnfException);
                                // Yes skips this entry and keeps reading. No stops reading and
                                // sets fileNotFound, so no songs at all are imported.
                                DialogResults messageBoxResult = MessageHandler.ShowMessageBoxYesNo(Resources.AppStrings.TitlePlaylistError,
                                    String.Format(Resources.AppStrings.ErrorReadingM3UFileMissing, path, songPath));
                                if (messageBoxResult == DialogResults.Yes)
                                {
                                    continue;
                                }
                                fileNotFound = true;
                                break;
                            }
                        }
                    }
                    // The reader is closed before the thread starts. On the exception path it is
                    // closed in the catch block instead.
                    tr.Close();

                    if (!fileNotFound)
                    {
                        // The cancel flag is reset before the import starts; FromM3UFile marks the
                        // source of the songs.
                        CancelTransferClicked = false;
                        UpdatePlaylistArgs updatePlaylistArgs = new UpdatePlaylistArgs(songsToAdd, TransferType.FromM3UFile);
                        Thread playListThread = new Thread(Mp3ListagoController.UpdatePlaylist);
                        playListThread.Start(updatePlaylistArgs);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLogging.WriteToLog(exception);
                if (tr != null)
                {
                    tr.Close();
                }
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                    Resources.AppStrings.ErrorReadingM3UFile);
            }
        }

        #endregion M3U Read

        #region Handling Context Menu Actions

        private void ListenToSong(Song song)
        {
            // Existence is checked first so a moved file gives the missing-song message instead of
            // a launch error. The file is opened through the shell, and launch failures are logged
            // and reported.
            if (File.Exists(song.FullPath))
            {
                try
                {
                    System.Diagnostics.Process.Start(song.FullPath);
                }
                catch (Exception exception)
                {
                    ErrorLogging.WriteToLog(exception);
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleUnableToLaunchDefaultMP3Player,
                        Resources.AppStrings.ErrorUnableToLaunchDefaultMP3Player);
                }
            }
            else
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorSongMissing,
                    String.Format(Resources.AppStrings.ErrorSongMissing, song.FolderPath));
            }
        }

        private void ViewSongInformation(Song song, bool isSourceFile)
        {
            if (File.Exists(song.FullPath))
            {
                // The ID3 reader is created only for an existing file. A read failure shows a
                // message and returns before the song grid dialog opens.
                HundredMilesSoftware.UltraID3Lib.UltraID3 ultraId3 = new HundredMilesSoftware.UltraID3Lib.UltraID3();
                try
                {
                    ultraId3.Read(song.FullPath);
                }
                catch (Exception)
                {
                    //Didn't read ID3, don't crash
                    MessageHandler.ShowMessageBox(Resources.AppStrings.ErrorReadingID3TagsTitle, Resources.AppStrings.ErrorReadingID3TagsMessage);
                    return;
                }
                string msgString = String.Empty;
                // isSourceFile only picks the wording; both cases use the same song grid dialog.
                if (isSourceFile)
                    msgString = Resources.AppStrings.SongInformationDialogMessageSource;
                else
                    msgString = Resources.AppStrings.SongInformationDialogMessagePlaylist;
                MessageHandler.ShowMessageBoxWithSongGrid(song, ultraId3,
                    Resources.AppStrings.SongInformationDialogTitle, msgString);
            }
            else
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorSongMissing,
                    String.Format(Resources.AppStrings.ErrorSongMissing, song.FolderPath));
            }
        }

        /// <summary>
        /// Called for copy song command and move song command below.
        /// </summary>
        /// <param name="transferType"></param>
        private void CopyOrMoveSongsToAnotherPlaylist(TransferType transferType)
        {
            // The predicate already requires a non-empty selection, but the count is checked again
            // here before anything else runs.
            if (SelectedPlaylistSongs.Count == 0)
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSelectionError, Resources.AppStrings.ErrorNoSongsSelected);
            }
            else
            {
                List<string> otherPlaylists = new List<string>();
                // Project subfolders are sorted, reduced to their names through the out value of
                // LopOffLastItemInPath, and the current playlist is left out ignoring case.
                // Example: subfolders Jazz and Rock with SelectedPlaylist "ROCK" leave [Jazz]. If
                // the current playlist is the only subfolder, the user is told and nothing is
                // transferred.
                List<string> playlists = new List<string>(Directory.GetDirectories(SelectedProject.RootFolder));
                if (playlists.Count > 0)
                {
                    string playlistName = "";
                    playlists.Sort();
                    foreach (string playlist in playlists)
                    {
                        HelperMethods.LopOffLastItemInPath(playlist, out playlistName);
                        if (String.Compare(playlistName, this.SelectedPlaylist, true) != 0)
                        {
                            otherPlaylists.Add(playlistName);
                        }
                    }
                    if (otherPlaylists.Count == 0)
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                            Resources.AppStrings.ErrorNoOtherPlaylistsToMoveCopySong);
                        return;
                    }
                }
                {
                    // Songs are snapshotted and their Status cleared, as for the transfer button,
                    // before the target dialog opens.
                    List<Song> songs = new List<Song>();
                    foreach (Song song in SelectedPlaylistSongs)
                    {
                        song.Status = String.Empty;
                        songs.Add(song);
                    }
                    // The args object is built before the dialog but used only if the dialog ends
                    // with Yes. The dialog's view model receives DataModel, the transfer type and
                    // the list of other playlist names.
                    UpdatePlaylistArgs updatePlaylistArgs = new UpdatePlaylistArgs(songs, transferType);

                    DialogResultHandler handler = new DialogResultHandler(DialogResults.Cancel);
                    Views.TransferSongsToPlaylistView transferSongsToPlaylistView = new Views.TransferSongsToPlaylistView();
                    TransferSongsToPlaylistViewModel transferSongsToPlaylistViewModel = 
                        new TransferSongsToPlaylistViewModel(this, DataModel, transferType, otherPlaylists, 
                        transferSongsToPlaylistView, handler);
                    transferSongsToPlaylistView.Owner = Application.Current.MainWindow;
                    transferSongsToPlaylistView.DataContext = transferSongsToPlaylistViewModel;
                    transferSongsToPlaylistView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    transferSongsToPlaylistView.ShowDialog();

                    if (handler.DialogResults == DialogResults.Yes)
                    {
                        // The cancel flag is reset before the copy or move thread starts.
                        CancelTransferClicked = false;
                        Thread playListThread = new Thread(Mp3ListagoController.UpdatePlaylist);
                        playListThread.Start(updatePlaylistArgs);
                    }
                }
            }
        }
        #endregion Handling Context Menu Actions

        #region Drag & Drop Handling

        /// <summary>
        /// The stuff here will allow MP3 files to be dragged and dropped in the list view, and it will
        /// add them to the lower list as songs that may be added to the playlist if it fits. The 
        /// actual drag and drop methods to handle this are in the VB UI file - these methods in the main
        /// engine of the app simply manipulate the song collections.
        /// </summary>
        public void DragDropOnSourceListBox(DragEventArgs dragEventArgs)
        {
            //load control with list of dropped files
            //if dragged object contains files
            if (dragEventArgs.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Drops that carry no file data are ignored without a message. Otherwise a
                // selected project is required.
                if (SelectedProject == null)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError,
                        Resources.AppStrings.ErrorNoProjectSelected);
                }
                else
                {
                    //collect items in list
                    string[] filePaths = (string[])dragEventArgs.Data.GetData(DataFormats.FileDrop, false);
                    // The UNC test looks at the first dropped path and refuses the whole drop when
                    // it matches.
                    if ((new Uri(filePaths[0])).IsUnc)
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorUNCPathsNotSupported,
                            Resources.AppStrings.ErrorUNCFilesNotSupportedDragDrop);
                    }
                    else  // Check for songs - if songs ok, refresh the source song list.
                    {
                        // Existing directories go to the folder list, and every other path is
                        // treated as a file, including paths that no longer exist.
                        List<string> elementsToCheckFolders = new List<string>();
                        List<string> elementsToCheckFiles = new List<string>();
                        foreach (string filePath in filePaths)
                        {
                            if (Directory.Exists(filePath))
                            {
                                elementsToCheckFolders.Add(filePath);
                            }
                            else
                            {
                                elementsToCheckFiles.Add(filePath);
                            }
                        }

                        //call processing method
                        bool areMP3sFound = false;
                        // The three branches pass null for an empty side, so the validator and
                        // StartRefreshSourceSongList receive null rather than an empty list.
                        // Drag-drop mode keeps the songs already listed. Validation fills
                        // DataModel.DragDropSourceSongsToCheck before the refresh starts.
                        if ((elementsToCheckFolders.Count > 0) && (elementsToCheckFiles.Count > 0))
                        {
                            if (DragDropContainsValidSourceMP3s(elementsToCheckFolders, elementsToCheckFiles))
                            {
                                areMP3sFound = true;
                                StartRefreshSourceSongList(elementsToCheckFolders, elementsToCheckFiles, true);
                            }
                        }
                        else if ((elementsToCheckFolders.Count == 0) && (elementsToCheckFiles.Count > 0))
                        {
                            if (DragDropContainsValidSourceMP3s(null, elementsToCheckFiles))
                            {
                                areMP3sFound = true;
                                StartRefreshSourceSongList(null, elementsToCheckFiles, true);
                            }
                        }
                        else if ((elementsToCheckFolders.Count > 0) && (elementsToCheckFiles.Count == 0))
                        {
                            if (DragDropContainsValidSourceMP3s(elementsToCheckFolders, null))
                            {
                                areMP3sFound = true;
                                StartRefreshSourceSongList(elementsToCheckFolders, null, true);
                            }
                        }

                        //give an error if no valid MP3 files were selected
                        if (!areMP3sFound)
                        {
                            // Reached when no valid MP3 was found in any branch. The user is told,
                            // and the source drag flag is cleared.
                            MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSelectionError,
                                Resources.AppStrings.ErrorNoMP3Selected);
                            IsUserDraggingOnSourceBox = false;
                        }
                    }
                }
            }
        }

        public void DragDropOnDestinationListBox(DragEventArgs dragEventArgs)
        {
            //load control with list of dropped files
            //if dragged object contains files
            if (dragEventArgs.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // A drop onto the playlist is rejected without a project, without a usable
                // playlist (the same four conditions as the transfer button), or when the first
                // path is UNC. Each rejection clears IsUserDraggingOnPlaylistBox.
                if (SelectedProject == null)
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError,
                        Resources.AppStrings.ErrorNoProjectSelected);
                    IsUserDraggingOnPlaylistBox = false;
                }
                else if ((String.IsNullOrEmpty(SelectedPlaylist)) ||
                    (Playlists.Count == 0) ||
                    (DataModel.CurrentDestinationPlaylistFolder == SelectedProject.RootFolder) ||
                     (String.IsNullOrEmpty(DataModel.CurrentDestinationPlaylistFolder)))
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                        Resources.AppStrings.ErrorMustCreatePlaylist);
                    IsUserDraggingOnPlaylistBox = false;
                }
                else
                {
                    //collect items in list
                    string[] filePaths = (string[])dragEventArgs.Data.GetData(DataFormats.FileDrop, false);
                    if ((new Uri(filePaths[0])).IsUnc)
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorUNCPathsNotSupported,
                            Resources.AppStrings.ErrorUNCFilesNotSupportedDragDrop);
                        IsUserDraggingOnPlaylistBox = false;
                        return;
                    }

                    //if you've dropped a single m3u file, process dropped files as a m3u file
                    bool processedAsM3u = false;
                    // Exactly one dropped item ending in .m3u, in any case, is read as a playlist
                    // file on this thread. Anything else, including an .m3u dropped with other
                    // items, goes as raw paths to StartDragDropToPlaylist on a new thread.
                    // Example: [a.m3u] imports the M3U, while [a.m3u, b.mp3] starts the thread.
                    if ((filePaths.Count() == 1) && (filePaths[0].EndsWith(".m3u", StringComparison.OrdinalIgnoreCase)))
                    {
                        processedAsM3u = true;
                        this.ProcessM3UFile(filePaths[0]);
                    }
                    //otherwise process dropped files as folders and files
                    if (!processedAsM3u)
                    {
                        // The dropped string[] is passed to the thread unchanged; sorting folders
                        // from files is left to the controller.
                        Thread dragDropThread = new Thread(Mp3ListagoController.StartDragDropToPlaylist);
                        dragDropThread.Start(filePaths);                        
                    }
                }
            }
        }
        
        /// <summary>
        /// Ensures file is valid and has MP3 files to add to refreshed source ids3 song list.
        /// </summary>
        private bool DragDropContainsValidSourceMP3s(List<string> folders, List<string> files)
        {
            // The shared list is cleared first so results from an earlier drop do not mix in. It
            // is then filled from the given folders (searching subfolders) and files, and the
            // method returns whether any song was found. A null folder or file list is skipped.
            DataModel.DragDropSourceSongsToCheck.Clear();

            if (folders != null)
            {
                foreach (string folder in folders)
                {
                    // Any exception, whether from listing or from building a Song, silently ends
                    // the scan of that folder. Songs already added stay in the list, and the next
                    // folder is still scanned.
                    try
                    {
                        // Only the top level of each folder is read here; subfolders go through
                        // CheckDragDropSourceFiles and files through IsValidSourceMP3.
                        string[] entries = Directory.GetFileSystemEntries(folder);
                        foreach (string entry in entries)
                        {
                            if (Directory.Exists(entry))
                            {
                                CheckDragDropSourceFiles(entry);
                            }
                            else if (Mp3ListagoController.IsValidSourceMP3(entry))
                            {
                                Song song = new Song(entry);
                                DataModel.DragDropSourceSongsToCheck.Add(song);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // User may have entered an invalid folder so don't alarm user about this error.
                    }
                }
            }

            if (files != null)
            {
                foreach (string file in files)
                {
                    // Loose files are tested one by one with the same validity check, and those
                    // that fail it are skipped.
                    if (Mp3ListagoController.IsValidSourceMP3(file))
                    {
                        Song song = new Song(file);
                        DataModel.DragDropSourceSongsToCheck.Add(song);
                    }
                }
            }

            // true means at least one valid song was collected into
            // DataModel.DragDropSourceSongsToCheck.
            if (DataModel.DragDropSourceSongsToCheck.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This method will iterate through all the subfolders of the selected folder
        /// and add all the songs to the _dragDropSourceSongsToCheck collection.Then
        /// _dragDropSourceSongsToCheck is used to build the master song list in the UI, and it is ordered by filename.
        /// </summary>
        /// <param name="directory"></param>
        private void CheckDragDropSourceFiles(string directory)
        {
            // Depth-first recursion with its own try at each level. An unreadable subfolder ends
            // only that subfolder's scan, and the caller's loop continues with its next entry.
            try
            {
                // Depth-first recursion
                string[] entries = Directory.GetFileSystemEntries(directory);
                foreach(string entry in entries)
                {
                    if (Directory.Exists(entry))
                    {
                        CheckDragDropSourceFiles(entry);
                    }
                    else if (Mp3ListagoController.IsValidSourceMP3(entry))
                    {
                        Song song = new Song(entry);
                        DataModel.DragDropSourceSongsToCheck.Add(song);
                    }
                }
            }
            catch (Exception)
            {
                // User may have entered an invalid folder so don't alarm user about this error.
            }
        }
        #endregion Drag & Drop Handling

        #endregion ID3 Tag Editing Song List Methods


        #region Program Flow Methods

        public void ScrollTransferredItemsIntoView()
        {
            // Top wins when both flags are true, and with neither set nothing scrolls. A null
            // ListBoxPlaylist is skipped. Items[0] and Items[Count - 1] need at least one item,
            // because the indexer throws on an empty list.
            if (RadioButtonTopChecked) // e.g. show transfers in playlist from top down:
            {
                if (ListBoxPlaylist != null)
                {
                    ListBoxPlaylist.ScrollIntoView(ListBoxPlaylist.Items[0]);
                }
            }
            else if (RadioButtonBottomChecked) // e.g. show transfers in playlist from bottom up:
            {
                if (ListBoxPlaylist != null)
                {
                    ListBoxPlaylist.ScrollIntoView(ListBoxPlaylist.Items[ListBoxPlaylist.Items.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Check to see if the project folder is still intact.
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentProjectFolderReady()
        {
            // Besides returning false, this shows the error and runs the Delete project change. A
            // caller that gets false should stop without using SelectedProject further.
            if (SelectedProject == null ||
                !Directory.Exists(SelectedProject.RootFolder))
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError,
                    Resources.AppStrings.ErrorProjectFolderMissing);
                ProjectHandler.HandleProjectChange(ProjectChangeType.Delete, null);
                return false;
            }
            return true;
        }

        public bool IsCurrentPlaylistFolderReady()
        {
            // Directory.Exists also returns false for a null or empty path, so an unset
            // destination folder triggers the error and the Delete playlist change just as a
            // removed folder does.
            if (!Directory.Exists(DataModel.CurrentDestinationPlaylistFolder))
            {
                MessageHandler.ShowMessageBox(Resources.AppStrings.TitleProjectError,
                    Resources.AppStrings.ErrorPlaylistFolderMissing);
                PlaylistHandler.HandlePlaylistChange(PlaylistChangeType.Delete, null);
                return false;
            }
            return true; 
        }
        #endregion Program Flow Methods

        #endregion Methods
    }
}
