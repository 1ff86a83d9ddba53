/*
 * Drag handle that resizes the clip view sphere. It starts from the window's clip frame and
 * radius, puts the handle where the cursor ray meets the sphere, and tracks along the outward
 * radial line through that point. The new radius is the start radius plus the drag value, held to
 * at least eight pixels. When linear snapping is off, snapping to solids is turned into a drag
 * value. Aborting restores the start radius on the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal partial class PullClipViewHandle : TrackTransformHandle
    {
        readonly ClipViewPuller puller;
        readonly ISphere sphere;
        readonly double startRadius;

        /// <summary>
        /// The sphere is built once from the frame and radius at creation, so later drags are
        /// measured against these fixed start values.
        /// </summary>
        private PullClipViewHandle(IInteractionWindow window, ClipViewPuller puller)
            : base(window, window.ClipViewFrame.Origin)
        {
            this.puller = puller;
            IFrame frame = window.ClipViewFrame;
            this.startRadius = window.ClipViewRadius;
            this.sphere = new Sphere(frame.Origin, frame.DirX, frame.DirY, this.startRadius);
        }

        protected override string JournalCommandName
        {
            get
            {
                return "ClipViewSpherePullEDIT_CMD";
            }
        }

        public static PullClipViewHandle Create(IInteractionWindow window, ClipViewPuller puller)
        {
            PullClipViewHandle handle = new PullClipViewHandle(window, puller);
            // The handle is returned only if the track can be set up from the active cursor line.
            if (handle.SetupTrack(handle.CurrentContext.ActiveGraphics.CursorLine))
            {
                return handle;
            }
            else
            {
                return null;
            }
        }

        public override HandleUIDimension RulerDimension
        {
            get
            {
                return null;
            }
        }

        public override ICollection<SnapType> SnapIgnoreList
        {
            get
            {
                // Perpendicular snaps are excluded while dragging this handle.
                return CollectionHelper.Create<SnapType>(SnapType.Perpendicular);
            }
        }

        protected bool ShowDimension
        {
            get
            {
                return false;
            }
        }
        public bool ShowRadiusDimension
        {
            get
            {
                return false;
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The track is re-placed only on plain hover, so a press or drag in progress keeps its
            // track.
            if (this.MouseOperation != MouseOperation.None || eventArgs.Button != MouseButtons.None)
                return;
            this.SetupTrack(cursorRay.Ray);
            ((IHostWindow)this.Window).ActiveView.UpdateScene(UpdateSceneType.Selection, false, false);
        }

        private double Radius
        {
            get
            {
                // For example, start radius 10 and drag value −3 give 7; with a pixel size of 0.5
                // the minimum is 4, so 7 stands, but a drag of −8 is raised to 4.
                double radius = this.startRadius + this.DragValue;
                double minRadius = ((IHostWindow)this.Window).ActiveView.PixelSize * 8.0;
                if (radius < minRadius)
                    radius = minRadius;
                return radius;
            }
        }

        protected override double DimensionReferenceOffset
        {
            get
            {
                return this.startRadius;
            }
        }

        private bool SetupTrack(ILine cursorRay)
        {
            return this.SetupTrack3D(cursorRay);
        }

        private bool SetupTrack3D(ILine cursorRay)
        {
                Point3D hit = new Point3D();

                // When the ray misses the sphere, the point on the ray closest to the centre is
                // found, assuming a unit ray direction, and projected onto the sphere.
                if (!this.HitTest(cursorRay, 0.0, out hit))
                {
                    {
                        double t = Vector.Dot(cursorRay.Direction, this.sphere.Origin - cursorRay.Origin);
                        hit = cursorRay.Origin + cursorRay.Direction * t;
                        hit = this.sphere.ProjectPoint(hit).Point;
                    }
                }
                this.Location = hit;

                // The track runs outward from the centre through the handle, so dragging forward
                // grows the radius.
                Direction track = (this.Location - this.sphere.Origin).Direction;
                this.SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(this.Location, track)), true);
                return true;
        }

        private bool HitTest(ILine ray, double hitRadius, out Point3D hit)
        {
            // Solve for point along ray that intersects the sphere
            double R = this.sphere.Radius;
            // Substituting the ray into the sphere equation gives the quadratic a·t² + b·t + c =
            // 0, whose parameter is negated here.
            double A = this.sphere.Origin.X;
            double B = this.sphere.Origin.Y;
            double C = this.sphere.Origin.Z;
            double X = ray.Origin.X;
            double Y = ray.Origin.Y;
            double Z = ray.Origin.Z;
            double I = ray.Direction.X;
            double J = ray.Direction.Y;
            double K = ray.Direction.Z;
            double a = I * I + J * J + K * K;
            double b = 2 * (I * (X - A) + J * (Y - B) + K * (Z - C));
            double c = A * A + B * B + C * C + X * X + Y * Y + Z * Z - 2 * (A * X + B * Y + C * Z) - R * R;
            double disc = b * b - 4 * a * c;
            if (disc >= 0)
            {
                disc = Math.Sqrt(disc);
                // With the negated parameter, the hit is the nearer root. Example: unit sphere at
                // the origin, ray from (0,0,−5) along +Z: b = −10, c = 24, disc = 4, sqrt 2, t =
                // −4, hit (0,0,−1).
                double t = (b + disc) / 2 / a;
                hit = new Point3D(X - t * I, Y - t * J, Z - t * K);
                return true;
            }
            else
            {
                hit = Point3D.Origin;
                return false;
            }
        }

        protected override int DraggingSensitivity
        {
            get
            {
                // With the radius dimension hidden, the sensitivity is 1.
                return this.ShowRadiusDimension ? 3 : 1;
            }
        }

        protected override bool IsCurrentlyDraggingForward
        {
            get
            {
                return true;
            }
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            SnapInstance snapInstance = null;
            // Solid snapping runs only while linear snapping is disabled.
            if (!this.CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                ICollection<INominalFace> nominalFaceList = this.CurrentContext.FilterSelection<INominalFace>();
                // The first selected nominal face, if any, becomes the snap reference face.
                if (nominalFaceList.Count > 0)
                    this.CurrentContext.SnapManager.ReferenceFace = new SnapFaceCandidate(CollectionHelper.GetFirstMember(nominalFaceList).ModelerFace);
                // The drag value is turned into a radius for snapping, and a positive snapped
                // radius is turned back. Example: start radius 10, start value 2, snapped radius
                // 12 gives a drag value of 4.
                double radius = startRadius + (dragValue - StartValue);
                snapInstance = this.CurrentContext.SnapManager.SnapSolid(cursorRay, radius, this.SnapIgnoreList);
                if (snapInstance != null && snapInstance.SnapValue > 0.0)
                    dragValue = this.StartValue + (snapInstance.SnapValue - startRadius);
            }
            return snapInstance;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color handleColor = PullToolHelper.GetHandleColor(true, highLight);
            OblaLio.CursorHintFlags cursorHintFlags = ModifierKeyHelper.IsPressed(Keys.Control) ? CursorHintFlags.Add : CursorHintFlags.Plain;
            // The double arrow is drawn at the handle location moved by the current drag
            // transformation.
            PullToolHelper.DrawDoubleArrow(render, this.Window, this.DraggingTransformation * this.Location, this.Direction, handleColor, cursorHintFlags, this.IsEffectivelyLocked);
            return true;
        }

        public override void GoToValueInDrag(double value)
        {
            // A typed value is negated once the radius has fallen below its start, so it moves
            // inward along the track.
            if (!this.InitialDragDirection.IsZero && this.Radius < startRadius)
            {
                value = -value;
            }
            this.GoToRelativeValue(value, new bool?());

            // The cursor is moved to the new drag location so it stays on the handle.
            this.CurrentContext.ActiveGraphics.WarpCursor(this.DragLocation);
        }

        /// <summary>
        /// The window's radius is reset and the preview refreshed before the base abort runs.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            ((IHostWindow)Window).ClipViewRadius = startRadius;
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Preview, false, false);
            return base.AbortMouseOperation();
        }
    }
}
