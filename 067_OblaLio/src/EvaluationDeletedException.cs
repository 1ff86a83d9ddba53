using OblaLio.Properties;
using System;

namespace OblaLio
{
    /// <summary>
    /// Exception used to indicate that the evaluation has been deleted and is not available.
    /// </summary>
    public class EvaluationDeletedException : InvalidOperationException
    {
        /// <summary>
        /// Creates a new exception using given type and id.
        /// </summary>
        public static EvaluationDeletedException Create(Type type, ObjectId id)
        {
            // The message is built from a resource format filled with the type and id, then
            // extended with assert detail text.
            return new EvaluationDeletedException(Debug.AddAdditionalAssertDetailMessages(string.Format(Resources.EvaluationTypeIdDeletedException, type, id)));
        }
        private EvaluationDeletedException(string message) : base(message)
        {

        }
    }
}
