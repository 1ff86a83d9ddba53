using System;

namespace OblaLio.Api.V23
{
    [Serializable]
    public class CommandTextChangedEventArgs : ValueChangedEventArgs<string>
    {
        internal CommandTextChangedEventArgs(string oldValue, string newValue) : base(oldValue, newValue)
        {
        }
    }
}
