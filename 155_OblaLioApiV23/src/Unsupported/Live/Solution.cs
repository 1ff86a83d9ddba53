namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// A simulation solution of a part.
    /// </summary>
    public class Solution : DocObject
    {
        internal Solution(ISpecialResultsSolution subject)
            : base(subject)
        {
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
