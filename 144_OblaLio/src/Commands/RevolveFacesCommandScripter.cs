using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands.Pull3D
{
    /// <summary>
    /// The record of a revolve of faces that lie on both sides of the axis (the pull tool buffers it
    /// while it applies a RotateFacesCommand), so that the script replays it as a revolve: the faces,
    /// edges and passengers picked, what the axis was picked from, the direction the handle was
    /// dragged, the angle, the extrude type and the geometry options.
    /// </summary>
    public class RevolveFacesCommandScripter : ScripterBase
    {
        public RevolveFacesCommandScripter(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, Direction direction, double angle,
            ExtrudeType extrudeType, GeometryCommandOptions options)
        {
            Selection = selection == null ? new List<IEvaluation>() : selection.ToList();
            SecondarySelection = secondarySelection == null ? new List<IEvaluation>() : secondarySelection.ToList();
            Direction = direction;
            Angle = angle;
            ExtrudeType = extrudeType;
            CommandOptions = options;
            Name = "Revolve Faces";
        }

        /// <summary>The faces, edges and passengers picked.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        /// <summary>What the axis was picked from.</summary>
        public ICollection<IEvaluation> SecondarySelection { get; private set; }

        public Direction Direction { get; private set; }

        public double Angle { get; private set; }

        public ExtrudeType ExtrudeType { get; private set; }

        public GeometryCommandOptions CommandOptions { get; private set; }
    }
}
