/*
 * Supplies the data for a message box that shows a song's tag details alongside a title and a
 * message. The constructor stores the song, an UltraID3 instance, the title and the message, then
 * fills every display property from the tags. Each text field uses the ID3v2.3 value, then the
 * ID3v1 value, and otherwise the not-specified resource string. The duration is formatted from the
 * length the library reports. Nothing here reads the file, so the id3 object must already hold the
 * song's tags when it is passed in.
 */
namespace MP3ListagoWPF.ViewModels
{
    using System;
    using MP3ListagoWPF.Classes;
    using HundredMilesSoftware.UltraID3Lib;

    /// <summary>
    /// This class provides the view model for the MyMessageBoxWithSongGridView class.
    /// </summary>
    internal class MyMessageBoxWithSongGridViewModel : ViewModelBase
    {
        private Song _songToProcess;

        private string _dialogTitle;

        private string _dialogMessage;

        /// <summary>
        /// Read once, during construction; later changes to this object are not reflected in the
        /// display properties.
        /// </summary>
        private UltraID3 _id3;

        private string _duration;

        private string _artist;

        private string _songTitle;

        private string _album;

        private string _trackNumber;

        private string _year;

        private string _genre;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MyMessageBoxWithSongGridViewModel" /> class.
        /// </summary>
        /// <param name="songToProcess">The song to process</param>
        /// <param name="id3">The id3 of the song</param>
        /// <param name="dialogTitle">The title of the message box</param>
        /// <param name="dialogMessage">The message to display in the message box</param>
        public MyMessageBoxWithSongGridViewModel(
            Song songToProcess, UltraID3 id3, string dialogTitle, string dialogMessage)
        {
            this._dialogTitle = dialogTitle;
            this._dialogMessage = dialogMessage;
            this._songToProcess = songToProcess;
            this._id3 = id3;

            // Loading runs inside the constructor, so all display properties are filled before the
            // instance is returned.
            this.LoadSongInformation();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the DialogMessage.
        /// </summary>
        public string DialogMessage
        {
            get
            {
                return this._dialogMessage;
            }

            set
            {
                this._dialogMessage = value;
                this.OnPropertyChanged("DialogMessage");
            }
        }

        /// <summary>
        /// Gets or sets the DialogTitle.
        /// </summary>
        public string DialogTitle
        {
            get
            {
                return this._dialogTitle;
            }

            set
            {
                this._dialogTitle = value;
                this.OnPropertyChanged("DialogTitle");
            }
        }

        /// <summary>
        /// Gets or sets the SongToProcess.
        /// </summary>
        public Song SongToProcess
        {
            get
            {
                return this._songToProcess;
            }

            set
            {
                this._songToProcess = value;
                this.OnPropertyChanged("SongToProcess");
            }
        }

        #endregion Properties

        /// <summary>
        /// Loads the song information.
        /// </summary>
        private void LoadSongInformation()
        {
            // Null and empty both count as missing. The same v2.3, then v1, then not-specified
            // order is repeated for title, album, track number, year and genre.
            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.Artist))
            {
                this.Artist = this._id3.ID3v23Tag.Artist;
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.Artist))
            {
                this.Artist = this._id3.ID3v1Tag.Artist;
            }
            else
            {
                this.Artist = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.Title))
            {
                this.SongTitle = this._id3.ID3v23Tag.Title;
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.Title))
            {
                this.SongTitle = this._id3.ID3v1Tag.Title;
            }
            else
            {
                this.SongTitle = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.Album))
            {
                this.Album = this._id3.ID3v23Tag.Album;
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.Album))
            {
                this.Album = this._id3.ID3v1Tag.Album;
            }
            else
            {
                this.Album = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            // Track number and year are tested on their ToString text, so any value that produces
            // non-empty text is shown as-is.
            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.TrackNum.ToString()))
            {
                this.TrackNumber = this._id3.ID3v23Tag.TrackNum.ToString();
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.TrackNum.ToString()))
            {
                this.TrackNumber = this._id3.ID3v1Tag.TrackNum.ToString();
            }
            else
            {
                this.TrackNumber = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.Year.ToString()))
            {
                this.Year = this._id3.ID3v23Tag.Year.ToString();
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.Year.ToString()))
            {
                this.Year = this._id3.ID3v1Tag.Year.ToString();
            }
            else
            {
                this.Year = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            // For the v1 fallback, genre uses GenreName rather than Genre.
            if (!string.IsNullOrEmpty(this._id3.ID3v23Tag.Genre))
            {
                this.Genre = this._id3.ID3v23Tag.Genre;
            }
            else if (!string.IsNullOrEmpty(this._id3.ID3v1Tag.GenreName))
            {
                this.Genre = this._id3.ID3v1Tag.GenreName;
            }
            else
            {
                this.Genre = MP3ListagoWPF.Resources.AppStrings.NotSpecifiedMessage;
            }

            // A length under an hour uses minutes and seconds, otherwise hours are added, and one
            // leading zero is then stripped. For example, 3:45 formats as 03:45 and becomes 3:45,
            // 1:02:05 formats as 01:02:05 and becomes 1:02:05, 12:30 stays 12:30, and zero becomes
            // 0:00. The hh specifier shows only the hours component, so whole days are not shown.
            string duration = this._id3.Duration.Hours > 0 ? string.Format("{0:hh\\:mm\\:ss}", this._id3.Duration)
                                                           : string.Format("{0:mm\\:ss}", this._id3.Duration);
            duration = duration.StartsWith("0") ? duration.Substring(1) : duration;
            this.Duration = duration;
        }

        #region Additional Properties
        /// <summary>
        /// Gets or sets the Duration.
        /// </summary>
        public string Duration
        {
            get
            {
                return this._duration;
            }

            set
            {
                // Every setter here raises a notification, including the assignments made while
                // loading.
                this._duration = value;
                this.OnPropertyChanged("Duration");
            }
        }

        /// <summary>
        /// Gets or sets the Artist.
        /// </summary>
        public string Artist
        {
            get
            {
                return this._artist;
            }

            set
            {
                this._artist = value;
                this.OnPropertyChanged("Artist");
            }
        }

        /// <summary>
        /// Gets or sets the SongTitle.
        /// </summary>
        public string SongTitle
        {
            get
            {
                return this._songTitle;
            }

            set
            {
                this._songTitle = value;
                this.OnPropertyChanged("SongTitle");
            }
        }

        /// <summary>
        /// Gets or sets the Album.
        /// </summary>
        public string Album
        {
            get
            {
                return this._album;
            }

            set
            {
                this._album = value;
                this.OnPropertyChanged("Album");
            }
        }

        /// <summary>
        /// Gets or sets the TrackNumber.
        /// </summary>
        public string TrackNumber
        {
            get
            {
                return this._trackNumber;
            }

            set
            {
                this._trackNumber = value;
                this.OnPropertyChanged("TrackNumber");
            }
        }

        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        public string Year
        {
            get
            {
                return this._year;
            }

            set
            {
                this._year = value;
                this.OnPropertyChanged("Year");
            }
        }

        /// <summary>
        /// Gets or sets the Genre.
        /// </summary>
        public string Genre
        {
            get
            {
                return this._genre;
            }

            set
            {
                this._genre = value;
                this.OnPropertyChanged("Genre");
            }
        }
        #endregion Additional Properties
    }
}
