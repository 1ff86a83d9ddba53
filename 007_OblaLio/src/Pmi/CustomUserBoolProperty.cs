using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A custom property whose value is a true or false.
    /// </summary>
    [Serializable]
    public class CustomUserBoolProperty : CustomUserProperty
    {
        public CustomUserBoolProperty(string name, bool value)
            : base(name)
        {
            Value = value;
        }

        public bool Value { get; private set; }
    }
}
