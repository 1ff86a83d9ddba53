/*
 * Wraps a particle colour on/off flag as a session command: the constructor keeps the flag in a
 * read-only field, Apply opens its own transaction and commits it, and the command carries a fixed
 * name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesColorOnCommand : ICommand
    {
        readonly bool colorOn;

        public SetParticlesColorOnCommand(bool colorOn)
        {
            this.colorOn = colorOn;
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
            get { return "SetParticlesColorOnCommand"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
