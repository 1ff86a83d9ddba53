using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the orientation of the beams: the rotation of the section about the beam's path.
    /// </summary>
    public sealed class SetBeamOrientationCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly double orientation;

        private SetBeamOrientationCommand(ICollection<IBeam> beams, double orientation)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.orientation = orientation;
        }

        /// <summary>
        /// The command for the beams.
        /// </summary>
        public static SetBeamOrientationCommand Create(ICollection<IBeam> beams, double orientation)
        {
            return new SetBeamOrientationCommand(beams, orientation);
        }

        public string Name
        {
            get { return "Set Beam Orientation"; }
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
                beam.Orientation = orientation;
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
