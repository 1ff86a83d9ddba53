using OblaLio.Numeric;
using OblaLio.UserInterface;
using UnitsNet;
using Xunit;

namespace OblaLio.Tests.Base
{
    /// <summary>
    /// A boundary condition's value is a UnitsNet quantity; the value info that shows it in the document's units
    /// is found through the quantity's type (SpecialResultsValueInfoHelper).
    /// </summary>
    public class QuantityTypeTests
    {
        [Fact]
        public void AMomentInNewtonMetresIsShownInPoundForceFeetForImperialUnits()
        {
            IQuantity moment = Torque.FromNewtonMeters(10);

            var valueInfo = SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(moment);

            Assert.Same(MomentValueInfo.Instance, valueInfo);
            Assert.Equal(7.37562, MomentValueInfo.Instance.ConvertTo(10, Units.CreateDefaultImperialUnits()), 5);
            Assert.Equal(10, MomentValueInfo.Instance.ConvertTo(10, Units.CreateDefaultMetricMMUnits()), 9);
        }
    }
}
