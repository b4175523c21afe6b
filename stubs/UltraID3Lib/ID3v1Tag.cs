// Replacement of UltraID3Lib's ID3v1 tag (see UltraID3.cs), over TagLibSharp's TagLib.Id3v1.Tag.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The values of a file's ID3v1 tag; the genre is the tag's genre number (255: none).
    /// </summary>
    public class ID3v1Tag
    {
        public ID3v1Tag()
        {
            Title = String.Empty;
            Artist = String.Empty;
            Album = String.Empty;
            Comments = String.Empty;
            Genre = 255;
        }

        public bool WriteFlag { get; set; }

        public string Title { get; set; }

        public string Artist { get; set; }

        public string Album { get; set; }

        public string Comments { get; set; }

        public byte Genre { get; set; }

        public string GenreName
        {
            get { return TagLib.Genres.IndexToAudio(Genre) ?? String.Empty; }
        }

        public short? TrackNum { get; set; }

        public short? Year { get; set; }

        public void SetGenre(string genreName)
        {
            Genre = TagLib.Genres.AudioToIndex(genreName);
        }

        public void SetTrackNum(string trackNum)
        {
            TrackNum = UltraID3.ToNumber(UltraID3.ParseNumber(trackNum));
        }

        public void SetYear(string year)
        {
            Year = UltraID3.ToNumber(UltraID3.ParseNumber(year));
        }

        internal void ReadFrom(TagLib.Id3v1.Tag tag)
        {
            if (tag != null)
            {
                Title = tag.Title ?? String.Empty;
                Artist = tag.FirstPerformer ?? String.Empty;
                Album = tag.Album ?? String.Empty;
                Comments = tag.Comment ?? String.Empty;
                Genre = TagLib.Genres.AudioToIndex(tag.FirstGenre ?? String.Empty);
                TrackNum = UltraID3.ToNumber(tag.Track);
                Year = UltraID3.ToNumber(tag.Year);
            }
        }

        internal void WriteTo(TagLib.Id3v1.Tag tag)
        {
            tag.Title = Title;
            tag.Performers = String.IsNullOrEmpty(Artist) ? new string[0] : new[] { Artist };
            tag.Album = Album;
            tag.Comment = Comments;
            tag.Genres = String.IsNullOrEmpty(GenreName) ? new string[0] : new[] { GenreName };
            tag.Track = (uint)(TrackNum ?? 0);
            tag.Year = (uint)(Year ?? 0);
        }
    }
}
