using System;
using System.Globalization;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides a container and services for the measurement system defined by a <see cref="Units"/> object.
    /// </summary>
    public class MeasurementUnit : RemoteObject, INumericPresentation
    {
        private readonly IUnits subject;
        private readonly UnitType type;

        internal MeasurementUnit(IUnits subject, UnitType type)
        {
            this.subject = subject;
            this.type = type;
        }

        /// <summary>
        /// Dimensionless unit. Subject is null here, so every UnitType.System branch must avoid
        /// touching the subject.
        /// </summary>
        internal MeasurementUnit()
        {
            this.subject = null;
            this.type = UnitType.System;
        }

        /// <summary>
        /// Gets an instance of <see cref="MeasurementUnit"/> for handling dimensionless calculations.
        /// </summary>
        public static MeasurementUnit System
        {
            get { return new MeasurementUnit(); }
        }

        /// <summary>
        /// Gets the conversion factor from the system unit to this <see cref="MeasurementUnit"/>.
        /// </summary>
        public double ConversionFactor
        {
            get
            {
                // Area and volume are derived from the length factor. For example, a length factor
                // of 1000 gives 1,000,000 for area and 1,000,000,000 for volume.
                switch (this.type)
                {
                    case UnitType.Length:
                        return this.subject.LengthFactor;
                    case UnitType.Area:
                        double factor = this.subject.LengthFactor;
                        return factor * factor;
                    case UnitType.Volume:
                        factor = this.subject.LengthFactor;
                        return factor * factor * factor;
                    case UnitType.Angle:
                        return subject.AngleFactor;
                    case UnitType.Mass:
                        return subject.MassFactor;
                    case UnitType.System:
                        return 1.0;
                    // Any unlisted unit type is treated as a length.
                    default:
                        return this.subject.LengthFactor;
                }
            }
        }

        /// <summary>
        /// Gets the symbol of this <see cref="MeasurementUnit"/> (empty for the dimensionless unit).
        /// </summary>
        public string Symbol
        {
            get
            {
                switch (this.type)
                {
                    case UnitType.Length:
                        return this.subject.LengthProperties.Symbol;
                    case UnitType.Area:
                        var length = this.subject.LengthProperties as LengthProperties;
                        // FormatSymbol needs the concrete LengthProperties class; the power shown in
                        // the symbol is 2 for area and 3 for volume.
                        length = length ?? (LengthProperties)this.subject.LengthProperties.CreateLocalCopy();
                        return length.FormatSymbol(2);
                    case UnitType.Volume:
                        length = this.subject.LengthProperties as LengthProperties;
                        length = length ?? (LengthProperties)this.subject.LengthProperties.CreateLocalCopy();
                        return length.FormatSymbol(3);
                    case UnitType.Angle:
                        return Angle.GetSymbol(this.subject.AngularUnits);
                    case UnitType.Mass:
                        return this.subject.MassSymbol;
                    case UnitType.System:
                        return string.Empty;
                    default:
                        return this.subject.LengthProperties.Symbol;
                }
            }
        }

        /// <summary>
        /// Formats the supplied value into a localized string that corresponds to this <see cref="MeasurementUnit"/>.
        /// </summary>
        /// <param name="systemValue">
        /// The value in the system unit.
        /// <para>
        /// The system unit for angles is radians.
        /// </para>
        /// <para>
        /// The system unit for mass is kilogram.
        /// </para>
        /// <para>
        /// The system unit for length is meter (covers area and volumes too).
        /// </para>
        /// </param>
        /// <returns>The corresponding value in this <see cref="MeasurementUnit"/> formatted as a <see cref="string"/>.</returns>
        public string Format(double systemValue)
        {
            switch (this.type)
            {
                case UnitType.Length:                    
                    return Length.Format(systemValue, this.subject, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
                case UnitType.Area:                    
                    // Squared and Cubed exist only on the concrete Units class. A local copy is
                    // made when the subject is some other IUnits.
                    var localUnits = (this.subject as Numeric.Units) ?? this.subject.CreateLocalCopy();
                    return Length.Format(systemValue, localUnits.Squared, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
                case UnitType.Volume:
                    localUnits = (this.subject as Numeric.Units) ?? this.subject.CreateLocalCopy();
                    return Length.Format(systemValue, localUnits.Cubed, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
                case UnitType.Angle:
                    return Angle.Format(systemValue, this.subject);
                case UnitType.Mass:
                    return Mass.FormatMass(systemValue, this.subject);
                case UnitType.System:
                    // Dimensionless values are formatted with no symbol, in the current UI
                    // culture.
                    return systemValue.ToString(CultureInfo.CurrentUICulture);
                default:
                    return Length.Format(systemValue, this.subject, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
            }
        }
        
        /// <summary>
        /// Attempts to parse a string into a valid value that corresponds to this <see cref="MeasurementUnit"/>.
        /// </summary>
        /// <param name="text">The string to be parsed into a valid value.</param>
        /// <param name="systemValue">
        /// The value in the system unit.
        /// <para>
        /// The system unit for angles is radians.
        /// </para>
        /// <para>
        /// The system unit for mass is kilogram.
        /// </para>
        /// <para>
        /// The system unit for length is meter (covers area and volumes too).
        /// </para>
        /// <para>
        /// The system unit for the system measurement unit is dimensionless.
        /// </para>
        /// </param>
        /// <returns><c>true</c> when the parsing is successful, <c>false</c> otherwise.</returns>
        public bool TryParse(string text, out double systemValue)
        {
            // A null text throws here instead of returning false.
            Argument.ObjectIsNotNull("text", text);

            switch (this.type)
            {
                case UnitType.Length:
                    return Length.Parse(text, this.subject, out systemValue);
                case UnitType.Area:
                    // The power argument matches the one used for Symbol: 2 for area, 3 for
                    // volume.
                    return Length.ParsePowerofLength(text, this.subject, 2, out systemValue);
                case UnitType.Volume:
                    return Length.ParsePowerofLength(text, this.subject, 3, out systemValue);
                case UnitType.Angle:
                    return Angle.Parse(text, out systemValue);
                case UnitType.Mass:
                    return Mass.Parse(text, this.subject, out systemValue);
                case UnitType.System:
                    try
                    {
                        // Dimensionless text is evaluated as an expression in the current UI
                        // culture.
                        var expr = new ExpressionParser().Parse(text, null, CultureInfo.CurrentUICulture, false);
                        systemValue = expr.Value;
                        return true;
                    }
                    catch (Exception)
                    {
                        // Eat any parser error if this is triggered
                    }
                    // Any parser exception ends up here. The result is false, with systemValue set
                    // by TryGetHelper.Failed.
                    return TryGetHelper.Failed(out systemValue);
                default:
                    return Length.Parse(text, this.subject, out systemValue);
            }
        }
    }
}
