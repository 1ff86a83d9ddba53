namespace OblaLio.SheetMetal
{
    using System;
    using Numeric;

    /// <summary>
    /// Sheet metal form angle (size) parameter.  This is a readonly type.
    /// </summary>
    [Serializable]
    public class SheetMetalFormAngleParameterValue : SheetMetalFormNumericParameterValue
    {
        /// <summary>
        /// The only constructor is private, so instances come from deserialization or from code
        /// inside this class; the value is never set after construction.
        /// </summary>
        private SheetMetalFormAngleParameterValue(){}

        /// <summary>
        /// Formats this parameter value using the units given.
        /// </summary>
        /// <param name="units">Units to format value in</param>
        /// <returns>Formatted value</returns>
        public override string Format(IUnits units)
        {
            // The value is held in radians and converted to the given units by the numeric angle
            // formatter.
            return Numeric.Angle.Format(this.Value, units);
        }
    }
}
