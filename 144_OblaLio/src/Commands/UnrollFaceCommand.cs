using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Unrolls a planar or cylindrical face into sketch curves: the face's boundary laid flat on
    /// the plane that touches the face at the sketch offset point (the point picked on the face;
    /// without one, the point of the face nearest the middle of its edges). A cylinder rolls onto
    /// the plane without stretching: a point keeps its height along the axis and goes round the
    /// axis by the arc length from the touching line. The curves go in a sketch of the face's
    /// body's part on that plane. Keeping bend lines is the unroll tool's option, kept for the
    /// record (the straight edges along the axis are in the outline either way).
    /// </summary>
    public sealed class UnrollFaceCommand : ContextCommand, ICommand
    {
        private readonly INominalFace face;
        private readonly Point3D? sketchOffset;
        private readonly bool keepBendLines;

        public UnrollFaceCommand(IRootContext context, INominalFace face, Point3D? sketchOffset, bool keepBendLines)
            : base(context)
        {
            Argument.IsNotNull("face", face);
            this.face = face;
            this.sketchOffset = sketchOffset;
            this.keepBendLines = keepBendLines;
        }

        /// <summary>Whether the unroll tool's bend line option was on.</summary>
        public bool KeepBendLines
        {
            get { return keepBendLines; }
        }

        /// <summary>The sketch curves of the unrolled face, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public string Name
        {
            get { return "Unroll"; }
        }

        /// <summary>Whether the face can be unrolled: a planar or cylindrical face.</summary>
        public static bool CanUnroll(INominalFace face)
        {
            if (face == null || face.IsDeleted)
                return false;
            IFace modelerFace = Occurrence.GetMaster(face).ModelerFace;
            return modelerFace.GetSurface<IPlane>() != null || modelerFace.GetSurface<ICylinder>() != null;
        }

        /// <summary>The one face of the selection that can be unrolled; false for anything else.</summary>
        public static bool TryGetArgument(ICollection<IEvaluation> selection, out INominalFace face)
        {
            face = null;
            if (selection == null || selection.Count != 1)
                return false;
            face = selection.First() as INominalFace;
            return CanUnroll(face);
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!CanUnroll(face))
                throw CommandException.Create(Name, face);
            INominalFace master = Occurrence.GetMaster(face);
            IFace modelerFace = master.ModelerFace;
            Matrix toMaster = TransformOcc.GetTransformFromMaster(face).Inverse;
            List<Point3D[]> edges = modelerFace.Edges.Select(e => e.GetPolyline()).Where(p => p.Length > 1).ToList();
            if (edges.Count == 0)
                throw CommandException.Create(Name, face);

            Point3D middle = edges.Select(p => p[p.Length / 2]).Aggregate(Point3D.Origin, (sum, p) => sum + (p - Point3D.Origin) / edges.Count);
            Point3D touch = modelerFace.ProjectPointToSurface(sketchOffset.HasValue ? toMaster * sketchOffset.Value : middle).Point;

            IPlane plane;
            Func<Point3D, Point3D> flatten;
            ICylinder cylinder = modelerFace.GetSurface<ICylinder>();
            if (cylinder == null)
            {
                IPlane facePlane = modelerFace.GetSurface<IPlane>();
                plane = new Plane(touch, facePlane.Frame.DirZ);
                flatten = p => p;
            }
            else
            {
                Point3D origin = cylinder.Axis.Origin;
                Direction axis = cylinder.Axis.Direction;
                double radius = cylinder.Radius;
                Vector toTouch = touch - origin;
                double touchHeight = Vector.Dot(toTouch, axis.UnitVector);
                Direction radial = (toTouch - touchHeight * axis.UnitVector).Direction;
                Direction tangent = Direction.Cross(axis, radial);
                plane = new Plane(touch, radial);
                flatten = p =>
                {
                    Vector v = p - origin;
                    double height = Vector.Dot(v, axis.UnitVector);
                    Vector across = v - height * axis.UnitVector;
                    double angle = Math.Atan2(Vector.Dot(across, tangent.UnitVector), Vector.Dot(across, radial.UnitVector));
                    return touch + (height - touchHeight) * axis.UnitVector + (radius * angle) * tangent.UnitVector;
                };
            }

            var curves = new List<ITrimmedCurve>();
            foreach (Point3D[] points in edges)
            {
                for (int i = 1; i < points.Length; i++)
                {
                    Point3D start = flatten(points[i - 1]);
                    Point3D end = flatten(points[i]);
                    if ((end - start).Magnitude > Accuracy.LengthAccuracy)
                        curves.Add(new LineSegment(start, end));
                }
            }

            INominalBody body = master.Parent;
            ISketchCurveContainer sketch = SketchHelper.DemandSketch(body.Parent, plane, SketchCurveContainerType.Normal);
            var info = new SketchCurveCreationInfo(sketch, body.Layer);
            CreatedCurves = curves.Select(c => (ISketchCurve)SketchCurve.CreateComplete(info, c)).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
