using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.IO;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;
using System.Windows.Media.Effects;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// Contains all data used by the main window classes and any dialogs that need that data. Created by MainWindow, 
    /// passed to each dialog that needs data and returned back. Since MainWindow and the dialogs use the same class
    /// (rather than create duplicates) any changes to the data during the dialog exist throughout MainWindow.
    /// </summary>
    class DataModel
    {
        private bool _cancelTransferClicked;
        private Dictionary<int, string> _genreList;
        private string _settingsFolder;
        private string _projectsFolder;
        private string _projectFile;
        private string _settingsFile;
        private string _errorLogFile;
        private string _currentDestinationPlaylistFolder;
        private string _currentSourceFolderForMovingCopying;
        private string _emailAddress;
        /// <summary>
        /// Sizes are held as long so totals across many files do not overflow an int.
        /// </summary>
        private long _duplicateAndMissingFilesSize;

        private Regex _isNumbered;
        private Regex _isFourNumbers;
        private Regex _isOneOrMoreNumbers;

        /// <summary>
        /// Dialogs share this instance, so fill or clear these lists in place. Assigning a new list
        /// through a setter leaves anyone holding the old list looking at stale contents.
        /// </summary>
        private List<Song> _sourceSongsToAdd;
        private List<Song> _sourceSongsToAddFinal;
        private List<string> _songsToMoveCopy;

        private List<Song> _selectedSourceSongs;
        private List<Song> _selectedSourceSongsWithoutDuplicates;
        
        /// <summary>
        /// This and the array below are not set in the constructor, unlike the lists, so they stay
        /// null until assigned and must be checked before use.
        /// </summary>
        private Song _currentSongForRightClick;
        private Song[] _songsAlreadyInSourceListBox;

        private List<Song> _duplicatesAndMissingFiles;
        private List<Song> _duplicates;
        private long _duplicateFilesSize;
        private List<Song> _missingFiles;
        private long _missingFilesSize;

        private List<Song> _dragDropToPlaylistFiles;
        private List<Song> _dragDropToPlaylistFilesWithoutDuplicates;
        private List<Song> _dragDropSourceSongsToCheck;
        /// <summary>
        /// Holds folder paths as strings, unlike the Song lists around it.
        /// </summary>
        private List<string> _selectedSourcePaths;
        

        /// <summary>
        /// Constructor sets up some regular expressions and genre list, and sets up program data and settings folders in 
        /// the user's App Data and Personal folders.
        /// </summary>
        public DataModel()
        {
            // Needs exactly three digits then a dash: "001-Intro.mp3" matches, but
            // "0001-Intro.mp3" does not, because its fourth character is a digit, not a dash.
            _isNumbered = new Regex("^\\d{3}-"); // Any sequence of 3 numbers followed by a dash (if file is being moved or copied) e.g. 001-
            // Anchored only at the start, so "1999 Live" and "12345" both match, while "199 Live"
            // does not.
            _isFourNumbers = new Regex(@"^\d{4}");
            // The whole string must be ASCII digits: "42" matches, while "" and "4a" do not.
            // Unlike \d, [0-9] does not accept non-ASCII digits.
            _isOneOrMoreNumbers = new Regex(@"^[0-9]+$");

            _sourceSongsToAdd = new List<Song>(); // Final assessment after duplicates and missing files have been trapped
            _sourceSongsToAddFinal = new List<Song>(); // Final list after any files being moved have been skimmed off
            _songsToMoveCopy = new List<string>(); // List of files being moved or copied

            // Every list is created here, so none is null unless a caller assigns null through its
            // setter.
            _duplicatesAndMissingFiles = new List<Song>();
            _duplicates = new List<Song>();
            _missingFiles = new List<Song>();

            _dragDropToPlaylistFiles = new List<Song>(); // Final assessment after duplicates and missing files have been trapped
            _dragDropToPlaylistFilesWithoutDuplicates = new List<Song>();
            _dragDropSourceSongsToCheck = new List<Song>();
            _selectedSourcePaths = new List<string>();

            _selectedSourceSongs = new List<Song>();
            _selectedSourceSongsWithoutDuplicates = new List<Song>();
            _genreList = new Dictionary<int, string>();

            // Must run after _genreList is created. Add throws on a repeated key, so each genre
            // number can appear only once.
            LoadGenresDictionary();

            // Paths are joined with literal backslashes, so they follow Windows separators.
            // Nothing here creates these folders.
            SettingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\MP3 LisTaGo"; // The user's application data folder
            ProjectsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MP3 LisTaGo\Projects"; // This is normally a documents folder (for programs only YOU use)
            // These three paths are built from SettingsFolder, so it must be set first. Setting
            // SettingsFolder later does not update them.
            SettingsFile = SettingsFolder + @"\MP3LisTaGo.settings"; // Xml file that stores the last project used
            ProjectFile = SettingsFolder + @"\MP3LisTaGo.projects"; // Xml file that stores all projects
            ErrorLogFile = SettingsFolder + @"\MP3LisTaGo.errorlog";

            // Must delete the read-only attribute - it causes the "process cannot access the file" exception.
            if (File.Exists(ErrorLogFile))
            {
                // This has to come before DeleteErrorLogFileIfNecessary, because File.Delete
                // throws on a read-only file. It is not inside a try, so an exception here
                // propagates out of the constructor.
                File.SetAttributes(ErrorLogFile, FileAttributes.Normal);
            }

            // If the settings folder or the log file is absent, File.Exists is false and nothing
            // is deleted.
            DeleteErrorLogFileIfNecessary();
        }


        /// <summary>
        /// Nothing in this class resets it, so it stays true until a caller clears it.
        /// </summary>
        public bool CancelTransferClicked // Set to true when user cancels a move or copy to MP3 player
        {
            get { return _cancelTransferClicked; }
            set { _cancelTransferClicked = value; }
        }


        /// <summary>
        /// Keys are ID3 genre numbers and values are their names.
        /// </summary>
        public Dictionary<int, string> GenreList // Dictionary containing the ID3 genres
        {
            get { return _genreList; }
            set { _genreList = value; }
        }


        public string SettingsFolder // Normally contained in the user's app data folder 
        {
            get { return _settingsFolder; }
            set { _settingsFolder = value; }
        }


        public string ProjectsFolder // Location where new projects are created 
        {
            get { return _projectsFolder; }
            set { _projectsFolder = value; }
        }


        public string ProjectFile // Xml file containing all the projects
        {
            get { return _projectFile; }
            set { _projectFile = value; }
        }


        public string SettingsFile // Xml file containing the last project used
        {
            get { return _settingsFile; }
            set { _settingsFile = value; }
        }


        public string ErrorLogFile // Error log file
        {
            get { return _errorLogFile; }
            set { _errorLogFile = value; }
        }


        public string CurrentDestinationPlaylistFolder // Current selection in destination playlist listbox.  It is the root folder for new playlists 
        {
            get { return _currentDestinationPlaylistFolder; }
            set { _currentDestinationPlaylistFolder = value; }
        }


        public string CurrentSourceFolderForMovingCopying // Current source folder for a Move or Copy operation
        {
            get { return _currentSourceFolderForMovingCopying; }
            set { _currentSourceFolderForMovingCopying = value; }
        }


        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }


        /// <summary>
        /// Kept apart from DuplicateFilesSize and MissingFilesSize. Nothing in this class keeps it
        /// equal to their sum, so callers must update it themselves.
        /// </summary>
        public long DuplicateAndMissingFilesSize
        {
            get { return _duplicateAndMissingFilesSize; }
            set { _duplicateAndMissingFilesSize = value; }
        }


        /// <summary>
        /// Replacing a pattern through a setter changes it for everything that shares this
        /// DataModel.
        /// </summary>
        public Regex IsNumbered
        {
            get { return _isNumbered; }
            set { _isNumbered = value; }
        }


        public Regex IsFourNumbers
        {
            get { return _isFourNumbers; }
            set { _isFourNumbers = value; }
        }


        public Regex IsOneOrMoreNumbers
        {
            get { return _isOneOrMoreNumbers; }
            set { _isOneOrMoreNumbers = value; }
        }


        /// <summary>
        /// List of source songs to add to the destination playlist.  It is assessed for duplicates and missing files.  Duplicates and missing files
        /// are removed (we don't care)
        /// </summary>
        public List<Song> SourceSongsToAdd
        {
            get { return _sourceSongsToAdd; }
            set { _sourceSongsToAdd = value; }
        }


        /// <summary>
        /// The final assessment of files to add - it is also stored in SourceSongsToAdd but genuinely new files that need renaming must also be here.  Was
        /// required because if SourceSongsToAdd is accessed from the move file method, it becomes polluted with the files already in the destination
        /// playlist so looks like they are new!
        /// </summary>
        public List<Song> SourceSongsToAddFinal
        {
            get { return _sourceSongsToAddFinal; }
            set { _sourceSongsToAddFinal = value; }
        }


        /// <summary>
        /// List of source files to move or copy.
        /// </summary>
        public List<string> SongsToMoveCopy
        {
            get { return _songsToMoveCopy; }
            set { _songsToMoveCopy = value; }
        }


        /// <summary>
        /// Songs currently selected in source playlist listbox
        /// </summary>
        public List<Song> SelectedSourceSongs
        {
            get { return _selectedSourceSongs; }
            set { _selectedSourceSongs = value; }
        }


        /// <summary>
        /// Songs currently selected in the source playlist listbox minus any duplicates.  Was required because duplicates were being added to
        /// the destination playlist if you cancelled the operation when it reports duplicates and/or missing files!
        /// </summary>
        public List<Song> SelectedSourceSongsWithoutDuplicates
        {
            get { return _selectedSourceSongsWithoutDuplicates; }
            set { _selectedSourceSongsWithoutDuplicates = value; }
        }


        /// <summary>
        /// The source song for a right-click action (e.g. displaying a file in Explorer) 
        /// </summary>
        public Song CurrentSongForRightClick
        {
            get { return _currentSongForRightClick; }
            set { _currentSongForRightClick = value; }
        }


        /// <summary>
        /// List of all songs in the source playlist listbox - used in drag-drop situations to see if the current item being dropped is already in the
        /// source playlist listbox, if it is then omit.
        /// </summary>
        public Song[] SongsAlreadyInSourceListBox
        {
            get { return _songsAlreadyInSourceListBox; }
            set { _songsAlreadyInSourceListBox = value; }
        }


        /// <summary>
        /// List of source songs to add to the destination playlist and have been assessed to be duplicates or missing files.  It is used
        /// so as to avoid going over the same songs twice
        /// </summary>
        public List<Song> DuplicatesAndMissingFiles
        {
            get { return _duplicatesAndMissingFiles; }
            set { _duplicatesAndMissingFiles = value; }
        }


        public List<Song> Duplicates
        {
            get { return _duplicates; }
            set { _duplicates = value; }
        }


        public long DuplicateFilesSize
        {
            get { return _duplicateFilesSize; }
            set { _duplicateFilesSize = value; }
        }


        public List<Song> MissingFiles
        {
            get { return _missingFiles; }
            set { _missingFiles = value; }
        }


        public long MissingFilesSize
        {
            get { return _missingFilesSize; }
            set { _missingFilesSize = value; }
        }


        /// <summary>
        /// Songs being added to the destination playlist as a result of drag-dropping to it
        /// </summary>
        public List<Song> DragDropToPlaylistFiles
        {
            get { return _dragDropToPlaylistFiles; }
            set { _dragDropToPlaylistFiles = value; }
        }


        /// <summary>
        /// Songs being added to the destination playlist as a result of drag-dropping to it minus any duplicates.  Was required because duplicates
        /// were being added to the destination playlist if you cancelled the operation!
        /// </summary>
        public List<Song> DragDropToPlaylistFilesWithoutDuplicates
        {
            get { return _dragDropToPlaylistFilesWithoutDuplicates; }
            set { _dragDropToPlaylistFilesWithoutDuplicates = value; }
        }


        /// <summary>
        /// List of songs that are candidates for drag-drop.
        /// It is the temporary holding bay for songs so as the duplicates and missing file check can take place.  It gets emptied at the
        /// end of the operation.
        /// </summary>
        public List<Song> DragDropSourceSongsToCheck
        {
            get { return _dragDropSourceSongsToCheck; }
            set { _dragDropSourceSongsToCheck = value; }
        }


        /// <summary>
        /// List of source folders that are candidates for drag-drop.  They include any subfolders recursively. Required for checks that subfolders
        /// don't get included twice.  For instance, select folder X and subfolder Y, sort by length and Y is before X - this means that after X's files
        /// are processed then its subfolders are traversed so Y's files will be included twice.
        /// </summary>
        public List<string> SelectedSourcePaths
        {
            get { return _selectedSourcePaths; }
            set { _selectedSourcePaths = value; }
        }


        /// <summary>
        /// Deletes the error log file once it is more than 30 days old.
        /// </summary>
        private void DeleteErrorLogFileIfNecessary()
        {
            if (File.Exists(ErrorLogFile))
            {
                try
                {
                    // TimeSpan.Days truncates to whole days, so with "> 30" a log that is 30 days
                    // 23 hours old is kept and one that is 31 days old is deleted. Age is counted
                    // from the creation time, not the last write.
                    int DaysSince = DateTime.Now.Subtract(File.GetCreationTime(ErrorLogFile)).Days;

                    if (DaysSince > 30)
                    {
                        File.Delete(ErrorLogFile);
                    }
                }
                catch (Exception ex)
                {
                    // Failure to read the time or to delete the file is logged rather than
                    // rethrown, so construction carries on.
                    ErrorLogging.WriteToLog(ex);
                }
            }
        }


        /// <summary>
        /// Provides a list of all the ID3 genres
        /// </summary>
        private void LoadGenresDictionary()
        {
            _genreList.Add(148, "");
            // Entries are added in name order, not number order, and keys span 0 to 148.
            // Dictionary does not guarantee enumeration order, so sort explicitly wherever order
            // matters.
            _genreList.Add(123, "Acapella");
            _genreList.Add(34, "Acid");
            _genreList.Add(74, "Acid Jazz");
            _genreList.Add(73, "Acid Punk");
            _genreList.Add(99, "Acoustic");
            _genreList.Add(20, "Alternative");
            _genreList.Add(40, "Alternative Rock");
            _genreList.Add(26, "Ambient");
            _genreList.Add(145, "Anime");
            _genreList.Add(90, "Avantgarde");
            _genreList.Add(116, "Ballad");
            _genreList.Add(41, "Bass");
            _genreList.Add(135, "Beat");
            _genreList.Add(85, "Bebob");
            _genreList.Add(96, "Big Band");
            _genreList.Add(138, "Black Metal");
            _genreList.Add(89, "Bluegrass");
            _genreList.Add(0, "Blues");
            _genreList.Add(107, "Booty Bass");
            _genreList.Add(132, "BritPop");
            _genreList.Add(65, "Cabaret");
            _genreList.Add(88, "Celtic");
            _genreList.Add(104, "Chamber Music");
            _genreList.Add(102, "Chanson");
            _genreList.Add(97, "Chorus");
            _genreList.Add(136, "Christian Gangsta Rap");
            _genreList.Add(61, "Christian Rap");
            _genreList.Add(141, "Christian Rock");
            _genreList.Add(1, "Classic Rock");
            _genreList.Add(32, "Classical");
            _genreList.Add(128, "Club - House");
            _genreList.Add(112, "Club");
            _genreList.Add(57, "Comedy");
            _genreList.Add(140, "Contemporary Christian");
            _genreList.Add(2, "Country");
            _genreList.Add(139, "Crossover");
            _genreList.Add(58, "Cult");
            _genreList.Add(3, "Dance");
            _genreList.Add(125, "Dance Hall");
            _genreList.Add(50, "Darkwave");
            _genreList.Add(22, "Death Metal");
            _genreList.Add(4, "Disco");
            _genreList.Add(55, "Dream");
            _genreList.Add(127, "Drum & Bass");
            _genreList.Add(122, "Drum Solo");
            _genreList.Add(120, "Duet");
            _genreList.Add(98, "Easy Listening");
            _genreList.Add(52, "Electronic");
            _genreList.Add(48, "Ethnic");
            _genreList.Add(54, "Eurodance");
            _genreList.Add(124, "Euro-House");
            _genreList.Add(25, "Euro-Techno");
            _genreList.Add(84, "Fast Fusion");
            _genreList.Add(80, "Folk");
            _genreList.Add(115, "Folklore");
            _genreList.Add(81, "Folk-Rock");
            _genreList.Add(119, "Freestyle");
            _genreList.Add(5, "Funk");
            _genreList.Add(30, "Fusion");
            _genreList.Add(36, "Game");
            _genreList.Add(59, "Gangsta");
            _genreList.Add(126, "Goa");
            _genreList.Add(38, "Gospel");
            _genreList.Add(49, "Gothic");
            _genreList.Add(91, "Gothic Rock");
            _genreList.Add(6, "Grunge");
            _genreList.Add(79, "Hard Rock");
            _genreList.Add(129, "Hardcore");
            _genreList.Add(137, "Heavy Metal");
            _genreList.Add(7, "Hip-Hop");
            _genreList.Add(35, "House");
            _genreList.Add(100, "Humour");
            _genreList.Add(131, "Indie");
            _genreList.Add(19, "Industrial");
            _genreList.Add(33, "Instrumental");
            _genreList.Add(46, "Instrumental Pop");
            _genreList.Add(47, "Instrumental Rock");
            _genreList.Add(8, "Jazz");
            _genreList.Add(29, "Jazz+Funk");
            _genreList.Add(146, "Jpop");
            _genreList.Add(63, "Jungle");
            _genreList.Add(86, "Latin");
            _genreList.Add(71, "Lo-Fi");
            _genreList.Add(45, "Meditative");
            _genreList.Add(142, "Merengue");
            _genreList.Add(9, "Metal");
            _genreList.Add(77, "Musical");
            _genreList.Add(82, "National Folk");
            _genreList.Add(64, "Native US");
            _genreList.Add(133, "Negerpunk");
            _genreList.Add(10, "New Age");
            _genreList.Add(66, "New Wave");
            _genreList.Add(39, "Noise");
            _genreList.Add(11, "Oldies");
            _genreList.Add(103, "Opera");
            _genreList.Add(12, "Other");
            _genreList.Add(75, "Polka");
            _genreList.Add(134, "Polsk Punk");
            _genreList.Add(13, "Pop");
            _genreList.Add(62, "Pop/Funk");
            _genreList.Add(53, "Pop-Folk");
            _genreList.Add(109, "Porn Groove");
            _genreList.Add(117, "Power Ballad");
            _genreList.Add(23, "Pranks");
            _genreList.Add(108, "Primus");
            _genreList.Add(92, "Progressive Rock");
            _genreList.Add(67, "Psychadelic");
            _genreList.Add(93, "Psychedelic Rock");
            _genreList.Add(43, "Punk");
            _genreList.Add(121, "Punk Rock");
            _genreList.Add(14, "R&B");
            _genreList.Add(15, "Rap");
            _genreList.Add(68, "Rave");
            _genreList.Add(16, "Reggae");
            _genreList.Add(76, "Retro");
            _genreList.Add(87, "Revival");
            _genreList.Add(118, "Rhythmic Soul");
            _genreList.Add(78, "Rock & Roll");
            _genreList.Add(17, "Rock");
            _genreList.Add(143, "Salsa");
            _genreList.Add(114, "Samba");
            _genreList.Add(110, "Satire");
            _genreList.Add(69, "Showtunes");
            _genreList.Add(21, "Ska");
            _genreList.Add(111, "Slow Jam");
            _genreList.Add(95, "Slow Rock");
            _genreList.Add(105, "Sonata");
            _genreList.Add(42, "Soul");
            _genreList.Add(37, "Sound Clip");
            _genreList.Add(24, "Soundtrack");
            _genreList.Add(56, "Southern Rock");
            _genreList.Add(44, "Space");
            _genreList.Add(101, "Speech");
            _genreList.Add(83, "Swing");
            _genreList.Add(94, "Symphonic Rock");
            _genreList.Add(106, "Symphony");
            _genreList.Add(147, "Synthpop");
            _genreList.Add(113, "Tango");
            _genreList.Add(18, "Techno");
            _genreList.Add(51, "Techno-Industrial");
            _genreList.Add(130, "Terror");
            _genreList.Add(144, "Thrash Metal");
            _genreList.Add(60, "Top 40");
            _genreList.Add(70, "Trailer");
            _genreList.Add(31, "Trance");
            _genreList.Add(72, "Tribal");
            _genreList.Add(27, "Trip-Hop");
            _genreList.Add(28, "Vocal");
        }
    }
}
