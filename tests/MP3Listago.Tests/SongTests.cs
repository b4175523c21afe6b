/*
 * Tests Song by writing a 100-byte file under each sample name into a fresh temporary folder and
 * reading the parsed parts back. A leading three-digit number and hyphen become the track number
 * and are stripped from the name. The text before the first " - " becomes the artist and the rest
 * the title. A name without that separator gets no artist or title and cannot update its tags.
 */
using System;
using System.IO;
using MP3ListagoWPF.Classes;
using Xunit;

namespace MP3Listago.Tests
{
    /// <summary>
    /// Song splits a playlist or source file name into its number, stripped name, artist and title.
    /// The program hands it Windows paths: the test's files carry the last backslash in their own name.
    /// </summary>
    public class SongTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "SongTests" + Guid.NewGuid().ToString("N"));

        public SongTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private Song MakeSong(string fileName)
        {
            string path = _folder + "\\" + fileName;
            // 100 zero bytes, so SizeInBytes can be checked against 100.
            File.WriteAllBytes(path, new byte[100]);
            return new Song(path);
        }

        [Fact]
        public void NumberedPlaylistSongGivesNumberStrippedNameArtistAndTitle()
        {
            Song song = MakeSong("012-The Planets - I Mars.mp3");

            Assert.Equal(_folder, song.FolderPath);
            Assert.Equal("012-The Planets - I Mars.mp3", song.FileName);
            Assert.Equal(12, song.TrackNumber);
            Assert.Equal("The Planets - I Mars", song.FileNameStripped);
            Assert.Equal("The Planets - I Mars.mp3", song.FileNameNoNumber);
            Assert.Equal("The Planets", song.Artist);
            Assert.Equal("I Mars", song.Title);
            Assert.Equal("mp3", song.Extension);
            Assert.Equal(100, song.SizeInBytes);
            Assert.True(song.CanUpdateID3Tags);
        }

        [Fact]
        public void UnnumberedSongWithoutArtistSeparatorKeepsItsNameAndCannotUpdateTags()
        {
            // Two digits and a space are not a track number, so 0 is reported and the name stays
            // whole.
            Song song = MakeSong("12 Mars.mp3");

            Assert.Equal(0, song.TrackNumber);
            Assert.Equal("12 Mars", song.FileNameStripped);
            Assert.Equal("12 Mars.mp3", song.FileNameNoNumber);
            Assert.Equal(string.Empty, song.Artist);
            Assert.Equal(string.Empty, song.Title);
            Assert.False(song.CanUpdateID3Tags);
        }

        [Fact]
        public void ArtistAndTitleOver30CharactersAreShortenedForId3v1()
        {
            // The artist is 31 characters. The title is 40 t's plus " - more", 47 characters, and
            // keeps that second separator, since only the first one splits artist from title.
            string artist = new string('a', 31);
            string title = new string('t', 40) + " - more";
            Song song = MakeSong(artist + " - " + title + ".mp3");

            Assert.Equal(artist, song.Artist);
            Assert.Equal(title, song.Title);
            // The short forms keep the first 30 characters, the ID3v1 field length: the 31 a's
            // become 30, and the 47-character title becomes its first 30 t's.
            Assert.Equal(new string('a', 30), song.ArtistShort);
            Assert.Equal(new string('t', 30), song.TitleShort);
        }
    }
}
