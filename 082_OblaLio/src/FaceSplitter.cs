using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// One splitter of a split-face command: the entity that splits (an edge, a face, a curve, a
    /// datum), the point on it where the split passes (none for a whole cutter), the pick it came
    /// from and how it is drawn. Further cutters taken together with the target are kept as
    /// additional splitters.
    /// </summary>
    public class FaceSplitter
    {
        /// <summary>
        /// How the splitter's point is drawn while the tool runs.
        /// </summary>
        public enum RenderingStyle
        {
            Preview,
            Pick,
            PreSelected,
            Selected,
            Stored,
            Force2D,
            Circle,
            Point,
            // The bend-up handler's spelling for a split at a vertex: drawn as a point.
            Position = Point
        }

        readonly IEvaluation target;
        readonly Point3D? point;
        readonly ISelectionPoint selectionPoint;
        readonly RenderingStyle rendering;
        readonly List<IEvaluation> additionalSplitters = new List<IEvaluation>();

        public FaceSplitter(IEvaluation target)
            : this(null, target, (Point3D?)null, RenderingStyle.Preview)
        {
        }

        public FaceSplitter(IEvaluation target, Point3D point)
            : this(null, target, point, RenderingStyle.Preview)
        {
        }

        public FaceSplitter(IEvaluation target, Point3D point, RenderingStyle rendering)
            : this(null, target, point, rendering)
        {
        }

        public FaceSplitter(ISelectionPoint selectionPoint, IEvaluation target, Point3D point)
            : this(selectionPoint, target, point, RenderingStyle.Preview)
        {
        }

        public FaceSplitter(ISelectionPoint selectionPoint, IEvaluation target, Point3D point, RenderingStyle rendering)
            : this(selectionPoint, target, (Point3D?)point, rendering)
        {
        }

        FaceSplitter(ISelectionPoint selectionPoint, IEvaluation target, Point3D? point, RenderingStyle rendering)
        {
            this.selectionPoint = selectionPoint;
            this.target = target;
            this.point = point;
            this.rendering = rendering;
        }

        public IEvaluation Target
        {
            get { return this.target; }
        }

        /// <summary>
        /// Null for a splitter that cuts with its whole target.
        /// </summary>
        public Point3D? Point
        {
            get { return this.point; }
        }

        /// <summary>
        /// The pick the splitter came from; null when it was made from a target alone.
        /// </summary>
        public ISelectionPoint SelectionPoint
        {
            get { return this.selectionPoint; }
        }

        public RenderingStyle Rendering
        {
            get { return this.rendering; }
        }

        /// <summary>
        /// The further cutters that split together with the target, in the order they were added.
        /// </summary>
        public IList<IEvaluation> AdditionalSplitters
        {
            get { return this.additionalSplitters.AsReadOnly(); }
        }

        public void AddAdditionalSplitter(IEvaluation splitter)
        {
            if (splitter != null && splitter != this.target && !this.additionalSplitters.Contains(splitter))
            {
                this.additionalSplitters.Add(splitter);
            }
        }
    }
}
