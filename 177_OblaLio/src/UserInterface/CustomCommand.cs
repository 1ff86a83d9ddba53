/*
 * Wraps a delegate as a command: Apply calls the task, while Prepare, Complete and Finally do
 * nothing and IsAborted is always false. Whether it can be interrupted and whether replay ignores
 * it are fixed at construction.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public class CustomCommand : ICommand, ICustomInterruptibleCommand, ICustomCommand
    {
        public CustomCommand(string name, Task task, bool canInterrupt = true, bool ignoreReplay = false)
        {
            this.name = name;
            this.task = task;
            this.canInterrupt = canInterrupt;
            IsReplayIgnore = ignoreReplay;
        }

        public bool IsReplayIgnore { get; private set; }

        readonly string name;
        public string Name
        {
            get { return name; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The task runs only here, so any exception it throws leaves Apply directly.
            task();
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

        readonly Task task;

        readonly bool canInterrupt;
        public bool CanInterrupt
        {
            get { return canInterrupt; }
        }
    }
}
