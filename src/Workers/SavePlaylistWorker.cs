using System;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The args for the result of saving a playlist
    /// </summary>
    class SavePlaylistArgs : EventArgs
    {
        /// <summary>
        /// Whether the save succeeded
        /// </summary>
        public bool _success;

        /// <summary>
        /// Whether the result dialog is shown
        /// </summary>
        public bool _showResultDialog;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Save succeeded</param>
        /// <param name="showResultDialog">Show the result dialog</param>
        public SavePlaylistArgs(bool success, bool showResultDialog)
        {
            // Two bools in a row, success first and showResultDialog second, so swapped arguments
            // still compile.
            _success = success;
            _showResultDialog = showResultDialog;
        }
    }
}
