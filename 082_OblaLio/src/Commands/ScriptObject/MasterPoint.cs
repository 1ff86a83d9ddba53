using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The selection point moved onto the master of its target.
    /// </summary>
    internal class MasterPoint : ISelectionPoint
    {
        public MasterPoint(ISelectionPoint point)
        {
            Target = Occurrence.GetMaster(point.Target);
            SelectionInfo = point.SelectionInfo;
        }

        public IEvaluation Target { get; }

        public Point3D? RefinedPoint => null;

        public ISelectionInfo SelectionInfo { get; set; }
    }
}
