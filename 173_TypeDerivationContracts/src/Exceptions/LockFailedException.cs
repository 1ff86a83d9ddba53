using System;

namespace TypeDerivationContracts.Exceptions
{
    /// <summary>
    /// A lock the interpreter needs (its scope, its engine) could not be taken in time.
    /// </summary>
    public class LockFailedException : Exception
    {
        public LockFailedException(string message)
            : base(message)
        {
        }
    }
}
