using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A custom property whose value is a text.
    /// </summary>
    [Serializable]
    public class CustomUserTextProperty : CustomUserProperty
    {
        public CustomUserTextProperty(string name, string value)
            : base(name)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
