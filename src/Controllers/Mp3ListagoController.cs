/*
 * Carries out the file work for building playlist folders of MP3s inside a project: it gathers
 * songs from chosen folders or dropped paths, filters out duplicates and missing files, copies the
 * songs into a numbered playlist folder, and writes M3U files and a temporary playback list.
 * Playlist folders keep files whose names match DataModel.IsNumbered, and UpdatePlaylist renumbers
 * the existing files before it copies, so the prefix order is the play order. Long-running methods
 * take an object argument and pass their progress updates and dialogs as delegates to
 * SyncInvokeHandler. Results pass between methods through shared DataModel collections, so
 * UpdatePlaylist depends on its filter, check, rename and copy steps running in a fixed order.
 * Cancellation is read from the view model's CancelTransferClicked flag.
 */
using HundredMilesSoftware.UltraID3Lib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MP3ListagoWPF.Classes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MP3ListagoWPF.Controllers
{
    /// <summary>
    /// Keeps no playlist state of its own beyond the lock objects and SelectedSourceSongsLocal.
    /// Every method reads and writes the shared DataModel and the view model, so two operations
    /// running at once would work on the same DataModel collections.
    /// </summary>
    class Mp3ListagoController : ControllerBase
    {
        /// <summary>
        /// BuildSourceFileList takes these locks while it copies the caller's folder list, file
        /// list and DataModel.SourceSongsToAdd. Each lock is held only for the copy, and the loops
        /// then walk the private copy rather than the original collection.
        /// </summary>
        private object sourceArgFolderLocker = new object();
        private object sourceArgFileLocker = new object();
        private object sourceSongsLocker = new object();

        /// <summary>
        /// Both models are kept for every later call. SelectedSourceSongsLocal starts as an empty
        /// list, so its Count can be read before UpdatePlaylist first replaces it with the caller's
        /// selection.
        /// </summary>
        public Mp3ListagoController(ViewModels.Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel)
            : base(mp3ListagoViewModel)
        {
            Mp3ListagoViewModel = mp3ListagoViewModel;
            DataModel = dataModel;
            SelectedSourceSongsLocal = new List<Song>();
        }
        public ViewModels.Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }
        public DataModel DataModel { get; set; }
        /// <summary>
        /// Holds the selection handed over by the latest UpdatePlaylist call.
        /// FilterOutDuplicatesInSelectedFiles reads it, and UpdatePlaylist compares its Count with
        /// the duplicate and missing list to decide whether anything is left to copy.
        /// </summary>
        public IList SelectedSourceSongsLocal { get; set; }

        /// <summary>
        /// Create M3U Playlists
        /// </summary>
        /// <param name="state">Thread start argument, not used.</param>
        public void CreateM3UPlaylists(object state)
        {
            // m3uFile and writer are declared outside the try so the catch can close a writer that
            // is still open and delete the half-written playlist of the folder that failed.
            var m3uFile = String.Empty;
            TextWriter writer = null;
            var dlgMessage = String.Empty;
            var dlgTitle = String.Empty;
            var success = false;
            var dirlist = new List<string>();
            // Only the direct subfolders of the project root are treated as playlists. Each one is
            // cleaned with DeleteNonMP3FilesInDirectory first, so a folder that held only
            // non-qualifying files ends up empty and is left out of dirlist.
            var dirs = Directory.GetDirectories(Mp3ListagoViewModel.SelectedProject.RootFolder);
            foreach (var dir in dirs)
            {
                DeleteNonMP3FilesInDirectory(dir);
                if (Directory.GetFiles(dir).Count() > 0)
                {
                    dirlist.Add(dir);
                }
            }
            // When no folder is left with files, the user gets an error naming the root folder,
            // and no M3U file is written or touched.
            if (dirlist.Count == 0)
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleM3UError, string.Format(Resources.AppStrings.M3UErrorNoSongs,
                        Mp3ListagoViewModel.SelectedProject.RootFolder));
                });
            }
            else
            {
                try
                {
                    ThreadStart threadUpdateDirectoryProgressBar = null;
                    SyncInvokeHandler(delegate
                    {
                        Mp3ListagoViewModel.ProgressBarText = string.Empty;
                        Mp3ListagoViewModel.IsTaskInProgress = true;
                        Mp3ListagoViewModel.CancelTransferClicked = false;
                        Mp3ListagoViewModel.EnableCancelButton = true;
                    });

                    // Sorting gives a fixed alphabetical order, so the progress bar counts the
                    // folders in that order. One MP3Header instance is reused to read every file.
                    dirlist.Sort();
                    var file = new MP3Header();
                    var dirCounter = 1;
                    foreach (var folder in dirlist)
                    {
                        // Cancellation is signalled by throwing. The catch below recognises it
                        // only by comparing ex.Message with this exact text, so the two strings
                        // must change together.
                        if (Mp3ListagoViewModel.CancelTransferClicked)
                        {
                            throw new Exception("M3U Creation Cancelled");
                        }
                        // The lambda is built once but captures the dirCounter variable itself,
                        // not its value, so each invocation reports the current folder number.
                        // With three folders the bar shows 1, 2 and then 3 of 3.
                        if (threadUpdateDirectoryProgressBar == null)
                        {
                            threadUpdateDirectoryProgressBar = () => UpdateProgressBar(dirlist.Count, 0, dirCounter, Resources.AppStrings.GeneratingM3U);
                        }
                        SyncInvokeHandler(threadUpdateDirectoryProgressBar);

                        // The M3U is written beside the folder rather than inside it: the folder
                        // path plus .m3u, so a folder ending in Rock gets Rock.m3u in the root.
                        // Passing append false replaces any earlier file of that name.
                        m3uFile = folder + ".m3u";
                        writer = new StreamWriter(m3uFile,false);   // truncate existing file
                        writer.WriteLine("#EXTM3U");
                        // The files are sorted so the M3U lists the songs in the order of their
                        // numbered prefixes.
                        var files = new List<string>(Directory.GetFiles(folder));
                        files.Sort();
                        foreach (var f in files)
                        {
                            if (HelperMethods.IsMp3FileExtension(f))
                            {
                                // If the header cannot be read, songLength stays 0 and the entry
                                // is still written. A damaged file therefore still appears in the
                                // M3U, with zero length.
                                var songLength = 0;
                                var fileReadSuccess = file.ReadMP3Information(f);
                                if (fileReadSuccess)
                                {
                                    songLength = file.intLength;
                                }
                                var song = new Song(f);

                                // Each song gets an #EXTINF line holding its length and
                                // FileNameStripped. The path line that follows joins the out value
                                // of LopOffLastItemInPath for the folder and the song's FileName
                                // with a backslash, instead of using the full path.
                                writer.WriteLine("#EXTINF:" + songLength + "," + song.FileNameStripped);
                                var justDirName = String.Empty;
                                HelperMethods.LopOffLastItemInPath(folder, out justDirName);
                                writer.WriteLine(justDirName + @"\" + song.FileName);
                            }
                        }
                        writer.Close();
                        dirCounter++;
                    }
                    // success is set only after every folder's writer has been closed. The
                    // completion delegate below uses it to decide whether to fill the progress
                    // bar.
                    success = true;
                    dlgMessage = string.Format(Resources.AppStrings.M3UCreatedAtRootMessage, Mp3ListagoViewModel.SelectedProject.RootFolder);
                    dlgTitle = Resources.AppStrings.TitleM3UsCreated;
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);
                    if (writer != null)
                    {
                        writer.Close();
                    }
                    // On cancel, the M3U files already finished stay on disk and the one being
                    // written is only closed. On any other error the current m3uFile is deleted;
                    // if that deletion fails, the failure is logged rather than reported.
                    if (String.Compare(ex.Message, "M3U Creation Cancelled") == 0)
                    {
                        ThreadStart threadM3UCancelText = () => Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.PlaylistGenerationCancelled;
                        SyncInvokeHandler(threadM3UCancelText);
                        dlgMessage = Resources.AppStrings.M3UErrorUserCancelled;
                        dlgTitle = Resources.AppStrings.TitleM3UErrorUserCancelled;
                    }
                    else
                    {
                        try
                        {
                            if (File.Exists(m3uFile))
                            {
                                File.Delete(m3uFile);
                            }
                        }
                        catch (Exception err)
                        {
                            ErrorLogging.WriteToLog(err);
                        }
                        dlgMessage = Resources.AppStrings.M3UErrorProblemCreating;
                        dlgTitle = Resources.AppStrings.TitleM3UError;
                    }
                }
                // Runs on both success and failure within this branch. IsTaskInProgress and the
                // cancel button are always reset here, and exactly one dialog is shown.
                ThreadStart thread = delegate
                {
                    Mp3ListagoViewModel.IsTaskInProgress = false;
                    Mp3ListagoViewModel.EnableCancelButton = false;
                    if (success)
                    {
                        UpdateProgressBar(dirlist.Count, 0, dirlist.Count, string.Empty);
                    }
                    MessageHandler.ShowMessageBox(dlgTitle, dlgMessage);
                    Mp3ListagoViewModel.ProgressBarText = string.Empty;
                };
                SyncInvokeHandler(thread);
            }            
        }

        /// <summary>
        /// Delete non mp3 files in directory.
        /// </summary>
        /// <param name="dir"></param>
        public void DeleteNonMP3FilesInDirectory(string dir)
        {
            // Only top-level files are examined, and subfolders are left alone. Any file that
            // fails IsValidDestinationMP3 is deleted, such as a cover image or an MP3 whose
            // FileName does not match IsNumbered. A file that cannot be deleted is logged and
            // skipped, so the remaining files are still processed.
            if (Directory.Exists(dir))
            {
                var files = new List<string>(Directory.GetFiles(dir));
                if (files.Count > 0)
                {
                    files.Sort();
                    foreach (var file in files)
                    {
                        if (!IsValidDestinationMP3(file))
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
        }

        /// <summary>
        /// Is valid destination MP3 - dest MP3's must have a three-digit prefix.
        /// </summary>
        /// <param name="filePath">File path.</param>
        private bool IsValidDestinationMP3(string filePath)
        {
            // Both tests must pass. The extension check comes first, so a non-MP3 path never
            // reaches the Song constructor or the IsNumbered match on FileName.
            if (!HelperMethods.IsMp3FileExtension(filePath))
            {
                return false;
            }

            var song = new Song(filePath);
            if (!DataModel.IsNumbered.IsMatch(song.FileName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Imports a playlist from another project.
        /// </summary>
        /// <param name="args">Args.</param>
        public void ImportPlaylistFromOtherProject(object args)
        {
            // A null or wrong-typed argument leaves currentImportDirectory empty. The new playlist
            // name is the out value of LopOffLastItemInPath, and the new folder is placed directly
            // under the current project's root.
            var importPlaylistProjectArgs = args as ImportPlaylistFromOtherProjectArgs;
            var currentImportDirectory = string.Empty;
            if (importPlaylistProjectArgs != null)
            {
                currentImportDirectory = importPlaylistProjectArgs._playlistPath;
            }
            var newPlaylistName = string.Empty;
            HelperMethods.LopOffLastItemInPath(currentImportDirectory, out newPlaylistName);
            var newPlaylistPath = Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, newPlaylistName);
            // An existing folder of the same name stops the import before anything is read. An
            // import therefore never merges into an existing playlist.
            if (Directory.Exists(newPlaylistPath))
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                        Resources.AppStrings.ErrorImportingPlaylistFromOtherProjectMessage);
                });
                return;
            }

            // The listing holds every entry of the source folder, but only MP3s are counted into
            // selectedFiles and its size. The copy loop further down walks this full list.
            var files = new List<string>(Directory.GetFileSystemEntries(currentImportDirectory));
            files.Sort();
            var selectedFiles = new List<Song>();
            long selectedFilesSize = 0;
            foreach (var file in files)
            {
                if (HelperMethods.IsMp3FileExtension(file))
                {
                    var song = new Song(file);
                    selectedFiles.Add(song);
                    // Sizes are counted in whole megabytes, truncated per file. Two songs of
                    // 1,900,000 bytes add 1 each, giving 2 in total rather than 3.
                    selectedFilesSize += (song.SizeInBytes / 1000000);
                }
            }
            // GetCurrentCDSize sums the files in all subfolders of the root, so this check
            // compares the whole project plus the import against MaxSize. The dialog reports the
            // overshoot: 650 on disk plus 40 imported against a limit of 680 reports 10.
            var currentCDSize = GetCurrentCDSize(Mp3ListagoViewModel.SelectedProject.RootFolder, 0);
            if (selectedFilesSize + currentCDSize > Mp3ListagoViewModel.SelectedProject.MaxSize)
            {
                ThreadStart threadExceedsDiscLimit = delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleDiscLimitExceeded,
                        string.Format(Resources.AppStrings.ErrorDiscLimitExceededImport, (selectedFilesSize + currentCDSize - Mp3ListagoViewModel.SelectedProject.MaxSize)));
                };
                SyncInvokeHandler(threadExceedsDiscLimit);
                return;
            }
            try
            {
                // The folder is created only after both checks pass. If creation fails, the user
                // is told and nothing else changes.
                Directory.CreateDirectory(newPlaylistPath);
            }
            catch (Exception)
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                        Resources.AppStrings.ErrorCreatingDirectoryForImportedPlaylistMessage);
                });
                return;
            }
            // From here on CurrentDestinationPlaylistFolder points at the new folder. It is not
            // put back if the copy below fails.
            DataModel.CurrentDestinationPlaylistFolder = newPlaylistPath;
            // Set up UI for transfer.
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.ProgressBarText = string.Empty;
                Mp3ListagoViewModel.IsTaskInProgress = true;
                Mp3ListagoViewModel.EnableCancelButton = true;
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = true;
            });

            var dlgMessage = string.Empty;
            var dlgTitle = string.Empty;
            var transferredFiles = new List<Song>();
            try
            {
                var songCount = files.Count;
                var songCounter = 1;
                var text = string.Empty;
                // Files are copied under the name from LopOffLastItemInPath with no renumbering.
                // File.Copy without an overwrite flag throws if that target already exists, which
                // sends control to the catch.
                foreach (var file in files)
                {
                    if (Mp3ListagoViewModel.CancelTransferClicked)
                    {
                        throw new Exception("Transfer Cancelled");
                    }
                    var copyDestination = string.Empty;
                    HelperMethods.LopOffLastItemInPath(file, out copyDestination);
                    // CopyingSongs receives four arguments, the counter and the total twice each.
                    // The delegate captures songCounter and reads its value when it is invoked.
                    text = string.Format(Resources.AppStrings.CopyingSongs, songCounter.ToString(),
                        songCount, songCounter.ToString(), songCount);
                    SyncInvokeHandler(delegate
                    {
                        UpdateProgressBar(songCount, 0, songCounter, text);
                    });
                    File.Copy(file, Path.Combine(newPlaylistPath, copyDestination));
                    transferredFiles.Add(new Song(file));
                    songCounter++;
                }
            }
            catch (Exception ex)
            {
                // Cancellation and copy errors both end here with the same dialog text, and only a
                // real error is logged. Files already copied stay in the new folder, and the
                // playlist combo box is still refreshed so the folder shows up.
                var wasTransferCancelled = false;
                dlgMessage = Resources.AppStrings.MsgBoxWithSongList_UntransferredFilesImportCancel;
                dlgTitle = Resources.AppStrings.MsgBoxWithSongList_UntransferredFilesCancel;
                if (string.Compare(ex.Message, "Transfer Cancelled") == 0)
                {
                    wasTransferCancelled = true;
                }
                else {
                    ErrorLogging.WriteToLog(ex);
                }
                var untransferredFiles = BuildUntransferredFilesList(transferredFiles, selectedFiles, wasTransferCancelled);
                SyncInvokeHandler(delegate
                {
                    Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.TransferCancelledProgressTextLowercase;
                    MessageHandler.ShowMessageBoxWithSongList(untransferredFiles, dlgTitle, dlgMessage);
                    UpdateProgressBar(Mp3ListagoViewModel.ProgressBarMaximum, 0, Mp3ListagoViewModel.ProgressBarMaximum, string.Empty);
                    Mp3ListagoViewModel.PlaylistHandler.RefreshSelectPlaylistComboBox(newPlaylistName);
                    Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.ProgressUpdatingTrackDurations;
                    Mp3ListagoViewModel.UpdateTrackDurations();
                    Mp3ListagoViewModel.ProgressBarText = string.Empty;
                    Mp3ListagoViewModel.IsTaskInProgress = false;
                    Mp3ListagoViewModel.EnableCancelButton = false;
                    Mp3ListagoViewModel.IsPlaylistSongsRefreshing = false;
                });
                return;
            }
            // On success the new playlist is selected in the combo box, the durations are
            // refreshed and the task flags are cleared before the completion message appears.
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.PlaylistHandler.RefreshSelectPlaylistComboBox(newPlaylistName);
                Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.ProgressUpdatingTrackDurations;
                Mp3ListagoViewModel.UpdateTrackDurations();
                Mp3ListagoViewModel.ProgressBarText = string.Empty;
                Mp3ListagoViewModel.IsTaskInProgress = false;
                Mp3ListagoViewModel.EnableCancelButton = false;
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = false;
                MessageHandler.ShowMessageBox(Resources.AppStrings.ImportCompleteSuccessTitle,
                    string.Format(Resources.AppStrings.ImportCompleteSuccessMessage, newPlaylistName));
            });
        }
        
        /// <summary>
        /// Handles updating the playlist for file selection, dragged-in files, and drag-move/copy between two playlists.
        /// </summary>
        /// <param name="updatePlaylistArgs">Update playlist arguments.</param>
        public void UpdatePlaylist(object updatePlaylistArgs)
        {
            // The argument is cast with as and used straight away, so callers must pass an
            // UpdatePlaylistArgs.
            var args = updatePlaylistArgs as UpdatePlaylistArgs;
            var transferType = args._transferType;
            SelectedSourceSongsLocal = args._selectedSongs;
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.PreparingToCopyFilesText;
                Mp3ListagoViewModel.IsTaskInProgress = true;
                Mp3ListagoViewModel.EnableCancelButton = true;
            });
            var renameSuccess = false;
            var copySuccess = false;
            // Drag-drop works from DataModel.DragDropToPlaylistFiles; every other transfer type
            // works from the selection just stored. Either way the result is a list with no
            // repeated FileNameStripped, which the later steps read.
            switch (transferType)
            {
                case TransferType.DragDrop:
                    {
                        FilterOutDuplicatesInDragDropFiles();
                        break;
                    }
                default:
                    {
                        FilterOutDuplicatesInSelectedFiles();
                        break;
                    }
            }
            // The preparation check also fills DuplicatesAndMissingFiles and its size. The cancel
            // test, the all-duplicates test and the rename and copy steps below depend on those
            // values, so the check must run first.
            if (UpdatePlaylistPreparationErrorFound(transferType))
            {
                ThreadStart thread = delegate
                {
                    Mp3ListagoViewModel.IsTaskInProgress = false;
                    Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
                    Mp3ListagoViewModel.EnableCancelButton = false;
                    Mp3ListagoViewModel.ProgressBarText = string.Empty;
                };
                SyncInvokeHandler(thread);
                // For playlist-to-playlist transfers, CurrentDestinationPlaylistFolder holds the
                // target and CurrentSourceFolderForMovingCopying holds the playlist the songs come
                // from. Each early exit writes the source back, so the current playlist stays the
                // one the user started from.
                if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
                {
                    DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
                }
                return;
            }
            // A cancel pressed during preparation stops here, before any file is renamed or
            // copied. That is why the dialog says nothing was modified.
            if (Mp3ListagoViewModel.CancelTransferClicked)
            {
                ThreadStart cancelTransferThread = delegate
                {
                    Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.TransferCancelledProgressTextLowercase;
                    Mp3ListagoViewModel.IsTaskInProgress = false;
                    Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
                    Mp3ListagoViewModel.EnableCancelButton = false;
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TransferCancelledNoModificationsTitle,
                        Resources.AppStrings.TransferCancelledNoModificationsMessage);
                    Mp3ListagoViewModel.ProgressBarText = string.Empty;
                };
                SyncInvokeHandler(cancelTransferThread);
                if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
                {
                    DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
                }
                return;
            }

            // Duplicates and missing files are listed to the user but stop the transfer only when
            // they make up the whole selection. For example, 4 selected with 4 listed ends here,
            // while 4 selected with 1 listed continues and copies 3.
            if (DataModel.DuplicatesAndMissingFiles.Count > 0)
            {
                ThreadStart threadDuplicatesDialog = delegate
                {
                    MessageHandler.ShowMessageBoxWithSongList(DataModel.DuplicatesAndMissingFiles, Resources.AppStrings.MsgBoxWithSongList_DuplicatesTitle,
                        Resources.AppStrings.MsgBoxWithSongList_DuplicatesMessage);
                };
                SyncInvokeHandler(threadDuplicatesDialog);
                if (SelectedSourceSongsLocal.Count == DataModel.DuplicatesAndMissingFiles.Count)
                {
                    ThreadStart threadDuplicatesCancel = delegate
                    {
                        Mp3ListagoViewModel.IsTaskInProgress = false;
                        Mp3ListagoViewModel.EnableCancelButton = false;
                        Mp3ListagoViewModel.ProgressBarText = string.Empty;
                    };
                    SyncInvokeHandler(threadDuplicatesCancel);
                    if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
                    {
                        DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
                    }
                    return;
                }
            }

            ThreadStart threadWait = delegate
            {
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = true;
            };
            SyncInvokeHandler(threadWait);
            // Adding at the top, and every playlist-to-playlist transfer, renames the existing
            // files with startAtOne false so they shift past the incoming songs; the copies then
            // start at 001. Adding at the bottom renumbers the existing files from 001 and copies
            // after them. With 3 existing and 2 new songs, top gives new 001–002 and existing
            // 003–005, and bottom gives existing 001–003 and new 004–005.
            if (Mp3ListagoViewModel.RadioButtonTopChecked
                || (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist))
            {
                renameSuccess = RenameExistingFilesInCDFolder(DataModel.CurrentDestinationPlaylistFolder, false, transferType, true);
            }
            else 
            {
                renameSuccess = RenameExistingFilesInCDFolder(DataModel.CurrentDestinationPlaylistFolder, true, transferType, true);
            }
            // Copying happens only after a successful rename, because the copy numbers depend on
            // the gaps the rename left.
            if (renameSuccess)
            {
                if (Mp3ListagoViewModel.RadioButtonTopChecked 
                    || (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist))
                {
                    copySuccess = CopySelectedFilesToCDFolder(true, transferType);
                }
                else
                {
                    copySuccess = CopySelectedFilesToCDFolder(false, transferType);
                }

                if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
                {
                    // After a move, the source playlist is reloaded so the moved songs disappear
                    // from view. The user is then asked whether to switch to the destination, and
                    // that answer decides which folder stays in CurrentDestinationPlaylistFolder.
                    if (copySuccess)
                    {
                        if (transferType == TransferType.MoveFromOtherPlaylist)
                        {
                            ThreadStart threadRefresh = delegate
                            {
                                Mp3ListagoViewModel.PlaylistHandler.RefreshPlaylistSongs(true, DataModel.CurrentSourceFolderForMovingCopying);
                                if (Mp3ListagoViewModel.ListBoxPlaylist != null)
                                {
                                    Mp3ListagoViewModel.ScrollTransferredItemsIntoView();
                                }
                            };
                            SyncInvokeHandler(threadRefresh);

                        }
                        var dlgMessage = string.Empty;
                        var dlgTitle = string.Empty;
                        var destinationPlaylist = string.Empty;
                        HelperMethods.LopOffLastItemInPath(DataModel.CurrentDestinationPlaylistFolder, out destinationPlaylist);
                        if (transferType == TransferType.CopyFromOtherPlaylist)
                        {
                            dlgMessage = string.Format(Resources.AppStrings.MsgBoxYesNo_MessageCopy, destinationPlaylist);
                            dlgTitle = Resources.AppStrings.MsgBoxYesNo_TitleCopy;
                        }
                        else {
                            dlgMessage = string.Format(Resources.AppStrings.MsgBoxYesNo_MessageMove, destinationPlaylist);
                            dlgTitle = Resources.AppStrings.MsgBoxYesNo_TitleMove;
                        }
                        ThreadStart threadOpenPlaylistQuestion = delegate
                        {
                            AskUserToSwitchPlaylists(dlgMessage, dlgTitle);
                        };
                        SyncInvokeHandler(threadOpenPlaylistQuestion);
                    }
                    else 
                    {
                        // A failed copy or move returns to the source playlist and reloads it.
                        // When the copy threw, CopySelectedFilesToCDFolder has already renumbered
                        // the folders from 001.
                        DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
                        ThreadStart threadRefresh = delegate
                        {
                            Mp3ListagoViewModel.PlaylistHandler.RefreshPlaylistSongs(true, DataModel.CurrentDestinationPlaylistFolder);
                        };
                        SyncInvokeHandler(threadRefresh);
                    }
                }
                else
                {
                    // Other transfers reload the destination playlist whatever the copy outcome,
                    // so the list shows files that were renamed even when copying failed.
                    ThreadStart thread = delegate
                    {
                        Mp3ListagoViewModel.PlaylistHandler.RefreshPlaylistSongs(true, DataModel.CurrentDestinationPlaylistFolder);
                    };
                    SyncInvokeHandler(thread);
                }
            }
            else if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
            {
                DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
            }
            // Runs on every path past the early exits. It disables cancel while durations are
            // read, and it clears CancelTransferClicked so the next transfer starts uncancelled.
            ThreadStart threadTrackDurations = delegate
            {
                Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.ProgressUpdatingTrackDurations;
                Mp3ListagoViewModel.EnableCancelButton = false;
                Mp3ListagoViewModel.UpdateTrackDurations();
                Mp3ListagoViewModel.ProgressBarText = string.Empty;
                Mp3ListagoViewModel.IsTaskInProgress = false;
                Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = false;
                Mp3ListagoViewModel.CancelTransferClicked = false;
            };
            SyncInvokeHandler(threadTrackDurations);

            // The completion dialog is shown only for file-selection and drag-drop transfers.
            // Playlist-to-playlist transfers already got the switch question above.
            if (renameSuccess)
            {
                if (copySuccess && !(transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist))
                {
                    var destinationPlaylist = string.Empty;
                    HelperMethods.LopOffLastItemInPath(DataModel.CurrentDestinationPlaylistFolder, out destinationPlaylist);
                    ThreadStart threadShowSaveCompleteMessageBox = delegate
                    {
                        if (Mp3ListagoViewModel.ListBoxPlaylist != null)
                        {
                            Mp3ListagoViewModel.ScrollTransferredItemsIntoView();
                        }
                        MessageHandler.ShowMessageBox(Resources.AppStrings.CopyCompleteSuccessTitle,
                        string.Format(Resources.AppStrings.CopyCompleteSuccessMessage, destinationPlaylist));
                    };
                    SyncInvokeHandler(threadShowSaveCompleteMessageBox);
                }
            }
            return;
        }

        /// <summary>
        /// Asks the user to switch playlists when files are copied or moved between playlists.
        /// </summary>
        /// <param name="message">Message to the user.</param>
        /// <param name="dialogTitle">Dialog title.</param>
        public void AskUserToSwitchPlaylists(string message, string dialogTitle)
        {
            // Yes selects the destination playlist by the name LopOffLastItemInPath yields. No
            // puts the source folder back into CurrentDestinationPlaylistFolder, so the view stays
            // on the playlist the songs came from. UpdatePlaylist calls this through
            // SyncInvokeHandler.
            var result = MessageHandler.ShowMessageBoxYesNo(dialogTitle, message);
            if (result == DialogResults.Yes)
            {
                var toPlaylist = "";
                HelperMethods.LopOffLastItemInPath(DataModel.CurrentDestinationPlaylistFolder, out toPlaylist);
                Mp3ListagoViewModel.SelectedPlaylist = toPlaylist;
            }
            else 
            {
                DataModel.CurrentDestinationPlaylistFolder = DataModel.CurrentSourceFolderForMovingCopying;
            }
          }

        /// <summary>
        /// Checks for error in preparing to add songs to the playlist.
        /// </summary>
        /// <returns><c>true</c>, when an error was found, <c>false</c> otherwise.</returns>
        /// <param name="transferType">Transfer type.</param>
        private bool UpdatePlaylistPreparationErrorFound(TransferType transferType)
        {
            // The checks run in a fixed order: empty selection, more than 999 songs, project size
            // over MaxSize, destination files in use, and for a move, source files in use. The
            // first failure shows its dialog and returns true.
            var destinationPlaylistSongCount = 0;
            ThreadStart threadPlaylistError;
            // Drag-drop skips this test; StartDragDropToPlaylist calls UpdatePlaylist only when
            // its list is non-empty.
            if (transferType != TransferType.DragDrop && DataModel.SelectedSourceSongsWithoutDuplicates.Count == 0)
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSelectionError, Resources.AppStrings.ErrorNoSongsSelected);
                });
                return true;
            }
            if (transferType == TransferType.CopyFromOtherPlaylist || transferType == TransferType.MoveFromOtherPlaylist)
            {
                // For playlist-to-playlist transfers the destination is not the list shown in the
                // view, so its entries are counted on disk. Every file-system entry, file or
                // folder, counts as one song.
                destinationPlaylistSongCount = Directory.GetFileSystemEntries(DataModel.CurrentDestinationPlaylistFolder).ToList().Count;
            }
            else
            {
                destinationPlaylistSongCount = Mp3ListagoViewModel.PlaylistSongs.Count;
            }
            
            var selectedSongsWithoutDuplicates = 
                transferType == TransferType.DragDrop ? DataModel.DragDropToPlaylistFilesWithoutDuplicates.Count : DataModel.SelectedSourceSongsWithoutDuplicates.Count;
            // Must run before totalSongs is computed, because it refreshes
            // DuplicatesAndMissingFiles for the current selection and destination.
            BuildDuplicatesOrMissingFilesList(transferType);
            var totalSongs = selectedSongsWithoutDuplicates - DataModel.DuplicatesAndMissingFiles.Count + destinationPlaylistSongCount;
            // The 999 ceiling keeps every file number within the three digits the zero padding
            // produces. With 990 songs in the destination, 15 selected and 2 duplicates,
            // totalSongs is 1003 and the message reports 4 too many.
            if ( totalSongs > 999)
            {
                threadPlaylistError = delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.ErrorTooManySongsInPlaylistTitle,
                        string.Format(Resources.AppStrings.ErrorTooManySongsInPlaylistMessage, 
                            (totalSongs - 999)));
                };
                SyncInvokeHandler(threadPlaylistError);
                return true;
            }
            // If moving, we don't care how big the files are, because the disc size won't be increased.
            if (transferType != TransferType.MoveFromOtherPlaylist)
            {
                ThreadStart thread = null;
                // Both sizes are whole megabytes, and duplicates and missing files are subtracted
                // because they will not be copied. With 40 selected, 5 excluded, 640 on disk and a
                // limit of 670, the total of 675 exceeds the limit by 5.
                long selectedFilesSize = GetSelectedFilesSize(transferType);
                var currentCDSize = GetCurrentCDSize(Mp3ListagoViewModel.SelectedProject.RootFolder, 0);        
                if (selectedFilesSize - DataModel.DuplicateAndMissingFilesSize + currentCDSize > Mp3ListagoViewModel.SelectedProject.MaxSize)
                {
                    thread = delegate
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleDiscLimitExceeded,
                            string.Format(Resources.AppStrings.ErrorDiscLimitExceeded, 
                                (selectedFilesSize - DataModel.DuplicateAndMissingFilesSize + currentCDSize - Mp3ListagoViewModel.SelectedProject.MaxSize).ToString()));
                    };
                    SyncInvokeHandler(thread);
                    return true;
                }
            }

            // Make sure the source and destination folders don't have any open MP3's.
            if (HelperMethods.AreAnyFilesInUse(DataModel.CurrentDestinationPlaylistFolder))
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistFilesInUse,
                        Resources.AppStrings.ErrorDestinationPlaylistFilesInUse);
                });
                return true;
            }

            // The source folder matters only for a move, because its files are deleted after
            // copying.
            if ( transferType == TransferType.MoveFromOtherPlaylist && HelperMethods.AreAnyFilesInUse(DataModel.CurrentSourceFolderForMovingCopying) )
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistFilesInUse,
                        Resources.AppStrings.ErrorSourcePlaylistFilesInUse);
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Filters out duplicates from selected songs.
        /// </summary>
        private void FilterOutDuplicatesInSelectedFiles()
        {
            // Keeps the first song of each FileNameStripped, compared ignoring case, in selection
            // order. Selecting A, B and a second A from another folder leaves A and B. The nested
            // scan grows with the square of the selection size.
            DataModel.SelectedSourceSongsWithoutDuplicates.Clear();
            bool foundDuplicate;
            foreach (Song song in SelectedSourceSongsLocal)
            {
                foundDuplicate = false;
                foreach(var theSong in DataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    if (string.Compare(song.FileNameStripped, theSong.FileNameStripped, true) == 0)
                    {
                        foundDuplicate = true;
                        break;
                    }
                }
                if (!foundDuplicate)
                {
                    DataModel.SelectedSourceSongsWithoutDuplicates.Add(song);
                }
            }
        }

        /// <summary>
        /// Filters out duplicates from drag-dropped songs.
        /// </summary>
        private void FilterOutDuplicatesInDragDropFiles()
        {
            DataModel.DragDropToPlaylistFilesWithoutDuplicates.Clear();
            bool foundDuplicate;
            foreach (var song in DataModel.DragDropToPlaylistFiles)
            {
                foundDuplicate = false;
                foreach (var theSong in DataModel.DragDropToPlaylistFilesWithoutDuplicates)
                {
                    if (string.Compare(song.FileNameStripped, theSong.FileNameStripped, true) == 0)
                    {
                        foundDuplicate = true;
                        break;
                    }
                }
                if (!foundDuplicate)
                {
                    DataModel.DragDropToPlaylistFilesWithoutDuplicates.Add(song);
                }
            }
        }

        /// <summary>
        /// Checks selected files for files that are missing or duplicates.
        /// </summary>
        private void BuildDuplicatesOrMissingFilesList(TransferType transferType)
        {
            // All six DataModel totals are reset so that results from an earlier transfer never
            // carry over.
            DataModel.DuplicatesAndMissingFiles.Clear();
            DataModel.DuplicateAndMissingFilesSize = 0;
            DataModel.Duplicates.Clear();
            DataModel.MissingFiles.Clear();
            DataModel.DuplicateFilesSize = 0;
            DataModel.MissingFilesSize = 0;
            var selectedFiles = new List<Song>();
            if (transferType == TransferType.DragDrop)
            {
                // selectedFiles refers to the DataModel list itself. The Status values set below
                // therefore land on the same Song objects that CopySelectedFilesToCDFolder later
                // skips by Status.
                selectedFiles = DataModel.DragDropToPlaylistFilesWithoutDuplicates;
            }
            else
            {
                selectedFiles = DataModel.SelectedSourceSongsWithoutDuplicates;
            }
            var destinationPlaylistFiles = new List<string>(Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder));
            if (destinationPlaylistFiles.Count > 0)
            {
                destinationPlaylistFiles.Sort();
            }
            var hashset = new HashSet<string>();
            
            // An empty destination can hold no duplicates, so only missing source files are
            // checked.
            if (destinationPlaylistFiles.Count == 0)
            {
                AddToMissingSongs(selectedFiles);
                DataModel.DuplicatesAndMissingFiles.AddRange(DataModel.MissingFiles);
                DataModel.DuplicateAndMissingFilesSize += DataModel.MissingFilesSize;
            }
            else 
            {
                // Destination names go into a set keyed by FileNameStripped, so each duplicate
                // lookup is a hash check. The set uses the default comparer, so unlike the
                // duplicate filters above it is case-sensitive.
                foreach (var destinationFile in destinationPlaylistFiles)
                {
                    var song = new Song(destinationFile);
                    hashset.Add(song.FileNameStripped);
                }
                // Duplicates first, so that a song both missing and duplicate shows as missing.
                var taskDuplicates = Task.Factory.StartNew(() => AddToDuplicateSongs(selectedFiles, hashset));
                var taskMissing = taskDuplicates.ContinueWith(task => AddToMissingSongs(selectedFiles));
                // The missing check is a continuation of the duplicate task, so the two never
                // touch MissingFiles, Duplicates or Status at the same time. WaitAll blocks until
                // both are done before the lists are merged.
                Task.WaitAll(taskMissing, taskDuplicates);

                // Avoid showing duplicates and missing in the same dialog.
                if (DataModel.MissingFiles.Count > 0)
                {
                    // Missing files go in first, and duplicates already in the list are skipped. A
                    // song that is both missing and a duplicate is therefore listed once, and its
                    // size is counted once.
                    DataModel.DuplicatesAndMissingFiles.AddRange(DataModel.MissingFiles);
                    DataModel.DuplicateAndMissingFilesSize += DataModel.MissingFilesSize;
                }
                if (DataModel.Duplicates.Count > 0)
                {
                    foreach (var song in DataModel.Duplicates.Where(song => !DataModel.DuplicatesAndMissingFiles.Contains(song)))
                    {
                        DataModel.DuplicatesAndMissingFiles.Add(song);
                        DataModel.DuplicateAndMissingFilesSize += (song.SizeInBytes / 1000000);
                    }
                }
            }
        }

        /// <summary>
        /// Adds song to the Missing Songs collection if it does not exist in the destination folder.
        /// </summary>
        /// <param name="selectedSongs">Selected songs.</param>
        private void AddToMissingSongs(List<Song> selectedSongs)
        {
            // A song counts as missing when its FullPath no longer exists. Its Status is set to
            // SongMissingText, and its size is added in whole megabytes, truncated per file.
            foreach (var song in selectedSongs.Where(song => !File.Exists(song.FullPath)))
            {
                song.Status = Resources.AppStrings.SongMissingText;
                DataModel.MissingFiles.Add(song);
                DataModel.MissingFilesSize += (song.SizeInBytes / 1000000);
            }
        }

        /// <summary>
        /// Adds a duplicate song to the Duplicates List when it already exists in the current playlist.
        /// </summary>
        /// <param name="selectedSongs">Selected songs.</param>
        /// <param name="destinationSongs">Destination songs.</param>
        private void AddToDuplicateSongs(List<Song> selectedSongs, HashSet<String> destinationSongs)
        {
            // Marks each selected song whose FileNameStripped already appears in the destination
            // set, and adds its size in whole megabytes. The Status set here can be overwritten by
            // AddToMissingSongs, which runs afterwards.
            foreach (var song in selectedSongs)
            {
                if (destinationSongs.Contains(song.FileNameStripped))
                {
                    song.Status = Resources.AppStrings.SongDuplicateText;
                    DataModel.Duplicates.Add(song);
                    DataModel.DuplicateFilesSize += (song.SizeInBytes / 1000000);
                }
            }
        }


        /// <summary>
        /// Queries the collections returning the size of files.
        /// </summary>
        /// <returns>The file size.</returns>
        private long GetSelectedFilesSize(TransferType transferType) {
            // Bytes are summed first and divided once. Two 1,600,000-byte songs give 3, whereas
            // the per-file division used for duplicates would give 2.
            long size = 0;
            if (transferType == TransferType.DragDrop)
            {
                foreach (var song in DataModel.DragDropToPlaylistFilesWithoutDuplicates)
                {
                    size += song.SizeInBytes;
                }
            }
            else
            {
                foreach (var song in DataModel.SelectedSourceSongsWithoutDuplicates)
                {
                    size += song.SizeInBytes;
                }
            }
            return size / 1000000;
        }

        /// <summary>
        /// Gets the size of the current CD where the selected files will be copied.
        /// </summary>
        /// <returns>The size of the current CD.</returns>
        /// <param name="destination">Destination.</param>
        /// <param name="size">Size.</param>
        public long GetCurrentCDSize(string destination, long size) 
        {
            // Only files inside subfolders of destination are counted, at any depth. Files
            // directly in destination, such as the M3U files CreateM3UPlaylists writes there, are
            // ignored. The size argument is a byte seed added before the division, and a missing
            // folder returns 0 regardless of it. For example, files of 700,000 and 2,500,000 bytes
            // give 3.
            if (Directory.Exists(destination))
            {
                foreach (var dir in Directory.GetDirectories(destination))
                {
                    foreach (var file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        var song = new Song(file);
                        size += song.SizeInBytes;
                    }
                }
            }
            else 
            {
                return 0;
            }
            return size / 1000000;
        }        

        /// <summary>
        /// Are any MP3's in use in the playlist directory?.
        /// </summary>
        /// <returns><c>true</c>, if any MP3's were in use, <c>false</c> otherwise.</returns>
        public bool ArePlaylistSongsInUse(string playlistDirectory) 
        {
            // A file counts as in use when opening it for writing throws for any reason, including
            // missing permission. The first such file returns true, and the remaining files are
            // not tried. Directory.GetFiles throws if the folder does not exist.
            var files = new List<string>(Directory.GetFiles(playlistDirectory));
            if (files.Count > 0)
            {
                files.Sort();
                foreach (var file in files)
                {
                    try
                    {
                        var fs = File.OpenWrite(file);
                        fs.Close();
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Renames existing files in CD folder.
        /// </summary>
        /// <returns><c>true</c>, if existing files in CD folder was renamed, <c>false</c> otherwise.</returns>
        /// <param name="folder">Folder.</param>
        /// <param name="startAtOne">If set to <c>true</c> start at one.</param>
        /// <param name="transferType">Transfer type.</param>
        private bool RenameExistingFilesInCDFolder(string folder, bool startAtOne, TransferType transferType, bool allowErrorMessage)
        {
            // Returns true when every file was renamed, and also whenever allowErrorMessage is
            // false, whatever happened. With allowErrorMessage true, a failure is logged and shown
            // to the user, and false is returned.
            var rename = false;
            ThreadStart showRenameError = null;
            var songCounter = 0;
            // Used when moving files from one playlist to another, allows this function to be called a second time,
            // without marking the transfer as a failure.
            if (startAtOne)
            {
                songCounter = 1;
            }
            else
            {
                // Used when filters are on.
                if (DataModel.DuplicatesAndMissingFiles.Count > 0)
                {
                    // Starting past the incoming songs leaves the low numbers free at the top.
                    // With 5 dropped songs of which 1 is a duplicate or missing, the existing
                    // files start at 005 and the 4 copies take 001 to 004.
                    if (transferType == TransferType.DragDrop)
                    {
                        songCounter = DataModel.DragDropToPlaylistFilesWithoutDuplicates.Count - DataModel.DuplicatesAndMissingFiles.Count + 1;
                    }
                    else {
                        songCounter = DataModel.SelectedSourceSongsWithoutDuplicates.Count - DataModel.DuplicatesAndMissingFiles.Count + 1;
                    }
                }
                else if (transferType == TransferType.DragDrop)
                {
                    songCounter = DataModel.DragDropToPlaylistFilesWithoutDuplicates.Count + 1;
                }
                else
                {
                    // Without exclusions the gap equals the whole filtered selection. For example,
                    // 3 selected songs make the existing files start at 004.
                    songCounter = DataModel.SelectedSourceSongsWithoutDuplicates.Count + 1;
                }
            }
            try
            {
                // Non-qualifying files are cleared out first, so only IsNumbered MP3s are
                // renumbered. The file count CopySelectedFilesToCDFolder later reads from the
                // folder therefore equals the number of files renamed here.
                DeleteNonMP3FilesInDirectory(folder);
                var files = new List<string>(Directory.GetFiles(folder));
                if (files.Count > 0)
                {
                    // Zero-padded prefixes make string order match numeric order, so sorting keeps
                    // the songs in their existing sequence while they are renumbered.
                    files.Sort();
                    var destinationFiles = new List<Song>();
                    foreach (var file in files)
                    {
                        if (HelperMethods.IsMp3FileExtension(file))
                        {
                            destinationFiles.Add(new Song(file));
                        }
                    }
                    foreach (var file in destinationFiles)
                    {
                        // Attributes are reset before each move so the renamed file can later be
                        // rewritten or deleted.
                        CheckFileAttributes(file.FullPath);
                        var renameSong = string.Empty;
                        // Add the 3-digit prefix to each destination file
                        if (songCounter.ToString().Length == 1)
                        {
                            renameSong = "00" + songCounter.ToString() + "-" + file.FileNameNoNumber;
                        }
                        else if (songCounter.ToString().Length == 2)
                        {
                            renameSong = "0" + songCounter.ToString() + "-" + file.FileNameNoNumber;
                        }
                        else
                        {
                            renameSong = songCounter.ToString() + "-" + file.FileNameNoNumber;
                        }

                        // The new name keeps FileNameNoNumber and replaces only the prefix:
                        // counter 7 gives 007-, 42 gives 042- and 123 gives 123-. File.Move throws
                        // if the name is already taken, which ends the whole rename in the catch.
                        File.Move(file.FullPath, Path.Combine(folder, renameSong));
                        songCounter++;
                    }
                }
                rename = true; // Rename seems to have worked.
            }
            catch (Exception ex)
            {
                rename = false;
                ErrorLogging.WriteToLog(ex);
                // CopySelectedFilesToCDFolder passes false for the renumbering it does after a
                // move or a failure, so those calls never raise a second dialog.
                if (allowErrorMessage)
                {
                    showRenameError = delegate
                    {
                        MessageHandler.ShowMessageBox(Resources.AppStrings.TitleErrorRenamingFiles,
                            string.Format(Resources.AppStrings.ErrorRenamingDestinationFiles, folder));
                    };
                    SyncInvokeHandler(showRenameError);
                }
                else
                {
                    // When no error message is allowed, an error such as access permissions is accepted and true is returned.
                    rename = true;
                }
            }
            return rename;
        }

        /// <summary>
        /// Copies the selected files to CD folder.
        /// </summary>
        /// <returns><c>true</c>, if selected files to CD folder was copied, <c>false</c> otherwise.</returns>
        /// <param name="startAtOne">begins renaming and transfer at one.</param>
        /// <param name="transferType">Transfer type.</param>
        private bool CopySelectedFilesToCDFolder(bool startAtOne, TransferType transferType)
        {
            // Returns true only when the copy loop finishes. If every selected song is a duplicate
            // or missing, nothing is copied and false is returned without a dialog.
            var copySuccess = false;
            var dlgMessage = string.Empty;
            var dlgTitle = string.Empty;
            var theSelectedFileCount = 0;
            var selectedFiles = new List<Song>();
            var transferredFiles = new List<Song>();
            if (transferType == TransferType.DragDrop)
            {
                theSelectedFileCount = DataModel.DragDropToPlaylistFilesWithoutDuplicates.Count;
                selectedFiles = DataModel.DragDropToPlaylistFilesWithoutDuplicates;
            }
            else
            {
                theSelectedFileCount = DataModel.SelectedSourceSongsWithoutDuplicates.Count;
                selectedFiles = DataModel.SelectedSourceSongsWithoutDuplicates;
            }
            var songCounter = 1;
            var count = 0;
            // startAtOne is true when RenameExistingFilesInCDFolder has already left the numbers
            // from 1 upward free. Otherwise the existing files were renumbered from 001, so
            // numbering continues after them: 3 files on disk give 004 for the first copy.
            if (startAtOne)
            {
                count = 1;
            }
            else
            {
                var destinationFiles = new List<string>(Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder));
                count = destinationFiles.Count + 1;
            }
            try
            {
                if (theSelectedFileCount > DataModel.DuplicatesAndMissingFiles.Count)
                {
                    var text = string.Empty;
                    foreach (var song in selectedFiles)
                    {
                        if (Mp3ListagoViewModel.CancelTransferClicked)
                        {
                            throw new Exception("Transfer Cancelled");
                        }
                        var duplicatesOrMissingFile = false;
                        // Exclusions are recognised by the Status text set in
                        // BuildDuplicatesOrMissingFilesList. Those resource strings must stay
                        // distinct from any other status a song may carry.
                        if (song.Status == Resources.AppStrings.SongMissingText || song.Status == Resources.AppStrings.SongDuplicateText)
                        {
                            duplicatesOrMissingFile = true;
                        }
                        if (!duplicatesOrMissingFile)
                        {
                            // Add the 3-digit prefix to each destination file
                            var songDestinationFileName = string.Empty;
                            var songDestinationFilePath = string.Empty;
                            var counterAsLeadingZero = string.Empty;
                            if (count.ToString().Length == 1)
                            {
                                counterAsLeadingZero = "00" + count.ToString() + "-";
                            }
                            else if (count.ToString().Length == 2)
                            {
                                counterAsLeadingZero = "0" + count.ToString() + "-";
                            }
                            else
                            {
                                counterAsLeadingZero = count.ToString() + "-";
                            }
                            songDestinationFileName = counterAsLeadingZero + song.FileNameNoNumber;
                            songDestinationFilePath = Path.Combine(DataModel.CurrentDestinationPlaylistFolder, songDestinationFileName);

                            // songCounter counts copies for the progress bar, from 1 up to the
                            // non-excluded total. count is the file number written into the name.
                            text = string.Format(Resources.AppStrings.CopyingSongs, songCounter.ToString(),
                                (theSelectedFileCount - DataModel.DuplicatesAndMissingFiles.Count).ToString());
                            SyncInvokeHandler(delegate
                            {
                                UpdateProgressBar(theSelectedFileCount - DataModel.DuplicatesAndMissingFiles.Count, 0, songCounter, text);
                            });
                            // File.Copy without an overwrite flag throws if the numbered name
                            // already exists. Any exception here leaves the songs copied so far in
                            // place and goes to the catch.
                            File.Copy(song.FullPath, songDestinationFilePath);
                            transferredFiles.Add(song);
                            CheckFileAttributes(songDestinationFilePath);
                            // ID3 tags are filled in only for songs coming from outside the
                            // project. Songs copied between playlists keep the tags they already
                            // have.
                            if (transferType != TransferType.CopyFromOtherPlaylist && transferType != TransferType.MoveFromOtherPlaylist)
                            {
                                WriteFileID3Data(songDestinationFilePath);
                            }
                            count++;
                            songCounter++;
                        }
                    }
                    copySuccess = true;
                    // After copying, delete the source files.
                    if (transferType == TransferType.MoveFromOtherPlaylist)
                    {
                        // Every song in the selection is deleted from its source path, including
                        // ones skipped as duplicates or missing. A failed delete is logged and the
                        // remaining deletions go ahead.
                        foreach (var song in selectedFiles)
                        {
                            try
                            {
                                File.Delete(song.FullPath);
                            }
                            catch (Exception ex)
                            {
                                ErrorLogging.WriteToLog(ex);
                            }
                        }
                        // Rename the source playlist after deleting the transferred files.
                        RenameExistingFilesInCDFolder(DataModel.CurrentSourceFolderForMovingCopying, true, transferType, false);
                    }
                    ThreadStart threadUpdateProgressBar = delegate
                    {
                        UpdateProgressBar(Mp3ListagoViewModel.ProgressBarMaximum, 0, Mp3ListagoViewModel.ProgressBarMaximum, string.Empty);
                    };
                    SyncInvokeHandler(threadUpdateProgressBar);
                }
            }
            catch (Exception ex)
            {
                // Cancellation and failure share one message, and only a real error is logged. The
                // exclusion list is cleared, then the destination and, for a move, the source are
                // renumbered from 001 with errors suppressed, so no gaps remain between the files
                // left behind.
                var wasTransferCancelled = false;
                dlgMessage = Resources.AppStrings.MsgBoxWithSongList_UntransferredFilesMessageCancel;
                dlgTitle = Resources.AppStrings.MsgBoxWithSongList_UntransferredFilesCancel;
                if (string.Compare(ex.Message, "Transfer Cancelled") == 0)
                {
                    wasTransferCancelled = true;
                }
                else {
                    ErrorLogging.WriteToLog(ex);
                }
                copySuccess = false;
                DataModel.DuplicatesAndMissingFiles.Clear();

                // Restore the original playlist names, because an exception occurred.
                RenameExistingFilesInCDFolder(DataModel.CurrentDestinationPlaylistFolder, true, transferType, false);
                if (transferType == TransferType.MoveFromOtherPlaylist)
                {
                    RenameExistingFilesInCDFolder(DataModel.CurrentSourceFolderForMovingCopying, true, transferType, false);
                }
                // The untransferred list compares the whole selection with what was copied.
                // Excluded songs therefore appear in it too, now marked cancelled or
                // untransferred.
                var untransferredFiles = BuildUntransferredFilesList(transferredFiles, selectedFiles, wasTransferCancelled);
                
                SyncInvokeHandler(delegate
                {                  
                    Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.TransferCancelledProgressTextLowercase;
                    MessageHandler.ShowMessageBoxWithSongList(untransferredFiles, dlgTitle, dlgMessage);
                    UpdateProgressBar(Mp3ListagoViewModel.ProgressBarMaximum, 0, Mp3ListagoViewModel.ProgressBarMaximum, string.Empty);
                });
            }
            return copySuccess;
        }

        /// <summary>
        /// Builds the untransferred files list.
        /// </summary>
        /// <returns>The untransferred files list.</returns>
        /// <param name="transferredFiles">Transferred files.</param>
        /// <param name="selectedFiles">Selected files.</param>
        private List<Song> BuildUntransferredFilesList(List<Song> transferredFiles, List<Song> selectedFiles, bool wasTransferCancelled) {
            // A selected song counts as transferred when any transferred song has the same
            // FileNameStripped, ignoring case. Every other song gets its Status overwritten and is
            // returned in selection order.
            var untransferredFiles = new List<Song>();
            bool foundInTransferred;
            foreach (var selectedFile in selectedFiles)
            {
                foundInTransferred = false;
                foreach (var transferredFile in transferredFiles)
                {
                    if (string.Compare(selectedFile.FileNameStripped, transferredFile.FileNameStripped, true) == 0)
                    {
                        foundInTransferred = true;
                        break;
                    }
                }
                if (!foundInTransferred)
                {
                    selectedFile.Status = wasTransferCancelled ? Resources.AppStrings.SongCancelledText : Resources.AppStrings.SongUntransferredText;
                    untransferredFiles.Add(selectedFile);

                }
            }
            return untransferredFiles;
        }

        /// <summary>
        /// Checks the file attributes.
        /// </summary>
        /// <param name="file">File.</param>
        private void CheckFileAttributes(string file)
        {

            // Anything other than exactly Normal is reset, so read-only, hidden and archive flags
            // are all cleared. A read-only copy could otherwise not have its tags written or be
            // deleted later. A missing file is ignored.
            if (File.Exists(file))
            {
                if (File.GetAttributes(file) != FileAttributes.Normal)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
            }
        }

        /// <summary>
        /// Writes the file's ID3 data.
        /// </summary>
        /// <param name="file">File.</param>
        private void WriteFileID3Data(string file)
        {
            // Tags are written only when at least one of the four fields is empty, and then both
            // tag versions get artist and title from the Song. ID3v1 fields hold 30 characters, so
            // longer values use ArtistShort and TitleShort there while ID3v2.3 keeps the full
            // text. Errors are logged with the file name and do not stop the copy.
            var song = new Song(file);
            var id3Info = new UltraID3();
            if (song.CanUpdateID3Tags)
            {
                try
                {
                    id3Info.Read(song.FullPath);
                    if (String.IsNullOrEmpty(id3Info.ID3v1Tag.Artist) ||
                        String.IsNullOrEmpty(id3Info.ID3v23Tag.Artist) ||
                        String.IsNullOrEmpty(id3Info.ID3v1Tag.Title) ||
                        String.IsNullOrEmpty(id3Info.ID3v23Tag.Title))
                    {
                        id3Info.ID3v1Tag.WriteFlag = true;
                        id3Info.ID3v23Tag.WriteFlag = true;

                        if (song.Artist.Length > 30)
                        {
                            id3Info.ID3v1Tag.Artist = song.ArtistShort;
                        }
                        else
                        {
                            id3Info.ID3v1Tag.Artist = song.Artist;
                        }
                        id3Info.ID3v23Tag.Artist = song.Artist;

                        if (song.Title.Length > 30)
                        {
                            id3Info.ID3v1Tag.Title = song.TitleShort;
                        }
                        else
                        {
                            id3Info.ID3v1Tag.Title = song.Title;
                        }
                        id3Info.ID3v23Tag.Title = song.Title;
                        id3Info.Write();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex, "ID3 error for: " + file);
                }
            }
        }

        /// <summary>
        /// Builds and plays a temporary M3U file for playback of songs in a playlist.
        /// </summary>
        public void PlayPlaylist()
        {
            // The playlist folder is cleaned first, so any file that is not an IsNumbered MP3 is
            // deleted before playback. An empty folder gets an error and nothing else happens.
            DeleteNonMP3FilesInDirectory(DataModel.CurrentDestinationPlaylistFolder);
            var destinationFiles = Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder).ToList();
            if (destinationFiles.Count == 0)
            {
                SyncInvokeHandler(delegate
                {
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitlePlaylistError,
                        Resources.AppStrings.ErrorPlaylistEmptyNoPlay);
                });
                return;
            }
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.ProgressBarText = String.Empty;
                Mp3ListagoViewModel.CancelTransferClicked = false;
                Mp3ListagoViewModel.IsTaskInProgress = true;
                Mp3ListagoViewModel.EnableCancelButton = true;
            });
            var dlgMessage = string.Empty;
            var dlgTitle = string.Empty;
            var success = false;
            var file = new MP3Header();
            var path = DataModel.CurrentDestinationPlaylistFolder;
            // Temp.m3u in the settings folder is overwritten on each call. Unlike
            // CreateM3UPlaylists, the entries use each song's full path, since this file sits
            // outside the playlist folder.
            var playlist = Path.Combine(DataModel.SettingsFolder, "Temp.m3u");
            TextWriter writer = null;
            try
            {
                // Log MP3 lengths.
                var intLength = 0;
                writer = new StreamWriter(playlist,false); // truncate existing file.
                writer.WriteLine("#EXTM3U");
                var playlistFiles = new List<string>(Directory.GetFiles(path));
                playlistFiles.Sort();
                var songCounter = 1;
                var songs = new List<Song>();
                foreach (var playlistFile in playlistFiles)
                {
                    if (HelperMethods.IsMp3FileExtension(playlistFile))
                    {
                        songs.Add(new Song(playlistFile));
                    }
                }
                foreach (var song in songs)
                {
                    // Cancel closes the writer and throws a marker exception, which the catch
                    // matches by its message text. The partial Temp.m3u is left as written but is
                    // not opened.
                    if (Mp3ListagoViewModel.CancelTransferClicked)
                    {
                        writer.Close();
                        throw new Exception("Temp Playlist Creation Cancelled");
                    }
                    SyncInvokeHandler(delegate
                    {
                        // The maximum is the count of all files, while the counter advances once
                        // per MP3. After the cleanup above, the remaining files are MP3s unless a
                        // deletion failed.
                        UpdateProgressBar(playlistFiles.Count, 0, songCounter, Resources.AppStrings.GeneratingTempPlaylist);
                    });

                    intLength = 0;
                    var fileReadSuccess = file.ReadMP3Information(song.FullPath);
                    if (fileReadSuccess)
                    {
                        intLength = file.intLength;
                    }
                    writer.WriteLine("#EXTINF:" + intLength + "," + song.FileNameStripped);
                    writer.WriteLine(song.FullPath);
                    songCounter++;
                }
                writer.Close();
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                if (writer != null)
                {
                    writer.Close();
                }
                if (String.Compare(ex.Message, "Temp Playlist Creation Cancelled") == 0)
                {
                    ThreadStart cancelThread = delegate
                    {
                        Mp3ListagoViewModel.ProgressBarText = Resources.AppStrings.ListenToPlaylistCancelled;
                    };
                    SyncInvokeHandler(cancelThread);
                    dlgMessage = Resources.AppStrings.GeneratingTempPlaylistCancelled;
                    dlgTitle = Resources.AppStrings.TitleGeneratingTempPlaylistCancelled;
                }
                else
                {
                    ErrorLogging.WriteToLog(ex);
                    dlgMessage = Resources.AppStrings.ErrorCreatingTempM3UFile;
                    dlgTitle = Resources.AppStrings.TitlePlaylistError;
                }
            }
            if (success)
            {
                try
                {
                    // Process.Start on the .m3u path opens it with whatever program the system
                    // associates with that extension. If that fails, the user is told that no
                    // player could be launched.
                    Process.Start(playlist);
                }
                catch (Exception e)
                {
                    success = false;
                    ErrorLogging.WriteToLog(e);
                    dlgMessage = Resources.AppStrings.ErrorUnableToLaunchDefaultMP3Player;
                    dlgTitle = Resources.AppStrings.TitleUnableToLaunchDefaultMP3Player;
                }
            }
            // A dialog appears only on failure or cancel; on success the player opening is the
            // only feedback. The progress bar is filled and cleared either way.
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.IsTaskInProgress = false;
                Mp3ListagoViewModel.EnableCancelButton = false;
                if (!success)
                {
                    MessageHandler.ShowMessageBox(dlgTitle, dlgMessage);
                }
                UpdateProgressBar(Mp3ListagoViewModel.ProgressBarMaximum, 0, Mp3ListagoViewModel.ProgressBarMaximum, string.Empty);
            });            
        }

        /// <summary>
        /// Refreshes the source song collection.
        /// </summary>
        public void BuildSourceFileList(object args)
        {
            // SourceSongsToAdd and SourceSongsToAddFinal are cleared at the start, so each call
            // rebuilds them from nothing. FinishRefreshSourceSongList runs only after
            // SourceSongsToAddFinal is complete.
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.IsUserDraggingOnSourceBox = false;
                Mp3ListagoViewModel.ProgressBarText = String.Empty;
                Mp3ListagoViewModel.IsTaskInProgress = true;
                Mp3ListagoViewModel.IsSourceSongListRefreshing = true;
            });
            DataModel.SourceSongsToAdd.Clear();
            DataModel.SourceSongsToAddFinal.Clear();
            // This is a direct cast, so args must be a BuildSourceFileListArgs.
            var theArgs = (BuildSourceFileListArgs)args;
            if (theArgs._folders != null)
            {
                var folderLock = false;
                List<String> folders;
                try
                {
                    // Monitor.Enter with a ref flag sets folderLock only once the lock is held, so
                    // the finally block releases it only when it was actually taken.
                    Monitor.Enter(sourceArgFolderLocker, ref folderLock);
                    folders = new List<String>(theArgs._folders);
                }
                finally
                {
                    if (folderLock)
                    {
                        Monitor.Exit(sourceArgFolderLocker);
                    }
                }
                foreach (var folder in folders)
                {
                    // Folders within the projects folder are skipped, so playlist contents are not
                    // offered as source songs. GetSourceFiles walks the subfolders of each
                    // remaining folder.
                    if (!HelperMethods.IsPathWithinFolder(folder, DataModel.ProjectsFolder))
                    {
                        GetSourceFiles(folder);
                    }
                }
            }
            if (theArgs._files != null)
            {
                var fileLock = false;
                List<String> files;
                try
                {
                    Monitor.Enter(sourceArgFileLocker, ref fileLock);
                    files = new List<string>(theArgs._files);
                }
                finally
                {
                    if (fileLock)
                    {
                        Monitor.Exit(sourceArgFileLocker);
                    }
                }
                foreach (var file in files)
                {
                    if (IsValidSourceMP3(file))
                    {
                        var song = new Song(file);
                        DataModel.SourceSongsToAdd.Add(song);
                    }
                }
            }
            if (DataModel.SourceSongsToAdd.Count > 0) 
            {
                var songsLock = false;
                List<Song> songs;
                try
                {
                    Monitor.Enter(sourceSongsLocker, ref songsLock);
                    songs = new List<Song>(DataModel.SourceSongsToAdd);
                }
                finally
                {
                    if (songsLock)
                    {
                        Monitor.Exit(sourceSongsLocker);
                    }
                }
                foreach (Song song in songs)
                {
                    var duplicateInDestinationPlaylist = false;
                    // Only drag-drop onto the source box is checked against what the box already
                    // shows, matching full paths case-insensitively through ToUpper. Otherwise
                    // every song found passes through.
                    if (theArgs._isDragDrop && theArgs._songsAlreadyInListBox.Count() > 0)
                    {
                        foreach (Song destSong in theArgs._songsAlreadyInListBox)
                        {
                            if (String.Compare(song.FullPath.ToUpper(), destSong.FullPath.ToUpper()) == 0)
                            {
                                duplicateInDestinationPlaylist = true;
                                break;
                            }
                        }
                    }
                    if (!duplicateInDestinationPlaylist)
                    {
                        DataModel.SourceSongsToAddFinal.Add(song);
                    }
                }
            }
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.FinishRefreshSourceSongList();
                Mp3ListagoViewModel.IsTaskInProgress = false;
                Mp3ListagoViewModel.ProgressBarText = String.Empty;
                Mp3ListagoViewModel.IsSourceSongListRefreshing = false;
            });
        }

        /// <summary>
        /// Gets the source files.
        /// </summary>
        /// <param name="directory">Directory.</param>
        private void GetSourceFiles(string directory)
        {
            // Walks the folder tree depth first and swallows any exception. An unreadable folder,
            // or an error partway through one, silently drops the remaining entries of that
            // folder, while the caller still scans its sibling folders.
            if (!string.IsNullOrEmpty(directory))
            {
                try
                {
                    var fileSystemEntries = Directory.GetFileSystemEntries(directory);
                    foreach (var file in fileSystemEntries)
                    {
                        if (Directory.Exists(file))
                        {
                            GetSourceFiles(file);
                        }
                        else if (IsValidSourceMP3(file))
                        {
                            var song = new Song(file);
                            DataModel.SourceSongsToAdd.Add(song);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A valid source MP3 is any MP3 that is not already in the projects folder. If the user wants
        /// to rearrange songs in a project, this allows the user to remove/re-add the MP3 -- otherwise MP3's
        /// would already be in the Source box if they were located in the Projects folder.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public bool IsValidSourceMP3(string filePath)
        {
            // Requires three things: an MP3 extension, an out value from LopOffLastItemInPath that
            // does not match IsNumbered, and a path outside the projects folder. Any exception
            // counts as invalid.
            if (!HelperMethods.IsMp3FileExtension(filePath))
            {
                return false;
            }
            try
            {
                string justFileDir = string.Empty;
                HelperMethods.LopOffLastItemInPath(filePath, out justFileDir);
                if (!DataModel.IsNumbered.IsMatch(justFileDir) && !HelperMethods.IsPathWithinFolder(filePath, DataModel.ProjectsFolder))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Starts the drag drop to destination folder.
        /// </summary>
        /// <param name="allDragDropData">All drag drop data.</param>
        public void StartDragDropToPlaylist(object allDragDropData)
        {
            // Dropped paths are sorted into folders and files, and any inside the projects folder
            // are left out. Files are added first, then the folders are walked recursively, and
            // both feed DragDropToPlaylistFiles.
            DataModel.DragDropToPlaylistFiles.Clear();
            // The argument must be a string array; the direct cast throws for anything else.
            var allDragDropDataArray = (string[])allDragDropData;
            var folders = new List<string>();
            var files = new List<string>();
            foreach (var element in allDragDropDataArray)
            {
                if (Directory.Exists(element))
                {
                    if (!HelperMethods.IsPathWithinFolder(element, DataModel.ProjectsFolder))
                    {
                        folders.Add(element);
                    }
                }
                else
                {
                    var containingFolder = HelperMethods.LopOffLastItemInPath(element);
                    if (!HelperMethods.IsPathWithinFolder(containingFolder, DataModel.ProjectsFolder))
                    {
                        files.Add(element);
                    }
                }

            }
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.ProgressBarText = string.Empty;
                Mp3ListagoViewModel.IsTaskInProgress = true;
            });
            if (files.Count > 0)
            {
                files.Sort();
                foreach (var file in files)
                {
                    if (IsValidSourceMP3(file))
                    {
                        var song = new Song(file);
                        DataModel.DragDropToPlaylistFiles.Add(song);
                    }
                }
            }
            if (folders.Count > 0)
            {
                folders.Sort();
                foreach (var folder in folders)
                {
                    BuildDragDropToDestinationList(folder);
                }
            }
            // If nothing usable was dropped, the call ends with an error. Otherwise UpdatePlaylist
            // runs on the same thread with the DragDrop type, which makes it filter
            // DragDropToPlaylistFiles.
            if (DataModel.DragDropToPlaylistFiles.Count == 0)
            {
                ThreadStart thread = delegate
                {
                    Mp3ListagoViewModel.IsTaskInProgress = false;
                    Mp3ListagoViewModel.IsPlaylistSongsRefreshing = false;
                    MessageHandler.ShowMessageBox(Resources.AppStrings.TitleSelectionError, Resources.AppStrings.ErrorNoMP3Selected);
                    Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
                    Mp3ListagoViewModel.ProgressBarText = String.Empty;
                };
                SyncInvokeHandler(thread);
            }
            else
            {
                var args = new UpdatePlaylistArgs(DataModel.DragDropToPlaylistFiles, TransferType.DragDrop);
                UpdatePlaylist(args);
            }
        }

        /// <summary>
        /// Builds the drag drop to destination list.
        /// </summary>
        /// <param name="directory">Directory.</param>
        private void BuildDragDropToDestinationList(string directory)
        {
            // Works like GetSourceFiles but sorts each level, so songs are added in path order.
            // Errors are swallowed the same way.
            try
            {
                var fileSystemEntries = new List<string>(Directory.GetFileSystemEntries(directory));
                if (fileSystemEntries.Count > 0)
                {
                    fileSystemEntries.Sort();
                    foreach (var file in fileSystemEntries)
                    {
                        if (Directory.Exists(file))
                        {
                            BuildDragDropToDestinationList(file);
                        }
                        else if (IsValidSourceMP3(file))
                        {
                            var song = new Song(file);
                            DataModel.DragDropToPlaylistFiles.Add(song);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="max">Max.</param>
        /// <param name="min">Minimum.</param>
        /// <param name="value">Value.</param>
        /// <param name="text">Text.</param>
        public void UpdateProgressBar(int max, int min, int value, string text)
        {
            // Sets all four progress-bar properties together. Callers pass it through
            // SyncInvokeHandler, and a value equal to max fills the bar.
            Mp3ListagoViewModel.ProgressBarMaximum = max;
            Mp3ListagoViewModel.ProgressBarMinimum = min;
            Mp3ListagoViewModel.ProgressBarValue = value;
            Mp3ListagoViewModel.ProgressBarText = text;
        }

        /// <summary>
        /// Updates the track durations.
        /// </summary>
        public void UpdateTrackDurationsOnThread()
        {
            // Works on a copy of PlaylistSongs and assigns the copy back at the end, so the view
            // model receives a new collection instance with the durations filled in.
            SyncInvokeHandler(delegate
            {
                Mp3ListagoViewModel.IsTaskInProgress = true;
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = true;
            });
            // Update track duration string.
            ObservableCollection<Song> tempPlaylistSongs = new ObservableCollection<Song>(this.Mp3ListagoViewModel.PlaylistSongs);
            TimeSpan totalDuration = new TimeSpan();
            var id3Info = new UltraID3();
            foreach (Song song in tempPlaylistSongs)
            {
                try
                {
                    id3Info.Read(song.FullPath);
                    song.TimeLength = id3Info.Duration;
                    // Durations under an hour print as mm:ss and longer ones as hh:mm:ss, then one
                    // leading zero is dropped. For example, 3 min 5 s becomes 03:05 and then 3:05,
                    // and 1 h 2 min 3 s becomes 1:02:03.
                    string strSongDuration = id3Info.Duration.Hours > 0 ? String.Format(@"{0:hh\:mm\:ss}", id3Info.Duration) : String.Format(@"{0:mm\:ss}", id3Info.Duration);
                    string strSongDurationTrimmed = strSongDuration.Substring(strSongDuration.StartsWith("0") ? 1 : 0);
                    song.TimeLengthString = strSongDurationTrimmed;
                    totalDuration += song.TimeLength;
                }
                catch (Exception)
                {
                    // A song whose tags cannot be read shows Unknown and adds nothing to the
                    // total.
                    song.TimeLengthString = "Unknown";
                }
            }

            SyncInvokeHandler(delegate
            {
                // When the total has an hours part, it is cut to whole seconds before the c format
                // is applied: 1 h 2 min 3.7 s prints 01:02:03 and trims to 1:02:03. An empty total
                // prints 0:00.
                string totalDurationString = totalDuration.Hours > 0 ? String.Format(@"{0:c}", TimeSpan.FromSeconds((int)totalDuration.TotalSeconds)) : String.Format(@"{0:mm\:ss}", totalDuration);
                string totalDurationStringTrimmed = String.Compare(totalDurationString, "00:00") == 0 ? "0:00" : totalDurationString.Substring(totalDurationString.StartsWith("0") ? 1 : 0); 
                Mp3ListagoViewModel.PlaylistDurationString = totalDurationStringTrimmed;
                Mp3ListagoViewModel.PlaylistSongs = tempPlaylistSongs;
                Mp3ListagoViewModel.IsTaskInProgress = false;
                Mp3ListagoViewModel.IsPlaylistSongsRefreshing = false;
            });
        }
    }
}
