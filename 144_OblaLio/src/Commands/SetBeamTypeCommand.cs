using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the type of the beams (beam, cable, spring, truss...).
    /// </summary>
    public sealed class SetBeamTypeCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly BeamType type;

        private SetBeamTypeCommand(ICollection<IBeam> beams, BeamType type)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.type = type;
        }

        /// <summary>
        /// The command for the beams.
        /// </summary>
        public static SetBeamTypeCommand Create(ICollection<IBeam> beams, BeamType type)
        {
            return new SetBeamTypeCommand(beams, type);
        }

        public string Name
        {
            get { return "Set Beam Type"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IBeam beam in beams)
            {
                if (beam == null || beam.IsDeleted)
                    continue;
                beam.BeamType = type;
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
