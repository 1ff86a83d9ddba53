using System.Collections.Generic;

namespace OblaLio.Scripting_Legacy
{
    public interface IReplayResult_Legacy
    {
        /// <summary>
        /// Determines if Run was successful
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// If Run failed, contains error message, and header message from CAD
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// StatusEvents related to the most recent run
        /// </summary>
        IList<IStatusLog> StatusEvents { get; set; }

        /// <summary>
        /// <see cref="System.Exception"/> related to the most recent run 
        /// </summary>
        System.Exception Exception { get; set; }

        /// <summary>
        /// All objects of type <c>T</c> created during the most recent <c>Run</c>
        /// </summary>
        ICollection<T> GetCreated<T>();

        /// <summary>
        /// All objects of type <c>T</c> modified during the most recent <c>Run</c>
        /// </summary>
        ICollection<T> GetModified<T>();

        /// <summary>
        /// All objects of type <c>T</c> deleted during the most recent <c>Run</c>
        /// </summary>
        ICollection<T> GetDeleted<T>();
    }
}
