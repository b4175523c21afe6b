using System;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// A project: its name, root folder for playlists, media type with the corresponding maximum size, and default source folder.
    /// </summary>
    class CDProject
    {
        private string _name;
        private string _rootFolder;
        private string _mediaType;
        private string _sourceFolder;
        private int _maxSize;


        internal CDProject()
        {
        }


        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        public string RootFolder
        {
            get { return _rootFolder; }
            set { _rootFolder = value; }
        }


        /// <summary>
        /// Media type - setting it also sets the maximum size in MB for CD, DVD and other disk drives
        /// </summary>
        public string MediaType
        {
            get { return _mediaType; }
            set
            {
                // The text is stored before the checks, so an unrecognised value is kept while
                // MaxSize stays at its previous value.
                _mediaType = value;

                // The value must not be null, as ToUpper would throw. Matching ignores letter
                // case, so "cd" and "Cd" both give 700.
                if (value.ToUpper() == "CD")
                {
                    MaxSize = 700;
                    return;
                }

                if (value.ToUpper() == "DVD")
                {
                    MaxSize = 4300;
                    return;
                }

                if (value.ToUpper() == "OTHER DISK DRIVE")
                {
                    MaxSize = 1000000;
                }
            }
        }


        public string SourceFolder
        {
            get { return _sourceFolder; }
            set { _sourceFolder = value; }
        }


        /// <summary>
        /// A direct assignment here lasts only until MediaType is next set to CD, DVD or other disk
        /// drive, which overwrites it.
        /// </summary>
        public int MaxSize
        {
            get { return _maxSize; }
            set { _maxSize = value; }
        }
    }
}
