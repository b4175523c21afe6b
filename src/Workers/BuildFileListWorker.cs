using System;
using System.Collections.Generic;
using System.Windows;
using MP3ListagoWPF.Resources;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// When files are selected in the source playlist, this builds the list of selected files including any subfolders
    /// </summary>
    class BuildSourceFileListArgs : EventArgs
    {
        /// <summary>
        /// List of folders chosen in the source playlist
        /// </summary>
        public List<string> _folders;
        
        /// <summary>
        /// List of files chosen in the source playlist
        /// </summary>
        public List<string> _files;
        
        /// <summary>
        /// List of files already in the source playlist - don't want to add duplicates
        /// </summary>
        public Song[] _songsAlreadyInListBox;
        
        /// <summary>
        /// Must check if this is a drag-drop, if so we show the file list progress so the user has something to watch while it's building!
        /// </summary>
        public bool _isDragDrop;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="folders">List of folders</param>
        /// <param name="files">List of files</param>
        /// <param name="songsAlreadyInListBox">Songs already added to the source playlist listbox</param>
        /// <param name="isDragDrop">Is this a drag-drop operation?</param>
        public BuildSourceFileListArgs(List<string> folders, List<string> files, Song[] songsAlreadyInListBox, bool isDragDrop)
        {
            // Stores the caller's list and array references without copying them, so changes the
            // caller makes afterwards show through these fields.
            _folders = folders;
            _files = files;
            // Whatever is passed is stored as given, including null. No check is made here, so
            // readers of the field must allow for it.
            _songsAlreadyInListBox = songsAlreadyInListBox;
            // Only recorded here; what changes for a drag-drop is decided by the code that reads
            // it.
            _isDragDrop = isDragDrop;
        }
    }
}
