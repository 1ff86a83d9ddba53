namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// The remote force boundary condition.
    /// </summary>
    public class RemoteForceBoundaryCondition : BoundaryCondition
    {
        internal RemoteForceBoundaryCondition(IRemoteForceCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for IRemoteForceCondition so that generic wrapping produces a RemoteForceBoundaryCondition.
        /// </summary>
        [Extension(typeof(IRemoteForceCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RemoteForceBoundaryCondition((IRemoteForceCondition)subject);
            }
        }
    }
}
