/*
 * Shows a clickable arrow (or a rotation shape) for a boundary condition's direction, with a fixed
 * on-screen size, and a sphere when the direction is zero. Render draws it and GetFirstHit
 * hit-tests the same shape, so it can be picked. Both methods size it by the renderer's pixel size
 * and place it through GetStartPoint. That placement depends on IsShifted, which looks at the
 * reference evaluation's normal. An arrow pointing into its face is moved back so that its tip,
 * not its tail, sits at the location.
 */
using System;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using DxWrapper;

using Matrix = OblaLio.Geometry.Matrix;
using FaceGeometry = OblaLio.Modeler.FaceGeometry;

namespace OblaLio
{
    public partial class SpecialResultsBcDirectionFlipHandle : DirectionFlipHandle
    {
        /// <summary>
        /// Arrow length and sphere radius are in pixels; both methods multiply them by the
        /// renderer's pixel size, so the handle keeps the same screen size at any zoom.
        /// </summary>
        const int arrowLength = 80;
        const int arrowRadius = 8;

        readonly Point3D location;
        readonly bool isRotation;
        readonly IEvaluation refEval;
        readonly bool canFlip;

        Direction direction;

        public bool CanFlip => canFlip;

        override public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Disposed or non-flippable handles report no hit, so they can never be picked.
            if (IsDisposed || !CanFlip)
                return SelectionHit.Empty;

            var pixelSize = renderer.PixelSize;
            var startPoint = GetStartPoint(location, pixelSize);


            // With integer division, (80 / 2) * 2 is 80 and (8 / 2) * 2 is 8, so for these even
            // constants the result equals the constant; an odd value would lose one pixel.
            var length = pixelSize * (arrowLength / 2) * 2;
            var radius = pixelSize * (arrowRadius / 2) * 2;

            // A zero direction has no arrow to orient, so the handle is a sphere of the arrow
            // radius around the start point.
            if (direction.IsZero)
            {
                if (renderer.GetSphereIntersection(startPoint, radius, cursorRay.Ray, out var d))
                    return new SelectionHit(this, location, cursorRay.Ray);
            }
            else
            {
                var mesh = GetMesh(false);
                // The ray is cast to the concrete CursorRay type so it can be multiplied by a
                // matrix.
                var mappedCursorRay = (CursorRay)cursorRay;

                var perpendicular = direction.ArbitraryPerpendicular;
                var cross = Direction.Cross(direction, perpendicular);
                var middlePoint = startPoint + direction * length / 2;
                // The mesh is placed by translating to the arrow's midpoint, rotating by the
                // perpendicular and cross axes, and scaling by the length. The ray is moved into
                // mesh space with the inverse of this matrix, so the unit mesh is tested directly.
                var transformationMatrix = Matrix.CreateTranslation(middlePoint.X, middlePoint.Y, middlePoint.Z) * Matrix.CreateRotation(perpendicular, cross) * Matrix.CreateScale(length);
                var inverseMappedCursorRay = transformationMatrix.Inverse * mappedCursorRay;

                var origin = new Vector3(inverseMappedCursorRay.Ray.Origin);
                var dir = new Vector3(inverseMappedCursorRay.Ray.Direction);
                var intersection = mesh.GetClosestIntersection(origin, dir);
                // A negative face index means no triangle was hit. Hit distances are in unit-mesh
                // space, so they are scaled by length to return to world units.
                if (intersection.FaceIndex >= 0)
                    return new SelectionHit(this, location, (length * intersection.Distance));
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// The handle at a location with a direction, on a reference (a face or mesh point whose
        /// normal decides whether the arrow is shifted back); canFlip null means the handle can be
        /// flipped.
        /// </summary>
        protected SpecialResultsBcDirectionFlipHandle(IInteractionWindow window, Point3D location, Direction direction, IEvaluation refEval, Action clickAction, bool isRotation, bool? canFlip)
            : base(window, location, direction, clickAction, true, isRotation)
        {
            this.location = location;
            this.direction = direction;
            this.refEval = refEval;
            this.isRotation = isRotation;
            this.canFlip = canFlip ?? true;
        }

        /// <summary>
        /// The handle is made with canFlip null, so it can always be flipped. Adding it to the
        /// window's root UI object lets it render and take hits.
        /// </summary>
        public static SpecialResultsBcDirectionFlipHandle Create(IInteractionWindow window, Point3D location, Direction direction, IEvaluation refEval, Action clickAction, bool isRotation = false)
        {
            var handle = new SpecialResultsBcDirectionFlipHandle(window, location, direction, refEval, clickAction, isRotation, null);
            window.RootUIObject.Add(handle);
            return handle;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // A disposed handle draws nothing and returns false; otherwise it returns true.
            if (IsDisposed)
                return false;

            var color = highLight ? System.Drawing.Color.FromArgb(50, 100, 255) : System.Drawing.Color.Blue;
            var length = render.PixelSize * (arrowLength / 2) * 2;
            var radius = render.PixelSize * (arrowRadius / 2) * 2;
            var startPoint = GetStartPoint(location, render.PixelSize);
            if (direction.IsZero)
            {
                render.DrawSphere(startPoint, radius, color);
            }
            else
            {
                var perpendicular = direction.ArbitraryPerpendicular;
                var cross = Direction.Cross(direction, perpendicular);
                // The highlighted state uses the highlighted mesh variant and a lighter blue.
                var mesh = GetMesh(highLight);
                (render.OriginalScene as GraphicsScene).DrawBcShape(mesh, startPoint, perpendicular, cross, length, false,
                    color);
            }

            return true;
        }

        private DxWrapper.Mesh GetMesh(bool highlight)
        {
            return isRotation
                ? GraphicsSceneContext.GetBcShape(BcShapeId.Rotation, highlight)
                : GraphicsSceneContext.GetBcShape(BcShapeId.Arrow, highlight);
        }

        /// <summary>
        /// An arrow is shifted when it points more than 90 degrees away from its reference's
        /// normal. For example, a direction opposite the face normal gives an angle of pi, so the
        /// arrow is drawn behind the location and its tip touches the surface. Rotation handles,
        /// dead references and zero directions on faces are never shifted. So are mesh points whose
        /// facet centre cannot be found, and angles that cannot be computed.
        /// </summary>
        private bool IsShifted
        {
            get
            {
                if (isRotation || !NominalHelper.IsAlive(refEval))
                    return false;

                if (refEval is INominalFace face && !direction.IsZero)
                {
                    var n = FaceGeometry.Normal(face.ModelerFace);
                    return Vector.TryGetAngleBetween(direction.UnitVector, n.UnitVector, out var t) && t > Math.PI / 2;
                }
                if (refEval is IMeshPoint meshPoint)
                {
                    if (meshPoint.TryGetFacetsCenter(true, out var point, out var n))
                        return Vector.TryGetAngleBetween(direction.UnitVector, n, out var t) && t > Math.PI / 2;
                }

                return false;
            }
        }
        /// <summary>
        /// With a pixel size of 0.5 and a shifted arrow, the start is 40 units back along the
        /// direction and the end is the location. Unshifted, the start is the location and the end
        /// is 40 units ahead.
        /// </summary>
        protected override Point3D GetStartPoint(Point3D origin, double pixelSize)
        {
            return IsShifted ? origin - direction.UnitVector * pixelSize * arrowLength : origin;
        }

        protected override Point3D GetEndPoint(Point3D origin, double pixelSize)
        {
            return IsShifted ? origin : origin + direction.UnitVector * pixelSize * arrowLength;
        }
    }
}
