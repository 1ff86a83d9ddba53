using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A custom property whose value is a number.
    /// </summary>
    [Serializable]
    public class CustomUserNumberProperty : CustomUserProperty
    {
        public CustomUserNumberProperty(string name, double value)
            : base(name)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
