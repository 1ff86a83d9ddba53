using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A custom property whose value is a date.
    /// </summary>
    [Serializable]
    public class CustomUserDateProperty : CustomUserProperty
    {
        public CustomUserDateProperty(string name, DateTime value)
            : base(name)
        {
            Value = value;
        }

        public DateTime Value { get; private set; }
    }
}
