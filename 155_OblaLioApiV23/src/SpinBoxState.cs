using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    ///     Represents the state of a spin box UI control.
    /// </summary>
    [Serializable]
    public class SpinBoxState :
        ControlState
    {
        /// <summary>
        /// Immutable; ranges and precision are checked only in Create.
        /// </summary>
        readonly double minValue;
        readonly double maxValue;
        readonly double stepSize;
        readonly double value;
        readonly int decimalPlaces;

        private SpinBoxState(double value, double minValue, double maxValue, double stepSize, int decimalPlaces)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.stepSize = stepSize;
            this.value = value;
            this.decimalPlaces = decimalPlaces;
        }

        /// <summary>
        ///     Initializes a new instance.
        /// </summary>
        /// <param name="value">
        ///     The value at which to place the spin box.
        /// </param>
        /// <param name="minValue">
        ///     The lowest value that the spin box can
        ///     be set to.
        /// </param>
        /// <param name="maxValue">
        ///     The highest value that the spin box can
        ///     be set to.
        /// </param>
        /// <param name="stepSize">
        ///     The smallest amount by which the spin box
        ///     can be incremented.
        /// </param>
        /// <param name="decimalPlaces">
        ///     The maximum number of decimal places that
        ///     the spin box can display.
        /// </param>
        /// <returns>
        ///     The new instance.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     value is less than minValue.
        ///     -or-
        ///     value is greater than maxValue.
        ///     -or-
        ///     stepSize is zero.
        ///     -or-
        ///     stepSize is negative.
        ///     -or-
        ///     decimalPlaces is negative.
        /// </exception>
        public static SpinBoxState Create(double value, double minValue, double maxValue, double stepSize, int decimalPlaces)
        {
            // A NaN value fails the range check.
            Argument.ValueIsInRange(nameof(value), value, minValue, maxValue);
            Argument.ValueIsPositive(nameof(stepSize), stepSize);
            // Zero decimal places is allowed and shows whole numbers.
            Argument.ValueIsNotNegative(nameof(decimalPlaces), decimalPlaces);
            return new SpinBoxState(value, minValue, maxValue, stepSize, decimalPlaces);
        }

        /// <summary>
        ///     Gets the value of the spin box.
        /// </summary>
        public double Value => value;

        /// <summary>
        ///     Gets the controls minimum value.
        /// </summary>
        public double MinimumValue => minValue;

        /// <summary>
        ///     Gets the controls maximum value.
        /// </summary>
        public double MaximumValue => maxValue;

        /// <summary>
        ///     Gets the step size.
        /// </summary>
        public double StepSize => stepSize;

        /// <summary>
        ///     Gets the decimal places shown.
        /// </summary>
        public int DecimalPlaces => decimalPlaces;
    }
}
