using System;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Data of a command's Executing event (as V19's; the V18 add-ins read none of its members).
    /// </summary>
    [Serializable]
    public class CommandExecutingEventArgs : EventArgs
    {
        internal CommandExecutingEventArgs()
        {
        }
    }
}
