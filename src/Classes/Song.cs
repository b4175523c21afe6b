using System;
using System.IO;
using System.Text.RegularExpressions;
using MP3ListagoWPF.ViewModels;

namespace MP3ListagoWPF.Classes
{
	/// <summary>
	/// Built entirely from a file path: the constructor fills every field by parsing the file name
	/// and reading the file's size from disk.
	/// </summary>
	class Song
	{
		#region Private Fields

		// Ex., '012 - The Planets Suite Op. 32 - I Mars, the Bringer of War.mp3'
		private string _title;
		private string _titleShort;
		private string _artist;
		private string _artistShort;
		private string _fileName;			// Ex., '012 - The Planets Suite Op. 32 - I Mars, the Bringer of War.mp3';
											// '012 - ', ' - ', and 'mp3' are stripped out and put into variables below.
		private string _fileNameNoExt;		// Ex., '012 - The Planets Suite Op. 32 - I Mars, the Bringer of War'
		private string _fileNameNoNumber;	// Ex., 'The Planets Suite Op. 32 - I Mars, the Bringer of War.mp3'
		private string _fileNameStripped;	// Ex., 'The Planets Suite Op. 32 - I Mars, the Bringer of War'
		private string _fullPath;			// Ex., 'C:\Music\Orchestra-Symphony-Piano\Orchestra\012 - The Planets Suite Op. 32 - I Mars, the Bringer of War.mp3'
		private string _folderPath;			// Ex., 'C:\Music\Orchestra-Symphony-Piano\Orchestra\'
		private string _extension;			// Ex., 'mp3'
		private long _sizeInBytes;			// Ex., 6150046
		private string _timeLengthString;	// Ex., '6:57'
		private TimeSpan _timeLength;		// takes TimeSpan 
		private int _trackNumber;			// Ex., '012' will be 12.
		private bool _canUpdateID3Tags;		// flag to indicate whether or not this song has Artist and Title metadata delineated properly
		private string _status;
		private Regex _isNumbered;
		#endregion

		public Song(string fullSongPath)
		{
			_fullPath = fullSongPath;
			// Matches only three digits directly followed by '-' at the start of the name, e.g.
			// '012-Artist - Title'.
			_isNumbered = new Regex("^\\d{3}-");
			SetSongInformation();
		}

		#region Public Properties

		public Regex IsNumbered
		{
			get { return _isNumbered; }
			set { _isNumbered = value; }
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

		public string FileNameNoNumber
		{
			get { return _fileNameNoNumber; }
			set { _fileNameNoNumber = value; }
		}

		public string FileNameStripped
		{
			get { return _fileNameStripped; }
			set { _fileNameStripped = value; }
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
		
		public long SizeInBytes
		{
			get { return _sizeInBytes; }
			set { _sizeInBytes = value; }
		}
		
		public TimeSpan TimeLength
		{
			get { return _timeLength; }
			set { _timeLength = value; }
		}

		public string TimeLengthString
		{
			get { return _timeLengthString; }
			set { _timeLengthString = value; }
		}

		public int TrackNumber
		{
			get { return _trackNumber; }
			set { _trackNumber = value; }
		}

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public bool CanUpdateID3Tags
		{
			get { return _canUpdateID3Tags; }
			set { _canUpdateID3Tags = value; }
		}
		
		#endregion

		#region Private Methods

		private void SetSongInformation()
		{
			// _fullPath has already been set.
			// Everything else is set in this method.

			Status = string.Empty;
			TimeLength = new TimeSpan();
			TimeLengthString = "0";

			// FileInfo.Length throws if the file does not exist, so a Song can only be built for a
			// file present on disk.
			var file = new FileInfo(_fullPath);
			_sizeInBytes += file.Length;
			_folderPath = HelperMethods.LopOffLastItemInPath(_fullPath, out _fileName);

			// Assumes a three-letter extension: the last four characters ('.mp3') are dropped here
			// and the last three kept below. Names under four characters throw.
			_fileNameNoExt = _fileName.Substring(0, (_fileName.Length - 4));
			_extension = _fileName.Substring((_fileName.Length - 3), 3);

			if (IsNumbered.IsMatch(_fileNameNoExt))
			{
				// ok to strip out the number and the '- ' and stuff.
				_fileNameStripped = _fileNameNoExt.Substring(4, (_fileNameNoExt.Length - 4));
				// Four characters are dropped to match the regex: '012-Artist - Title.mp3' becomes
				// 'Artist - Title.mp3'.
				_fileNameNoNumber = _fileName.Substring(4, (_fileName.Length - 4));
				// '012' converts to 12; unnumbered files get 0 below.
				_trackNumber = System.Convert.ToInt32(_fileNameNoExt.Substring(0, 3));
			}
			else
			{
				_fileNameStripped = _fileNameNoExt;
				_fileNameNoNumber = _fileName;
				_trackNumber = 0;
			}

			// Now get the Artist and Title for this song.
			int firstOccurence = _fileNameStripped.IndexOf(" - ");
			// Only the first ' - ' splits, so 'a - b - c' gives artist 'a' and title 'b - c'.
			if (firstOccurence != -1)
			{
				_canUpdateID3Tags = true;
				_artist = _fileNameStripped.Substring(0, firstOccurence);
				// Skips the three separator characters; the title runs to the end of the stripped
				// name.
				_title = _fileNameStripped.Substring((firstOccurence + 3), (_fileNameStripped.Length - firstOccurence - 3));

				// Create Short names.
				if (_artist.Length > 30)
				{
					// Cut to the first 30 characters; values of 30 or fewer are used unchanged.
					_artistShort = _artist.Substring(0, 30);
				}
				else
				{
					_artistShort = _artist;
				}

				if (_title.Length > 30)
				{
					_titleShort = _title.Substring(0, 30);
				}
				else
				{
					_titleShort = _title;
				}
			}
			else
			{
				// We couldn't find an artist, so all these fields are empty strings.
				_artist = string.Empty;
				_artistShort = string.Empty;
				_title = string.Empty;
				_titleShort = string.Empty;
				// Without a separator, these fields are empty strings rather than null.
				_canUpdateID3Tags = false;
			}
		}
		#endregion
	}
}
