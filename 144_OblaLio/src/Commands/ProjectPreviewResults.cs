using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The last preview of a project-to-solid: each projected curve (where it stands in the world)
    /// with the target face it lies on, and the projected points with theirs. The tool hands it to
    /// the command, which imprints what the preview found.
    /// </summary>
    public sealed class ProjectPreviewResults
    {
        private readonly List<KeyValuePair<INominalFace, ITrimmedCurve>> curves = new List<KeyValuePair<INominalFace, ITrimmedCurve>>();
        private readonly List<KeyValuePair<INominalFace, Point3D>> points = new List<KeyValuePair<INominalFace, Point3D>>();

        /// <summary>The projected curves, by the target face they lie on.</summary>
        public IList<KeyValuePair<INominalFace, ITrimmedCurve>> Curves
        {
            get { return curves; }
        }

        /// <summary>The projected points, by the target face they lie on.</summary>
        public IList<KeyValuePair<INominalFace, Point3D>> Points
        {
            get { return points; }
        }

        /// <summary>Whether the preview found nothing to imprint.</summary>
        public bool IsEmpty
        {
            get { return curves.Count == 0 && points.Count == 0; }
        }

        public void Clear()
        {
            curves.Clear();
            points.Clear();
        }
    }
}
