using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Offsets sketch curves that lie on faces, across the face: each curve is offset by the distance in the
    /// plane touching its face at the curve's middle, to the side of the direction (from the pull handle),
    /// or with no direction to the side of the face normal crossed with the curve's tangent (a negative
    /// distance takes the other side). The offsets are added to the sketch and to the pull results.
    /// </summary>
    public class OffsetFaceCurveCommand : ContextCommand, ICommand
    {
        private readonly PullResults pullResults;
        private readonly IDictionary<ISketchCurve, INominalFace> faceCurves;
        private readonly Direction? direction;
        private readonly double distance;

        public OffsetFaceCurveCommand(IRootContext rootContext, PullResults pullResults, IDictionary<ISketchCurve, INominalFace> faceCurves, Direction? direction, double distance)
            : base(rootContext)
        {
            this.pullResults = pullResults;
            this.faceCurves = faceCurves ?? new Dictionary<ISketchCurve, INominalFace>();
            this.direction = direction;
            this.distance = distance;
            CreatedCurves = new List<ISketchCurve>();
        }

        /// <summary>The sketch curves the offset made (empty before it has run).</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public string Name
        {
            get { return Properties.Resources.PullActionOffsetFaceCurves; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.LengthIsZero(distance))
                return;
            var offsets = new List<ITrimmedCurve>();
            foreach (KeyValuePair<ISketchCurve, INominalFace> pair in faceCurves)
            {
                if (pair.Key == null || pair.Value == null)
                    continue;
                ITrimmedCurve curve = pair.Key.TrimmedCurve;
                Point3D middle = curve.MidPoint;
                Direction tangent = curve.ProjectPoint(middle).Tangent;
                Direction normal = pair.Value.ModelerFace.ProjectPoint(middle).Normal;
                Direction side = Vector.Cross(normal, tangent).Direction;
                if (direction.HasValue ? Vector.Dot(side, direction.Value) < 0 : distance < 0)
                    side = -side;
                IPlane plane = new Plane(middle, normal);
                offsets.AddRange(OffsetToSide(curve, Math.Abs(distance), plane, middle, side));
            }
            if (offsets.Count == 0)
                return;

            var table = new ModifiedCurveTable();
            table.AddRange(null, offsets);
            CreatedCurves = SketchCurveModificationCommand.DoModification(Context, Context, Name, SketchCommandType.CurveOffset, table);
            if (pullResults != null)
            {
                foreach (ISketchCurve created in CreatedCurves)
                    pullResults.AddSketchCurve(created);
            }
        }

        /// <summary>The offset of the curve by the distance in the plane that lies to the side.</summary>
        private static IList<ITrimmedCurve> OffsetToSide(ITrimmedCurve curve, double distance, IPlane plane, Point3D middle, Direction side)
        {
            IList<ITrimmedCurve> offset = curve.Offset(distance, plane);
            if (offset.Count != 0 && Vector.Dot(offset[0].MidPoint - middle, side) >= 0)
                return offset;
            IList<ITrimmedCurve> other = curve.Offset(-distance, plane);
            return other.Count != 0 ? other : offset;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
