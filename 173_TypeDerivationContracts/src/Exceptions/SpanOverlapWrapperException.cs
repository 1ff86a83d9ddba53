using System;

namespace TypeDerivationContracts.Exceptions
{
    /// <summary>
    /// Carries a span table's overlap up through the nodes and scopes that add to it, with what is
    /// left to do once the overlap is fixed: AfterFix (the adder's own follow-up), then FinalFix.
    /// </summary>
    public class SpanOverlapWrapperException : Exception
    {
        public SpanOverlapWrapperException(ISpanOverlapException exception)
            : base("The span overlaps another span", exception as Exception)
        {
            Exception = exception;
        }

        public ISpanOverlapException Exception { get; }

        public Action AfterFix { get; set; }

        public Action FinalFix { get; set; }

        /// <summary>
        /// Fixes the overlap and, when fixed, runs AfterFix and FinalFix; returns whether it was fixed.
        /// </summary>
        public bool TryFix()
        {
            if (Exception == null || !Exception.TryFix())
            {
                return false;
            }

            AfterFix?.Invoke();
            FinalFix?.Invoke();
            return true;
        }
    }
}
