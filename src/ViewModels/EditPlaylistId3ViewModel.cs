/*
 * Backs the WPF view that edits one playlist's song order, membership and name, and the ID3 v1 and
 * v2 tags of a selected song. Remove and move operations copy the song collection, change the copy
 * and assign it back to PlaylistSongs, recording removals in SongsToRemove and reorders in a flag.
 * SavePlaylist first renames the playlist folder if the name changed, then passes pending work to
 * EditPlaylistId3Controller on a new thread, and OnSavePlaylistComplete reports the result and
 * returns to the parent view. SaveId3Tags validates both tag blocks and writes them to the file in
 * one UltraID3 Write call. PlaylistSongs stays empty until ReInitialize loads it from
 * Mp3ListagoViewModel.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using HundredMilesSoftware.UltraID3Lib;

using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Controllers;
using MP3ListagoWPF.Resources;

#endregion // Using Directives

namespace MP3ListagoWPF.ViewModels
{
   /// <summary>
   /// Class containing all logic bindings for EditPlaylistId3View.
   /// </summary>
   internal class EditPlaylistId3ViewModel : ViewModelBase
   {
      #region Public Properties
      /// <summary>
      /// Parent view model; supplies the selected playlist name, project root folder and song list,
      /// and receives ActiveContent when this view closes.
      /// </summary>
      public Mp3ListagoViewModel    Mp3ListagoViewModel        { get; set; }
      /// <summary>
      /// Created in the constructor with this instance, so it has the same view model whose
      /// SongsToRemove and PlaylistSongs are set here; its SavePlaylist runs on a worker thread.
      /// </summary>
      public EditPlaylistId3Controller EditPlaylistId3Controller { get; set; }
      /// <summary>
      /// Supplies the genre table keyed by int, the track and year regexes, and
      /// CurrentDestinationPlaylistFolder, which a rename updates.
      /// </summary>
      public DataModel              DataModel                  { get; set; }
      /// <summary>
      /// Assigned from outside and used only by the rename command to take focus; it must be set
      /// before that command first shows the text box.
      /// </summary>
      public TextBox                RenamePlaylistTextBox      { get; set; }
      /// <summary>
      /// Songs removed since the last ReInitialize. SavePlaylist reads the count to decide whether
      /// a background save is needed, and a rename rewrites their paths.
      /// </summary>
      public List<Song>             SongsToRemove
      {
         get { return _songsToRemove; }

         set { _songsToRemove = value; }
      }

      // Commands
      public ICommand SetActiveContentCommand { get; set; }
      /// <summary>
      /// Every command except ViewSongSelectionShortcutsCommand and RenamePlaylistCommand is
      /// disabled while IsTaskInProgress is true.
      /// </summary>
      public ICommand SavePlaylistCommand     { get; set; }
      public ICommand RemoveCommand           { get; set; }
      public ICommand MoveUpCommand           { get; set; }
      public ICommand MoveDownCommand         { get; set; }
      public ICommand ViewSongSelectionShortcutsCommand { get; set; }
      public ICommand CopyToId3V2TagsCommand  { get; set; }
      public ICommand CopyToId3V1TagsCommand  { get; set; }
      public ICommand SaveId3TagsCommand      { get; set; }
      public ICommand ClearAllFieldsCommand   { get; set; }
      public ICommand RenamePlaylistCommand   { get; set; }
      
      #endregion // Public Properties

      #region Constructor
      /// <summary>
      /// Constructor
      /// </summary>
      public EditPlaylistId3ViewModel(Mp3ListagoViewModel  mp3ListagoViewModel,
                                       DataModel           dataModel)
      {
         // Assigned first because the next three lines read from it.
         Mp3ListagoViewModel                 = mp3ListagoViewModel;
         // Clears the parent's drag flag so a drag begun in the parent view does not carry over
         // into this one.
         Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
         // Kept unchanged so SavePlaylist and OnSavePlaylistComplete can tell whether the user
         // typed a new name.
         _originalPlaylistName               = Mp3ListagoViewModel.SelectedPlaylist;
         PlaylistNameText                    = Mp3ListagoViewModel.SelectedPlaylist;
         RenameButtonText                    = AppStrings.ButtonRenameText;
         PlaylistTextBlockVisibility         = Visibility.Visible;
         PlaylistTextBoxVisibility           = Visibility.Collapsed;
         // DataModel must be set before the controller is built and before LoadGenresComboBox
         // enumerates its genre table.
         DataModel                           = dataModel;
         EditPlaylistId3Controller           = new EditPlaylistId3Controller(this, DataModel);
         // Starts empty; ReInitialize later points it at the parent's collection.
         PlaylistSongs                       = new ObservableCollection<Song>();
         _songsToRemove                      = new List<Song>();
         _songsMovedUpOrDown                 = false;
         // The genre collections must exist before LoadGenresComboBox adds to them.
         _genreListV1                        = new ObservableCollection<string>();
         _genreListV2                        = new ObservableCollection<string>();
         LoadGenresComboBox();
         // Commands are created last because their delegates read IsTaskInProgress and other state
         // set above.
         CreateCommands();
      }

      #endregion // Constructor

      #region Public Methods
      /// <summary>
      /// Reinitializes view.
      /// </summary>
      public void ReInitialize()
      {
         // Runs each time the view is shown again, and resets every per-session value the
         // constructor set plus the edit state left by the last session.
         Mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
         // Shares the parent's collection instance. Remove and move operations later replace it
         // with a copy, so those edits never change the parent's collection.
         PlaylistSongs                       = Mp3ListagoViewModel.PlaylistSongs;
         // Captured again because the parent's selected playlist may differ from the one used last
         // time.
         _originalPlaylistName               = Mp3ListagoViewModel.SelectedPlaylist;
         RenameButtonText                    = AppStrings.ButtonRenameText;
         PlaylistTextBlockVisibility         = Visibility.Visible;
         PlaylistTextBoxVisibility           = Visibility.Collapsed;
         PlaylistNameText                    = _originalPlaylistName;
         UpdatePlaylistDurationString();
         // These fields are written directly, not through their properties, so no PropertyChanged
         // is raised and the command requery is not triggered.
         _selectAllChecked                   = false;
         // Discards removals left over from a previous session that was not saved.
         _songsToRemove.Clear();
         _songsMovedUpOrDown                 = false;
         SetID3FieldsBlank();
         _canUseId3Controls                  = false;
         _isTaskInProgress                   = false;
      }      

      #endregion // Public Methods

      #region Private Methods

      /// <summary>
      /// Creates all commands.
      /// </summary>
      private void CreateCommands()
      {
         // Hands the main window's content back to the parent view; OnSavePlaylistComplete also
         // executes this command to close the view.
         SetActiveContentCommand = new CommandBase
         (
            delegate(object arg) 
            { 
               Mp3ListagoViewModel.MainWindowViewModel.ActiveContent = Mp3ListagoViewModel; 
            },
            delegate(object arg) 
            { 
               // Re-evaluated after IsTaskInProgress changes, because that setter calls
               // CommandManager.InvalidateRequerySuggested.
               return !IsTaskInProgress; 
            }
         );

         SavePlaylistCommand = new CommandBase
         (
            delegate(object arg) { SavePlaylist(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         RemoveCommand = new CommandBase
         (
            delegate(object arg) { RemoveSongs(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         MoveUpCommand = new CommandBase
         (
            delegate(object arg) { MoveSongsUp(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         MoveDownCommand = new CommandBase
         (
            delegate(object arg) { MoveSongsDown(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         CopyToId3V2TagsCommand = new CommandBase
         (
            delegate(object arg) { CopyV1TagsToV2Tags(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         CopyToId3V1TagsCommand = new CommandBase
         (
            delegate(object arg) { CopyV2TagsToV1Tags(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         SaveId3TagsCommand = new CommandBase
         (
            delegate(object arg) { SaveId3Tags(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         ClearAllFieldsCommand = new CommandBase
         (
            delegate(object arg) { SetID3FieldsBlank(); },
            delegate(object arg) { return !IsTaskInProgress; }
         );

         ViewSongSelectionShortcutsCommand = new CommandBase
         (
            delegate(object arg)
            {
               MessageHandler.ShowMessageBoxLeftAligned(AppStrings.TitleKeyboardShortcuts, AppStrings.KeyboardShortcutsMessage);
            },
            delegate(object arg) { return true; }
         );

         // Switches between showing the name as text and editing it in a text box; the name is
         // only committed when SavePlaylist runs.
         RenamePlaylistCommand = new CommandBase
         (
            delegate(object arg)
            { 
               // The two ifs flip the block and the box in opposite directions, and the second one
               // sets the final button text. From the start state the block collapses and the box
               // appears with Done; the next click reverses both and shows Rename.
               if (PlaylistTextBlockVisibility == Visibility.Visible)
               {
                  PlaylistTextBlockVisibility   = Visibility.Collapsed;
                  RenameButtonText              = AppStrings.ButtonDoneText;
               }
               else
               {
                  PlaylistTextBlockVisibility   = Visibility.Visible;
                  RenameButtonText              = AppStrings.ButtonRenameText;
               }
               
               if (PlaylistTextBoxVisibility == Visibility.Visible)
               {
                  PlaylistTextBoxVisibility     = Visibility.Collapsed;
                  RenameButtonText              = AppStrings.ButtonRenameText;
               }
               else
               {
                  PlaylistTextBoxVisibility     = Visibility.Visible;
                  RenameButtonText              = AppStrings.ButtonDoneText;
                  // Focus moves to the box, and the caret goes after the last character so typing
                  // appends to the current name.
                  RenamePlaylistTextBox.Focus();
                  RenamePlaylistTextBox.CaretIndex = PlaylistNameText.Length;
               }
            },
            delegate(object arg) { return true; }
         );
      }

      /// <summary>
      /// Sets all ID3 tag fields to empty strings.
      /// </summary>
      public void SetID3FieldsBlank()
      {
         // Public so ClearAllFieldsCommand and ReInitialize can both reset the tag editor; it
         // changes only view-model properties, never the file.
         AlbumV1       = String.Empty;
         AlbumV2       = String.Empty;
         ArtistV1      = String.Empty;
         ArtistV2      = String.Empty;
         CommentV1     = String.Empty;
         CommentV2     = String.Empty;
         SongTitleV1   = String.Empty;
         SongTitleV2   = String.Empty;
         TrackNumberV1 = String.Empty;
         TrackNumberV2 = String.Empty;
         YearV1        = String.Empty;
         YearV2        = String.Empty;
         // Both genre selectors reset to the value stored under key 148 in the genre table, which
         // must contain that key.
         SelectedGenreV1 = DataModel.GenreList[148];
         SelectedGenreV2 = DataModel.GenreList[148];
      }

      /// <summary>
      /// Loads genres into comboboxes.
      /// </summary>
      private void LoadGenresComboBox()
      {
         // Both combo boxes get the same names in the table's enumeration order, but each gets its
         // own collection instance.
         foreach (KeyValuePair<int, string> kvp in DataModel.GenreList)
         {
            GenreListV1.Add(kvp.Value);
         }

         foreach (KeyValuePair<int, string> kvp in DataModel.GenreList)
         {
            GenreListV2.Add(kvp.Value);
         }       
      }

      /// <summary>
      /// Copies Id3V1 tags to Id3V2 tags.
      /// </summary>
      private void CopyV1TagsToV2Tags()
      {
         // Copied as is; no length limit is applied when going from v1 to v2.
         AlbumV2        = AlbumV1;
         ArtistV2       = ArtistV1;
         CommentV2      = CommentV1;
         SongTitleV2    = SongTitleV1;
         TrackNumberV2  = TrackNumberV1;
         YearV2         = YearV1;
         SelectedGenreV2 = SelectedGenreV1;
      }

      /// <summary>
      /// Copies Id3V2 tags to Id3V1 tags.
      /// </summary>
      private void CopyV2TagsToV1Tags()
      {
         // ID3v1 text fields are fixed at 30 bytes, so album, artist, comment and title are cut to
         // their first 30 characters; a 42-character artist keeps only characters 0 to 29.
         AlbumV1        = AlbumV2.Length > 30    ? AlbumV2.Substring(0, 30)    : AlbumV2;
         ArtistV1       = ArtistV2.Length > 30   ? ArtistV2.Substring(0, 30)   : ArtistV2;
         CommentV1      = CommentV2.Length > 30  ? CommentV2.Substring(0, 30)  : CommentV2;
         SongTitleV1    = SongTitleV2.Length > 30? SongTitleV2.Substring(0, 30): SongTitleV2;
         // Track, year and genre are copied unchecked; SaveId3Tags validates them when saving.
         TrackNumberV1  = TrackNumberV2;
         YearV1         = YearV2;
         // Both genre lists hold the same names, so a genre chosen on the v2 side is also a valid
         // v1 selection.
         SelectedGenreV1 = SelectedGenreV2;
      }

      /// <summary>
      /// Writes Id3 tags to the song file.
      /// </summary>
      private void SaveId3Tags()
      {
         // Only the first selected song is tagged. The selection must be non-null and non-empty,
         // because this index runs before the try block.
         Song song            = (Song)SelectedPlaylistSongs[0];
         UltraID3 ultraID3    = new UltraID3();

         // Every validation failure below returns before Write, so the file on disk is left
         // unchanged even if some tag fields were already set in memory.
         try
         {
            // Loads the existing tags so fields not set below, such as a v1 genre with no match in
            // the table, keep their current values.
            ultraID3.Read(song.FullPath);

            //--- Write values to Id3V1 flags ---------------------------------------------
            ultraID3.ID3v1Tag.WriteFlag = true;
            // Both the v1 and the v2.3 tag blocks are flagged for writing before any field is
            // assigned.
            ultraID3.ID3v23Tag.WriteFlag = true;
            ultraID3.ID3v1Tag.Album     = AlbumV1;
            ultraID3.ID3v1Tag.Artist    = ArtistV1;
            ultraID3.ID3v1Tag.Title     = SongTitleV1;
            ultraID3.ID3v1Tag.Comments  = CommentV1;

            // Genre
            if (!String.IsNullOrEmpty(SelectedGenreV1))
            {
               // Finds the table key for the chosen name without regard to case; the key becomes
               // the v1 genre byte. If no name matches, the genre read from the file stays.
               foreach (KeyValuePair<int, string> kvp in DataModel.GenreList)
               {
                  if (String.Compare(kvp.Value.ToLower(), SelectedGenreV1.ToLower()) == 0)
                  {
                     // Convert.ToByte throws an OverflowException for a key outside 0 to 255; the
                     // outer catch logs it and reports failure.
                     ultraID3.ID3v1Tag.Genre = Convert.ToByte(kvp.Key);
                     break;
                  }
               }
            }
            else
            {
               // An empty selection clears the v1 genre rather than leaving the file's old value.
               ultraID3.ID3v1Tag.SetGenre(String.Empty);
            }

            // Track Number
            if (!String.IsNullOrEmpty(TrackNumberV1))
            {
               // Surrounding spaces are trimmed before the numeric check, so " 7 " is stored as
               // "7".
               string tmpTrackNumber = TrackNumberV1.Trim();
               // The pattern is DataModel's regex; a non-matching value such as "7a" shows an
               // error and aborts the whole save.
               if ((DataModel.IsOneOrMoreNumbers.IsMatch(tmpTrackNumber)))
               {
                  ultraID3.ID3v1Tag.SetTrackNum(tmpTrackNumber);
               }
               else
               {
                  MessageHandler.ShowMessageBox(AppStrings.TitleErrorWriteID3TagsFailed, String.Format(AppStrings.ErrorTrackMustBeNumeric, song.FileName));
                  // Returning here also skips the v2 block, so one bad v1 field stops both tags
                  // from being written.
                  return;
               }
            }

            // Year
            if (!String.IsNullOrEmpty(YearV1))
            {
               // Unlike the track number, the year is not trimmed, so surrounding spaces are
               // checked by the regex as they are.
               if (DataModel.IsFourNumbers.IsMatch(YearV1))
               {
                  ultraID3.ID3v1Tag.SetYear(YearV1);
               }
               else
               {
                  MessageHandler.ShowMessageBox(AppStrings.TitleErrorWriteID3TagsFailed, String.Format(AppStrings.ErrorYearMustBeNumeric, song.FileName));
                  return;
               }
            }

            //--- Write values to Id3V2 flags ---------------------------------------------
            ultraID3.ID3v23Tag.Album     = AlbumV2;
            ultraID3.ID3v23Tag.Artist    = ArtistV2;
            ultraID3.ID3v23Tag.Title     = SongTitleV2;
            ultraID3.ID3v23Tag.Comments  = CommentV2;

            // Genre
            if (!String.IsNullOrEmpty(SelectedGenreV2))
            {
               // The v2.3 genre is stored as the genre name itself, unlike v1, which stores the
               // table key as a byte.
               ultraID3.ID3v23Tag.Genre = SelectedGenreV2;
            }
            else
            {
               ultraID3.ID3v23Tag.Genre = String.Empty;
            }
            
            // Track Number
            if (!String.IsNullOrEmpty(TrackNumberV2))
            {
               string tmpTrackNumber = TrackNumberV2.Trim();
               if ((DataModel.IsOneOrMoreNumbers.IsMatch(tmpTrackNumber)))
               {
                  ultraID3.ID3v23Tag.SetTrackNum(tmpTrackNumber);
               }
               else
               {
                  MessageHandler.ShowMessageBox(AppStrings.TitleErrorWriteID3TagsFailed, String.Format(AppStrings.ErrorTrackMustBeNumeric, song.FileName));
                  return;
               }
            }

            // Year
            if (!String.IsNullOrEmpty(YearV2))
            {
               // Same year rule as v1, applied to the v2 field.
               if (DataModel.IsFourNumbers.IsMatch(YearV2))
               {
                  ultraID3.ID3v23Tag.SetYear(YearV2);
               }
               else
               {
                  MessageHandler.ShowMessageBox(AppStrings.TitleErrorWriteID3TagsFailed, String.Format(AppStrings.ErrorYearMustBeNumeric, song.FileName));
                  return;
               }
            }

            // Save tags to file

            if (!HelperMethods.IsFileInUse(ultraID3.FileName))
            {
               // Write runs only after every field has passed validation and the file is not
               // reported as in use; both flagged tag blocks are written in this one call.
               ultraID3.Write();

               MessageHandler.ShowMessageBox(
                  AppStrings.TitleErrorWriteID3TagsSuccessful, 
                  String.Format(AppStrings.ErrorWriteID3TagsSuccessful, song.FileName));
            }
            else
            {
               // Song is in use
               MessageHandler.ShowMessageBox(
                        AppStrings.TitleErrorWriteID3TagsFailed,
                        String.Format(AppStrings.ErrorWriteID3TagsSongInUse, song.FileName));

               return;
            }
         }
         catch (Exception e)
         {
            // Exceptions from Read, Write or the genre conversion end up here; the file name is
            // logged and the user gets a generic failure message.
            ErrorLogging.WriteToLog(e, "ID3 error for: " + ultraID3.FileName);

            MessageHandler.ShowMessageBox(
               AppStrings.TitleErrorWriteID3TagsFailed, 
               String.Format(AppStrings.ErrorWriteID3TagsFailed, song.FileName));
         }
      }
      
      /// <summary>
      /// Removes selected songs from playlist.
      /// </summary>
      private void RemoveSongs()
      {         
         // Nothing is removed and a message is shown when there is no selection.
         if (SelectedPlaylistSongs != null &&
             SelectedPlaylistSongs.Count > 0)
         {
            ObservableCollection<Song> tmpList = null;

            // The current list is copied under _playlistSongLock, and the edit is made on the
            // copy.
            lock (_playlistSongLock)
            {
               tmpList = new ObservableCollection<Song>(PlaylistSongs);
            }

            // Iterating the selection while editing the copy is allowed because the selection list
            // itself is not changed here.
            foreach (Song song in SelectedPlaylistSongs)
            {
               tmpList.Remove(song);

               // Each removed song is kept so SavePlaylist and the controller can act on it later.
               _songsToRemove.Add(song);
            }

            // Assigning the new collection raises PropertyChanged so the view rebinds, and the
            // duration is recalculated from the shortened list.
            PlaylistSongs = tmpList;
            UpdatePlaylistDurationString();
         }
         else
         {
            MessageHandler.ShowMessageBox(AppStrings.TitleErrorRemovingSongs, AppStrings.ErrorNothingSelectedToRemove);
         }
      }

      /// <summary>
      /// Moves songs up.
      /// </summary>
      private void MoveSongsUp()
      {
         if (SelectedPlaylistSongs != null &&
             SelectedPlaylistSongs.Count > 0)
         {
            ObservableCollection<Song> tmpList  = null;

            lock (_playlistSongLock)
            {
               tmpList = new ObservableCollection<Song>(PlaylistSongs);
            }

            // Once a selected song is found at index 0, no later selection is moved; moves already
            // made in this call stay.
            bool atTopOfList                    = false;

            // Selections are handled in the order SelectedPlaylistSongs gives them. With list
            // A,B,C,D and selection B,C: B goes 1 to 0 (B,A,C,D), then C goes 2 to 1 (B,C,A,D), so
            // the block moves up one place.
            for (int sel = 0; sel < (SelectedPlaylistSongs.Count); ++sel)
            {
               for (int listIdx = 0; listIdx < tmpList.Count; ++listIdx)
               {
                  // SelectedPlaylistSongs is a non-generic IList, so this compares an object with
                  // a Song by reference.
                  if (SelectedPlaylistSongs[sel] == tmpList[listIdx])
                  {
                     if (listIdx == 0)
                     {
                        atTopOfList = true;
                     }
                     else
                     {
                        // Moving one place up and breaking stops the same song from being found
                        // again and moved twice.
                        tmpList.Move(listIdx, listIdx - 1);
                        break;
                     }
                  }
               }

               // first song is at top of list; nothing can be done
               if (atTopOfList) break;
            }

            // The moved flag tells SavePlaylist to run a background save even when no songs were
            // removed.
            PlaylistSongs            = tmpList;
            _songsMovedUpOrDown      = true;
         }
         else
         {
            MessageHandler.ShowMessageBox(AppStrings.TitleErrorMovingSongs, AppStrings.ErrorNothingSelectedToMove);
         }
      }

      /// <summary>
      /// Moves song down.
      /// </summary>
      private void MoveSongsDown()
      {
         if (SelectedPlaylistSongs != null &&
             SelectedPlaylistSongs.Count > 0)
         {
            ObservableCollection<Song> tmpList  = null;

            lock (_playlistSongLock)
            {
               tmpList = new ObservableCollection<Song>(PlaylistSongs);
            }
            bool atBottomOfList                 = false;

            // Walks selections and the list from the end so lower items do not overtake higher
            // ones. With A,B,C,D and selection B,C: C goes 2 to 3 (A,B,D,C), then B goes 1 to 2
            // (A,D,B,C).
            for (int sel = (SelectedPlaylistSongs.Count - 1); sel > -1; --sel)
            {
               for (int listIdx = (tmpList.Count - 1); listIdx > -1; --listIdx)
               {
                  if (SelectedPlaylistSongs[sel] == tmpList[listIdx])
                  {
                     // A selected song already in the last slot stops all further moves, the same
                     // way the top of the list does in MoveSongsUp.
                     if (listIdx == (tmpList.Count - 1))
                     {
                        atBottomOfList = true;
                     }
                     else
                     {
                        tmpList.Move(listIdx, listIdx + 1);
                        break;
                     }
                  }
               }

               // last song is at bottom of list; nothing can be done
               if (atBottomOfList) break;
            }

            // As in MoveSongsUp, the new collection replaces the bound one and the save path is
            // marked as needed.
            PlaylistSongs        = tmpList;
            _songsMovedUpOrDown  = true;
         }
         else
         {
            MessageHandler.ShowMessageBox(AppStrings.TitleErrorMovingSongs, AppStrings.ErrorNothingSelectedToMove);
         }
      }

      /// <summary>
      /// Saves playlist, performing song deletions and updating M3U.
      /// </summary>
      private void SavePlaylist()
      {
         // rename playlist
         if (string.Compare(_originalPlaylistName, PlaylistNameText) != 0)
         {
            // is playlist name blank?
            if (String.IsNullOrEmpty(PlaylistNameText))
            {
               MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingPlaylist, AppStrings.ErrorInvalidPlaylistRename);
               return;
            }

            // does playlist name contains illegal characters?
            if (HelperMethods.ContainsIllegalNameCharacters(PlaylistNameText))
            {
               // Each rename check returns before anything is touched, so a rejected name leaves
               // the folder and PlaylistNameText as they were.
               MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingPlaylist, AppStrings.ErrorPlaylistRenameInvalidChars);
               return;
            }

            // does playlist name already exist?
            if (Directory.Exists(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText)))
            {
               // Renaming onto an existing folder name is refused rather than attempted.
               MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingPlaylist, String.Format(AppStrings.ErrorPlaylistAlreadyExists, PlaylistNameText));
               return;
            }

            try
            {
               // The playlist's folder is renamed in place under the project root; if this throws,
               // the catch below restores the old name.
               Directory.Move(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, _originalPlaylistName),
                              Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText));

               // if old playlist file name exists, delete it
               if (File.Exists(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, _originalPlaylistName + ".m3u")))
               {
                  try
                  {
                     // Deletion errors here are only logged, so a leftover old .m3u file does not
                     // stop the rename.
                     File.Delete(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, _originalPlaylistName + ".m3u"));
                  }
                  catch (Exception e)
                  {
                     ErrorLogging.WriteToLog(e);
                  }
               }

               // Later saves go to the renamed folder through this shared DataModel value.
               DataModel.CurrentDestinationPlaylistFolder = Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText);

               // update full path and folder path for songs in playlist
               ObservableCollection<Song> newPlaylist = new ObservableCollection<Song>();
               // Each song's FullPath and FolderPath are rebuilt from the new folder and its own
               // FileName, so references stay valid after Directory.Move.
               string newFolderPath = Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, PlaylistNameText);

               foreach (Song song in PlaylistSongs)
               {
                  song.FullPath   = Path.Combine(newFolderPath, song.FileName);
                  song.FolderPath = newFolderPath;
                  newPlaylist.Add(song);
               }

               // update full path and folder paths for songs to remove
               foreach (Song song in SongsToRemove)
               {
                  // Removed songs are updated as well, because they still exist on disk inside the
                  // renamed folder.
                  song.FullPath     = Path.Combine(newFolderPath, song.FileName);
                  song.FolderPath   = newFolderPath;
               }

               // set playlist songs to list with updated full paths
               PlaylistSongs = newPlaylist;
            }
            catch (Exception e)
            {
               // On any rename failure the typed name is reverted and the method returns without
               // saving removals or moves.
               ErrorLogging.WriteToLog(e);
               MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingPlaylist, AppStrings.ErrorRenamingPlaylistFolderMessage);
               // Restoring the name means a later SavePlaylist sees no rename pending.
               PlaylistNameText = _originalPlaylistName;
               return;
            }
         }

         // save playlist on separate thread
         if ((SongsToRemove.Count > 0) ||
             (_songsMovedUpOrDown))
         {
            // Subscribed just before the thread starts; OnSavePlaylistComplete unsubscribes, so
            // each save adds exactly one handler.
            EditPlaylistId3Controller.SavePlaylistComplete += new EventHandler<SavePlaylistArgs>(OnSavePlaylistComplete);
            // The controller's SavePlaylist runs on a new thread and reports back through
            // SavePlaylistComplete.
            Thread thread = new Thread(new ThreadStart(EditPlaylistId3Controller.SavePlaylist));
            thread.Start();
         }
         else
         {
            // With no removals or moves, completion is reported as successful with a dialog, even
            // when only a rename took place.
            OnSavePlaylistComplete(this, new SavePlaylistArgs(true, true));
         }
      }

      /// <summary>
      /// Called when save playlist is complete.
      /// </summary>
      private void OnSavePlaylistComplete(Object sender, SavePlaylistArgs args)
      {
         // Tag controls are turned on and the busy flag cleared; both setters request a command
         // requery.
         CanUseId3Controls = true;
         IsTaskInProgress  = false;

         // The success message names PlaylistNameText, which is the new name after a successful
         // rename.
         if (args._success && args._showResultDialog)
         {
            MessageHandler.ShowMessageBox(AppStrings.ProjectOrPlaylistSaveSuccessTitle, String.Format(AppStrings.PlaylistSaveSuccessMessage, PlaylistNameText));

            // The parent's playlist combo box is refreshed only when the name changed;
            // _originalPlaylistName is not updated until ReInitialize.
            if (string.Compare(_originalPlaylistName, PlaylistNameText) != 0)
            {
               Mp3ListagoViewModel.PlaylistHandler.RefreshSelectPlaylistComboBox(PlaylistNameText);
            }
         }
         else if (!args._success && args._showResultDialog)
         {
            MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingPlaylist, AppStrings.ErrorProblemSavingPlaylistChanges);
         }

         // A new delegate with the same target and method compares equal, so this removes the
         // handler added in SavePlaylist.
         EditPlaylistId3Controller.SavePlaylistComplete -= new EventHandler<SavePlaylistArgs>(OnSavePlaylistComplete);
         // Leaving the view is the last step after any save result, successful or not.
         SetActiveContentCommand.Execute(null);
      }

      /// <summary>
      /// Updates string containing length of playlist duration.
      /// </summary>
      private void UpdatePlaylistDurationString()
      {
         // TimeSpan is a struct, so totalTime starts at zero and += builds the sum of every song's
         // TimeLength.
         TimeSpan totalTime = new TimeSpan();

         foreach (Song item in PlaylistSongs)
         {
            totalTime += item.TimeLength;
         }

         // Hours is the hour component (0 to 23), not the total. 1h 5m 3.4s truncates to 3903
         // seconds, formatted "c" as "01:05:03". Under an hour, 4m 7s formats as "04:07". A total
         // of exactly 24 hours has Hours 0 and takes the minutes-seconds branch.
         string durationString   = (totalTime.Hours > 0) ? TimeSpan.FromSeconds((int)totalTime.TotalSeconds).ToString("c") : String.Format("{0:mm\\:ss}", totalTime);
         // A single leading zero is removed: "01:05:03" becomes "1:05:03", "04:07" becomes "4:07",
         // "12:30" stays, and an empty playlist gives "0:00" instead of "0:00" cut from "00:00".
         string tmpLengthString  = (String.Compare(durationString, "00:00") == 0) ? "0:00" : durationString.Substring(durationString.StartsWith("0") ? 1 : 0);

         PlaylistDurationString  = tmpLengthString;
      }

      #endregion // Private Methods

      #region ViewModelBase Implemented Members
      #region Public Data Members
      /// <summary>
      /// Text for Rename/done button.
      /// </summary>
      public string RenameButtonText
      {
         get { return _renameButtonText; }

         set
         {
            _renameButtonText = value;
            OnPropertyChanged("RenameButtonText");
         }
      }

       /// <summary>
       /// Playlist TextBlock visibility.
       /// </summary>
      public Visibility PlaylistTextBlockVisibility
      {
         get { return _playlistTextBlockVisibility; }

         set
         {
            _playlistTextBlockVisibility = value;
            OnPropertyChanged("PlaylistTextBlockVisibility");
         }
      }

      /// <summary>
      /// Playlist TextBox visibility.
      /// </summary>
      public Visibility PlaylistTextBoxVisibility
      {
         get { return _playlistTextBoxVisibility; }

         set
         {
            _playlistTextBoxVisibility = value;
            OnPropertyChanged("PlaylistTextBoxVisibility");
         }
      }

      /// <summary>
      /// Whether a task is in progress.
      /// </summary>
      public bool IsTaskInProgress
      {
         get { return _isTaskInProgress; }

         set
         {
            _isTaskInProgress = value;
            OnPropertyChanged("IsTaskInProgress");

            // Forces WPF to query every command's CanExecute again so buttons enable or disable as
            // soon as the busy state changes.
            CommandManager.InvalidateRequerySuggested();
         }
      }

      /// <summary>
      /// Determines if Id3 control buttons can be clicked.
      /// </summary>
      public bool CanUseId3Controls
      {
         get { return _canUseId3Controls; }

         set
         {
            _canUseId3Controls = value;
            OnPropertyChanged("CanUseId3Controls");

            // Requeries commands as well, so any binding that depends on this flag is refreshed.
            CommandManager.InvalidateRequerySuggested();
         }
      }

      /// <summary>
      /// Whether all songs are selected.
      /// </summary>
      public bool SelectAllChecked
      {
         get { return _selectAllChecked; }

         set
         {
            _selectAllChecked = value;
            OnPropertyChanged("SelectAllChecked");
         }
      }

      /// <summary>
      /// Collection of selected songs in playlist.
      /// </summary>
      public IList SelectedPlaylistSongs
      {
         get { return _selectedPlaylistSongs; }

         // Set from outside with no change notification; items are cast to Song, and SaveId3Tags
         // reads only item 0.
         set { _selectedPlaylistSongs = value; }
      }

      /// <summary>
      /// Collection of songs in playlist.
      /// </summary>
      public ObservableCollection<Song> PlaylistSongs
      {
         get { return _playlistSongs; }

         set
         {
            // Edit methods always assign a new collection, so this notification is what makes the
            // view show the new list.
            _playlistSongs = value;
            OnPropertyChanged("PlaylistSongs");
         }
      }

      /// <summary>
      /// Name of playlist.
      /// </summary>
      public string PlaylistNameText
      {
         get { return _playlistNameText; }
         set
         {
            _playlistNameText = value;
            OnPropertyChanged("PlaylistNameText");
         }
      }

      /// <summary>
      /// String detailing length of playlist in minutes and seconds.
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
      /// Artist name in Id3V1 info block.
      /// </summary>
      public string ArtistV1
      {
         get { return _artistV1; }
         set
         {
            _artistV1 = value;
            OnPropertyChanged("ArtistV1");
         }
      }

      /// <summary>
      /// Artist name in Id3V2 info block.
      /// </summary>
      public string ArtistV2
      {
         get { return _artistV2; }
         set
         {
            _artistV2 = value;
            OnPropertyChanged("ArtistV2");
         }
      }

      /// <summary>
      /// Song name in Id3V1 info block.
      /// </summary>
      public string SongTitleV1
      {
         get { return _songTitleV1; }
         set
         {
            _songTitleV1 = value;
            OnPropertyChanged("SongTitleV1");
         }
      }

      /// <summary>
      /// Song name in Id3V2 info block.
      /// </summary>
      public string SongTitleV2
      {
         get { return _songTitleV2; }
         set
         {
            _songTitleV2 = value;
            OnPropertyChanged("SongTitleV2");
         }
      }

      /// <summary>
      /// Album name in Id3V1 info block.
      /// </summary>
      public string AlbumV1
      {
         get { return _albumV1; }
         set
         {
            _albumV1 = value;
            OnPropertyChanged("AlbumV1");
         }
      }

      /// <summary>
      /// Album name in Id3V2 info block.
      /// </summary>
      public string AlbumV2
      {
         get { return _albumV2; }
         set
         {
            _albumV2 = value;
            OnPropertyChanged("AlbumV2");
         }
      }

      /// <summary>
      /// Track number in Id3V1 info block.
      /// </summary>
      public string TrackNumberV1
      {
         get { return _trackNumberV1; }
         set
         {
            _trackNumberV1 = value;
            OnPropertyChanged("TrackNumberV1");
         }
      }

      /// <summary>
      /// Track number in Id3V2 info block.
      /// </summary>
      public string TrackNumberV2
      {
         get { return _trackNumberV2; }
         set
         {
            _trackNumberV2 = value;
            OnPropertyChanged("TrackNumberV2");
         }
      }

      /// <summary>
      /// Year in Id3V1 info block.
      /// </summary>
      public string YearV1
      {
         get { return _yearV1; }
         set
         {
            _yearV1 = value;
            OnPropertyChanged("YearV1");
         }
      }

      /// <summary>
      /// Year in Id3V2 info block.
      /// </summary>
      public string YearV2
      {
         get { return _yearV2; }
         set
         {
            _yearV2 = value;
            OnPropertyChanged("YearV2");
         }
      }

      /// <summary>
      /// List of genres for Id3V1 comboBox.
      /// </summary>
      public ObservableCollection<string> GenreListV1
      {
         get { return _genreListV1; }
         set
         {
            _genreListV1 = value;
            OnPropertyChanged("GenreListV1");
         }
      }

      /// <summary>
      /// List of genres for Id3V2 comboBox.
      /// </summary>
      public ObservableCollection<string> GenreListV2
      {
         get { return _genreListV2; }
         set
         {
            _genreListV2 = value;
            OnPropertyChanged("GenreListV2");
         }
      }

      /// <summary>
      /// Selected genre for Id3V1 comboBox.
      /// </summary>
      public string SelectedGenreV1
      {
         get { return _selectedGenreV1; }
         set
         {
            _selectedGenreV1 = value;
            OnPropertyChanged("SelectedGenreV1");
         }
      }

      /// <summary>
      /// Selected genre for Id3V2 comboBox.
      /// </summary>
      public string SelectedGenreV2
      {
         get { return _selectedGenreV2; }
         set
         {
            _selectedGenreV2 = value;
            OnPropertyChanged("SelectedGenreV2");
         }
      }

      /// <summary>
      /// Content of comment in Id3V1 info block.
      /// </summary>
      public string CommentV1
      {
         get { return _commentV1; }
         set
         {
            _commentV1 = value;
            OnPropertyChanged("CommentV1");
         }
      }

      /// <summary>
      /// Content of comment in Id3V2 info block.
      /// </summary>
      public string CommentV2
      {
         get { return _commentV2; }
         set
         {
            _commentV2 = value;
            OnPropertyChanged("CommentV2");
         }
      }
      #endregion // Public Data Members
      #endregion // ViewModelBase Implemented Members

      #region Data
      // NOT PUBLIC
      private bool                     _songsMovedUpOrDown;
      /// <summary>
      /// Emptied on ReInitialize and filled by RemoveSongs; the same list object is kept for the
      /// life of this view model.
      /// </summary>
      private List<Song>               _songsToRemove;
      /// <summary>
      /// Taken while RemoveSongs, MoveSongsUp and MoveSongsDown copy PlaylistSongs.
      /// </summary>
      private object                   _playlistSongLock = new object();
      /// <summary>
      /// The name when the view was last initialized; SavePlaylist compares it with
      /// PlaylistNameText to decide whether to rename.
      /// </summary>
      private string                   _originalPlaylistName;
      
      // WPF
      private string                   _renameButtonText;
      private Visibility               _playlistTextBlockVisibility;
      private Visibility               _playlistTextBoxVisibility;
      private bool                     _isTaskInProgress;
      private bool                     _canUseId3Controls;
      private bool                     _selectAllChecked;
      /// <summary>
      /// Non-generic list of selected items; RemoveSongs, MoveSongsUp, MoveSongsDown and
      /// SaveId3Tags read it, and only the first two check it for null.
      /// </summary>
      private IList                    _selectedPlaylistSongs;
      private ObservableCollection<Song> _playlistSongs;
      private string                   _playlistNameText;
      private string                   _playlistDurationString;
      private string                   _artistV1;
      private string                   _artistV2;
      private string                   _songTitleV1;
      private string                   _songTitleV2;
      private string                   _albumV1;
      private string                   _albumV2;
      private string                   _trackNumberV1;
      private string                   _trackNumberV2;
      private string                   _yearV1;
      private string                   _yearV2;              
      private ObservableCollection<string> _genreListV1;
      private ObservableCollection<string> _genreListV2;
      private string                   _selectedGenreV1;
      private string                   _selectedGenreV2;
      private string                   _commentV1;
      private string                   _commentV2;
      #endregion // Data
   }
}
