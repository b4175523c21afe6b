using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using MP3ListagoWPF.ViewModels;
using MP3ListagoWPF.Classes;
using HundredMilesSoftware.UltraID3Lib;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for EditPlaylistId3View.xaml
    /// </summary>
    public partial class EditPlaylistId3View : UserControl
    {
        public EditPlaylistId3View()
        {
            InitializeComponent();
        }

        // If one song is selected, load its ID3 tags; otherwise blank the ID3 fields.
        private void ListBoxPlaylist_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;

            if (listBox != null)
            {
                EditPlaylistId3ViewModel viewModel = DataContext as EditPlaylistId3ViewModel;
                if (viewModel != null)
                {
                    // Store the selected songs.
                    viewModel.SelectedPlaylistSongs = listBox.SelectedItems;

                    // Determine if ID3 controls can be used.
                    viewModel.CanUseId3Controls = (viewModel.SelectedPlaylistSongs.Count == 1);

                    // Tags load only when exactly one song is selected. With none or several
                    // selected, the fields are blanked.
                    if (viewModel.SelectedPlaylistSongs.Count == 1)
                    {
                        try
                        {
                            Song song = (Song)listBox.SelectedItem;

                            UltraID3 mp3Tags = new UltraID3();
                            // Read can throw, for example when the file is missing or its tags are
                            // unreadable. The catch below logs the error, blanks the fields and
                            // disables the ID3 controls.
                            mp3Tags.Read(song.FullPath);

                            viewModel.AlbumV1 = mp3Tags.ID3v1Tag.Album;
                            viewModel.AlbumV2 = mp3Tags.ID3v23Tag.Album;
                            viewModel.ArtistV1 = mp3Tags.ID3v1Tag.Artist;
                            viewModel.ArtistV2 = mp3Tags.ID3v23Tag.Artist;
                            viewModel.CommentV1 = mp3Tags.ID3v1Tag.Comments;
                            // ID3v1 pads its fixed-width fields with null characters, so they are
                            // stripped from the comment before display.
                            viewModel.CommentV1 = viewModel.CommentV1.Replace("\0", "");
                            viewModel.CommentV2 = mp3Tags.ID3v23Tag.Comments;
                            viewModel.CommentV2 = viewModel.CommentV2.Replace("\0", "");
                            viewModel.SongTitleV1 = mp3Tags.ID3v1Tag.Title;
                            viewModel.SongTitleV2 = mp3Tags.ID3v23Tag.Title;
                            viewModel.TrackNumberV1 = mp3Tags.ID3v1Tag.TrackNum.ToString();
                            viewModel.TrackNumberV2 = mp3Tags.ID3v23Tag.TrackNum.ToString();
                            viewModel.YearV1 = mp3Tags.ID3v1Tag.Year.ToString();
                            viewModel.YearV2 = mp3Tags.ID3v23Tag.Year.ToString();

                            // For ID3 V1 we need to display the genre by number and not
                            // by its actual name in the 'GenreList'.
                            if (viewModel.DataModel.GenreList.ContainsKey(
                                Convert.ToInt32(mp3Tags.ID3v1Tag.Genre)))
                            {
                                viewModel.SelectedGenreV1 =
                                    viewModel.DataModel.GenreList[Convert.ToInt32(mp3Tags.ID3v1Tag.Genre)];
                            }
                            else // No number match, then display 'Unknown' in the genre ComboBox.
                            {
                                // GenreList must contain key 148. Otherwise the indexer throws
                                // KeyNotFoundException, which is handled by the catch below.
                                viewModel.SelectedGenreV1 = viewModel.DataModel.GenreList[148];
                            }

                            // For ID3 V2 we need to display the genre by its actual name in
                            // the 'GenreList'.
                            if (viewModel.DataModel.GenreList.ContainsValue(mp3Tags.ID3v23Tag.Genre))
                            {
                                viewModel.SelectedGenreV2 = mp3Tags.ID3v23Tag.Genre;
                            }
                            else // The loaded genre doesn't match any genre we support ...
                            {
                                viewModel.SelectedGenreV2 = viewModel.DataModel.GenreList[148]; // 148 = Unknown.
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLogging.WriteToLog(ex);
                            viewModel.SetID3FieldsBlank();
                            // This stays false even though exactly one song is selected, so a song
                            // whose tags failed to load cannot be edited.
                            viewModel.CanUseId3Controls = false;
                        }
                    }
                    else // There is more than one song selected.
                    {
                        viewModel.SetID3FieldsBlank();
                    }
                } // end viewModel != null

            } // end listBox != null
        }

        // Select all playlist songs.
        private void CheckBoxSelectAll_Checked(Object sender, RoutedEventArgs e)
        {
            // FindName returns null for an unknown name, and casting null succeeds, so the check
            // covers a missing element. SelectAll raises SelectionChanged, which then blanks the
            // ID3 fields if more than one song is selected.
            ListBox listBox = (ListBox)FindName("ListBoxPlaylistEditor");
            if (listBox != null)
                listBox.SelectAll();
        }

        // Deselect all playlist songs.
        private void CheckBoxSelectAll_Unchecked(Object sender, RoutedEventArgs e)
        {
            // UnselectAll raises SelectionChanged with a count of zero, which blanks the fields
            // and disables the ID3 controls.
            ListBox listBox = (ListBox)FindName("ListBoxPlaylistEditor");
            if (listBox != null)
                listBox.UnselectAll();
        }

        private void OnLoaded(Object sender, RoutedEventArgs e)
        {
            // The text box is handed over on Loaded. If DataContext is not an
            // EditPlaylistId3ViewModel, nothing is assigned.
            EditPlaylistId3ViewModel viewModel = DataContext as EditPlaylistId3ViewModel;
            if (viewModel != null)
                viewModel.RenamePlaylistTextBox = PlaylistNameTextBox;
        }

        // When 'Enter' is pressed in the TextBox, update the playlist name.
        private void PlaylistNameTextBox_KeyDown(Object sender, KeyEventArgs e)
        {
            // Only Return triggers the rename. The command is executed with a null parameter.
            if (e.Key == Key.Return) // ENTER key
            {
                EditPlaylistId3ViewModel viewModel = DataContext as EditPlaylistId3ViewModel;
                if (viewModel != null)
                    viewModel.RenamePlaylistCommand.Execute(null);
            }
        }

    }
}
