// Replacement of HundredMilesSoftware's UltraID3Lib (not served), with only the members that MP3 LisTaGo calls.
// It reads and writes the file's real ID3v1 and ID3v2.3 tags and its real duration through TagLibSharp.
using System;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    /// The ID3 tags and the duration of one MP3 file.
    /// </summary>
    public class UltraID3
    {
        public UltraID3()
        {
            ID3v1Tag = new ID3v1Tag();
            ID3v23Tag = new ID3v23Tag();
        }

        public string FileName { get; private set; }

        public TimeSpan Duration { get; private set; }

        public ID3v1Tag ID3v1Tag { get; private set; }

        public ID3v23Tag ID3v23Tag { get; private set; }

        /// <summary>
        /// Reads the tags and the duration of a file; throws where the file is no MP3 that can be read.
        /// </summary>
        /// <param name="fileName">Path of the MP3 file</param>
        public void Read(string fileName)
        {
            using (TagLib.File file = TagLib.File.Create(fileName))
            {
                FileName = fileName;
                Duration = file.Properties.Duration;
                ID3v1Tag = new ID3v1Tag();
                ID3v23Tag = new ID3v23Tag();

                TagLib.Tag id3v1 = file.GetTag(TagLib.TagTypes.Id3v1, false);
                if (id3v1 != null)
                {
                    ID3v1Tag.ReadFrom(id3v1);
                }

                TagLib.Tag id3v2 = file.GetTag(TagLib.TagTypes.Id3v2, false);
                if (id3v2 != null)
                {
                    ID3v23Tag.ReadFrom(id3v2);
                }
            }
        }

        /// <summary>
        /// Writes back to the file read last each tag whose WriteFlag is set; the others are left as they are.
        /// </summary>
        public void Write()
        {
            using (TagLib.File file = TagLib.File.Create(FileName))
            {
                if (ID3v1Tag.WriteFlag)
                {
                    ID3v1Tag.WriteTo(file.GetTag(TagLib.TagTypes.Id3v1, true));
                }

                if (ID3v23Tag.WriteFlag)
                {
                    TagLib.Id3v2.Tag id3v2 = (TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, true);
                    id3v2.Version = 3;
                    ID3v23Tag.WriteTo(id3v2);
                }

                file.Save();
            }
        }
    }
}
