using System;

namespace OblaLio
{
    /// <summary>
    /// Data of a smart variable becoming bound: the match it was bound to, and whether the binding
    /// is a temporary one.
    /// </summary>
    public class SmartVariableBoundEventArgs : EventArgs
    {
        public SmartVariableBoundEventArgs(ISmartVariableMatch match, bool temp)
        {
            Match = match;
            Temp = temp;
        }

        public ISmartVariableMatch Match { get; private set; }
        public bool Temp { get; private set; }
    }
}
