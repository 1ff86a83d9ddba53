using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The selection a specific share-topology fix was made on, as the script records it: the
    /// objects shared and the points that locate the areas on them.
    /// </summary>
    public class ShareAreaSelectionInfo
    {
        public ShareAreaSelectionInfo(ICollection<IEvaluation> evals, ICollection<Point3D> locationPoints)
        {
            Evals = evals ?? new List<IEvaluation>();
            LocationPoints = locationPoints ?? new List<Point3D>();
        }

        /// <summary>The objects shared.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>The points that locate the shared areas.</summary>
        public ICollection<Point3D> LocationPoints { get; private set; }
    }
}
