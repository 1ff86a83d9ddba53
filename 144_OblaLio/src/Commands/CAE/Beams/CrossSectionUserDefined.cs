using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands.CAE.Beams
{
    /// <summary>
    /// A cross-section given by its outline: loops of nodes in the section's XY plane, the outer
    /// loop first, then the inner loops.
    /// </summary>
    public class CrossSectionUserDefined : CrossSectionItem
    {
        private IList<IList<Point3D>> loopNodes = new List<IList<Point3D>>();

        /// <summary>
        /// Sets the loops of the outline; each loop is closed from its last node back to its first
        /// (a last node equal to the first is the same closing point).
        /// </summary>
        public void SetLoopNodes(IList<IList<Point3D>> nodes)
        {
            loopNodes = nodes ?? new List<IList<Point3D>>();
        }

        /// <summary>
        /// One loop of line segments per node loop of three nodes or more; null when there is none.
        /// </summary>
        protected override IList<ICollection<ITrimmedCurve>> GetLoops()
        {
            var loops = new List<ICollection<ITrimmedCurve>>();
            foreach (IList<Point3D> nodes in loopNodes)
            {
                if (nodes == null || nodes.Count < 3)
                    continue;
                var loop = new List<ITrimmedCurve>();
                for (int i = 0; i < nodes.Count; i++)
                {
                    Point3D start = nodes[i];
                    Point3D end = nodes[(i + 1) % nodes.Count];
                    if (start == end)
                        continue;
                    loop.Add(new LineSegment(start, end));
                }
                loops.Add(loop);
            }
            return loops.Count == 0 ? null : loops;
        }
    }
}
