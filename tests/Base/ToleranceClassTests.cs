using Xunit;

namespace OblaLio.Tests.Base
{
    /// <summary>
    /// A tolerance class (fundamental deviation letter and IT grade) gives its ISO 286 limit deviations from the
    /// tables ToleranceClass indexes by the letter's number.
    /// </summary>
    public class ToleranceClassTests
    {
        [Fact]
        public void ShaftF7AndHoleK7At25MillimetresGiveTheIso286Deviations()
        {
            double upper, lower;

            Assert.True(new ToleranceClass(FundamentalDeviation.S_f, InternationalToleranceGrade.IT7).TryGetExplicitDeviations(0.025, out upper, out lower));
            Assert.Equal(-0.000020, upper, 9);
            Assert.Equal(-0.000041, lower, 9);

            Assert.True(new ToleranceClass(FundamentalDeviation.H_K, InternationalToleranceGrade.IT7).TryGetExplicitDeviations(0.025, out upper, out lower));
            Assert.Equal(0.000006, upper, 9);
            Assert.Equal(-0.000015, lower, 9);
        }
    }
}
