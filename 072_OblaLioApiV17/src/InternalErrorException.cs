using System;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Indicates an internal error in OblaLio that should be bubbled directly up to the user
    /// (as in the other API versions).
    /// </summary>
    [Serializable]
    public class InternalErrorException : ApplicationException
    {
        public InternalErrorException()
        {
        }
    }
}
