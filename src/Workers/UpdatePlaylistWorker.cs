using System;
using System.Collections.Generic;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The args for updating the destination playlist with the selected songs
    /// </summary>
    class UpdatePlaylistArgs : EventArgs
    {
        /// <summary>
        /// Songs selected for the playlist
        /// </summary>
        public List<Song> _selectedSongs;

        /// <summary>
        /// How the songs are transferred
        /// </summary>
        public TransferType _transferType;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedSongs">Selected songs</param>
        /// <param name="transferType">Transfer type</param>
        public UpdatePlaylistArgs(List<Song> selectedSongs, TransferType transferType)
        {
            // Keeps the caller's list reference rather than a copy, so later changes to that list
            // show through _selectedSongs.
            _selectedSongs = selectedSongs;
            _transferType = transferType;
        }
    }
}
