namespace OblaLio.Api.V19.Unsupported.Internal
{
    using System;

    /// <summary>
    /// Allows a script to get the commands messages as objects
    /// </summary>
    [Serializable]
    public class FeatureTrackCommandCompleteEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event to allow a script get the script messages of a commands as objects
    /// </summary>
    [Serializable]
    public class ScriptGeneratedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the script text exactly as given, which may be null.
        /// </summary>
        private readonly string _script;

        /// <summary>
        /// Allows a script to get the commands messages as objects
        /// </summary>
        public ScriptGeneratedEventArgs(string script)
        {
            _script = script;
        }

        /// <summary>
        /// The script from the command
        /// </summary>
        public string Script { get { return _script; } }
    }

    /// <summary>
    /// Event to allow a script get the script messages of a commands as objects
    /// </summary>
    [Serializable]
    public class FeatureTrackMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Allows a script to get the commands messages 
        /// </summary>
        public FeatureTrackMessageEventArgs(string script, FeatureTrackMessageType type)
        {
            // Message holds the script argument.
            Type = type;
            Message = script;
        }

        /// <summary>
        /// The type of the message
        /// </summary>
        public FeatureTrackMessageType Type { get; private set; }

        /// <summary>
        /// The message from the command
        /// </summary>
        public string Message { get; private set; }
    }
}
