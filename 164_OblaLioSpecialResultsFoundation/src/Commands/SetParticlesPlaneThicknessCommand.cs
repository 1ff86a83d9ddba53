/*
 * Wraps a particle plane thickness as a session command: the constructor stores its thickness
 * argument in the read-only planeThickness field, Apply opens its own transaction and commits it,
 * and the command carries a fixed name and never reports itself aborted.
 */
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetParticlesPlaneThicknessCommand : ICommand
    {
        readonly float planeThickness;

        public SetParticlesPlaneThicknessCommand(float thickness)
        {
            planeThickness = thickness;
        }

        public string Name
        {
            get { return "SetParticlesPlaneThicknessCommand"; }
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

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
