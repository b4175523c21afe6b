#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.ViewModels;
using HundredMilesSoftware.UltraID3Lib;

#endregion Using Directives

namespace MP3ListagoWPF.Controllers
{
    /// <summary>
    /// This class provides the edit ID3 playlist controller. It is responsible for
    /// saving a playlist in the background bypassing the UI thread.
    /// </summary>
    internal class EditPlaylistId3Controller : ControllerBase
    {
        #region Events

        /// <summary>
        /// Occurs when the SavePlaylist operation complete.
        /// </summary>
        public event EventHandler<SavePlaylistArgs> SavePlaylistComplete;
        #endregion Events

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EditPlaylistId3Controller" /> class.
        /// </summary>
        /// <param name="editPlaylistId3ViewModel">The edit ID3 playlist view model</param>
        /// <param name="dataModel">The data model</param>
        public EditPlaylistId3Controller(EditPlaylistId3ViewModel editPlaylistId3ViewModel, DataModel dataModel) :
            base(editPlaylistId3ViewModel)
        {
            this.EditPlaylistId3ViewModel = editPlaylistId3ViewModel;
            this.DataModel = dataModel;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets or sets the EditPlaylistId3ViewModel.
        /// </summary>
        public EditPlaylistId3ViewModel EditPlaylistId3ViewModel { get; set; }

        /// <summary>
        /// Gets or sets the DataModel.
        /// </summary>
        public DataModel DataModel { get; set; }
        #endregion Properties

        #region Public Methods

        #region Save
        /// <summary>
        /// This method saves the playlist to the disk.
        /// </summary>
        public void SavePlaylist()
        {
            // If the folder is not ready, no file is touched and completion is reported as (false,
            // false).
            if (this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.IsCurrentPlaylistFolderReady())
            {
                // Synchronous, so the ID3 controls are disabled and the busy state is shown before
                // any file is renamed or deleted.
                this.SyncInvokeHandler(() =>
                {
                    this.EditPlaylistId3ViewModel.CanUseId3Controls = false;
                    this.EditPlaylistId3ViewModel.IsTaskInProgress = true;
                });

                // Check to see if any files in the playlist are currently in use.
                // If so disallow the save.
                if (this.AreCurrentPlaylistSongsInUse())
                {
                    this.SyncInvokeHandler(() =>
                    {
                        MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorSavingPlaylist, MP3ListagoWPF.Resources.AppStrings.ErrorPlaylistSongsInUse);
                        SavePlaylistArgs savePlaylistArgs = new SavePlaylistArgs(false, false);
                        this.SavePlaylistComplete(this, savePlaylistArgs);
                    });
                }
                else
                {
                    bool hadError = false;
                    
                    try
                    {
                        // Rename all the files in the cd playlist folder.
                        foreach (Song song in this.EditPlaylistId3ViewModel.PlaylistSongs)
                        {
                            if (File.Exists(song.FullPath))
                            {
                                // Work out the song's new track number.
                                int trackNumberToSet = this.EditPlaylistId3ViewModel.PlaylistSongs.IndexOf(song) + 1;

                                // Change the file name.
                                string destinationFileName = string.Empty;
                                // Pads to three digits so the default string sort in
                                // ReloadPlaylistSongs restores playlist order. Examples: 7 gives
                                // "007-Name.mp3", 42 gives "042-Name.mp3", 123 gives
                                // "123-Name.mp3". Numbers of four or more digits get no padding.
                                if (trackNumberToSet.ToString().Length == 1)
                                {
                                    destinationFileName = "00" + trackNumberToSet.ToString() + "-" + song.FileNameNoNumber;
                                }
                                else if (trackNumberToSet.ToString().Length == 2)
                                {
                                    destinationFileName = "0" + trackNumberToSet.ToString() + "-" + song.FileNameNoNumber;
                                }
                                else
                                {
                                    destinationFileName = trackNumberToSet.ToString() + "-" + song.FileNameNoNumber;
                                }

                                // Any exception here, such as a file already having the target
                                // name, skips the remaining renames and the deletes. Files already
                                // renamed keep their new names.
                                File.Move(song.FullPath, Path.Combine(song.FolderPath, destinationFileName));
                            }
                        }

                        // Deletes run only after every rename succeeded. SongsToRemove is cleared
                        // only if every delete also succeeded.
                        if (this.EditPlaylistId3ViewModel.SongsToRemove.Count > 0)
                        {
                            // Delete the songs to remove, then clear the list.
                            foreach (Song song in this.EditPlaylistId3ViewModel.SongsToRemove)
                            {
                                File.Delete(song.FullPath);
                            }

                            this.EditPlaylistId3ViewModel.SongsToRemove.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The playlist is reloaded from disk so the view shows the real state,
                        // which may be partly renamed. Completion is reported as (false, true).
                        hadError = true;
                        ErrorLogging.WriteToLog(ex);

                        // Raise an error and cleanup.
                        this.ReloadPlaylistSongs();
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.PlaylistSongs = this.EditPlaylistId3ViewModel.PlaylistSongs;
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.CallOnPropertyChanged("PlaylistSongs");
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.UpdateProjectSizeString();
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.ProgressBarText = string.Empty;
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.UpdateTrackDurations();
                        this.SyncInvokeHandler(() =>
                        {
                            SavePlaylistArgs savePlaylistArgs = new SavePlaylistArgs(false, true);
                            this.SavePlaylistComplete(this, savePlaylistArgs);
                        });
                    }

                    if (!hadError)
                    {
                        this.ReloadPlaylistSongs();

                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.PlaylistSongs = this.EditPlaylistId3ViewModel.PlaylistSongs;
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.CallOnPropertyChanged("PlaylistSongs");
                        this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.UpdateProjectSizeString();
                        // This controller's UpdateTrackDurations updates the duration string on
                        // both view models and replaces the local song list. The error path calls
                        // the main view model's method instead.
                        this.UpdateTrackDurations();

                        this.SyncInvokeHandler(() =>
                        {
                            SavePlaylistArgs savePlaylistArgs = new SavePlaylistArgs(true, true);
                            this.SavePlaylistComplete(this, savePlaylistArgs);
                        });
                    }
                }
            }
            else
            {
                this.SyncInvokeHandler(() =>
                {
                    SavePlaylistArgs savePlaylistArgs = new SavePlaylistArgs(false, false);
                    this.SavePlaylistComplete(this, savePlaylistArgs);
                });
            }
        }
        #endregion Save

        #region ReloadPlaylistSongs
        /// <summary>
        /// Reloads the playlist songs into the view model.
        /// </summary>
        private void ReloadPlaylistSongs()
        {
            // Delete any non mp3 files in the current playlist folder.
            this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.Mp3ListagoController.DeleteNonMP3FilesInDirectory(DataModel.CurrentDestinationPlaylistFolder);

            // Only the clear is marshalled. The replacement collection below is built here and
            // assigned as a whole.
            this.SyncInvokeHandler(() =>
            {
                this.EditPlaylistId3ViewModel.PlaylistSongs.Clear();
            });

            // Get the current cd playlist from the folder.
            List<string> playlistSongResults = new List<string>(Directory.GetFiles(DataModel.CurrentDestinationPlaylistFolder));

            // Sort the names of the songs.
            if (playlistSongResults.Count > 0)
            {
                // Default string ordering, so order comes from the zero-padded number prefixes
                // written by SavePlaylist.
                playlistSongResults.Sort();

                ObservableCollection<Song> tempSongList = new ObservableCollection<Song>();

                // Create a song object for each song in the folder.
                foreach (string songPath in playlistSongResults)
                {
                    Song song = new Song(songPath);

                    // Make sure the file is an mp3 file.
                    if (HelperMethods.IsMp3FileExtension(song.FileName))
                    {
                        tempSongList.Add(song);
                    }
                }

                this.EditPlaylistId3ViewModel.PlaylistSongs = tempSongList;
            }
        }
        #endregion ReloadPlaylistSongs

        #region UpdateTrackDurations
        /// <summary>
        /// This method updates the track durations.
        /// </summary>
        public void UpdateTrackDurations()
        {
            // Works on a copy holding the same Song objects, so changes to the view model's
            // collection do not disturb the loop. The copy is assigned back on the dispatcher
            // thread.
            ObservableCollection<Song> tempPlaylistSongs = new ObservableCollection<Song>(this.EditPlaylistId3ViewModel.PlaylistSongs);

            // Update the song durations.
            TimeSpan totalDuration = new TimeSpan();
            // One reader instance is reused for every file.
            UltraID3 id3 = new UltraID3();
            foreach (Song song in tempPlaylistSongs)
            {
                try
                {
                    id3.Read(song.FullPath);

                    song.TimeLength = id3.Duration;

                    // One leading zero is dropped. Example: 3 min 5 s gives "03:05" then "3:05"; 1
                    // h 2 min 3 s gives "01:02:03" then "1:02:03".
                    string duration = id3.Duration.Hours > 0 ? string.Format("{0:hh\\:mm\\:ss}", id3.Duration)
                                                             : string.Format("{0:mm\\:ss}", id3.Duration);
                    duration = duration.StartsWith("0") ? duration.Substring(1) : duration;
                    song.TimeLengthString = duration;

                    totalDuration = totalDuration + song.TimeLength;
                }
                catch (Exception)
                {
                    // An unreadable file shows "Unknown" and adds nothing to the total.
                    song.TimeLengthString = "Unknown";
                }
            }

            this.SyncInvokeHandler(() =>
            {
                // Truncating to whole seconds keeps fractions out of the "c" format. Example: 1 h
                // 5 min 7.4 s gives "01:05:07".
                string playlistDurationString = totalDuration.Hours > 0 ? TimeSpan.FromSeconds((int)totalDuration.TotalSeconds).ToString("c") : string.Format("{0:mm\\:ss}", totalDuration);

                // Make sure the playlist duration string shows "0:00" when the hour, minute and seconds
                // are all zero.
                if (string.Compare(playlistDurationString, "00:00") == 0)
                {
                    playlistDurationString = "0:00";
                }
                else
                {
                    // Drops one leading zero: "07:30" becomes "7:30", and "01:05:07" becomes
                    // "1:05:07".
                    playlistDurationString = playlistDurationString.StartsWith("0") ? playlistDurationString.Substring(1) : playlistDurationString;
                }

                // Update the edit ID3 playlist view model.
                this.EditPlaylistId3ViewModel.PlaylistDurationString = playlistDurationString;

                // Also update the main view model's playlist duration.
                this.EditPlaylistId3ViewModel.Mp3ListagoViewModel.PlaylistDurationString = playlistDurationString;

                // Update the local playlist songs on the view model.
                this.EditPlaylistId3ViewModel.PlaylistSongs = tempPlaylistSongs;
            });
        }
        #endregion UpdateTrackDurations

        #endregion Public Methods
      
        #region Private Methods

        #region AreCurrentPlaylistSongsInUse
        /// <summary>
        /// This method checks to see if any of the current playlist's songs are in use.
        /// </summary>
        /// <returns>True if a song is in use, and false if not</returns>
        private bool AreCurrentPlaylistSongsInUse()
        {
           List<Song> songs = new List<Song>();

            // grab the songs from the current playlist.
            if (EditPlaylistId3ViewModel.PlaylistSongs.Count > 0)
            {
                songs.AddRange(EditPlaylistId3ViewModel.PlaylistSongs);
            }

            // grab the songs from the songs to remove list.
            if (EditPlaylistId3ViewModel.SongsToRemove.Count > 0)
            {
                songs.AddRange(EditPlaylistId3ViewModel.SongsToRemove);
            }

            // If no songs were found then return false.
            if (songs.Count == 0)
            {
                // An empty set returns false without asking HelperMethods.
                return false;
            }

            if (HelperMethods.AreAnyFilesInUse(songs))
            {
                return true;
            }

            return false;
        }
        #endregion AreCurrentPlaylistSongsInUse
        #endregion Private Methods
    }
}
