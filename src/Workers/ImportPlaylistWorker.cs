using System;
using System.Linq;
using System.Windows;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Views;
using HundredMilesSoftware.UltraID3Lib;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The args for importing playlists from another project.  Single Responsibility - to pass the path of the playlist to the 
    /// worker so it can process the songs.
    /// </summary>
    class ImportPlaylistFromOtherProjectArgs : EventArgs
    {
        /// <summary>
        /// Playlist to import from
        /// </summary>
        public string _playlistPath;


        /// <summary>
        /// Constructor - sets up the parameters required in the class
        /// </summary>
        public ImportPlaylistFromOtherProjectArgs(string playlistPath)
        {
            // Stored as given, with no check that the path is non-null or exists, so the code
            // reading _playlistPath must handle both cases.
            _playlistPath = playlistPath;
        }
    }
}
