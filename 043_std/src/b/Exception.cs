using System;
using System.Runtime.Serialization;

namespace b
{
    /// <summary>
    /// General exception type for this module, with the standard message, inner exception and
    /// serialization constructors.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Exception" /> class using the provided serialization info.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>Initializes a new instance of the <see cref="T:System.Exception" /> class with a specified error message and a reference to the inner exception that is the cause of this exception.</summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">The exception that is the cause of the current exception </param>
        public Exception(string message, System.Exception innerException) : base(message, innerException) {
        }

        /// <summary>Initializes a new instance of the <see cref="T:System.Exception" /> class with a specified error message.</summary>
        /// <param name="message">The message that describes the error.</param>
        public Exception(string message) : base(message) {
        }
    }
}
