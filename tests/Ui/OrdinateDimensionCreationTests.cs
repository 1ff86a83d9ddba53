using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A static datum ordinate dimension is not made from a pick that gives no geometry.
    /// </summary>
    public class OrdinateDimensionCreationTests
    {
        [Fact]
        public void NoBaseOrdinateDimensionIsMadeFromAPickWithNoGeometry()
        {
            var context = Fake.Of<IEvalContext>((m, a) => null);
            var sheet = Fake.Of<IFramedEvaluation>((m, a) =>
                m.Name == "get_Frame" ? Frame.World : m.Name == "get_Context" ? (object)context : null);
            // The pick lies off the sheet's plane, so it gives no bounded geometry there.
            var pick = Fake.Of<IDerivedProjectedTrimmedCurve>((m, a) => null);

            DimensionCreationHelper.CreateStaticDatumOrdinateBaseDimension(sheet, pick, null, sheet, null, null, null, null, false,
                out var dimension, out var presentation);

            Assert.Null(dimension);
            Assert.Null(presentation);
        }
    }
}
