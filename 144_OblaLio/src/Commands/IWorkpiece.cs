using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The shape of a manufacturing workpiece around bodies or faces (a box, cylinder or sphere with
    /// a cushion around them), from which the workpiece body is made.
    /// </summary>
    public interface IWorkpiece
    {
        /// <summary>
        /// A new solid body of the workpiece's shape, or null when the shape can't be made.
        /// </summary>
        ISolidBody CreateBody(IProgressTrackerTask progressTask = null);
    }
}
