using System.Globalization;
using System.Threading;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class UnitsTests
    {
        [Theory]
        [InlineData(LengthType.Millimeter, 1000.0)]
        [InlineData(LengthType.Centimeter, 100.0)]
        [InlineData(LengthType.Inch, 39.37007874015748)]
        [InlineData(LengthType.Foot, 3.280839895013123)]
        [InlineData(LengthType.Mil, 39370.07874015748)]
        [InlineData(LengthType.Mile, 0.000621371192237334)]
        public void OneMetreConvertsByTheUnitsFactorAndBack(LengthType type, double expected)
        {
            Units units = Units.CreateUnitsFromInvariantTypeString(type.ToString());

            Assert.Equal(type, units.LengthProperties.Type);
            Assert.Equal(expected, Length.ConvertTo(1.0, units), 9);
            Assert.Equal(1.0, Length.ConvertFrom(Length.ConvertTo(1.0, units), units), 12);
            Assert.Equal(1.0 / expected, units.LengthConversionFactorToModeler(type), 12);
        }

        [Fact]
        public void UnitSystemsAndAngleAndMassFactorsFollowTheUnits()
        {
            Units metric = Units.CreateDefaultMetricMMUnits();
            Units imperial = Units.CreateDefaultImperialUnits();

            Assert.True(metric.IsMetric);
            Assert.False(imperial.IsMetric);
            Assert.False(metric.SameUnitSystemAs(imperial));
            Assert.Equal(180.0 / System.Math.PI, metric.AngleFactor, 12);
            Assert.Equal(1.0 / 0.45359237, imperial.MassFactor, 12);
            Assert.False(Units.CreateUnitsFromInvariantTypeString("Feet").IsMetric);

            Units copy = metric.CreateLocalCopy();
            Assert.Equal(metric, copy);
            copy.LengthProperties.Type = LengthType.Meter;
            Assert.Equal(LengthType.Millimeter, metric.LengthProperties.Type);
            Assert.NotEqual(metric, copy);
        }

        [Fact]
        public void AliasNamesAreTheSameUnit()
        {
            Assert.Equal(LengthType.Inch, LengthType.Inches);
            Assert.Equal(LengthType.Meter, LengthType.Meters);
            Assert.Equal(LengthType.Millimeter, LengthType.Millimeters);
            Assert.Equal(LengthType.Foot, LengthType.Feet);
            Assert.Equal(MassType.Pound, MassType.Pounds);
            Assert.Equal(MassType.Kilogram, MassType.Kilograms);
            Assert.Equal(AngularUnits.Degree, AngularUnits.Degrees);
            Assert.Equal(AngularUnits.Radian, AngularUnits.Radians);
            Assert.Equal(UnitsType.English, UnitsType.Imperial);
            Assert.Equal(LengthType.Millimeter, Units.LengthTypeFromString("Millimeters"));
            Assert.Equal(LengthType.Millimeter, Units.LengthTypeFromString("mm"));
            Assert.Equal(LengthType.Inch, Units.LengthTypeFromString("IN"));
            Assert.Equal(1000.0, Length.ConvertTo(1.0, Units.CreateUnitsFromInvariantTypeString("Millimetres")), 9);
        }

        [Fact]
        public void FormattedLengthsParseBackAndTypedSymbolsOverrideTheUnits()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Units mm = Units.CreateDefaultMetricMMUnits();
                double value;

                Assert.Equal("12.5mm", Length.Format(0.0125, mm));
                Assert.Equal("12.5", Length.Format(0.0125, mm, false));
                Assert.True(Length.Parse(Length.Format(0.0125, mm, false), mm, out value));
                Assert.Equal(0.0125, value, 12);
                Assert.True(Length.Parse("2 in", mm, out value));
                Assert.Equal(0.0508, value, 12);
                Assert.False(Length.Parse("2 furlongs", mm, out value));
                Assert.False(Length.Parse("abc", mm, out value));

                mm.LengthProperties.TrailingZeros = true;
                Assert.Equal("0.100mm", Length.Format(0.0001, mm));

                Units feetAndInches = Units.CreateUnitsFromInvariantTypeString("FeetAndInches");
                Assert.Equal("1' 6\"", Length.Format(0.4572, feetAndInches));
                Assert.True(Length.Parse("1' 6\"", feetAndInches, out value));
                Assert.Equal(0.4572, value, 12);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
