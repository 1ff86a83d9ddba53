using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the sections of the beams about their paths by an angle (radians), added to each
    /// beam's orientation (a negative result is clamped to zero, as the orient tool does).
    /// </summary>
    public sealed class OrientBeamsCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly double angle;

        public OrientBeamsCommand(ICollection<IBeam> beams, double angle)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.angle = angle;
        }

        public string Name
        {
            get { return beams.Count == 1 ? CreateBeamsCommand.OrientBeamProfileCommandName : CreateBeamsCommand.OrientBeamProfilesCommandName; }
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
                beam.Orientation = AngleHelper.ClampMin(beam.Orientation + angle, 0);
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
