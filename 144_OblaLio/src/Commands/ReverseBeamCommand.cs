using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets whether the path of each beam runs reversed.
    /// </summary>
    public sealed class ReverseBeamCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly bool isReversed;

        private ReverseBeamCommand(ICollection<IBeam> beams, bool isReversed)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.isReversed = isReversed;
        }

        /// <summary>
        /// The command for the beams.
        /// </summary>
        public static ReverseBeamCommand Create(ICollection<IBeam> beams, bool isReversed)
        {
            return new ReverseBeamCommand(beams, isReversed);
        }

        public string Name
        {
            get { return "Reverse Beam"; }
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
                beam.IsPathReversed = isReversed;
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
