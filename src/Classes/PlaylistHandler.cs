using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using MP3ListagoWPF.ViewModels;
using MP3ListagoWPF.Resources;

namespace MP3ListagoWPF.Classes
{
	/// <summary>
	/// Keeps the playlist list, the selected playlist folder and the song list in step with disk.
	/// Each playlist is a subfolder of the project root, with a matching .m3u file in the root.
	/// </summary>
	class PlaylistHandler : Controllers.ControllerBase
	{
		public PlaylistHandler(Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel)
			: base(mp3ListagoViewModel)
		{
			Mp3ListagoViewModel = mp3ListagoViewModel;
			DataModel = dataModel;
		}

		#region Public Methods

		public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }

		public DataModel DataModel { get; set; }
		
		
		public void HandlePlaylistChange(PlaylistChangeType projectChangeType, string playlist)
		{
			// Only Create uses the playlist name; Delete always removes the currently selected
			// playlist.
			switch (projectChangeType)
			{
				case PlaylistChangeType.Create:
					HandlePlaylistCreated(playlist);
					break;
				case PlaylistChangeType.Delete:
					HandlePlaylistDeleted();
					break;
				case PlaylistChangeType.SelectNew:
					HandlePlaylistSelectionChange();
					break;
			}
		}

		#endregion // Public Methods

		#region Private Methods

		private void HandlePlaylistCreated(string createdPlaylist)
		{
			RefreshSelectPlaylistComboBox(createdPlaylist);
		}

		/// <summary>
		/// A failed .m3u delete is only logged, while a failed folder delete is also reported to
		/// the user. The list is refreshed in every case.
		/// </summary>
		private void HandlePlaylistDeleted()
		{
			// Remove the playlist file.
			if (File.Exists(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, (Mp3ListagoViewModel.SelectedPlaylist + ".m3u"))))
			{
				try
				{
					File.Delete(Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, (Mp3ListagoViewModel.SelectedPlaylist + ".m3u")));
				}
				catch (System.Exception ex)
				{
					ErrorLogging.WriteToLog(ex);
				}
			}

			// Remove the playlist folder.
			if (Directory.Exists(DataModel.CurrentDestinationPlaylistFolder))
			{
				try
				{
					HelperMethods.DeleteFolderAndWait(DataModel.CurrentDestinationPlaylistFolder, true);
				}
				catch (System.Exception ex)
				{
					ErrorLogging.WriteToLog(ex);
					MessageHandler.ShowMessageBox(AppStrings.TitleErrorRemovingPlaylist,
													string.Format(AppStrings.ErrorUnableToRemovePlaylist, Mp3ListagoViewModel.SelectedPlaylist));
				}

				RefreshSelectPlaylistComboBox();

				// Now update the project size label.
				Mp3ListagoViewModel.UpdateProjectSizeString();
			}
			else
			{
				RefreshSelectPlaylistComboBox();
				Mp3ListagoViewModel.UpdateProjectSizeString();
			}
		}

		public void HandlePlaylistSelectionChange()
		{
			if (Mp3ListagoViewModel.SelectedPlaylist == null)
			{
				DataModel.CurrentDestinationPlaylistFolder = string.Empty;
				Mp3ListagoViewModel.PlaylistSongs.Clear();
				return;
			}

			DataModel.CurrentDestinationPlaylistFolder = Path.Combine(Mp3ListagoViewModel.SelectedProject.RootFolder, Mp3ListagoViewModel.SelectedPlaylist);

			// false here means non-MP3 files in the playlist folder are deleted before the list is
			// rebuilt.
			RefreshPlaylistSongs(false, DataModel.CurrentDestinationPlaylistFolder);
			Mp3ListagoViewModel.ProgressBarText = string.Empty;
			Mp3ListagoViewModel.UpdateTrackDurations();
		}

		public void RefreshSelectPlaylistComboBox(string createdPlaylist = null)
		{
			// Every subfolder of the project root is listed as a playlist; files there are
			// ignored.
			var dirs = new List<string>(Directory.GetDirectories(Mp3ListagoViewModel.SelectedProject.RootFolder));
			string fileName = string.Empty;

			if (dirs.Count > 0)
			{
				// Keep only the last portion of the path in each string in List<string> dirs.
				// We already know what project we're in since that is chosen from the Select Project combobox.
				var list = new ObservableCollection<string>();
				dirs.Sort();        // make sure our directories are all in alphabetical order.
				foreach (string s in dirs)
				{
					HelperMethods.LopOffLastItemInPath(s, out fileName);
					list.Add(fileName);
				}

				Mp3ListagoViewModel.Playlists = list;

				// If a playlist was just created, select it in SelectPlaylist's combobox.
				bool foundNewPlaylist = false;
				// The match is case-sensitive; if the name is not among the folders, the first
				// playlist is selected instead.
				if (createdPlaylist != null)
				{
					foreach (string playlist in Mp3ListagoViewModel.Playlists)
					{
						if (playlist == createdPlaylist)
						{
							Mp3ListagoViewModel.SelectedPlaylist = createdPlaylist;
							foundNewPlaylist = true;
							break;
						}
					}
				}
				if (!foundNewPlaylist)
				{
					// Always set the current playlist to the first playlist.
					Mp3ListagoViewModel.SelectedPlaylist = Mp3ListagoViewModel.Playlists[0];
				}
			}
			else
			{
				// Indicate that we have no destinations to point to right now.
				DataModel.CurrentDestinationPlaylistFolder = string.Empty;

				Mp3ListagoViewModel.Playlists.Clear();
				Mp3ListagoViewModel.CallOnPropertyChanged("Playlists");
				Mp3ListagoViewModel.PlaylistSongs.Clear();
				Mp3ListagoViewModel.CallOnPropertyChanged("PlaylistSongs");
				Mp3ListagoViewModel.SelectedPlaylist = null;
			}
		}

		public void RefreshPlaylistSongs(bool isFileTransfer, string folderToRefresh)
		{
			if (!isFileTransfer)
			{
				Mp3ListagoViewModel.Mp3ListagoController.DeleteNonMP3FilesInDirectory(folderToRefresh);
			}

			Mp3ListagoViewModel.PlaylistSongs.Clear();
			// An empty folder path leaves the song list empty but still updates the size label.
			if (!string.IsNullOrEmpty(folderToRefresh))
			{
				// Put the list of playlist songs into this observable collection of type Song.
				var files = new List<string>(Directory.GetFiles(folderToRefresh));
				if (files.Count != 0)
				{
					files.Sort();
					var songList = new ObservableCollection<Song>();
					foreach (string s in files)
					{
						songList.Add(new Song(s));
					}

					// Now add the songs with an mp3 file extension to the playlist.
					foreach (Song s in songList)
					{
						// Only .mp3 files are listed; during a transfer other files stay in the
						// folder but are not shown.
						if ((HelperMethods.IsMp3FileExtension(s.FileName)))
						{
							Mp3ListagoViewModel.PlaylistSongs.Add(s);
						}
					}
				}
			}

			// Now update the project size label.
			Mp3ListagoViewModel.UpdateProjectSizeString();
		}

		#endregion // Private Methods
	}
}
