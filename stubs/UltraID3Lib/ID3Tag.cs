// Replacement of UltraID3Lib's tags (see UltraID3.cs): the fields that the ID3v1 and ID3v2.3 tags share, over TagLibSharp's TagLib.Tag.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The values that a file's ID3v1 and ID3v2.3 tags share; a track number or year is null where none is set.
    /// </summary>
    public abstract class ID3Tag
    {
        protected ID3Tag()
        {
            Title = String.Empty;
            Artist = String.Empty;
            Album = String.Empty;
            Comments = String.Empty;
        }

        public bool WriteFlag { get; set; }

        public string Title { get; set; }

        public string Artist { get; set; }

        public string Album { get; set; }

        public string Comments { get; set; }

        public short? TrackNum { get; set; }

        public short? Year { get; set; }

        public void SetTrackNum(string trackNum)
        {
            TrackNum = ParseNumber(trackNum);
        }

        public void SetYear(string year)
        {
            Year = ParseNumber(year);
        }

        internal virtual void ReadFrom(TagLib.Tag tag)
        {
            Title = tag.Title ?? String.Empty;
            Artist = tag.FirstPerformer ?? String.Empty;
            Album = tag.Album ?? String.Empty;
            Comments = tag.Comment ?? String.Empty;
            TrackNum = ToNumber(tag.Track);
            Year = ToNumber(tag.Year);
        }

        internal virtual void WriteTo(TagLib.Tag tag)
        {
            tag.Title = Title;
            tag.Performers = ToList(Artist);
            tag.Album = Album;
            tag.Comment = Comments;
            tag.Track = (uint)(TrackNum ?? 0);
            tag.Year = (uint)(Year ?? 0);
        }

        /// <summary>
        /// A name as TagLibSharp lists it: no entry where it is empty.
        /// </summary>
        internal static string[] ToList(string name)
        {
            return String.IsNullOrEmpty(name) ? new string[0] : new[] { name };
        }

        private static short? ToNumber(uint value)
        {
            return value == 0 ? (short?)null : (short)value;
        }

        private static short? ParseNumber(string value)
        {
            return String.IsNullOrEmpty(value) ? null : ToNumber(UInt32.Parse(value.Trim()));
        }
    }
}
