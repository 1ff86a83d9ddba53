using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The value info behind the special-results callouts
    /// (SpecialResultsValueInfoBase), which accepts finite numbers and orders values as numbers.
    /// </summary>
    public class SpecialResultsValueInfoTests
    {
        [Fact]
        public void ASpecialResultsValueIsValidWhenItIsANumberAndComparesByOrder()
        {
            var info = new SpecialResultsValueInfoBase();

            Assert.True(info.IsValid(2.5));
            Assert.False(info.IsValid(double.NaN));
            Assert.True(info.Compare(1.0, 2.0) < 0);
            Assert.Equal(0, info.Compare(2.0, 2.0));
            Assert.True(info.Compare(3.0, 2.0) > 0);
        }
    }
}
