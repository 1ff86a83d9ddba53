namespace OblaLio.UICommands
{
    /// <summary>
    /// The state of a spin box command (an integer or double input): value, range, step and decimal places shown.
    /// </summary>
    public class SpinBoxStateInternal : ControlStateInternal
    {
        internal const string KindName = "SpinBox";

        readonly double minimumValue;
        readonly double maximumValue;
        readonly double increment;
        readonly int decimalPlaces;

        public SpinBoxStateInternal(double value, double minimumValue, double maximumValue, double increment, int decimalPlaces)
        {
            this.Value = value;
            this.minimumValue = minimumValue;
            this.maximumValue = maximumValue;
            this.increment = increment;
            this.decimalPlaces = decimalPlaces;
        }

        public double Value { get; set; }

        public double MinimumValue
        {
            get { return minimumValue; }
        }

        public double MaximumValue
        {
            get { return maximumValue; }
        }

        public double Increment
        {
            get { return increment; }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
        }

        /// <summary>
        /// The value with the state's decimal places, as the double input shows it ("F2" for two places).
        /// </summary>
        protected override string GetText()
        {
            return Value.ToString("F" + decimalPlaces);
        }

        internal override string Kind
        {
            get { return KindName; }
        }

        internal override string[] GetFields()
        {
            return new[] { Format(Value), Format(minimumValue), Format(maximumValue), Format(increment), Format(decimalPlaces) };
        }

        internal static SpinBoxStateInternal Parse(string[] fields)
        {
            return new SpinBoxStateInternal(ParseDouble(fields[0]), ParseDouble(fields[1]), ParseDouble(fields[2]),
                                            ParseDouble(fields[3]), ParseInt(fields[4]));
        }
    }
}
