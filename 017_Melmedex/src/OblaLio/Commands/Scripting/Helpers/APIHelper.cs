using System;

namespace OblaLio.Commands.Scripting.Helpers
{
    /// <summary>
    /// Events of the feature track that the API versions pass on to add-ins: the feature track manager raises
    /// them when a block reports an error or warning and when a command it recorded has completed.
    /// </summary>
    public static class APIHelper
    {
        /// <summary>The kind of a feature track message.</summary>
        public enum FeatureTrackMessageType
        {
            Error,
            Warning
        }

        /// <summary>A block's error or warning text and its kind.</summary>
        public class FeatureTrackMessageArgs : EventArgs
        {
            public FeatureTrackMessageArgs(string message, FeatureTrackMessageType type)
            {
                Message = message;
                Type = type;
            }

            public string Message { get; }

            public FeatureTrackMessageType Type { get; }
        }

        /// <summary>Raised after a command the feature track recorded has completed.</summary>
        public class FeatureTrackCommandCompleteArgs : EventArgs
        {
        }

        public static event EventHandler<FeatureTrackMessageArgs> FeatureTrackMessage;

        public static event EventHandler<FeatureTrackCommandCompleteArgs> FeatureTrackStateCommandComplete;

        public static void OnFeatureTrackMessage(string message, FeatureTrackMessageType type)
        {
            FeatureTrackMessage?.Invoke(null, new FeatureTrackMessageArgs(message, type));
        }

        public static void OnFeatureTrackStateCommandComplete()
        {
            FeatureTrackStateCommandComplete?.Invoke(null, new FeatureTrackCommandCompleteArgs());
        }
    }
}
