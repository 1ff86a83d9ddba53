using System;
using OblaLio.Api.V13;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Serializable so the arguments can cross to add-ins running elsewhere.
    /// </summary>
    [Serializable]
    public class CommandTextChangedEventArgs : ValueChangedEventArgs<string>
    {
        internal CommandTextChangedEventArgs(string oldValue, string newValue)
            : base(oldValue, newValue)
        {
        }
    }
}
