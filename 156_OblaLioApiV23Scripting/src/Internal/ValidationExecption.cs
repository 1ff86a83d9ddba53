using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// The exception that carries script validation results.
    /// </summary>
    public class ValidationExecption : Exception
    {
        /// <summary>
        /// The cancel script validation results
        /// </summary>
        public IWritableValidation Results { get; set; }

        /// <summary>
        /// The exception message is the default one; the validation details travel only in Results,
        /// which may be null.
        /// </summary>
        public ValidationExecption(IWritableValidation results)
        {
            Results = results;
        }
    }
}
