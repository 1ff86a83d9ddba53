namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// A simulation solution of a part (as V23's): the parent solution of the calculators made
    /// through Calculator.Create.
    /// </summary>
    public class Solution : DocObject
    {
        internal Solution(ISpecialResultsSolution subject)
            : base(subject)
        {
        }

        internal static ISpecialResultsSolution Unwrap(string argName, Solution wrapper)
        {
            return (ISpecialResultsSolution)DocObject.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Registered for ISpecialResultsSolution so that generic wrapping produces a Solution.
        /// </summary>
        [Extension(typeof(ISpecialResultsSolution))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Solution((ISpecialResultsSolution)subject);
            }
        }
    }
}
