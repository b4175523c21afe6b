/*
 * Holds the application's shared state as plain properties over private fields: settings and
 * project file paths, the project list and current project, song lists used while building source
 * and playlist selections, size counters, three filename patterns, an UltraID3 instance and a
 * number-to-genre-name table. The constructor creates every list and the genre table, builds the
 * patterns and derives the file paths from the user's special folders, while the song array,
 * playlist, destination folder and project references start unset. Each getter hands out the live
 * object, so changes made through a returned list are seen by every other holder of this model.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HundredMilesSoftware.UltraID3Lib;

namespace MP3LisTaGo
{
    /// <summary>
    /// No member checks its input: every setter stores what it is given, including null, and
    /// nothing here raises change notifications, so callers must read values again after another
    /// part updates them.
    /// </summary>
    class DataModel
    {
        /// <summary>
        /// Starts false and keeps whatever was last assigned; nothing in this class resets it
        /// between transfers.
        /// </summary>
        private bool _cancelTransferClicked = false;
        /// <summary>
        /// Maps genre numbers to display names; it is filled once by LoadGenresDictionary, called
        /// from the constructor.
        /// </summary>
        private Dictionary<Int32, String> _genreList;
        /// <summary>
        /// Only strings are built for these in the constructor; no folder or file is created or
        /// checked here.
        /// </summary>
        private String _settingsFolder, _projectsFolder, _projectsFile, _settingsFile, _errorLogFile;
        private List<CDProject> _projectList;
        private CDProject _currentProject, _currentProjectForStartUp;
        private String _currentPlaylist, _currentDestinationFolder, _currentSourceFolder;        
        /// <summary>
        /// Both start at 0 and are Int64, so totals above Int32's 2,147,483,647 fit, e.g.
        /// 4,700,000,000.
        /// </summary>
        private Int64 _cdMaxSize, _duplicateFilesSize;    
        private UltraID3 _id3;
        private Regex _isNumbered, _isFourNumbers, _isOneOrMoreNumbers;
        private Boolean _isDragDropToPlaylist;
        /// <summary>
        /// Every one of these lists is created empty in the constructor rather than left null, so
        /// callers can Add to or iterate them straight away.
        /// </summary>
        private List<Song> _sourceSongsToAdd, _sourceSongsToAddFinal,  _selectedSourceSongs, _selectedSourceSongsWithoutDuplicates, _duplicates, _dragDropToPlaylistFiles, _dragDropToPlaylistFilesWithoutDuplicates;
        private List<String> _selectedSourcePaths;        
        /// <summary>
        /// Unlike the lists, this array is not created in the constructor and stays null until
        /// assigned, so readers must check for null before indexing or iterating it.
        /// </summary>
        private Song[] _songsAlreadyInSourceListBox;

        public DataModel()
        {                
            // Matches names that begin with exactly three digits followed by a hyphen, e.g.
            // "012-Intro.mp3" matches, while "12-Intro.mp3" and "0123-Intro.mp3" do not, because
            // the fourth character must be the hyphen.
            _isNumbered = new Regex("^\\d{3}-");
            // Matches any text that starts with four digits, e.g. "2009 Live" or "12345"; no
            // separator is needed after them.
            _isFourNumbers = new Regex("^\\d{4}");
            // The star allows zero digits, so this pattern matches every string and Success is
            // always true; Match.Value holds the leading digit run, e.g. "07 Song" gives "07"
            // while "Song" gives no digits, so callers must test the value itself.
            _isOneOrMoreNumbers = new Regex("^[\\d]*");
            // A single instance is created here and shared through the ID3 property.
            _id3 = new UltraID3();
            // The source folder starts at the C drive root until a caller sets another.
            _currentSourceFolder =          "c:\\";            
            _projectList =                  new List<CDProject>();                  
            _currentProject =               null;
            _sourceSongsToAdd =             new List<Song>();
            _sourceSongsToAddFinal =        new List<Song>();
            _duplicates =                   new List<Song>();
            _dragDropToPlaylistFiles =      new List<Song>();
            _dragDropToPlaylistFilesWithoutDuplicates = new List<Song>();
            _selectedSourcePaths =          new List<string>();
            _selectedSourceSongs =          new List<Song>();
            _selectedSourceSongsWithoutDuplicates = new List<Song>();            
            _genreList =                    new Dictionary<Int32, String>();            
            // Must run after _genreList is created just above, because it calls Add on that
            // dictionary.
            LoadGenresDictionary();            
            // SettingsFolder has to be assigned before the three file paths below, since each is
            // built by appending a file name to it, e.g. an application data folder of <AppData>
            // gives <AppData>\MP3 LisTaGo\MP3LisTaGo.settings.
            SettingsFolder =                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\MP3 LisTaGo";
            // Personal resolves to the user's documents folder, so projects are kept apart from
            // the settings, projects list and error log files.
            ProjectsFolder =                Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MP3 LisTaGo\Projects";
            SettingsFile =                  SettingsFolder + @"\MP3LisTaGo.settings";
            ProjectsFile =                  SettingsFolder + @"\MP3LisTaGo.projects";
            ErrorLogFile =                  SettingsFolder + @"\MP3LisTaGo.errorlog";                                                         
        }      

        public Boolean CancelTransferClicked
        {
            get { return _cancelTransferClicked; }
            set { _cancelTransferClicked = value; }
        }    
        
        /// <summary>
        /// The setter replaces the whole table; after assigning null, indexing GenreList throws
        /// NullReferenceException.
        /// </summary>
        public Dictionary<Int32, String> GenreList
        {
            get { return _genreList; }
            set { _genreList = value; }
        }

        /// <summary>
        /// Changing SettingsFolder later does not update SettingsFile, ProjectsFile or
        /// ErrorLogFile; they keep the strings built in the constructor.
        /// </summary>
        public String SettingsFolder
        {
            get { return _settingsFolder; }
            set { _settingsFolder = value; }
        }

        public String ProjectsFolder
        {
            get { return _projectsFolder; }
            set { _projectsFolder = value; }
        }   
                
        public String ProjectsFile
        {
            get { return _projectsFile; }
            set { _projectsFile = value; }
        }             
                
        public String SettingsFile
        {
            get { return _settingsFile; }
            set { _settingsFile = value; }
        }          
          
        public String ErrorLogFile
        {
            get { return _errorLogFile; }
            set { _errorLogFile = value; }
        }           
                      
        /// <summary>
        /// Returns the live list, not a copy, so adding or removing through it changes the model's
        /// own project list.
        /// </summary>
        public List<CDProject> ProjectList
        {
            get { return _projectList; }
            set { _projectList = value; }
        }                      

        /// <summary>
        /// Null from construction until a caller assigns a project, so readers must handle null.
        /// </summary>
        public CDProject CurrentProject
        {
            get { return _currentProject; }
            set { _currentProject = value; }
        }   
                     
        public CDProject CurrentProjectForStartUp
        {
            get { return _currentProjectForStartUp; }
            set { _currentProjectForStartUp = value; }
        }                           
        
        /// <summary>
        /// Null until assigned; the constructor gives neither the playlist nor the destination
        /// folder a default.
        /// </summary>
        public String CurrentPlaylist
        {
            get { return _currentPlaylist; }
            set { _currentPlaylist = value; }
        }                 
        
        public String CurrentDestinationFolder
        {
            get { return _currentDestinationFolder; }
            set { _currentDestinationFolder = value; }
        }       
               
        public String CurrentSourceFolder
        {
            get { return _currentSourceFolder; }
            set { _currentSourceFolder = value; }
        }   
                    
        /// <summary>
        /// Starts at 0; nothing in this class sets a limit, so it holds 0 until a caller assigns
        /// one.
        /// </summary>
        public Int64 CDMaxSize
        {
            get { return _cdMaxSize; }
            set { _cdMaxSize = value; }
        }                                      

        public Int64 DuplicateFilesSize
        {
            get { return _duplicateFilesSize; }
            set { _duplicateFilesSize = value; }
        }
                                                                    
        /// <summary>
        /// Assigning a new instance swaps the tag object that every later caller of ID3 receives.
        /// </summary>
        public UltraID3 ID3
        {
            get { return _id3; }
            set { _id3 = value; }
        }                                                                                
                             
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
        /// False by default, since the constructor does not set it.
        /// </summary>
        public Boolean IsDragDropToPlaylist
        {
            get { return _isDragDropToPlaylist; }
            set { _isDragDropToPlaylist = value; }
        }              
                 
        public List<Song> SourceSongsToAdd
        {
            get { return _sourceSongsToAdd; }
            set { _sourceSongsToAdd = value; }
        }
        
        public List<Song> SourceSongsToAddFinal
        {
            get { return _sourceSongsToAddFinal; }
            set { _sourceSongsToAddFinal = value; }
        }

        public List<Song> SelectedSourceSongs
        {
            get { return _selectedSourceSongs; }
            set { _selectedSourceSongs = value; }
        }
        
        public List<Song> SelectedSourceSongsWithoutDuplicates
        {
            get { return _selectedSourceSongsWithoutDuplicates; }
            set { _selectedSourceSongsWithoutDuplicates = value; }
        }
        
        public Song[] SongsAlreadyInSourceListBox
        {
            get { return _songsAlreadyInSourceListBox; }
            set { _songsAlreadyInSourceListBox = value; }
        }           
                
        public List<Song> Duplicates
        {
            get { return _duplicates; }
            set { _duplicates = value; }
        }            
                                    
        public List<Song> DragDropToPlaylistFiles
        {
            get { return _dragDropToPlaylistFiles; }
            set { _dragDropToPlaylistFiles = value; }
        }              
        
        public List<Song> DragDropToPlaylistFilesWithoutDuplicates
        {
            get { return _dragDropToPlaylistFilesWithoutDuplicates; }
            set { _dragDropToPlaylistFilesWithoutDuplicates = value; }
        }

        public List<String> SelectedSourcePaths
        {
            get { return _selectedSourcePaths; }
            set { _selectedSourcePaths = value; }
        }                              
                                                        
        /// <summary>
        /// Meant to run once from the constructor; a second call would throw ArgumentException on
        /// its first Add, because Dictionary.Add rejects a key that is already present.
        /// </summary>
        private void LoadGenresDictionary()
        {
            // An ordered list of all ID3 genres
            // Format: Number | Genre Type

            _genreList.Add(148, @"");
            // Keys are genre numbers, not positions: entries are added by name, so the numbers
            // jump around, e.g. Blues is 0 yet comes after Bluegrass at 89.
            _genreList.Add(123, @"Acapella");

            _genreList.Add(34, @"Acid");
            _genreList.Add(74, @"Acid Jazz");
            _genreList.Add(73, @"Acid Punk");

            _genreList.Add(99, @"Acoustic");
            _genreList.Add(20, @"Alternative");

            _genreList.Add(40, @"Alternative Rock");

            _genreList.Add(26, @"Ambient");
            _genreList.Add(145, @"Anime");
            _genreList.Add(90, @"Avantgarde");
            _genreList.Add(116, @"Ballad");
            _genreList.Add(41, @"Bass");
            _genreList.Add(135, @"Beat");
            _genreList.Add(85, @"Bebob");
            _genreList.Add(96, @"Big Band");
            _genreList.Add(138, @"Black Metal");
            _genreList.Add(89, @"Bluegrass");
            _genreList.Add(0, @"Blues");
            _genreList.Add(107, @"Booty Bass");
            _genreList.Add(132, @"BritPop");
            _genreList.Add(65, @"Cabaret");
            _genreList.Add(88, @"Celtic");
            _genreList.Add(104, @"Chamber Music");
            _genreList.Add(102, @"Chanson");
            _genreList.Add(97, @"Chorus");

            _genreList.Add(136, @"Christian Gangsta Rap");
            _genreList.Add(61, @"Christian Rap");

            _genreList.Add(141, @"Christian Rock");

            // Lookups go by number, e.g. GenreList[1] returns "Classic Rock" and GenreList[2]
            // returns "Country".
            _genreList.Add(1, @"Classic Rock");
            _genreList.Add(32, @"Classical");
            // "Club - House" (128) is added before "Club" (112), so the adding order follows names
            // only loosely; Dictionary promises no enumeration order, so a display that needs
            // sorted names should sort them itself.
            _genreList.Add(128, @"Club - House");
            _genreList.Add(112, @"Club");
            _genreList.Add(57, @"Comedy");
            _genreList.Add(140, @"Contemporary Christian");
            _genreList.Add(2, @"Country");
            _genreList.Add(139, @"Crossover");
            _genreList.Add(58, @"Cult");
            _genreList.Add(3, @"Dance");
            _genreList.Add(125, @"Dance Hall");
            _genreList.Add(50, @"Darkwave");
            _genreList.Add(22, @"Death Metal");
            _genreList.Add(4, @"Disco");
            _genreList.Add(55, @"Dream");
            _genreList.Add(127, @"Drum & Bass");
            _genreList.Add(122, @"Drum Solo");
            _genreList.Add(120, @"Duet");
            _genreList.Add(98, @"Easy Listening");
            _genreList.Add(52, @"Electronic");
            _genreList.Add(48, @"Ethnic");
            _genreList.Add(54, @"Eurodance");
            _genreList.Add(124, @"Euro-House");
            _genreList.Add(25, @"Euro-Techno");
            _genreList.Add(84, @"Fast Fusion");
            _genreList.Add(80, @"Folk");
            _genreList.Add(115, @"Folklore");
            _genreList.Add(81, @"Folk-Rock");
            _genreList.Add(119, @"Freestyle");
            _genreList.Add(5, @"Funk");
            _genreList.Add(30, @"Fusion");
            _genreList.Add(36, @"Game");
            _genreList.Add(59, @"Gangsta");
            _genreList.Add(126, @"Goa");
            _genreList.Add(38, @"Gospel");
            _genreList.Add(49, @"Gothic");
            _genreList.Add(91, @"Gothic Rock");
            _genreList.Add(6, @"Grunge");
            _genreList.Add(79, @"Hard Rock");
            _genreList.Add(129, @"Hardcore");
                             
            // A new genre needs a number not used elsewhere in this method, or Add throws and the
            // DataModel constructor fails with it.
            _genreList.Add(137, @"Heavy Metal");
            _genreList.Add(7, @"Hip-Hop");
            _genreList.Add(35, @"House");
            _genreList.Add(100, @"Humour");
            _genreList.Add(131, @"Indie");
            _genreList.Add(19, @"Industrial");
            _genreList.Add(33, @"Instrumental");
            _genreList.Add(46, @"Instrumental Pop");
            _genreList.Add(47, @"Instrumental Rock");
            _genreList.Add(8, @"Jazz");
            _genreList.Add(29, @"Jazz+Funk");
            _genreList.Add(146, @"Jpop");
            _genreList.Add(63, @"Jungle");
            _genreList.Add(86, @"Latin");
            _genreList.Add(71, @"Lo-Fi");
            _genreList.Add(45, @"Meditative");
            _genreList.Add(142, @"Merengue");
            _genreList.Add(9, @"Metal");
            _genreList.Add(77, @"Musical");
            _genreList.Add(82, @"National Folk");
            _genreList.Add(64, @"Native US");
            _genreList.Add(133, @"Negerpunk");
            _genreList.Add(10, @"New Age");
            _genreList.Add(66, @"New Wave");
            _genreList.Add(39, @"Noise");
            _genreList.Add(11, @"Oldies");
            _genreList.Add(103, @"Opera");
            _genreList.Add(12, @"Other");
            _genreList.Add(75, @"Polka");
            _genreList.Add(134, @"Polsk Punk");
            _genreList.Add(13, @"Pop");
            _genreList.Add(62, @"Pop/Funk");
            _genreList.Add(53, @"Pop-Folk");
            _genreList.Add(109, @"Porn Groove");
            _genreList.Add(117, @"Power Ballad");
            _genreList.Add(23, @"Pranks");
            _genreList.Add(108, @"Primus");
            
            _genreList.Add(92, @"Progressive Rock");
            _genreList.Add(67, @"Psychadelic");
            _genreList.Add(93, @"Psychedelic Rock");
            _genreList.Add(43, @"Punk");
            _genreList.Add(121, @"Punk Rock");
            _genreList.Add(14, @"R&B");
            _genreList.Add(15, @"Rap");
            _genreList.Add(68, @"Rave");
            _genreList.Add(16, @"Reggae");
            _genreList.Add(76, @"Retro");
            _genreList.Add(87, @"Revival");
            _genreList.Add(118, @"Rhythmic Soul");
            _genreList.Add(78, @"Rock & Roll");
            // Rock is 17; indexing with a number that has no entry throws KeyNotFoundException, so
            // TryGetValue avoids the exception for genre numbers read from files.
            _genreList.Add(17, @"Rock");
            _genreList.Add(143, @"Salsa");
            _genreList.Add(114, @"Samba");
            _genreList.Add(110, @"Satire");
            _genreList.Add(69, @"Showtunes");
            _genreList.Add(21, @"Ska");
            _genreList.Add(111, @"Slow Jam");
            _genreList.Add(95, @"Slow Rock");
            _genreList.Add(105, @"Sonata");
            _genreList.Add(42, @"Soul");
            _genreList.Add(37, @"Sound Clip");
            _genreList.Add(24, @"Soundtrack");
            _genreList.Add(56, @"Southern Rock");
            _genreList.Add(44, @"Space");
            _genreList.Add(101, @"Speech");
            _genreList.Add(83, @"Swing");
            _genreList.Add(94, @"Symphonic Rock");
            _genreList.Add(106, @"Symphony");
            _genreList.Add(147, @"Synthpop");
            _genreList.Add(113, @"Tango");
            _genreList.Add(18, @"Techno");
            _genreList.Add(51, @"Techno-Industrial");
            _genreList.Add(130, @"Terror");
            
            _genreList.Add(144, @"Thrash Metal");
            _genreList.Add(60, @"Top 40");
            _genreList.Add(70, @"Trailer");
            _genreList.Add(31, @"Trance");
            _genreList.Add(72, @"Tribal");
            _genreList.Add(27, @"Trip-Hop");
            // Names are stored exactly as written, so an ordinal search by name must match case
            // and punctuation, e.g. "Hip-Hop" is not "HipHop".
            _genreList.Add(28, @"Vocal");                
        }                             
    }
}
