/*
 * Wraps a particle maxGate value as a session command: the constructor keeps the float in a
 * read-only field, Apply opens its own transaction and commits it, and the command carries a fixed
 * name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesMaxGateCommand : ICommand
    {
        readonly float maxGate;

        public SetParticlesMaxGateCommand(float maxGate)
        {
            this.maxGate = maxGate;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (Transaction transaction = new Transaction())
            {
                transaction.Commit();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return "SetParticlesMaxGateCommand"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
