using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records a command for the script and replays it: <see cref="GetCommand"/> builds the command,
    /// <see cref="Execute"/> runs it in the session.
    /// </summary>
    public abstract class CommandInitializer : ScripterBase, IHasExecutableCommand
    {
        /// <summary>
        /// Builds the command this initializer stands for.
        /// </summary>
        public abstract ICommand GetCommand();

        /// <summary>
        /// Runs the command from <see cref="GetCommand"/> on the main thread; true when it ran.
        /// </summary>
        public virtual bool Execute()
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return Session.Current.ExecuteCommand(GetCommand());
            });
        }
    }
}
