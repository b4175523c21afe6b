// Replacement of UltraID3Lib's ID3v2.3 tag (see UltraID3.cs), over TagLibSharp's TagLib.Id3v2.Tag.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The values of a file's ID3v2 tag, written back as version 2.3; the genre is the genre's name.
    /// </summary>
    public class ID3v23Tag : ID3Tag
    {
        public ID3v23Tag()
        {
            Genre = String.Empty;
        }

        public string Genre { get; set; }

        internal override void ReadFrom(TagLib.Tag tag)
        {
            base.ReadFrom(tag);
            Genre = tag.FirstGenre ?? String.Empty;
        }

        internal override void WriteTo(TagLib.Tag tag)
        {
            base.WriteTo(tag);
            tag.Genres = ToList(Genre);
        }
    }
}
