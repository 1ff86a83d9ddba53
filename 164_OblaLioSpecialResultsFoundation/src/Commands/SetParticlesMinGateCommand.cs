/*
 * Wraps a particle minGate value as a session command: the constructor keeps the float in a
 * read-only field, Apply opens its own transaction and commits it, and the command carries a fixed
 * name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesMinGateCommand : ICommand
    {
        readonly float minGate;

        public SetParticlesMinGateCommand(float minGate)
        {
            this.minGate = minGate;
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
            get { return "SetParticlesMinGateCommand"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
