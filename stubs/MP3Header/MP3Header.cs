// Replacement of the outside MP3Header class (an MP3 header reader published outside MP3 LisTaGo), with only the members
// that MP3 LisTaGo calls. It reads the file's real duration through TagLibSharp; compiled into the program by src/MP3Listago.csproj.
using System;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// Reads the header information of an MP3 file.  Used to write the song lengths to the M3U playlists.
    /// </summary>
    class MP3Header
    {
        /// <summary>
        /// Length of the last MP3 file read, in seconds
        /// </summary>
        public int intLength;

        /// <summary>
        /// Reads the length of an MP3 file.
        /// </summary>
        /// <param name="path">Path of the MP3 file</param>
        /// <returns>True - the file was read; false - it is no MP3 file that can be read</returns>
        public bool ReadMP3Information(string path)
        {
            try
            {
                using (TagLib.File file = TagLib.File.Create(path, "audio/mpeg", TagLib.ReadStyle.Average))
                {
                    intLength = (int)Math.Round(file.Properties.Duration.TotalSeconds);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
