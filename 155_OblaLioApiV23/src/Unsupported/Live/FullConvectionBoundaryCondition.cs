namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// The full convection boundary condition.
    /// </summary>
    public class FullConvectionBoundaryCondition : BoundaryCondition
    {
        internal FullConvectionBoundaryCondition(IFullConvectionCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for IFullConvectionCondition so that generic wrapping produces a FullConvectionBoundaryCondition.
        /// </summary>
        [Extension(typeof(IFullConvectionCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FullConvectionBoundaryCondition((IFullConvectionCondition)subject);
            }
        }
    }
}
