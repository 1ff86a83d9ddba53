using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A connection (a loop or chain of evaluations picked together) that a smart variable can
    /// stand for; the script writers make one through EvalConnectionHelper.Create and the script
    /// object managers check a collection match against its Evaluations.
    /// </summary>
    public interface IEvalConnection : ISmartVariableObject
    {
    }
}
