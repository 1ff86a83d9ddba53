using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns on the delayed loading of the model into the analysis model manager: the modeling
    /// module, seeing this command complete, starts the delayed synchronization of the active
    /// document (HandleEnableModelDelayLoading). The command itself changes nothing; it needs an
    /// active window to act in.
    /// </summary>
    public sealed class EnableModelingDelayLoadCommand : ICommand
    {
        public EnableModelingDelayLoadCommand()
        {
        }

        public string Name
        {
            get { return "Enable Modeling Delay Load"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (InteractionWindow.ActiveWindow == null)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
