/*
 * Tests HelperMethods against sample paths and names: splitting a path at its last backslash,
 * finding characters that a folder or name may not hold, and recognising an .mp3 extension.
 */
using MP3ListagoWPF.Classes;
using Xunit;

namespace MP3Listago.Tests
{
    public class HelperMethodsTests
    {
        [Fact]
        public void LopOffLastItemInPathSplitsAtTheLastBackslash()
        {
            string fileName;

            Assert.Equal(@"C:\Music\Rock", HelperMethods.LopOffLastItemInPath(@"C:\Music\Rock\001-A - B.mp3", out fileName));
            Assert.Equal("001-A - B.mp3", fileName);

            // A trailing backslash is dropped first, so the last folder's name comes back as the
            // file name and its parent is returned.
            Assert.Equal(@"C:\Projects", HelperMethods.LopOffLastItemInPath(@"C:\Projects\Party\", out fileName));
            Assert.Equal("Party", fileName);

            // With no backslash at all, the whole text is the file name and the folder part is
            // empty.
            Assert.Equal(string.Empty, HelperMethods.LopOffLastItemInPath("Party", out fileName));
            Assert.Equal("Party", fileName);
        }

        [Fact]
        public void ContainsIllegalCharactersFindsCharactersThatNoFolderNameMayHold()
        {
            Assert.False(HelperMethods.ContainsIllegalCharacters("Summer Party 2010"));
            foreach (string name in new[] { "a/b", "a;b", "a*b", "a?b", "a\"b", "a<b", "a>b", "a|b" })
            {
                Assert.True(HelperMethods.ContainsIllegalCharacters(name), name);
            }
            // A backslash and a colon pass the path check, but the name check rejects both, since
            // a single folder name may hold neither.
            Assert.False(HelperMethods.ContainsIllegalCharacters(@"C:\Music"));
            Assert.True(HelperMethods.ContainsIllegalNameCharacters(@"Rock\Roll"));
            Assert.True(HelperMethods.ContainsIllegalNameCharacters("C:Party"));
            Assert.False(HelperMethods.ContainsIllegalNameCharacters("Summer Party 2010"));
        }

        [Fact]
        public void IsMp3FileExtensionIgnoresCase()
        {
            Assert.True(HelperMethods.IsMp3FileExtension(@"C:\Music\song.MP3"));
            Assert.False(HelperMethods.IsMp3FileExtension(@"C:\Music\list.m3u"));
            // Only a real extension counts: text ending in mp3 after a space gives false, and so
            // does a name too short to have one.
            Assert.False(HelperMethods.IsMp3FileExtension(@"C:\Music\Top mp3"));
            Assert.False(HelperMethods.IsMp3FileExtension("a"));
        }
    }
}
