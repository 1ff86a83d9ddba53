using System;

namespace OblaLio.Api.V17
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
        /// A change asked of a read-only object (as V23's).
        /// </summary>
        public static Exception ReadOnly
        {
            get { return new InvalidOperationException("Object is read-only."); }
        }
    }
}
