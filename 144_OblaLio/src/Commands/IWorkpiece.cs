using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The shape of a manufacturing workpiece around bodies or faces (a box, cylinder or sphere with
    /// a cushion around them), from which the workpiece body is made.
    /// </summary>
    public interface IWorkpiece
    {
        /// <summary>The shape: box, cylinder or sphere.</summary>
        WorkpieceType Type { get; }

        /// <summary>The frame the shape is placed in; null for a sphere, which has none.</summary>
        IFrame Frame { get; }

        /// <summary>The cushion around the bodies or faces.</summary>
        IWorkpieceCushion Cushion { get; }

        /// <summary>
        /// A new solid body of the workpiece's shape, or null when the shape can't be made.
        /// </summary>
        ISolidBody CreateBody(IProgressTrackerTask progressTask = null);
    }
}
