// Stand-in for DevComponents.Editors.DoubleInput (editors of the ribbon suite, no registry serves it): an input box for
// a number between MinValue and MaxValue, stepped by Increment and shown in DisplayFormat (see NumericInput).
namespace DevComponents.Editors
{
    public class DoubleInput : NumericInput
    {
        private double minValue = double.MinValue;
        private double maxValue = double.MaxValue;

        public double Value
        {
            get => CurrentValue;
            set => SetValue(value);
        }

        public double MinValue
        {
            get => minValue;
            set
            {
                minValue = value;
                Clamp();
            }
        }

        public double MaxValue
        {
            get => maxValue;
            set
            {
                maxValue = value;
                Clamp();
            }
        }

        public double Increment { get; set; } = 1;

        public string DisplayFormat { get; set; } = "";

        protected override double IncrementValue => Increment;

        protected override double Min => minValue;

        protected override double Max => maxValue;

        protected override string Format(double v) => v.ToString(DisplayFormat);
    }
}
