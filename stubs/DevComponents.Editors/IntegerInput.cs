// Stand-in for DevComponents.Editors.IntegerInput (editors of the ribbon suite, no registry serves it): an input box
// for a whole number between MinValue and MaxValue, stepped by Increment (see NumericInput).
using System.ComponentModel;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericInput, ISupportInitialize
    {
        private int minValue = int.MinValue;
        private int maxValue = int.MaxValue;

        public int Value
        {
            get => (int)CurrentValue;
            set => SetValue(value);
        }

        public int MinValue
        {
            get => minValue;
            set
            {
                minValue = value;
                Clamp();
            }
        }

        public int MaxValue
        {
            get => maxValue;
            set
            {
                maxValue = value;
                Clamp();
            }
        }

        public int Increment { get; set; } = 1;

        protected override double IncrementValue => Increment;

        protected override double Min => minValue;

        protected override double Max => maxValue;

        protected override string Format(double v) => ((int)v).ToString();

        /// <summary>Holds the layout while the designer code sets the box up.</summary>
        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();
    }
}
