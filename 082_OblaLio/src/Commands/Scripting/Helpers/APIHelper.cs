using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio.Commands.Scripting.Helpers
{
    /// <summary>
    /// Program events the API forwards to add-ins: objects about to be deleted (a handler may
    /// cancel), objects deleted, a feature track command completed and a feature track message.
    /// </summary>
    public static class APIHelper
    {
        /// <summary>
        /// Raised before a delete, with the objects as sender; a handler cancels it through the args.
        /// </summary>
        public static event CancelEventHandler Deleting;

        public static event EventHandler<SubjectEventArgs<ICollection<IEvaluation>>> Deleted;

        public static event EventHandler<FeatureTrackCommandCompleteArgs> FeatureTrackStateCommandComplete;

        public static event EventHandler<FeatureTrackMessageArgs> FeatureTrackMessage;

        /// <summary>
        /// Asks the Deleting handlers about a delete of evals; true when one of them cancels it.
        /// </summary>
        public static bool OnObjectDeleting(ICollection<IEvaluation> evals)
        {
            var args = new CancelEventArgs();
            Deleting?.Invoke(evals, args);
            return args.Cancel;
        }

        public static void OnObjectDeleted(ICollection<IEvaluation> evals)
        {
            Deleted?.Invoke(null, new SubjectEventArgs<ICollection<IEvaluation>>(evals));
        }

        /// <summary>
        /// Raised by the feature track manager when a block reports an error or warning.
        /// </summary>
        public static void OnFeatureTrackMessage(string message, FeatureTrackMessageType type)
        {
            FeatureTrackMessage?.Invoke(null, new FeatureTrackMessageArgs(message, type));
        }

        /// <summary>
        /// Raised by the feature track manager after a command it recorded has completed.
        /// </summary>
        public static void OnFeatureTrackStateCommandComplete()
        {
            FeatureTrackStateCommandComplete?.Invoke(null, new FeatureTrackCommandCompleteArgs());
        }

        public enum FeatureTrackMessageType
        {
            Error,
            Warning
        }

        public class FeatureTrackCommandCompleteArgs : EventArgs
        {
        }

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
    }
}
