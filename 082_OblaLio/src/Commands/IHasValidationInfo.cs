namespace OblaLio.Commands
{
    /// <summary>
    /// Interface for objects that have ValidationInfo
    /// </summary>
    public interface IHasValidationInfo : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// the altered state of the evaluation
        /// </summary>
        ValidationWrapper Validation { get; }
    }
}
