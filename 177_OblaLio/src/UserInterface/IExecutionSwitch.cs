using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Makes a script environment the active one for as long as a script runs in it; disposing it gives the
    /// active environment back (see <see cref="IScriptingContextImplementation.TryCreateExecutionSwitch"/>).
    /// </summary>
    public interface IExecutionSwitch : IDisposable
    {
        /// <summary>
        /// True once the switch is disposed and the previous environment is active again.
        /// </summary>
        bool IsComplete { get; }

        /// <summary>
        /// The environment the switch made active.
        /// </summary>
        IScriptEnvironmentBase Environment { get; }
    }
}
