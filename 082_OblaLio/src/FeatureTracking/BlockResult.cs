using System;
using System.Collections.Generic;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The result of one block run: whether it succeeded, its messages, and what the command it ran
    /// created, taken from the command's tracker.
    /// </summary>
    public class BlockResult : IBlockResult
    {
        ICommandTracker _info;

        public BlockResult(bool success, string errorMessage)
        {
            Success = success;
            ErrorMessage = errorMessage;
        }

        public bool Success { get; }

        public string ErrorMessage { get; }

        public string WarningMessage { get; set; }

        public IList<IStatusLog> StatusEvents { get; set; } = new List<IStatusLog>();

        public Exception Exception { get; set; }

        public ICollection<T> GetCreated<T>()
        {
            return _info?.GetCreatedMasters<T>() ?? new List<T>();
        }

        /// <summary>
        /// The command tracker records created masters only, so nothing is reported as modified.
        /// </summary>
        public ICollection<T> GetModified<T>()
        {
            return new List<T>();
        }

        /// <summary>
        /// The command tracker records created masters only, so nothing is reported as deleted.
        /// </summary>
        public ICollection<T> GetDeleted<T>()
        {
            return new List<T>();
        }

        public void UpdateInfo(ICommandTracker info)
        {
            _info = info;
        }
    }
}
