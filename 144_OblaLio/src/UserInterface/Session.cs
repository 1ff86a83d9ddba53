using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The program's session: the core session (commands, undo, documents) together with the main program's
    /// scripting context and status queue. The session made last is the current one.
    /// </summary>
    public class Session : OblaLio.SessionCore.SessionCore
    {
        private readonly StatusQueue statusQueue = new StatusQueue();

        public Session(ISessionHelper helper)
            : base(helper)
        {
        }

        /// <summary>
        /// The current session (the core session's instance), or null when none has been made.
        /// </summary>
        public static Session Current
        {
            get { return CoreInstance as Session; }
        }

        /// <summary>
        /// The main program's scripting context: the script environments, the feature track and the
        /// solve and regenerate states that decide whether a UI command may run.
        /// </summary>
        public IScriptingContextImplementation ScriptingContext
        {
            get { return ScriptContext.Instance; }
        }

        /// <summary>
        /// The queue of status messages shown to the user.
        /// </summary>
        public StatusQueue StatusQueue
        {
            get { return statusQueue; }
        }
    }
}
