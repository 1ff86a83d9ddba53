using System;

namespace OblaLio.Api.V23.Scripting.Exceptions
{
    /// <summary>
    /// The exception a script method throws when its input can't be used (for example a selection
    /// without the faces the method needs); its message tells the script writer why.
    /// </summary>
    [Serializable]
    public class SpaceScriptException : Exception
    {
        public SpaceScriptException(string message)
            : base(message)
        {
        }
    }
}
