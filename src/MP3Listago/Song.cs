/*
 * Builds a song record from a full file path. The constructor stores the path and derives folder,
 * file name, extension, artist and title from it right away. Artist and title come only from names
 * shaped like "Artist - Title.ext", each with a short form of at most 30 characters. Every
 * property also has a public setter, so values can later drift from FullPath.
 */
using System;

namespace MP3LisTaGo
{
    class Song
    {
        string _title;
        string _titleShort;
        string _artist;
        string _artistShort;
        string _fileName;
        string _fileNameNoExt;
        string _fullPath;
        string _folderPath;
        string _extension;

        public Song(string fullSongPath)
        {
            _fullPath = fullSongPath;
            SetSongInformation();
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string TitleShort
        {
            get { return _titleShort; }
            set { _titleShort = value; }
        }

        public string Artist
        {
            get { return _artist; }
            set { _artist = value; }
        }
        public string ArtistShort
        {
            get { return _artistShort; }
            set { _artistShort = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public string FileNameNoExt
        {
            get { return _fileNameNoExt; }
            set { _fileNameNoExt = value; }
        }
        
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        public string FolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }

        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        void SetSongInformation()
        {
            // _fileName is filled only through this ref argument, and every line below reads it.
            _folderPath = CPath.LopOffLastItem(_fullPath, ref _fileName);
            // Assumes a dot plus a three-character extension, so "Song.mp3" gives "Song" and the
            // extension becomes "mp3" without the dot.
            _fileNameNoExt = _fileName.Substring(0, _fileName.Length - 4);
            _extension = _fileName.Substring(_fileName.Length - 3, 3);
            int splitPoint = _fileName.IndexOf(" - ");

            // Without " - ", artist, title and both short forms stay null.
            if (splitPoint != -1)
            {
                _artist = _fileName.Substring(0, splitPoint);
                // Skips the three-character separator and drops the four-character extension: "A -
                // B.mp3" (length 9, split at 1) gives Substring(4, 1), which is "B".
                _title = _fileName.Substring(splitPoint + 3, _fileName.Length - splitPoint - 7);
                if (_artist.Length > 30)
                    _artistShort = _artist.Substring(0, 30);
                else
                    _artistShort = _artist;
                if (_title.Length > 30)
                    _titleShort = _title.Substring(0, 30);
                else
                    _titleShort = _title;
            }
        }
    }
}
