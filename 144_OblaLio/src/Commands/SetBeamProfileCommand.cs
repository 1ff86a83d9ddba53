using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives the beams the section of a profile part.
    /// </summary>
    public sealed class SetBeamProfileCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly IPart profile;

        private SetBeamProfileCommand(ICollection<IBeam> beams, IPart profile)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.profile = profile;
        }

        /// <summary>
        /// The command for the beams; profile is the profile part whose section they take.
        /// </summary>
        public static SetBeamProfileCommand Create(ICollection<IBeam> beams, IPart profile)
        {
            return new SetBeamProfileCommand(beams, profile);
        }

        public string Name
        {
            get { return "Set Beam Profile"; }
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
                beam.SectionSource = profile;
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
