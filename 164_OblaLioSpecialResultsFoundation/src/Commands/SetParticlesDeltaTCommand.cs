/*
 * Wraps a particle deltaT value as a session command: the constructor keeps the float in a
 * read-only field, Apply opens its own transaction and commits it, and the command carries a fixed
 * name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesDeltaTCommand : ICommand
    {
        readonly float deltaT;

        public SetParticlesDeltaTCommand(float deltaT)
        {
            this.deltaT = deltaT;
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
            get { return "SetParticlesDeltaTCommand"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
