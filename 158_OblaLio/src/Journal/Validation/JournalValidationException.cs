/*
 * Abstract exception base that holds the expected and actual validation strings beside the
 * message; subclasses pass all three through the protected constructor.
 */
using System;

namespace OblaLio.Journal.Validation
{
    public abstract class JournalValidationException : Exception
    {
        public string ExpectedValidation { get; }
        public string ActualValidation { get; }

        protected JournalValidationException(string message, string expectedValidation, string actualValidation) : base(message)
        {
            ExpectedValidation = expectedValidation;
            ActualValidation = actualValidation;
        }
    }
}
