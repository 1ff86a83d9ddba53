namespace OblaLio.UICommands
{
    /// <summary>
    /// The state of a slider command: integer value, range and step.
    /// </summary>
    public class SliderStateInternal : ControlStateInternal
    {
        internal const string KindName = "Slider";

        readonly int minimumValue;
        readonly int maximumValue;
        readonly int increment;

        public SliderStateInternal(int value, int minimumValue, int maximumValue, int increment)
        {
            this.Value = value;
            this.minimumValue = minimumValue;
            this.maximumValue = maximumValue;
            this.increment = increment;
        }

        public int Value { get; set; }

        public int MinimumValue
        {
            get { return minimumValue; }
        }

        public int MaximumValue
        {
            get { return maximumValue; }
        }

        public int Increment
        {
            get { return increment; }
        }

        protected override string GetText()
        {
            return Value.ToString();
        }

        internal override string Kind
        {
            get { return KindName; }
        }

        internal override string[] GetFields()
        {
            return new[] { Format(Value), Format(minimumValue), Format(maximumValue), Format(increment) };
        }

        internal static SliderStateInternal Parse(string[] fields)
        {
            return new SliderStateInternal(ParseInt(fields[0]), ParseInt(fields[1]), ParseInt(fields[2]), ParseInt(fields[3]));
        }
    }
}
