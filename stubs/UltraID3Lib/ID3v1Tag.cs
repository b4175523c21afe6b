// Replacement of UltraID3Lib's ID3v1 tag (see UltraID3.cs), over TagLibSharp's TagLib.Id3v1.Tag.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The values of a file's ID3v1 tag; the genre is the tag's genre number (255: none).
    /// </summary>
    public class ID3v1Tag : ID3Tag
    {
        public ID3v1Tag()
        {
            Genre = 255;
        }

        public byte Genre { get; set; }

        public string GenreName
        {
            get { return TagLib.Genres.IndexToAudio(Genre) ?? String.Empty; }
        }

        public void SetGenre(string genreName)
        {
            Genre = TagLib.Genres.AudioToIndex(genreName);
        }

        internal override void ReadFrom(TagLib.Tag tag)
        {
            base.ReadFrom(tag);
            Genre = TagLib.Genres.AudioToIndex(tag.FirstGenre ?? String.Empty);
        }

        internal override void WriteTo(TagLib.Tag tag)
        {
            base.WriteTo(tag);
            tag.Genres = ToList(GenreName);
        }
    }
}
