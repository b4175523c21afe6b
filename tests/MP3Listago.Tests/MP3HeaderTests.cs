using System;
using System.IO;
using MP3ListagoWPF.Classes;
using Xunit;

namespace MP3Listago.Tests
{
    /// <summary>
    /// MP3Header gives the song lengths written to the #EXTINF lines of the .m3u files.
    /// </summary>
    public class MP3HeaderTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "MP3HeaderTests" + Guid.NewGuid().ToString("N") + ".mp3");

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void ReadMP3InformationGivesTheLengthInSeconds()
        {
            // MPEG-1 layer III frames at 128 kbit/s and 44.1 kHz: 417 bytes and 1152 samples each; 383 frames last 10 seconds.
            byte[] frame = new byte[417];
            frame[0] = 0xFF;
            frame[1] = 0xFB;
            frame[2] = 0x90;
            frame[3] = 0x64;
            using (FileStream stream = File.Create(_path))
            {
                for (int i = 0; i < 383; i++)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }

            MP3Header header = new MP3Header();

            Assert.True(header.ReadMP3Information(_path));
            Assert.Equal(10, header.intLength);
        }

        [Fact]
        public void ReadMP3InformationIsFalseForAFileThatIsNoMp3()
        {
            File.WriteAllText(_path, "#EXTM3U\r\n#EXTINF:10,Artist - Title\r\n");

            Assert.False(new MP3Header().ReadMP3Information(_path));
        }
    }
}
