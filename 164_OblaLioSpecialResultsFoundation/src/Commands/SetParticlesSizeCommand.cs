/*
 * Wraps an integer particle size as a session command: the constructor keeps the value in a
 * read-only field, Apply opens its own transaction and commits it, and the command carries a fixed
 * name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesSizeCommand : ICommand
    {
        readonly int particleSize;

        public SetParticlesSizeCommand(int particleSize)
        {
            this.particleSize = particleSize;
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
            get { return "SetParticlesSizeCommand"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
