/*
 * Checks that the playlist-exists error text takes a format argument, so string.Format puts the
 * playlist name into it.
 */
using MP3ListagoWPF.Resources;
using Xunit;

namespace MP3Listago.Tests
{
    public class AppStringsTests
    {
        [Fact]
        public void FormattedMessageShowsItsArgument()
        {
            string message = string.Format(AppStrings.ErrorPlaylistAlreadyExists, "Summer Party");

            Assert.Contains("Summer Party", message);
        }
    }
}
