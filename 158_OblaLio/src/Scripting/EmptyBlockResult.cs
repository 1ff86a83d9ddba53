/*
 * A block result whose success flag and error message are fixed at construction; the three Get
 * methods each return a new empty list, and UpdateInfo ignores its tracker.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    public class EmptyBlockResult : IBlockResult
    {
        public EmptyBlockResult(bool success, string errorMessage)
        {
            Success = success;
            ErrorMessage = errorMessage;
        }
        public bool Success { get; }
        public string ErrorMessage { get; }
        public string WarningMessage { get; set; }
        /// <summary>
        /// StatusEvents, WarningMessage and Exception stay null until a caller assigns them.
        /// </summary>
        public IList<IStatusLog> StatusEvents { get; set; }
        public Exception Exception { get; set; }
        public ICollection<T> GetCreated<T>()
        {
            return new List<T>();
        }

        public ICollection<T> GetModified<T>()
        {
            return new List<T>();
        }

        public ICollection<T> GetDeleted<T>()
        {
            return new List<T>();
        }

        public void UpdateInfo(ICommandTracker info)
        {
        }
    }
}
