using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    ///     Represents the state of a slider bar UI control.
    /// </summary>
    [Serializable]
    public class SliderState :
        ControlState
    {
        /// <summary>
        /// Immutable; Create is the only entry point and enforces minValue &lt;= value &lt;=
        /// maxValue.
        /// </summary>
        readonly int minValue;
        readonly int maxValue;
        readonly int stepSize;
        readonly int value;

        private SliderState(int value, int minValue, int maxValue, int stepSize)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.stepSize = stepSize;
            this.value = value;
        }

        /// <summary>
        ///     Initializes a new instance.
        /// </summary>
        /// <param name="value">
        ///     The value at which to position the slider.
        /// </param>
        /// <param name="minValue">
        ///     The minimum value that the slider can
        ///     be set to.
        /// </param>
        /// <param name="maxValue">
        ///     The maximum value that the slider can
        ///     be set to.
        /// </param>
        /// <param name="stepSize">
        ///     The number of values between adjacent
        ///     slider positions.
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
        /// </exception>
        public static SliderState Create(int value, int minValue, int maxValue, int stepSize)
        {
            // If minValue is greater than maxValue, no value passes this check.
            Argument.ValueIsInRange(nameof(value), value, minValue, maxValue);
            // Rejects zero and negative step sizes.
            Argument.ValueIsPositive(nameof(stepSize), stepSize);
            return new SliderState(value, minValue, maxValue, stepSize);
        }

        /// <summary>
        ///     Gets the value of the slider.
        /// </summary>
        public int Value => value;

        /// <summary>
        ///     Gets the controls minimum value.
        /// </summary>
        public int MinimumValue => minValue;

        /// <summary>
        ///     Gets the controls maximum value.
        /// </summary>
        public int MaximumValue => maxValue;

        /// <summary>
        ///     Gets the step size.
        /// </summary>
        public int StepSize => stepSize;
    }
}
