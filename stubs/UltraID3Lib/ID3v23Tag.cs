// Replacement of UltraID3Lib's ID3v2.3 tag (see UltraID3.cs), over TagLibSharp's TagLib.Id3v2.Tag.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The values of a file's ID3v2 tag, written back as version 2.3; the genre is the genre's name.
    /// </summary>
    public class ID3v23Tag
    {
        public ID3v23Tag()
        {
            Title = String.Empty;
            Artist = String.Empty;
            Album = String.Empty;
            Comments = String.Empty;
            Genre = String.Empty;
        }

        public bool WriteFlag { get; set; }

        public string Title { get; set; }

        public string Artist { get; set; }

        public string Album { get; set; }

        public string Comments { get; set; }

        public string Genre { get; set; }

        public short? TrackNum { get; set; }

        public short? Year { get; set; }

        public void SetTrackNum(string trackNum)
        {
            TrackNum = UltraID3.ToNumber(UltraID3.ParseNumber(trackNum));
        }

        public void SetYear(string year)
        {
            Year = UltraID3.ToNumber(UltraID3.ParseNumber(year));
        }

        internal void ReadFrom(TagLib.Id3v2.Tag tag)
        {
            if (tag != null)
            {
                Title = tag.Title ?? String.Empty;
                Artist = tag.FirstPerformer ?? String.Empty;
                Album = tag.Album ?? String.Empty;
                Comments = tag.Comment ?? String.Empty;
                Genre = tag.FirstGenre ?? String.Empty;
                TrackNum = UltraID3.ToNumber(tag.Track);
                Year = UltraID3.ToNumber(tag.Year);
            }
        }

        internal void WriteTo(TagLib.Id3v2.Tag tag)
        {
            tag.Version = 3;
            tag.Title = Title;
            tag.Performers = String.IsNullOrEmpty(Artist) ? new string[0] : new[] { Artist };
            tag.Album = Album;
            tag.Comment = Comments;
            tag.Genres = String.IsNullOrEmpty(Genre) ? new string[0] : new[] { Genre };
            tag.Track = (uint)(TrackNum ?? 0);
            tag.Year = (uint)(Year ?? 0);
        }
    }
}
