/*
 * Drives the file work behind a CD playlist project, where each subfolder of the project root is a
 * playlist whose songs carry a three-digit order prefix such as "007-". Songs picked from a list
 * or dropped onto the form are filtered for duplicates and checked against the disc size limit.
 * They are then copied into the current playlist folder under fresh numbers, get ID3 artist and
 * title taken from their names, and existing files are renumbered to make room at the top or
 * bottom. Other entry points write one .m3u per playlist folder at the root, build and open a
 * temporary .m3u, and gather source songs from dropped folders and files. The long-running methods
 * share state through DataModel, poll its cancel flag, and report to MainForm through delegates
 * run with Invoke. Cancellation and other failures surface as exceptions whose message text
 * selects the dialog shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MP3LisTaGo
{
    /// <summary>
    /// Holds the form and model it works on and a compiled number-prefix pattern. Every
    /// MethodInvoker field below is reassigned just before its Invoke call, so each one holds only
    /// the most recent callback of its kind.
    /// </summary>
    class Controller
    {
        #region EVENT DEFINITIONS

        private MainForm _mainForm;
        private DataModel _dataModel;

        /// <summary>
        /// Matches names that begin with exactly three digits and a hyphen, e.g. "007-Song.mp3" but
        /// not "07-Song.mp3" or "Song.mp3". IsValidDestinationMP3 uses it to tell numbered playlist
        /// files from anything else.
        /// </summary>
        private Regex _isNumbered;

        // Held here to make these thread safe
        private MethodInvoker showMessageBox;

        private MethodInvoker m3UCreationStarting;
        private MethodInvoker m3UCreationComplete;

        private MethodInvoker fileCopyStarting;
        private MethodInvoker fileCopyComplete;

        private MethodInvoker generateTempPlaylistStarting;
        private MethodInvoker generateTempPlaylistComplete;

        private MethodInvoker updateProgress;
        private MethodInvoker refreshDestinationListBox;
        private MethodInvoker disableAllInputControls;
        private MethodInvoker enableAllInputControls;
        private MethodInvoker updateSourceListBox;
        private MethodInvoker setDestinationListBoxTopIndex; 
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Only stores references; nothing touches the disk or the form until a work method is
        /// called.
        /// </summary>
        public Controller(MainForm mainForm, DataModel dataModel)
        {
            _mainForm = mainForm;
            _dataModel = dataModel;

            _isNumbered = new Regex("^\\d{3}-");
        }

        // Step 1 - Make *.m3u files for each directory in project on call (always the root directory).
        public void createM3UPlaylists(Object Invoke)
        {
            // The path and writer are declared outside the try so the catch can close the open
            // writer and delete the half-written playlist of the folder that failed.
            string _m3uFile = "";
            TextWriter _m3uWriter = null;

            try
            {
                List<string> dirlist = new List<string>();

                // Only the immediate subfolders of the project root are playlists. Each is first
                // stripped of files that are not numbered MP3s, and folders left empty are
                // skipped, so no empty .m3u is written.
                string[] dirs = Directory.GetDirectories(_dataModel.CurrentProject.RootFolder);
                foreach (string dir in dirs)
                {
                    DeleteNonMP3FilesInDirectory(dir);

                    if (Directory.GetFiles(dir).Count() > 0)
                    {
                        dirlist.Add(dir);
                    }
                }

                if (dirlist.Count == 0)
                {
                    // With no songs in any playlist the method shows a dialog and returns without
                    // raising the starting or complete events.
                    showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.M3UErrorNoSongs, _dataModel.CurrentProject.RootFolder), Resources.AppStrings.TitleM3UError); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(showMessageBox);
                }
                else
                {
                    // One MP3Header instance is reused for every file; its intLength is read only
                    // when ReadMP3Information returns true, so a file whose header cannot be read
                    // still gets an entry with length 0.
                    var _mp3Header = new MP3Header();
                    int dirCounter = 1;

                    m3UCreationStarting = () => { _mainForm.OnM3UCreationStarting(); };
                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(m3UCreationStarting);

                    foreach (var dir in dirlist)
                    {
                        // Cancellation is checked once per folder, between playlists. The thrown
                        // message is matched by its text in the catch below, so the two strings
                        // must stay identical.
                        if (_dataModel.CancelTransferClicked)
                            throw new Exception("M3U Creation Cancelled");

                        // The lambda captures dirCounter itself; Invoke waits for the form to run
                        // it, so the progress bar sees the current count, e.g. 2 of 5 while the
                        // second folder is written.
                        updateProgress = () => { _mainForm.UpdateProgressBar(dirlist.Count, 0, dirCounter, Resources.AppStrings.GeneratingM3U); };

                        if (_mainForm.InvokeRequired)
                            _mainForm.Invoke(updateProgress);

                        var _m3uDir = dir;
                        // The playlist sits beside its folder, e.g. root\Rock gives root\Rock.m3u,
                        // and is overwritten on each run because append is false.
                        _m3uFile = dir + ".m3u";

                        _m3uWriter = new StreamWriter(_m3uFile, false);
                        _m3uWriter.WriteLine("#EXTM3U");

                        List<string> _m3uFiles = new List<string>(Directory.GetFiles(dir));
                        // Sorting by name gives play order, since every remaining name starts with
                        // its zero-padded number.
                        _m3uFiles.Sort();

                        foreach (var file in _m3uFiles)
                        {
                            int _mp3Length = 0;

                            bool _hasMP3Properties = _mp3Header.ReadMP3Information(file);
                            if (_hasMP3Properties)
                                _mp3Length = _mp3Header.intLength;

                            String _file = "";

                            CPath.LopOffLastItem(file, ref _file);
                            // Cuts the four-character ".mp3" extension and then the four-character
                            // number prefix, e.g. "012-Artist - Title.mp3" gives "Artist - Title"
                            // as the display name; both cuts rely on the filtering done above.
                            var _fileBase = _file.Substring(0, _file.Length - 4);
                            var _trimmedName = _fileBase.Substring(4, _fileBase.Length - 4);

                            _m3uWriter.WriteLine("#EXTINF:" + _mp3Length.ToString() + "," + _trimmedName);

                            string _root = "";
                            // _root receives the folder's own name, so each entry is relative to
                            // the root where the .m3u lives, e.g. "Rock\012-Artist - Title.mp3".
                            CPath.LopOffLastItem(_m3uDir, ref _root);   // Only required for root dir here!

                            _m3uWriter.WriteLine(_root + "\\" + _file);
                        }

                        // Closed per folder before the next writer is opened. If a later
                        // cancellation reaches the catch, this already closed writer is closed
                        // again, which StreamWriter allows.
                        _m3uWriter.Close();

                        dirCounter++;
                    }

                    m3UCreationComplete = () => { _mainForm.OnM3UCreationComplete(true); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(m3UCreationComplete);

                    showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.M3UCreatedAtRootMessage, _dataModel.CurrentProject.RootFolder), Resources.AppStrings.TitleM3UsCreated); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(showMessageBox);
                }
            }
            catch (Exception e)
            {
                // The cancel path keeps every .m3u already written. Any other failure deletes only
                // the file being written at that moment. Both paths end by reporting completion as
                // false.
                ErrorLogging.WriteToLog(e);

                if (_m3uWriter != null)
                    _m3uWriter.Close();

                if (string.Compare(e.Message,"M3U Creation Cancelled")==0)
                {
                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.M3UErrorUserCancelled, Resources.AppStrings.TitleM3UErrorUserCancelled); };
                }
                else
                {
                    try
                    {
                        // The delete has its own try so that a locked file cannot prevent the
                        // error dialog and completion event that follow.
                        if (System.IO.File.Exists(_m3uFile))
                            System.IO.File.Delete(_m3uFile);
                    }
                    catch (Exception m3uException)
                    {
                        ErrorLogging.WriteToLog(m3uException);
                    }

                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.M3UErrorProblemCreating, Resources.AppStrings.TitleM3UError); };
                }

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);

                m3UCreationComplete = () => { _mainForm.OnM3UCreationComplete(false); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(m3UCreationComplete);
            }
        }

        // Called from createM3UPlaylists() and UpdatePlaylist()
        public void DeleteNonMP3FilesInDirectory(string dir)
        {
            // A missing folder is ignored. Each direct file that is not a numbered .mp3 is
            // deleted, and a file that cannot be deleted is logged and left in place. Subfolders
            // are not touched, and renumbering and M3U naming depend on the "NNN-" names that
            // remain.
            if(Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);
                foreach(string file in files)
                {
                    if(!IsValidDestinationMP3(file))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch(Exception ex)
                        {
                            ErrorLogging.WriteToLog(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the name starts with three digits and a hyphen and has the extension .mp3
        /// in any case, e.g. "003-Song.MP3" passes while "Song.mp3" and "003-Song.wav" fail.
        /// </summary>
        private bool IsValidDestinationMP3(string filePath)
        {
            String _fileName = "";

            CPath.LopOffLastItem(filePath, ref _fileName);
            string _ext = Path.GetExtension(_fileName);

            if (!_isNumbered.IsMatch(_fileName) || string.Compare(_ext.ToLower(), ".mp3") != 0)
                return false;
            else
                return true;
        }

        // Step 2 - Update the CD's playlist and copy selected music to the tree of the requested CD playlist (destination).
        public void UpdatePlaylist(Object selectedSongs)
        {
            // The argument is cast to List<Song>. The drag-drop path passes
            // DragDropToPlaylistFiles here, so in that case SelectedSourceSongs becomes that same
            // list.
            _dataModel.SelectedSourceSongs = (List<Song>)selectedSongs;

            FilterOutDuplicatesInSelection();

            // _param picks which deduplicated list every later step uses: the drag-drop list when
            // IsDragDropToPlaylist is set, otherwise the selection list.
            bool _param = _dataModel.IsDragDropToPlaylist;
            if (_param)
                FilterOutDuplicatesInDragDropFiles();
            else
                FilterOutDuplicatesInSelection();

            bool _hasErrors = false;

            // The checks run in order and stop at the first failure, each with its own dialog: no
            // project, no playlist folder, the root chosen as playlist, no playlist name, a
            // missing folder and, for a selection only, nothing selected.
            if (_dataModel.CurrentProject == null)
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorNoProjectSelected, Resources.AppStrings.TitleProjectError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if (string.IsNullOrEmpty(_dataModel.CurrentDestinationFolder))
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorMustCreatePlaylist, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if (_dataModel.CurrentDestinationFolder == _dataModel.CurrentProject.RootFolder)
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorMustCreatePlaylist, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if (string.IsNullOrEmpty(_dataModel.CurrentPlaylist))
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorMustCreatePlaylist, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if(!Directory.Exists(_dataModel.CurrentDestinationFolder))
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorPlaylistFolderNotFound, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if(!_param && _dataModel.SelectedSourceSongsWithoutDuplicates.Count == 0)
            {
                _hasErrors = true;
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorNoSongsSelected, Resources.AppStrings.TitleSelectionError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else if(!_hasErrors)
            {
                // HasDuplicates must run before the size check, because it refills Duplicates and
                // DuplicateFilesSize, which the sum below and the renaming and copying steps all
                // read.
                bool hasDuplicates = HasDuplicates(_param);

                long selectedFilesSize = GetSelectedFilesSize(_param);
                long currentCDSize = GetCurrentCDSize(_dataModel.CurrentProject.RootFolder, 0);
                // All sizes are whole millions of bytes. Example: 120 selected, 20 of it already
                // present and 600 on disc gives 700, which passes a 700 limit; a total of 701
                // would fail and report a difference of 1.
                if (((selectedFilesSize - _dataModel.DuplicateFilesSize) + currentCDSize) > _dataModel.CDMaxSize)
                {
                    _hasErrors = true;

                    var diff = ((selectedFilesSize - _dataModel.DuplicateFilesSize) + currentCDSize) - _dataModel.CDMaxSize;
                    showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.ErrorDiscLimitExceeded, diff.ToString()), Resources.AppStrings.TitleDiscLimitExceeded); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(showMessageBox);
                }
            }
            if(!_hasErrors)
            {
                // Every file in the playlist folder must open for writing before anything is
                // renamed; if one does not, nothing is changed.
                if (AreCurrentPlaylistSongsInUse())
                {
                    _hasErrors = true;
                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorDestinationPlaylistFilesInUse, Resources.AppStrings.TitlePlaylistFilesInUse); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(showMessageBox);
                }
                else
                {
                    disableAllInputControls = () => { _mainForm.DisableAllInputControls(); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(disableAllInputControls);

                    // Rename existing CD files
                    if (_mainForm.radioButtonAddSongsToTop.Checked)
                        RenameExistingFilesInCDFolder(false, _param);
                    else
                        RenameExistingFilesInCDFolder(true, _param);

                    // Copy the selected new files to destination
                    if (_mainForm.radioButtonAddSongsToTop.Checked)
                        CopySelectedFilesToCDFolder(true, _param);
                    else
                        CopySelectedFilesToCDFolder(false, _param);


                    // Refresh and re-enable run even after a failed copy, because the renaming and
                    // copying methods catch and report their own errors.
                    refreshDestinationListBox = () => { _mainForm.RefreshDestinationListBox(true); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(refreshDestinationListBox);

                    setDestinationListBoxTopIndex = () => { _mainForm.SetDestinationListBoxTopIndex(true); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(setDestinationListBoxTopIndex);

                    enableAllInputControls = () => { _mainForm.EnableAllInputControls(); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(enableAllInputControls);
                }
            }
        }

        /// <summary>
        /// Rebuilds SelectedSourceSongsWithoutDuplicates, keeping the first song of each FileName
        /// compared without regard to case, so two songs with equal FileName values count once.
        /// </summary>
        private void FilterOutDuplicatesInSelection()
        {
            _dataModel.SelectedSourceSongsWithoutDuplicates.Clear();

            foreach (Song song in _dataModel.SelectedSourceSongs)
            {
                bool found = false;

                foreach (Song song2 in _dataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    if (string.Compare(song.FileName, song2.FileName, true) == 0)
                    {
                        found = true;
                    }
                }

                if (!found)
                    _dataModel.SelectedSourceSongsWithoutDuplicates.Add(song);
            }
        }

        /// <summary>
        /// Same first-one-wins, case-insensitive rule as FilterOutDuplicatesInSelection, applied to
        /// the drag-drop list.
        /// </summary>
        private void FilterOutDuplicatesInDragDropFiles()
        {
            _dataModel.DragDropToPlaylistFilesWithoutDuplicates.Clear();

            foreach (Song song in _dataModel.DragDropToPlaylistFiles)
            {
                bool found = false;

                foreach (Song song2 in _dataModel.DragDropToPlaylistFilesWithoutDuplicates)
                {
                    if (string.Compare(song.FileName, song2.FileName, true) == 0)
                    {
                        found = true;
                    }
                }

                if (!found)
                    _dataModel.DragDropToPlaylistFilesWithoutDuplicates.Add(song);
            }
        }

        /// <summary>
        /// A song counts as a duplicate when a destination file matching _dataModel.IsNumbered has
        /// the same name after its first four characters, ignoring case, e.g. "Tune.mp3" matches
        /// "004-Tune.mp3".
        /// </summary>
        private bool HasDuplicates(bool isDragDrop)
        {
            _dataModel.Duplicates.Clear();
            _dataModel.DuplicateFilesSize = 0;

            bool isFound = false;

            // Load up the list we want to check
            List<Song> tempList = new List<Song>();
            // The drag-drop branch uses the model's list itself rather than a copy; the loops
            // below only read it.
            if (isDragDrop)
            {
                tempList = _dataModel.DragDropToPlaylistFilesWithoutDuplicates;
            }
            else
            {
                foreach (Song song in _dataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    tempList.Add(song);
                }
            }

            // check for duplicates for one loop through
            string[] _collist = Directory.GetFiles(_dataModel.CurrentDestinationFolder);
            foreach (Song song in tempList)
            {
                foreach (string destinationFile in _collist)
                {
                    if (_dataModel.IsNumbered.IsMatch(Path.GetFileName(destinationFile)) && string.Compare(Path.GetFileName(destinationFile).Substring(4), song.FileName, true) == 0)
                    {
                        _dataModel.Duplicates.Add(song);
                        isFound = true;
                    }
                }
            }

            if (isFound)
            {
                foreach (Song dupeSong in _dataModel.Duplicates)
                {
                    FileInfo fi = new FileInfo(dupeSong.FullPath);
                    // Each duplicate adds its own size, truncated to whole millions of bytes per
                    // file, e.g. 4,900,000 bytes adds 4.
                    _dataModel.DuplicateFilesSize += fi.Length / 1000000;
                }
            }

            return isFound;
        }

        /// <summary>
        /// Sums the raw bytes of the deduplicated songs and divides once at the end, e.g. three
        /// files of 3,400,000 bytes give 10,200,000 bytes and then 10.
        /// </summary>
        private long GetSelectedFilesSize(bool isDragDrop)
        {
            long _totalSize = 0;

            if (isDragDrop)
            {
                foreach (Song song in _dataModel.DragDropToPlaylistFilesWithoutDuplicates)
                {
                    FileInfo fi = new FileInfo(song.FullPath);
                    _totalSize += fi.Length;
                }
            }
            else
            {
                foreach (Song song in _dataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    FileInfo fi = new FileInfo(song.FullPath);
                    _totalSize += fi.Length;
                }
            }

            return _totalSize / 1000000;
        }

        /// <summary>
        /// Counts files at any depth inside the subfolders of destination, but not files lying
        /// directly in it, such as the root .m3u files. size is a starting byte count added before
        /// the division, e.g. 650,400,000 bytes give 650. A missing folder returns 0.
        /// </summary>
        public long GetCurrentCDSize(string destination, long size)
        {
            if (Directory.Exists(destination))
            {
                foreach (string dir in Directory.GetDirectories(destination))
                {
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        FileInfo fi = new FileInfo(file);
                        size += fi.Length;
                    }
                }
            }
            else
                return 0;

            return size / 1000000;
        }

        /// <summary>
        /// Opening each file for writing and closing it at once tests whether another program holds
        /// it. Any failure, including one from a read-only file, is logged and counts as in use,
        /// and the scan stops at the first such file.
        /// </summary>
        public bool AreCurrentPlaylistSongsInUse()
        {
            string[] _collist = Directory.GetFiles(_dataModel.CurrentDestinationFolder);
            foreach (string file in _collist)
            {
                try
                {
                    FileStream fileStream = File.OpenWrite(file);
                    fileStream.Close();
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);
                    return true;
                }
            }

            return false;
        }

        // if startAtOne == true, then rename all existing files to start at file 1
        // if startAtOne == false, then rename all existing files starting at next avaliable value
        private void RenameExistingFilesInCDFolder(bool startAtOne, bool isDragDrop)
        {
            int currentFileCount;

            if (startAtOne)
            {
                currentFileCount = 1;
            }
            else if (_dataModel.Duplicates.Count > 0)
            {
                if (isDragDrop)
                {
                    currentFileCount = _dataModel.DragDropToPlaylistFilesWithoutDuplicates.Count - _dataModel.Duplicates.Count + 1;
                }
                else
                {
                    currentFileCount = _dataModel.SelectedSourceSongsWithoutDuplicates.Count - _dataModel.Duplicates.Count + 1;
                }
            }
            else if (isDragDrop)
            {
                currentFileCount = _dataModel.DragDropToPlaylistFilesWithoutDuplicates.Count + 1;
            }
            else
            {
                currentFileCount = _dataModel.SelectedSourceSongsWithoutDuplicates.Count + 1;
            }

            try
            {
                // Removes anything without the number prefix first, so that Substring(4) below
                // strips the "NNN-" part of each name.
                DeleteNonMP3FilesInDirectory(_dataModel.CurrentDestinationFolder);

                List<string> collist = new List<string>(Directory.GetFiles(_dataModel.CurrentDestinationFolder));
                if (collist.Count > 0)
                {
                    // Sorting keeps the existing order, so files move up in step, e.g. 001, 002
                    // and 003 with a start of 4 become 004, 005 and 006.
                    collist.Sort();

                    // 1. move files into some other name space
                    foreach (string file in collist)
                    {
                        CheckFileAttributes(file);

                        string _fileName = "";

                        CPath.LopOffLastItem(file, ref _fileName);

                        string _newFileName = "";
                        var _fileThatsLeft = _fileName.Substring(4, _fileName.Length - 4);

                        // Pads the count to three digits: 7 gives "007-", 42 gives "042-", and 100
                        // or more is used as it is.
                        if (currentFileCount.ToString().Length == 1)
                        {
                            _newFileName = "00" + currentFileCount.ToString() + "-" + _fileThatsLeft;
                        }
                        else if (currentFileCount.ToString().Length == 2)
                        {
                            _newFileName = "0" + currentFileCount.ToString() + "-" + _fileThatsLeft;
                        }
                        else
                        {
                            _newFileName = currentFileCount.ToString() + "-" + _fileThatsLeft;
                        }

                        // A failure on any file ends the loop. Files already moved keep their new
                        // numbers, and the dialog names the playlist.
                        File.Move(file, _dataModel.CurrentDestinationFolder + "\\" + _newFileName);

                        currentFileCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.WriteToLog(ex);

                showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.ErrorRenamingDestinationFiles, _dataModel.CurrentPlaylist), Resources.AppStrings.TitleErrorRenamingFiles); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
        }

        /// <summary>
        /// Copies each deduplicated song that is not in Duplicates into the playlist folder under
        /// the next free number, then resets the copy's attributes and fills in missing ID3 tags.
        /// With startAtOne true numbering starts at 1; with false it continues after the files
        /// already in the folder.
        /// </summary>
        private void CopySelectedFilesToCDFolder(bool startAtOne, bool isDragDrop)
        {
            int theSelectedFileCount = 0;
            string currentFile = "";

            List<Song> selected = new List<Song>();
            if (isDragDrop)
            {
                theSelectedFileCount = _dataModel.DragDropToPlaylistFilesWithoutDuplicates.Count;
                selected = _dataModel.DragDropToPlaylistFilesWithoutDuplicates;
            }
            else
            {
                theSelectedFileCount = _dataModel.SelectedSourceSongsWithoutDuplicates.Count;
                foreach (Song song in _dataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    selected.Add(song);
                }
            }

            int copyCount = 1;

            int currentFileCount;

            if (startAtOne)
            {
                currentFileCount = 1;
            }
            else
            {

                var collist = Directory.GetFiles(_dataModel.CurrentDestinationFolder);
                // Counting files gives the next number because the renaming step has just made the
                // existing files a gap-free run from 1, e.g. 6 files give 007 for the first copy.
                currentFileCount = collist.Count() + 1;
            }

            try
            {
                // When every selected song is already present nothing is copied, and neither the
                // starting nor the complete event fires.
                if (theSelectedFileCount > _dataModel.Duplicates.Count)
                {
                    fileCopyStarting = () => { _mainForm.OnFileCopyStarting(); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(fileCopyStarting);

                    string copyText = "";

                    foreach (Song song in selected)
                    {
                        if (_dataModel.CancelTransferClicked)
                            throw new Exception("Transfer Cancelled");

                        bool hasDupes = false;

                        // Songs found in Duplicates are skipped without using up a number, so the
                        // numbering stays contiguous.
                        if(_dataModel.Duplicates.Count > 0)
                        {
                            foreach (Song song2 in _dataModel.Duplicates)
                            {
                                if (string.Compare(song2.FileName, song.FileName, true) == 0)
                                {
                                    hasDupes = true;
                                }
                            }
                        }

                        if (!hasDupes)
                        {
                            currentFile = song.FileName;

                            string newFileName = "";

                            if (currentFileCount.ToString().Length == 1)
                            {
                                newFileName = "00" + currentFileCount.ToString() + "-" + song.FileName;
                            }
                            else if (currentFileCount.ToString().Length == 2)
                            {
                                newFileName = "0" + currentFileCount.ToString() + "-" + song.FileName;
                            }
                            else
                            {
                                newFileName = currentFileCount.ToString() + "-" + song.FileName;
                            }

                            // The progress text and bar count only songs being copied, e.g. 2 of 3
                            // for the second new song when 5 were selected and 2 were duplicates.
                            copyText = string.Format(string.Format(Resources.AppStrings.CopyingSongs, copyCount.ToString(), (theSelectedFileCount - _dataModel.Duplicates.Count).ToString()), copyCount.ToString(), (theSelectedFileCount - _dataModel.Duplicates.Count).ToString());
                            updateProgress = () => { _mainForm.UpdateProgressBar(theSelectedFileCount - _dataModel.Duplicates.Count, 0, copyCount, copyText); };


                            if (_mainForm.InvokeRequired)
                                _mainForm.Invoke(updateProgress);

                            // File.Copy without overwrite throws if the target name already
                            // exists, and that ends in the catch below.
                            File.Copy(song.FullPath, _dataModel.CurrentDestinationFolder + "\\" + newFileName);

                            CheckFileAttributes(_dataModel.CurrentDestinationFolder + "\\" + newFileName);

                            WriteFileID3Data(_dataModel.CurrentDestinationFolder + "\\" + newFileName);

                            currentFileCount++;
                            copyCount++;
                        }
                    }

                    fileCopyComplete = () => { _mainForm.OnFileCopyComplete(true); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(fileCopyComplete);
                }
            }
            catch (Exception ex)
            {
                // Whatever was copied stays. Duplicates is cleared and every file in the folder is
                // renumbered from 1, closing the gap that songs never copied would leave at the
                // top or bottom.
                ErrorLogging.WriteToLog(ex);

                // renumber the remaining CD files from the start
                _dataModel.Duplicates.Clear();
                RenameExistingFilesInCDFolder(true, false);

                refreshDestinationListBox = () => { _mainForm.RefreshDestinationListBox(true); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(refreshDestinationListBox);

                // currentFile holds the name of the last song whose copy began, so the dialog can
                // name it. It is empty if the failure came before any copy.
                if(string.Compare(ex.Message, "Transfer Cancelled")== 0)
                    showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.ErrorUserCancelledTransfer, currentFile), Resources.AppStrings.TitleErrorUserCancelledTransfer); };
                else
                    showMessageBox = () => { _mainForm.OnShowMessageBox(string.Format(Resources.AppStrings.ErrorCopyingFilesToDestination, _dataModel.CurrentPlaylist, currentFile), Resources.AppStrings.TitleErrorCopyingFiles); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);

                fileCopyComplete = () => { _mainForm.OnFileCopyComplete(false); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(fileCopyComplete);
            }
        }

        private void CheckFileAttributes(string _file)
        {
            if (File.Exists(_file))
            {
                // Any attribute set other than Normal alone, such as ReadOnly or Archive, is
                // replaced by Normal, so the tag write and later in-use checks do not fail on a
                // read-only copy.
                if (File.GetAttributes(_file) != FileAttributes.Normal)
                    File.SetAttributes(_file, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Takes artist and title from a name of the form "NNN-Artist - Title.mp3" and writes them
        /// to the ID3v1 and ID3v2.3 tags. A name without " - " is left untouched.
        /// </summary>
        private void WriteFileID3Data(string _file)
        {
            bool _flag = false;

            string _fileName = "";

            CPath.LopOffLastItem(_file, ref _fileName);
            int j = _fileName.IndexOf(" - ");

            string _theArtist = "";
            string _theTitle = "";
            string _theArtistStr30 = "";
            string _theTitleStr30 = "";

            if (j != -1)
            {
                _flag = true;
                // For "005-Artist - Title.mp3" (22 characters) " - " is at 10, so the artist is
                // Substring(4, 6) = "Artist" and the title is Substring(13, 22 - 10 - 7) =
                // "Title"; the 7 covers the three-character separator and the four-character
                // extension.
                _theArtist = _fileName.Substring(4, j-4);
                _theTitle = _fileName.Substring(j + 3, _fileName.Length - j - 7);

                // The ID3v1 artist and title fields hold 30 characters, so longer values get a cut
                // copy for that tag while the v2.3 tag keeps the full text.
                if (_theArtist.Length > 30)
                    _theArtistStr30 = _theArtist.Substring(0, 30);

                if (_theTitle.Length > 30)
                    _theTitleStr30 = _theTitle.Substring(0, 30);
            }

            if (_flag)
            {
                try
                {
                    // read in the current id3 data
                    _dataModel.ID3.Read(_file);

                    // Writing happens only when at least one of the four fields is empty. In that
                    // case all four are overwritten from the file name, including any that already
                    // had text.
                    if (string.IsNullOrEmpty(_dataModel.ID3.ID3v1Tag.Artist)
                        || string.IsNullOrEmpty(_dataModel.ID3.ID3v23Tag.Artist)
                        || string.IsNullOrEmpty(_dataModel.ID3.ID3v1Tag.Title)
                        || string.IsNullOrEmpty(_dataModel.ID3.ID3v23Tag.Title))
                    {
                        _dataModel.ID3.ID3v1Tag.WriteFlag = true;
                        _dataModel.ID3.ID3v23Tag.WriteFlag = true;

                        if (_theArtist.Length > 30)
                            _dataModel.ID3.ID3v1Tag.Artist = _theArtistStr30;
                        else
                            _dataModel.ID3.ID3v1Tag.Artist = _theArtist;

                        _dataModel.ID3.ID3v23Tag.Artist = _theArtist;

                        if (_theTitle.Length > 30)
                            _dataModel.ID3.ID3v1Tag.Title = _theTitleStr30;
                        else
                            _dataModel.ID3.ID3v1Tag.Title = _theTitle;

                        _dataModel.ID3.ID3v23Tag.Title = _theTitle;

                        // write out the current id3 data
                        _dataModel.ID3.Write();
                    }
                }
                catch (Exception ex)
                {
                    // A tag failure is logged with the file path and does not stop the copy loop;
                    // the copied file stays.
                    ErrorLogging.WriteToLog(ex, "ID3 error for: " + _file);
                }
            }
        }

        /// <summary>
        /// Writes the current playlist's songs to Temp.m3u in the settings folder and hands that
        /// file to the shell, which opens it with the program registered for .m3u files.
        /// </summary>
        public void PlayPlaylist()
        {
            // Playing also deletes non-numbered files from the playlist folder. A folder left
            // empty shows a dialog and returns before any event fires.
            DeleteNonMP3FilesInDirectory(_dataModel.CurrentDestinationFolder);

            if (Directory.GetFiles(_dataModel.CurrentDestinationFolder).Count() == 0)
            {
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorPlaylistEmptyNoPlay, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);

                return;
            }

            generateTempPlaylistStarting = () => { _mainForm.OnGenerateTempPlaylistStarting(); };

            if (_mainForm.InvokeRequired)
                _mainForm.Invoke(generateTempPlaylistStarting);

            var _mp3Header = new MP3Header();
            string _sourcePlaylist = _dataModel.CurrentDestinationFolder;
            string _tempPlaylist = _dataModel.SettingsFolder + "\\Temp.m3u";
            // _failed stops Process.Start from running after any error or cancellation while the
            // file was being built.
            bool _failed = false;
            TextWriter _fileWriter = null;

            try
            {
                _fileWriter = new StreamWriter(_tempPlaylist, false);
                _fileWriter.WriteLine("#EXTM3U");

                List<string> _playlistFiles = new List<string>(Directory.GetFiles(_sourcePlaylist));

                _playlistFiles.Sort();

                int fileCounter = 1;

                foreach (string file in _playlistFiles)
                {
                    if (_dataModel.CancelTransferClicked)
                        throw new Exception("Temp Playlist Creation Cancelled");

                    updateProgress = () => { _mainForm.UpdateProgressBar(_playlistFiles.Count, 0, fileCounter, Resources.AppStrings.GeneratingTempPlaylist); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(updateProgress);

                    int mp3Length = 0;

                    bool hasMP3Properties = _mp3Header.ReadMP3Information(file);
                    if (hasMP3Properties)
                        mp3Length = _mp3Header.intLength;

                    String _fileName = "";

                    CPath.LopOffLastItem(file, ref _fileName);
                    // Same trimming as the root playlists: the extension and then the
                    // four-character number prefix are cut for the display name.
                    var fileBase = _fileName.Substring(0, _fileName.Length - 4);
                    var name = fileBase.Substring(4, fileBase.Length - 4);

                    _fileWriter.WriteLine("#EXTINF:" + mp3Length.ToString() + "," + name);
                    // Unlike the root .m3u, entries here are full paths, because the temp file
                    // lives outside the project.
                    _fileWriter.WriteLine(file);

                    fileCounter++;
                }

                _fileWriter.Close();

                generateTempPlaylistComplete = () => { _mainForm.OnGenerateTempPlaylistComplete(true); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(generateTempPlaylistComplete);
            }
            catch (Exception ex)
            {
                ErrorLogging.WriteToLog(ex);

                if (_fileWriter != null)
                    _fileWriter.Close();

                // The cancel message is matched by text, as in createM3UPlaylists; any other
                // failure shows the generic temp-file error.
                if(string.Compare(ex.Message, "Temp Playlist Creation Cancelled")== 0)
                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.GeneratingTempPlaylistCancelled, Resources.AppStrings.TitleGeneratingTempPlaylistCancelled); };
                else
                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorCreatingTempM3UFile, Resources.AppStrings.TitlePlaylistError); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);

                generateTempPlaylistComplete = () => { _mainForm.OnGenerateTempPlaylistComplete(false); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(generateTempPlaylistComplete);

                _failed = true;
            }

            if (!_failed)
            {
                try
                {
                    // Launch errors are reported separately, after the build has already been
                    // reported as complete.
                    System.Diagnostics.Process.Start(_tempPlaylist);
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);

                    showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorUnableToLaunchDefaultMP3Player, Resources.AppStrings.TitleUnableToLaunchDefaultMP3Player); };

                    if (_mainForm.InvokeRequired)
                        _mainForm.Invoke(showMessageBox);
                }
            }
        }

        /// <summary>
        /// Collects MP3s from folders, searched recursively, and from single files named in a
        /// BuildSourceFileListArgs. Paths under the projects folder and names matching
        /// _dataModel.IsNumbered are skipped. The result lands in SourceSongsToAddFinal for the
        /// form to read when UpdateSourceListBox runs.
        /// </summary>
        public void BuildSourceFileList(Object args)
        {
            _dataModel.SourceSongsToAdd.Clear();
            _dataModel.SourceSongsToAddFinal.Clear();

            BuildSourceFileListArgs theArgs = (BuildSourceFileListArgs)args;

            if (theArgs._folders != null)
            {
                foreach (string dir in theArgs._folders)
                {
                    // Folder paths are compared in lower case as folders, so a folder inside the
                    // projects folder is skipped whole; single files are screened by
                    // IsValidSourceMP3 instead.
                    if (!CPath.GetPathAsFolder(dir).ToLower().StartsWith(CPath.GetPathAsFolder(_dataModel.ProjectsFolder).ToLower()))
                    {
                        GetSourceFiles(dir);
                    }
                }
            }

            if (theArgs._files != null)
            {
                foreach (string file in theArgs._files)
                {
                    if (IsValidSourceMP3(file))
                    {
                        Song song = new Song(file);
                        _dataModel.SourceSongsToAdd.Add(song);
                    }
                }
            }

            // Filter out non-unique songs for drag drop files
            if (_dataModel.SourceSongsToAdd.Count > 0)
            {
                foreach (Song song in _dataModel.SourceSongsToAdd)
                {
                    bool isFound = false;

                    // This filter is only applied in a drag drop situation
                    if (theArgs._isDragDrop)
                    {
                        if (theArgs._songsAlreadyInListBox.Count() > 0)
                        {
                            foreach (Song song2 in theArgs._songsAlreadyInListBox)
                            {
                                // Only songs already in the list box are dropped, compared by
                                // upper-cased FileName. Repeats among the songs being added are
                                // all kept.
                                if (string.Compare(song.FileName.ToUpper(), song2.FileName.ToUpper()) == 0)
                                {
                                    isFound = true;
                                }
                            }
                        }
                    }

                    if (!isFound)
                    {
                        _dataModel.SourceSongsToAddFinal.Add(song);
                    }
                }
            }

            // The form is told to refresh even when nothing was found.
            updateSourceListBox = () => { _mainForm.UpdateSourceListBox(); };

            if (_mainForm.InvokeRequired)
                _mainForm.Invoke(updateSourceListBox);
        }

        /// <summary>
        /// Recurses into every subfolder with no depth limit and adds each file that passes
        /// IsValidSourceMP3, in the order the file system returns entries.
        /// </summary>
        private void GetSourceFiles(string directory)
        {
            string[] files = Directory.GetFileSystemEntries(directory);
            foreach (string file in files)
            {
                if (Directory.Exists(file))
                    GetSourceFiles(file);
                else if (IsValidSourceMP3(file))
                {
                    Song song = new Song(file);
                    _dataModel.SourceSongsToAdd.Add(song);
                }
            }
        }

        /// <summary>
        /// The reverse of the destination rule: a source must have the extension .mp3 in any case,
        /// must not match _dataModel.IsNumbered and must not lie under the projects folder. For
        /// example, "Tune.mp3" outside the projects folder passes, while "Tune.wav" fails.
        /// </summary>
        public bool IsValidSourceMP3(string filePath)
        {
            String _fileName = "";

            CPath.LopOffLastItem(filePath, ref _fileName);
            string _ext = Path.GetExtension(_fileName);

            if (_dataModel.IsNumbered.IsMatch(_fileName) || string.Compare(_ext.ToLower(), ".mp3") != 0 || CPath.GetPathAsFolder(filePath).ToLower().StartsWith(CPath.GetPathAsFolder(_dataModel.ProjectsFolder).ToLower()))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Turns the dropped paths into songs and passes them straight to UpdatePlaylist on the
        /// same thread, so the whole drop runs as one operation. UpdatePlaylist picks its drag-drop
        /// lists by IsDragDropToPlaylist, which this method does not set.
        /// </summary>
        public void StartDragDropToPlaylist(Object allDragDropData)
        {
            _dataModel.DragDropToPlaylistFiles.Clear();

            string[] _dDData = (string[])allDragDropData;

            // Parse the returned drag drop structure into either files or dirs
            List<string> _dirs = new List<string>();
            List<string> _files = new List<string>();

            foreach (var dd in _dDData)
            {
                // Existing folders are tested by their own path and files by the path that
                // precedes them, so anything inside the projects folder is skipped either way.
                if (Directory.Exists(dd))
                {
                    if (!CPath.GetPathAsFolder(dd).ToLower().StartsWith(CPath.GetPathAsFolder(_dataModel.ProjectsFolder).ToLower()))
                    {
                        _dirs.Add(dd);
                    }
                }
                else
                {
                    String _pathOnly = CPath.LopOffLastItem(dd);

                    if (!CPath.GetPathAsFolder(_pathOnly).ToLower().StartsWith(CPath.GetPathAsFolder(_dataModel.ProjectsFolder).ToLower()))
                    {
                        _files.Add(dd);
                    }
                }
            }

            // Build the destination item list for destinationList
            // 1A) build from files
            if (_files.Count > 0)
            {
                foreach (string file in _files)
                {
                    if (IsValidSourceMP3(file))
                    {
                        Song song = new Song(file);
                        _dataModel.DragDropToPlaylistFiles.Add(song);
                    }
                }
            }

            // 1B) build from directories (and their files)
            if (_dirs.Count > 0)
            {
                foreach (string dir in _dirs)
                {
                    BuildDragDropToDestinationList(dir);
                }
            }

            // 2) update the playlist
            if (_dataModel.DragDropToPlaylistFiles.Count == 0)
            {
                // An empty result, such as a drop of only non-MP3 files, shows a dialog and skips
                // UpdatePlaylist.
                showMessageBox = () => { _mainForm.OnShowMessageBox(Resources.AppStrings.ErrorNoMP3Selected, Resources.AppStrings.TitleErrorCopyingFiles); };

                if (_mainForm.InvokeRequired)
                    _mainForm.Invoke(showMessageBox);
            }
            else
            {
                UpdatePlaylist(_dataModel.DragDropToPlaylistFiles);
            }
        }
        
        // Called from StartDragDropToPlaylist()
        private void BuildDragDropToDestinationList(string directory)
        {
            // Same recursive walk as GetSourceFiles, but it adds to DragDropToPlaylistFiles. Loose
            // dropped files come first in that list, then each folder's files in turn.
            string[] files = Directory.GetFileSystemEntries(directory);
            foreach (string file in files)
            {
                if (Directory.Exists(file))
                {
                    BuildDragDropToDestinationList(file);
                }
                else if (IsValidSourceMP3(file))
                {
                    Song song = new Song(file);
                    _dataModel.DragDropToPlaylistFiles.Add(song);
                }
            }
        }
        #endregion
    }
}
