using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets where the beams' sections are anchored on their paths: at a named anchor (centroid,
    /// shear center...) or at a location given by its coordinates in the section.
    /// </summary>
    public sealed class SetBeamPositionCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly SectionAnchor anchor;
        private readonly ParamUV? location;

        private SetBeamPositionCommand(ICollection<IBeam> beams, SectionAnchor anchor, ParamUV? location)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.anchor = anchor;
            this.location = location;
        }

        /// <summary>
        /// The command that anchors the sections at the location (x, y) of the section.
        /// </summary>
        public static SetBeamPositionCommand Create(ICollection<IBeam> beams, double x, double y)
        {
            return new SetBeamPositionCommand(beams, SectionAnchor.Location, new ParamUV(x, y));
        }

        /// <summary>
        /// The command that anchors the sections at the named anchor.
        /// </summary>
        public static SetBeamPositionCommand Create(ICollection<IBeam> beams, SectionAnchor anchor)
        {
            return new SetBeamPositionCommand(beams, anchor, null);
        }

        public string Name
        {
            get { return "Set Beam Position"; }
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
                beam.SectionAnchor = anchor;
                if (location.HasValue)
                    beam.AnchorLocation = location.Value;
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
