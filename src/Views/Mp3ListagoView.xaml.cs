using System.Windows;
using System.Windows.Controls;
using MP3ListagoWPF.ViewModels;

namespace MP3ListagoWPF.Views {
    public partial class Mp3ListagoView {
        public Mp3ListagoView() {
            InitializeComponent();
        }
        /// <summary>
        /// The view model receives the ListBox's SelectedItems list again on every selection
        /// change, so it sees the current multi-selection.
        /// </summary>
        private void ListBoxSource_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (sender is ListBox) {
                ListBox listBox = sender as ListBox;
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null) mp3ListagoViewModel.SelectedSourceSongs = listBox.SelectedItems;
            }
        }

        private void ListBoxPlaylist_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (sender is ListBox) {
                ListBox listBox = sender as ListBox;
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null) mp3ListagoViewModel.SelectedPlaylistSongs = listBox.SelectedItems;
            }
        }

        // handle Listbox Select All checkbox events
        private void CheckBoxSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            // FindName returns null if no element is named ListBoxSource, and the cast lets null
            // through, hence the check.
            ListBox SourceSongsListBox = (ListBox)FindName("ListBoxSource");
            if (SourceSongsListBox != null) SourceSongsListBox.SelectAll();
        }
        private void CheckBoxSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            ListBox SourceSongsListBox = (ListBox)FindName("ListBoxSource");
            if (SourceSongsListBox != null) SourceSongsListBox.UnselectAll();
        }

        // *** DRAG-DROP EVENTS ***
        private void UserControl_DropOrLeave(object sender, DragEventArgs e)
        {
            // The dragging flag is cleared on both drop and leave, so drag feedback ends even when
            // nothing is dropped here.
            Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
            if (mp3ListagoViewModel != null) mp3ListagoViewModel.IsUserDragging = false;
        }
        private void ListBoxSource_Drop(object sender, DragEventArgs e) {
            // The flag is cleared before the view model handles the drop, so drag feedback ends
            // even if the handler throws.
            if (sender is ListBox) {
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null)
                {
                    // The user is no longer dragging
                    mp3ListagoViewModel.IsUserDragging = false;

                    // Pass the  event arguments to the Drop handler in Mp3ListagoViewModel
                    mp3ListagoViewModel.DragDropOnSourceListBox(e);
                }
            }
        }
        /// <summary>
        /// Loaded can fire again when the control is reloaded, so each time it reapplies the
        /// select-all checkbox state to the source list.
        /// </summary>
        private void ListBoxSource_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is ListBox)
            {
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null)
                {
                    // Keep a reference for the Source Songs ListBox property so we can select/unselect items in the handler for other user-actions in code-behind (This is a WPF Listbox, not Custom-Control)
                    mp3ListagoViewModel.ListBoxSourceSongs = sender as ListBox;

                    // Find the last selected state of the listbox
                    ListBox LastKnownSongSelectionCheckbox = (ListBox)FindName("ListBoxSource");

                    // Find the CheckAll checkbox
                    CheckBox LastKnownSelectAllCheckbox = (CheckBox)FindName("CheckBoxSelectAll");

                    // An indeterminate (null) checkbox leaves the current selection as it is.
                    if (LastKnownSelectAllCheckbox != null && LastKnownSelectAllCheckbox.IsChecked != null) {
                        if (LastKnownSelectAllCheckbox.IsChecked.Value) {
                            if (LastKnownSongSelectionCheckbox != null) LastKnownSongSelectionCheckbox.SelectAll();
                        }
                        else {
                            if (LastKnownSongSelectionCheckbox != null) {
                                LastKnownSongSelectionCheckbox.UnselectAll();
                                // Only the unchecked path resets the count; the checked path
                                // leaves it to the selection handlers.
                                mp3ListagoViewModel.SelectedSongCount = 0;  // Selected songs count needs to go back to zero here when we unselect all.
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This sets the same reference that UserControl_Loaded sets through FindName.
        /// </summary>
        private void ListBoxDestination_Loaded(object sender, RoutedEventArgs e)
        {
            // Keep a reference too for the Playlist ListBox property so we can select/unselect items in the handler for other user-actions in code-behind
            if (sender is ListBox) {
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null) mp3ListagoViewModel.ListBoxPlaylist = sender as ListBox;
            }
        }
        private void ListBoxDestination_Drop(object sender, DragEventArgs e)
        {
            if (sender is ListBox)
            {
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null)
                {
                    // The user is no longer dragging
                    mp3ListagoViewModel.IsUserDragging = false;

                    // Pass the  event arguments to the Drop handler in Mp3ListagoViewModel
                    mp3ListagoViewModel.DragDropOnDestinationListBox(e);
                }
            }
        }

        // Handle dragging-over events - MAINLY JUST FOR INDICATING TO USER WHEREER CURRENTLY DRAGGING IS ALLOWED AND WHERE IT WONT BE ALLOWED.
        private void ListBoxSourceDraggingOver(object sender, DragEventArgs e)
        {
            // These four handlers only toggle flags the view model uses for drag feedback; they
            // never accept or reject the drop.
            Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
            if (mp3ListagoViewModel != null) mp3ListagoViewModel.IsUserDraggingOnSourceBox = true;
        }
        private void ListBoxSourceDraggingAway(object sender, DragEventArgs e)
        {
            Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
            if (mp3ListagoViewModel != null) mp3ListagoViewModel.IsUserDraggingOnSourceBox = false;
        }
        private void ListBoxPlaylistDraggingOver(object sender, DragEventArgs e)
        {
            Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
            if (mp3ListagoViewModel != null) mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = true;
        }
        private void ListBoxPlaylistDraggingAway(object sender, DragEventArgs e)
        {
            Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
            if (mp3ListagoViewModel != null) mp3ListagoViewModel.IsUserDraggingOnPlaylistBox = false;
        }
        // *** END DRAG-DROP EVENTS ***

        private void ButtonCancelTask_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Button buttonCancel = sender as Button;
            // Focus moves to the cancel button only when it becomes enabled, so keyboard input
            // reaches it once a task can be cancelled.
            if (buttonCancel != null && buttonCancel.IsEnabled == true) {
                buttonCancel.Focus();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The playlist reference is looked up by name here as well as from its own Loaded
            // event.
            ListBox PlaylistBox = (ListBox)FindName("ListBoxDestination");
            if (PlaylistBox != null)
            {
                // Keep a reference for the Playlist ListBox property so we can select/unselect items in the handler for other user-actions in code-behind
                Mp3ListagoViewModel mp3ListagoViewModel = DataContext as Mp3ListagoViewModel;
                if (mp3ListagoViewModel != null) mp3ListagoViewModel.ListBoxPlaylist = PlaylistBox;
            }
        }
    }
}
