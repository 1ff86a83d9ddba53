using TypeDerivationContracts.Expressions;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// One frame of a running script's stack trace.
    /// </summary>
    public interface IFrame
    {
        /// <summary>
        /// Gets the statement the frame is running.
        /// </summary>
        INode Statement { get; }
    }
}
