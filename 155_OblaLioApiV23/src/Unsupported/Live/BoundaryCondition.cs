namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// A boundary condition associated with a simulation: a location point, or a material property or other structure associated with a body or face.
    /// </summary>
    public class BoundaryCondition : DocObject
    {
        internal BoundaryCondition(INominalBoundaryCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for INominalBoundaryCondition so that generic wrapping produces a BoundaryCondition.
        /// </summary>
        [Extension(typeof(INominalBoundaryCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BoundaryCondition((INominalBoundaryCondition)subject);
            }
        }
    }
}
