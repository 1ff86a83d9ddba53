using OblaLio.Numeric;
using UnitType = OblaLio.Api.V13.UnitType;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// One measurement unit of a Units object, as V23's is written: formats and parses values in
    /// system units for the lengths and angles the V21 callers convert.
    /// </summary>
    public class MeasurementUnit : RemoteObject
    {
        private readonly IUnits subject;
        private readonly UnitType type;

        internal MeasurementUnit(IUnits subject, UnitType type)
        {
            this.subject = subject;
            this.type = type;
        }

        public string Format(double systemValue)
        {
            if (this.type == UnitType.Angle)
                return Angle.Format(systemValue, this.subject);
            return Length.Format(systemValue, this.subject, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
        }

        /// <summary>
        /// A null text throws instead of returning false.
        /// </summary>
        public bool TryParse(string text, out double systemValue)
        {
            Argument.ObjectIsNotNull("text", text);
            if (this.type == UnitType.Angle)
                return Angle.Parse(text, out systemValue);
            return Length.Parse(text, this.subject, out systemValue);
        }
    }
}
