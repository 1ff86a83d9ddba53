namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// A calculation over the results of a simulation.
    /// </summary>
    public class Calculator : DocObject
    {
        internal Calculator(ISpecialResultsCalculation subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for ISpecialResultsCalculation so that generic wrapping produces a Calculator.
        /// </summary>
        [Extension(typeof(ISpecialResultsCalculation))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Calculator((ISpecialResultsCalculation)subject);
            }
        }
    }
}
