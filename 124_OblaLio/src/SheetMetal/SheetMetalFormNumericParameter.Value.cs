namespace OblaLio.SheetMetal
{
    using System;
    
    using Numeric;

    /// <summary>
    /// Sheet metal form numeric (size) parameter.  Note that this type is abstract.
    /// </summary>
    [Serializable]
    public abstract class SheetMetalFormNumericParameterValue : ISheetMetalFormNumericParameterValue
    {
        /// <summary>
        /// The value of the parameter in meters or radians.
        /// </summary>
        private double value;
        /// <summary>
        /// Gets the numeric value of the parameter.
        /// </summary>
        public double Value { get { return this.value; } }

        /// <summary>
        /// Formats this parameter value using the units given.
        /// </summary>
        /// <param name="units">Units to format value in</param>
        /// <returns>Formatted value</returns>
        public abstract string Format(IUnits units);

        /// <summary>
        /// Initializes a new instance of the <see cref="SheetMetalFormNumericParameterValue"/> class.
        /// </summary>
        protected SheetMetalFormNumericParameterValue() {}
    }
}
