using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The exceptions this API version throws, as the other versions' Error classes build them:
    /// each getter builds a fresh exception, and an unexpected case is reported as the generic
    /// "Operation failed." (the message argument is ignored).
    /// </summary>
    static class Error
    {
        public static Exception OperationFailed
        {
            get { return new InvalidOperationException("Operation failed."); }
        }

        public static Exception UnexpectedCase(string message)
        {
            return OperationFailed;
        }

        /// <summary>
        /// The member called is not supported by this object's type (an event the API does not expose).
        /// </summary>
        public static Exception NotSupportedException(object derivedObject)
        {
            return new System.NotSupportedException(string.Format("The operation is not supported by {0}.", derivedObject == null ? "null object" : derivedObject.GetType().Name));
        }

        public static Exception ReadOnly
        {
            get { return new InvalidOperationException("Object is read-only."); }
        }
    }
}
