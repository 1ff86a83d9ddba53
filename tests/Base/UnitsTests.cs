using System;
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
            Assert.Equal(expected, Length.ConvertTo(1.0, type), 9);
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
            Assert.Equal(0.0254 * 0.0254 * 0.0254 / 0.45359237, imperial.DensityFactor, 15);
            Assert.Equal("lb/in³", imperial.DensitySymbol);
            imperial.DensityTypeMass = MassType.Kilogram;
            imperial.DensityTypeLength = LengthType.Meter;
            Assert.Equal(1.0, imperial.DensityFactor, 12);
            imperial.DerivedDensity = true;
            Assert.Equal("lb/in³", imperial.DensitySymbol);
            Assert.False(Units.CreateUnitsFromInvariantTypeString("Feet").IsMetric);

            Units copy = metric.CreateLocalCopy();
            Assert.Equal(metric, copy);
            copy.LengthProperties.Type = LengthType.Meter;
            Assert.Equal(LengthType.Millimeter, metric.LengthProperties.Type);
            Assert.NotEqual(metric, copy);

            metric.AnnotationSymbolDisplay = false;
            metric.NearestFractionLargestDenominator = 64;
            metric.ExtendedDisplay = ExtendedDimensionDisplay.DualDisplayBelow;
            copy = metric.CreateLocalCopy();
            Assert.True(copy.DualDimensionDisplay);
            Assert.False(copy.AnnotationSymbolDisplay);
            Assert.True(copy.SymbolDisplay);
            Assert.Equal(64, copy.NearestFractionLargestDenominator);
            Assert.Equal(metric, copy);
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
            Assert.Equal(LengthType.Mil, LengthType.ImperialExtraSmallLength);
            Assert.Equal(LengthType.Micrometer, LengthType.MetricSmallMicrons);
            Assert.Equal(LengthType.FeetAndInches, LengthType.ft_inch);
            Assert.Equal(2.5, Length.ConvertTo(2.5, LengthType.SystemUnits), 12);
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
            [Fact]
        public void AnglesFormatInTheAngularUnitsAndParseBackToRadians()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                double angle = Angle.ToRadians(16.38);
                double value;

                Assert.Equal("16.38°", Angle.Format(angle, 2, false, AngularUnits.Degree));
                Assert.Equal("16°22'48\"", Angle.Format(angle, 0, false, AngularUnits.DegreeMinuteSecond));
                Assert.Equal("16°22.8'", Angle.Format(angle, 1, false, AngularUnits.DegreeMinute));
                Assert.Equal("0.2859rad", Angle.Format(angle, 4, false, AngularUnits.Radian));
                Assert.Equal("1°0'0\"", Angle.Format(Angle.ToRadians(59.99999 / 60), 0, false, AngularUnits.DegreeMinuteSecond));

                foreach (string text in new[] { "16.38°", "16°22'48\"", "0.285884931476671rad", "16.38deg", "18.2grad" })
                {
                    Assert.True(Angle.Parse(text, out value), text);
                    Assert.Equal(angle, value, 9);
                }
                Assert.True(Angle.Parse("-16°22'48\"", out value));
                Assert.Equal(-angle, value, 9);
                Assert.True(Angle.Parse("30", out value, false));
                Assert.Equal(30.0, value, 9);
                Assert.False(Angle.Parse("16°-22'", out value));
                Assert.False(Angle.Parse("abc", out value));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FormatOptionsDecideSignRoundingPlacesAndSeparators()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Units mm = Units.CreateDefaultMetricMMUnits();

                Assert.Equal("12.5mm", Length.Format(-0.0125, mm, Length.FormatOptions.Default));
                Assert.Equal("-12.5mm", Length.Format(-0.0125, mm, Length.FormatOptions.DefaultAllowNegative));
                Assert.Equal("1,234.5mm", Length.Format(1.2345, mm, Length.FormatOptions.DefaultStatusBarFormatting));
                Assert.Equal("12.34567", Length.Format(0.01234567, mm, false, new Length.FormatOptions(false, false, false, null)));
                Assert.Equal("12.3457mm", Length.Format(0.01234567, mm, options: new Length.FormatOptions { OverrideDecimalPlaces = 4 }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ToleranceLimitsRoundInwardByTheRoundOffAndOlderTextsDropTrailingZeros()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Units mm = Units.CreateDefaultMetricMMUnits();
                mm.LengthProperties.DecimalPlaces = 3;
                mm.LengthProperties.TrailingZeros = true;

                // As the dimension text formats a symmetric tolerance's limits: the upper one with roundOff, the lower with -roundOff.
                Assert.Equal("10.120mm", Length.Format(0.010127, mm, Length.FormatOptions.Default, true, true, 0.01, true, true, false));
                Assert.Equal("9.880mm", Length.Format(0.009873, mm, Length.FormatOptions.Default, true, true, -0.01, true, true, false));
                Assert.Equal("10.127mm", Length.Format(0.010127, mm, Length.FormatOptions.Default, true, true, null, true, true, false));
                Assert.Equal("10.5mm", Length.Format(0.0105, mm, true, false, false));
                Assert.Equal("10.500mm", Length.Format(0.0105, mm, true, true));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SquaredAndCubedUnitsConvertByThePowerOfTheLengthFactor()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Units mm = Units.CreateDefaultMetricMMUnits();

                Assert.Equal(1e6, Length.ConvertTo(1.0, mm.Squared), 6);
                Assert.Equal(1e9, Length.ConvertTo(1.0, mm.CreateLocalCopy().Cubed), 3);
                Assert.Equal("2mm²", Length.Format(2e-6, mm.Squared));
                Assert.Equal("3mm⁵", Length.Format(3e-15, mm.RaiseToPower(5)));
                Assert.Equal("mm³", mm.LengthProperties.FormatSymbol(3));
                Assert.Equal("1.5in³", Length.Format(1.5 * 0.0254 * 0.0254 * 0.0254, Units.CreateDefaultImperialUnits().Cubed));
                Assert.Equal(1000.0, Length.ConvertTo(1.0, mm), 9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AlternateUnitsStayInTheOtherSystemWhenTheMainUnitsChange()
        {
            Units main = Units.CreateDefaultMetricMMUnits();
            Units alternate = Units.CreateDefaultImperialUnits();
            Units imperialFeet = Units.CreateUnitsFromInvariantTypeString("Foot");

            Units.CopyIntoUnits(ref main, imperialFeet, ref alternate, false);

            Assert.Equal(LengthType.Foot, main.LengthProperties.Type);
            Assert.NotSame(imperialFeet, main);
            Assert.True(alternate.IsMetric);
            Assert.Equal(LengthType.Millimeter, alternate.LengthProperties.Type);

            Units.CopyIntoUnits(ref main, Units.CreateDefaultImperialUnits(), ref alternate, false);
            Assert.Equal(LengthType.Inch, main.LengthProperties.Type);
            Assert.Equal(LengthType.Millimeter, alternate.LengthProperties.Type);
        }

        [Fact]
        public void LengthRangesFollowTheUnitAndReadBackFromTheirNames()
        {
            Assert.Equal(LengthScale.Micro, UnitsHelper.GetLengthScale(LengthType.Micrometer, LengthScale.Standard));
            Assert.Equal(LengthScale.Large, UnitsHelper.GetLengthScale(LengthType.Mile));
            Assert.Equal(LengthScale.Small, UnitsHelper.GetLengthScale(LengthType.Millimeter, LengthScale.Small));
            Assert.True(UnitsHelper.IsSmallUnit(LengthType.Mil));
            Assert.False(UnitsHelper.IsSmallUnit(LengthType.Inch));
            Assert.Equal(1000.0, UnitsHelper.GetModelerLengthFactor(LengthType.Millimeter), 9);

            Assert.Equal(LengthScale.Micro, Units.LengthScaleFromString(Units.LengthScaleToString(LengthScale.Micro)));
            Assert.Equal(LengthScale.Standard, Units.LengthScaleFromString(LengthScale.Standard.ToString()));
            Assert.Equal(LengthScale.None, Units.LengthScaleFromString(""));
            Assert.Equal(LengthScale.None, Units.LengthScaleFromString("7"));
        }

        [Fact]
        public void PercentagesMassesAndAreasParseBackFromWhatIsShown()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Units imperial = Units.CreateDefaultImperialUnits();
                Units mm = Units.CreateDefaultMetricMMUnits();
                double value;

                Assert.Equal("12.5%", Percentage.Format(0.125, 6));
                Assert.True(Percentage.Parse("12.5%", true, out value));
                Assert.Equal(0.125, value, 12);
                Assert.True(Percentage.Parse("50", false, out value));
                Assert.Equal(0.5, value, 12);
                Assert.False(Percentage.Parse("50", true, out value));

                Assert.Equal("2.205lb", Mass.FormatMass(1.0, imperial));
                Assert.True(Mass.Parse("2.205lb", imperial, out value));
                Assert.Equal(1.0, value, 3);
                Assert.Equal("1000000kg\u00B7mm\u00B2", Mass.FormatMoment(1.0, mm));

                Assert.True(Length.ParsePowerofLength("2mm\u00B2", mm, 2, out value));
                Assert.Equal(2e-6, value, 15);
                Assert.True(Length.ParsePowerofLength("1.5", imperial, 3, out value));
                Assert.Equal(1.5 * 0.0254 * 0.0254 * 0.0254, value, 15);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ScaleDigitsFollowWhatWasTypedAndFractionsReduce()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                int digits;
                Assert.True(Length.ParseNumberOfDigits("2.50", 2.5, 1e-12, out digits));
                Assert.Equal(2, digits);
                Assert.True(Length.ParseNumberOfDigits("2 * 1.25", 2.5, 1e-12, out digits));
                Assert.Equal(2, digits);
                Assert.False(Length.ParseNumberOfDigits("1/8", 0.125, 1e-12, out digits));

                Assert.Equal(2, Length.GetGcd(10, 8));
                Assert.Equal(5, Length.GetGcd(0, -5));

                var text = new System.Text.StringBuilder("2.5");
                Length.AddTrailingZeros(text, 3);
                Assert.Equal("2.500", text.ToString());
                text = new System.Text.StringBuilder("2");
                Length.AddTrailingZeros(text, 2);
                Assert.Equal("2.00", text.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExpressionsFollowPrecedenceAndReadLengthsInMetres()
        {
            var parser = new ExpressionParser();

            Assert.Equal(7.0, parser.Parse("1 + 2 * 3").Value, 12);
            Assert.Equal(9.0, parser.Parse("(1 + 2) * 3").Value, 12);
            Assert.Equal(-4.0, parser.Parse("-2^2").Value, 12);
            Assert.Equal(512.0, parser.Parse("2^3^2").Value, 12);
            Assert.Equal(2.5, parser.Parse("10 / 4", null, CultureInfo.InvariantCulture).Value, 12);
            Assert.Equal(1.5, parser.Parse("1,5", null, CultureInfo.GetCultureInfo("de-DE")).Value, 12);
            Assert.Equal(0.0254 + 0.003, parser.Parse("1in + 3mm", Units.CreateDefaultMetricMMUnits(), CultureInfo.InvariantCulture).Value, 12);

            Assert.Throws<FormatException>(() => parser.Parse("1 +", null, CultureInfo.InvariantCulture));
            Assert.Throws<FormatException>(() => parser.Parse("(1 + 2", null, CultureInfo.InvariantCulture));
            Assert.Throws<FormatException>(() => parser.Parse("3mm", null, CultureInfo.InvariantCulture));
            Expression byZero = parser.Parse("1 / 0", null, CultureInfo.InvariantCulture);
            Assert.Throws<ArithmeticException>(() => byZero.Value);
        }
    }
}
