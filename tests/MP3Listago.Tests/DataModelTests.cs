/*
 * Runs DataModel's patterns against sample strings. A track number must be all digits, and a year
 * of four digits passes where two digits fail. A numbered playlist copy must start with three
 * digits and a hyphen.
 */
using MP3ListagoWPF.Classes;
using Xunit;

namespace MP3Listago.Tests
{
    /// <summary>
    /// The rules that the ID3 editor and the playlist folders rest on.
    /// </summary>
    public class DataModelTests
    {
        private readonly DataModel _dataModel = new DataModel();

        [Fact]
        public void TrackNumberAndYearMustBeNumbers()
        {
            Assert.Matches(_dataModel.IsOneOrMoreNumbers, "12");
            Assert.DoesNotMatch(_dataModel.IsOneOrMoreNumbers, "12a");
            Assert.Matches(_dataModel.IsFourNumbers, "1999");
            Assert.DoesNotMatch(_dataModel.IsFourNumbers, "99");
        }

        [Fact]
        public void PlaylistCopiesAreNumberedWithThreeDigits()
        {
            Assert.Matches(_dataModel.IsNumbered, "007-Artist - Title.mp3");
            // Two digits before the hyphen are not enough, so this name is not taken as a numbered
            // copy.
            Assert.DoesNotMatch(_dataModel.IsNumbered, "07-Artist - Title.mp3");
        }
    }
}
