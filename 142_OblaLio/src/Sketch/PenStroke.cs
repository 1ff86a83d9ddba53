/*
 * Pen strokes are sketch curves whose points and construction flag live in an IPenStrokeDef, so
 * every edit changes the definition. Create builds that definition against the parent's master,
 * evaluates it in the parent's context, and hands back the occurrence-level equivalent. The class
 * also offers plane-membership tests, which read the definition's points.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Sketch
{
    public class PenStroke : SketchCurveAppearanceBase, IPenStroke
    {
        /// <summary>
        /// Returns null for fewer than two points. An occurrence parent has its input points moved
        /// into master space on a copy, so the caller's list is left unchanged.
        /// </summary>
        public static IPenStroke Create(ISketchCurveContainer parent, IList<Point3D> points, bool? defaultVisibility,
            Color? color)
        {
            var occ = parent as ISketchCurveContainerOcc;
            var parentMaster = occ == null ? parent : occ.Master;

            if (points.Count < 2)
            {
                return null;
            }

            IPenStroke penStrokeResult;
            if (occ != null)
            {
                var inverseTransform = occ.TransformFromMaster.Inverse;

                //copy points
                points = new List<Point3D>(points);

                //transform to same space as definition
                for (var i = 0; i < points.Count; i++)
                {
                    // Each point is given in occurrence space; applying the inverse means that
                    // TransformFromMaster, applied later, puts the stroke back where the caller
                    // placed it.
                    points[i] = inverseTransform * points[i];
                }
            }

            // The definition attaches to the master's definition but is evaluated in the parent's
            // own context.
            penStrokeResult = new PenStrokeDef(parentMaster.Definition, points,
                defaultVisibility, color).GetEvaluation(parent.Context);

            if (occ != null)
            {
                // Maps the master-level result to the matching occurrence, so the caller gets an
                // object in the same space as the parent.
                penStrokeResult = occ.GetEquivalentOccurrence(penStrokeResult);
            }

            return penStrokeResult;
        }

        internal PenStroke(IEvalContext context, IDefinition def) : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PenStrokeOcc((ITransformInstance) instance, this);
        }

        public IList<Point3D> Points => Definition.Points;

        public bool IsConstruction
        {
            get => Definition.IsConstruction;
            set => Definition.IsConstruction = value;
        }

        public IMoniker<IPenStroke> Moniker => GetMoniker<IPenStroke>(Context);
        public IMoniker<IPenStroke> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPenStroke>(sourceContext);
        }

        public new IPenStrokeDef Definition => (IPenStrokeDef) base.Definition;

        /// <summary>
        /// Strokes can only be edited when their parent is a drafting sketch.
        /// </summary>
        public override bool IsReadOnly => !Parent.IsDraftingSketch;

        public new ISketchCurveContainer Parent => (ISketchCurveContainer) base.Parent;

        IMoniker<IPenStroke> IHasMoniker<IPenStroke>.Moniker => Moniker;
        IMoniker<IPenStroke> IHasMoniker<IPenStroke>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetTargetMoniker(sourceContext);
        }

        public void Transform(Matrix transform)
        {
            // Changes the shared definition, so every evaluation and occurrence of it sees the
            // move.
            Definition.TransformGeneral(transform);
        }

        public void Scale(NonUniformScale scale)
        {
            Definition.TransformGeneral(scale);
        }

        public Box GetBoundingBox(Matrix transf) => new Box(transf, Points);

        /// <summary>
        /// Returns false for a null point list, a null plane or no points; otherwise every point
        /// must lie on the plane.
        /// </summary>
        public bool IsInPlane(IPlane plane)
        {
            var points = Points;
            if (points == null || plane == null)
                return false;

            int n = points.Count;
            if (n < 1)
                return false;

            foreach (var point in Points)
            {
                if (!plane.ContainsPoint(point))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsInPlaneQuickReject(IList<Point3D> points, int iPoint, IPlane plane)
        {
            return !plane.ContainsPoint(points[iPoint]);
        }

        /// <summary>
        /// A true result means the stroke is surely not in the plane, or an input is null; false
        /// only means no sampled point failed. Under eight points it runs the full test. Otherwise
        /// it samples five indices: for n = 10 these are 0, 9, 5, 2 and 6.
        /// </summary>
        public bool IsInPlaneQuickReject(IPlane plane)
        {
            var points = Points;
            if (points == null || plane == null)
                return true;

            int n = points.Count;
            if (n < 8)
                return !IsInPlane(plane);

            if (IsInPlaneQuickReject(points, 0, plane))
                return true;
            if (IsInPlaneQuickReject(points, n - 1, plane))
                return true;

            int index0 = n / 2;
            if (IsInPlaneQuickReject(points, index0, plane))
                return true;

            int index1 = n / 4;
            if (IsInPlaneQuickReject(points, index1, plane))
                return true;

            int index2 = 3 * index1;
            if (IsInPlaneQuickReject(points, index2, plane))
                return true;

            return false;
        }
    }
}
