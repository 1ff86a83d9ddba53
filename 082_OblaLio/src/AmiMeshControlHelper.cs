using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Geometry of the mesh control tools: vertex points, rotation angles of match controls about
    /// an axis, and the sizes a size control starts from.
    /// </summary>
    public static class AmiMeshControlHelper
    {
        /// <summary>
        /// Edges get this many divisions of their length when no size is set.
        /// </summary>
        const double DefaultDivisionsPerDiagonal = 20.0;

        public static Point3D? GetVertexPoint(IEvaluation vertex)
        {
            var blockPoint = vertex as IBlockPoint;
            if (blockPoint != null)
                return blockPoint.Position;
            var bounded = vertex as IBounded;
            if (bounded != null)
            {
                var box = bounded.GetBoundingBox(Matrix.Identity);
                if (!box.IsEmpty)
                    return box.Center;
            }
            return null;
        }

        internal static Box GetBox(IEnumerable<IEvaluation> evals)
        {
            var box = Box.Empty;
            foreach (var bounded in evals.OfType<IBounded>())
                box = box + bounded.GetBoundingBox(Matrix.Identity);
            return box;
        }

        /// <summary>
        /// The axis as a point and direction: a line-like axis (datum line, straight edge) along
        /// its extent; anything else gives no axis.
        /// </summary>
        internal static bool TryGetAxis(IEvaluation axis, out Point3D origin, out Vector direction)
        {
            origin = Point3D.Origin;
            direction = Vector.Zero;
            if (axis == null)
                return false;
            var box = GetBox(new[] { axis });
            if (box.IsEmpty)
                return false;
            origin = box.Center;
            direction = box.Size;
            return !direction.IsZero;
        }

        /// <summary>
        /// The angle in radians by which first is turned into second about the axis; 0 when it
        /// cannot be found.
        /// </summary>
        static double AngleAbout(Point3D origin, Vector axis, Point3D first, Point3D second)
        {
            var v1 = (first - origin).RemoveComponent(axis.Direction);
            var v2 = (second - origin).RemoveComponent(axis.Direction);
            double angle;
            if (v1.IsZero || v2.IsZero || !Vector.TryGetAngleBetween(v1, v2, out angle))
                return 0;
            return angle;
        }

        static void CalculateAngle(IEnumerable<IEvaluation> high, IEnumerable<IEvaluation> low, IEvaluation axisEval, out double angle)
        {
            angle = 0;
            Point3D origin;
            Vector axis;
            if (!TryGetAxis(axisEval, out origin, out axis))
                return;
            var highBox = GetBox(high);
            var lowBox = GetBox(low);
            if (highBox.IsEmpty || lowBox.IsEmpty)
                return;
            angle = AngleAbout(origin, axis, highBox.Center, lowBox.Center);
        }

        public static void CalculateAngle(INominalFace highFace, INominalFace lowFace, IEvaluation axis, out double angle)
        {
            CalculateAngle(new IEvaluation[] { highFace }, new IEvaluation[] { lowFace }, axis, out angle);
        }

        public static void CalculateBlockFaceAngle(IBlockFace highFace, IBlockFace lowFace, IEvaluation axis, out double angle)
        {
            CalculateAngle(new IEvaluation[] { highFace }, new IEvaluation[] { lowFace }, axis, out angle);
        }

        public static void CalculateRotationAngle(IList<IEvaluation> highFaces, IList<IEvaluation> lowFaces, IEvaluation axis, out double angle)
        {
            CalculateAngle(highFaces, lowFaces, axis, out angle);
        }

        public static void CalculateAngleWithPoints(IEvaluation axisEval, IEvaluation highVertex, IEvaluation lowVertex, out double angle)
        {
            angle = 0;
            Point3D origin;
            Vector axis;
            var highPoint = GetVertexPoint(highVertex);
            var lowPoint = GetVertexPoint(lowVertex);
            if (highPoint == null || lowPoint == null || !TryGetAxis(axisEval, out origin, out axis))
                return;
            angle = AngleAbout(origin, axis, highPoint.Value, lowPoint.Value);
        }

        /// <summary>
        /// An edge size control is made on edges only: nominal edges, block edges or beams.
        /// </summary>
        public static bool IsValidEdgeSizeControlSelection(IEnumerable<IEvaluation> selection)
        {
            if (selection == null || !selection.Any())
                return false;
            return selection.All(eval => eval is INominalEdge || eval is IBlockEdge || eval is IBeam || eval is IAnalysisMeshEdgeControl || eval is IAnalysisMeshBeamSizeControl);
        }

        /// <summary>
        /// The element size a size control starts from: the default share of the diagonal of the
        /// bodies the selection lies on.
        /// </summary>
        public static double? GetCalculatedElementSize(IEnumerable<IEvaluation> selection)
        {
            if (selection == null)
                return null;
            var bodies = new List<IEvaluation>();
            foreach (var eval in selection)
            {
                IEvaluation body = eval as INominalBody ?? (IEvaluation)eval.GetParent<INominalBody>();
                if (body == null && eval is IBlockEdge)
                    body = ((IBlockEdge)eval).Parent;
                if (body == null && eval is IBlockFace)
                    body = ((IBlockFace)eval).Parent;
                if (body == null)
                    body = eval;
                if (!bodies.Contains(body))
                    bodies.Add(body);
            }
            var box = GetBox(bodies);
            if (box.IsEmpty || box.Diameter <= 0)
                return null;
            return box.Diameter / DefaultDivisionsPerDiagonal;
        }

        /// <summary>
        /// The number of divisions of the selected edges at the calculated element size; 0 when
        /// it cannot be found.
        /// </summary>
        public static int GetCalculatedEdgeDivision(IEnumerable<IEvaluation> selection)
        {
            var size = GetCalculatedElementSize(selection);
            if (size == null || size.Value <= 0)
                return 0;
            double length = 0;
            foreach (var eval in selection)
            {
                var blockEdge = eval as IBlockEdge;
                if (blockEdge != null)
                {
                    length = Math.Max(length, blockEdge.Length);
                    continue;
                }
                var box = GetBox(new[] { eval });
                if (!box.IsEmpty)
                    length = Math.Max(length, box.Diameter);
            }
            if (length <= 0)
                return 0;
            return Math.Max(1, (int)Math.Ceiling(length / size.Value));
        }
    }
}
