using Xunit;

namespace OblaLio.Tests.Licensing
{
    public class EditionStampTests
    {
        [Fact]
        public void NoStampValidatesWithoutTheEditionDataAndNoneOutranksAnother()
        {
            // A document's edition stamp is checked when it loads; the edition stamps are not in the
            // repository, so neither the stamp a save writes nor any other stamp may validate.
            var license = License.Instance;
            string saved = license.GetFileStampStringForSave("Professional");

            Assert.False(license.IsValidEdition(saved));
            Assert.False(license.IsValidEdition("Professional"));
            Assert.False(license.IsValidEdition(null));
            Assert.Equal(0, license.CompareEditions("Professional", "Student"));
        }
    }
}
