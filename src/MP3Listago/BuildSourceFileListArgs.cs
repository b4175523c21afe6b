/*
 * Event data holding folder paths, file paths, the songs already in the source list box and a
 * drag-and-drop flag as public fields, copied from the constructor's arguments.
 */
using System;
using System.Collections.Generic;

namespace MP3LisTaGo
{
    class BuildSourceFileListArgs : EventArgs
    {
        public List<String> _folders, _files;
        public Song[] _songsAlreadyInListBox;
        public Boolean _isDragDrop;

        public BuildSourceFileListArgs(List<String> folders, List<String> files, Song[] songsAlreadyInListBox, Boolean isDragDrop)
        {         
            _folders = folders;
            _files = files;
            _songsAlreadyInListBox = songsAlreadyInListBox;
            _isDragDrop = isDragDrop;
        }             
    }
}
