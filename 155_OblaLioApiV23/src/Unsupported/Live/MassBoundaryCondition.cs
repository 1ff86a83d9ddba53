namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// The mass boundary condition.
    /// </summary>
    public class MassBoundaryCondition : BoundaryCondition
    {
        internal MassBoundaryCondition(IMassCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for IMassCondition so that generic wrapping produces a MassBoundaryCondition.
        /// </summary>
        [Extension(typeof(IMassCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new MassBoundaryCondition((IMassCondition)subject);
            }
        }
    }
}
