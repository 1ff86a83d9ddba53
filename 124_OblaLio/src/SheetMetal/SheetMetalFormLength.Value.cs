namespace OblaLio.SheetMetal
{
    using System;
    
    using Numeric;

    /// <summary>
    /// Sheet metal form length (size) parameter.  This is a readonly type.
    /// </summary>
    [Serializable]
    public class SheetMetalFormLengthParameterValue : SheetMetalFormNumericParameterValue
    {
        /// <summary>
        /// The only constructor is private, so instances come from deserialization or from code
        /// inside this class; the value is never set after construction.
        /// </summary>
        private SheetMetalFormLengthParameterValue(){}

        /// <summary>
        /// Formats this parameter value using the units given.
        /// </summary>
        /// <param name="units">Units to format value in</param>
        /// <returns>Formatted value</returns>
        public override string Format(IUnits units)
        {
            // The value is held in meters and converted to the given units; the third argument is
            // passed as false to Length.Format.
            return Length.Format(this.Value, units, false);
        }
    }
}
