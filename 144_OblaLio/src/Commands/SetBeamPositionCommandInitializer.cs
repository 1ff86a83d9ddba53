using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamPositionCommand: the beams and where their sections are
    /// anchored, at a named anchor or (ByCoordinates) at a location of the section.
    /// </summary>
    public class SetBeamPositionCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public readonly ICollection<IBeam> beams;

        /// <summary>The named anchor (Location when given by coordinates).</summary>
        public readonly SectionAnchor anchorPosition;

        /// <summary>Whether the anchor is given by its coordinates.</summary>
        public readonly bool ByCoordinates;

        /// <summary>The X coordinate of the anchor in the section.</summary>
        public readonly double x_position;

        /// <summary>The Y coordinate of the anchor in the section.</summary>
        public readonly double y_position;

        /// <summary>The sections anchored at (x, y) of the section.</summary>
        public SetBeamPositionCommandInitializer(ICollection<IBeam> beams, double x, double y, ICommandInfo info = null)
            : base(true, info)
        {
            this.beams = beams;
            anchorPosition = SectionAnchor.Location;
            ByCoordinates = true;
            x_position = x;
            y_position = y;
        }

        /// <summary>The sections anchored at the named anchor.</summary>
        public SetBeamPositionCommandInitializer(ICollection<IBeam> beams, SectionAnchor anchor, ICommandInfo info = null)
            : base(true, info)
        {
            this.beams = beams;
            anchorPosition = anchor;
        }

        public override ICommand GetCommand()
        {
            if (ByCoordinates)
                return SetBeamPositionCommand.Create(beams, x_position, y_position);
            return SetBeamPositionCommand.Create(beams, anchorPosition);
        }
    }
}
