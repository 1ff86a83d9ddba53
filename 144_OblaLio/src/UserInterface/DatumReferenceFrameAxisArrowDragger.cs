/*
 * Turns a drag on one axis arrow of a datum reference frame into commands that change the frame's
 * axis length and swap flag. The constructor records the ray where the drag began and the frame's
 * current swap state. Each Drag(ILine) call projects both the start ray and the current ray onto
 * the dragged axis. It toggles the swap state whenever the cursor crosses the origin, then passes
 * the offset to Drag(Vector). That call wraps the change in a ModifyCommand whose task writes to
 * the parent frame only when it runs.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class DatumReferenceFrameAxisArrowDragger : IVectorDragger, IDragger
    {
        private readonly IInteractionContext nativeContext;
        private IDatumReferenceFrameAxisArrowHandle axisArrowHandle;
        /// <summary>
        /// Each Drag(ILine) measures from where this ray meets the axis, so every translation is
        /// the total offset since the drag began, not the step since the last sample.
        /// </summary>
        private readonly ILine startRay;
        /// <summary>
        /// The command task reads this when it executes, not when it is created, so a command that
        /// is run later writes the latest value.
        /// </summary>
        private bool swapped;
        /// <summary>
        /// Starts false, so the first sample that lands on the negative side of the origin counts
        /// as a crossing.
        /// </summary>
        private bool behindOrigin;

        /// <summary>
        /// The drag starts from the axis's current swap state, so each crossing of the origin
        /// toggles the state the frame shows.
        /// </summary>
        public DatumReferenceFrameAxisArrowDragger(IInteractionWindow window, IEvaluation eval, ILine cursorRay)
        {
            this.axisArrowHandle = (IDatumReferenceFrameAxisArrowHandle)eval;
            this.startRay = cursorRay;
            this.nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext>(window, eval);
            IDatumReferenceFrameEval datumAnnotation = this.axisArrowHandle.Parent;
            if (NominalHelper.IsAlive(datumAnnotation))
            {
                // Only the Z axis has its own flag, and any other axis reads SwapX. If the frame
                // is not alive, swapped stays false.
                this.swapped = this.axisArrowHandle.AxisId == AxisId.Z ? datumAnnotation.SwapZ : datumAnnotation.SwapX;
            }
        }

        public ICommand Drag(Vector translation)
        {
            return this.CreateCommand(translation);
        }

        public ICollection<IEvaluation> HandledEntities
        {
            get
            {
                // A new one-element array is built on each call, holding only this handle.
                return new IEvaluation[]
                {
                    this.axisArrowHandle
                };
            }
        }

        public bool NoMultiDrag
        {
            get { return false; }
        }

        public ICommand Drag(ILine ray)
        {
            IDatumReferenceFrameEval datumAnnotation = this.axisArrowHandle.Parent;
            if (!NominalHelper.IsAlive(datumAnnotation))
            {
                return null;
            }

            var normalDir = datumAnnotation.DirX;
            // Both planes contain the dragged axis, because their normals are the other two frame
            // directions. The second plane is used only when either ray cannot be intersected with
            // the first, so both points always come from the same plane.
            IPlane startPlane, endPlane;
            if (this.axisArrowHandle.AxisId == AxisId.Y)
            {
                normalDir = datumAnnotation.DirY;
                startPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirZ);
                endPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirX);
            }
            else if (this.axisArrowHandle.AxisId == AxisId.Z)
            {
                normalDir = datumAnnotation.DirZ;
                startPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirX);
                endPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirY);
            }
            else
            {
                startPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirZ);
                endPlane = new Plane(datumAnnotation.Origin, datumAnnotation.DirY);
            }
            
            Point3D startPoint, endPoint;
            if (!startPlane.TryGetPointInPlane(this.startRay, out startPoint) ||
                !startPlane.TryGetPointInPlane(ray, out endPoint))
            {
                if (!endPlane.TryGetPointInPlane(this.startRay, out startPoint) ||
                    !endPlane.TryGetPointInPlane(ray, out endPoint))
                {
                    // Neither plane gave both points, so this sample produces no command.
                    return null;
                }
            }

            var axisLine = new Line(datumAnnotation.Origin, normalDir);
            // Projecting onto the axis line drops any sideways cursor motion, so the resulting
            // translation is parallel to the axis.
            startPoint = axisLine.ProjectPoint(startPoint).Point;
            endPoint = axisLine.ProjectPoint(endPoint).Point;
            // Moving behind the origin flips the direction flag; each crossing toggles it again.
            bool behind = normalDir.IsOppositeTo((endPoint - datumAnnotation.Origin).Direction);
            if (behind != this.behindOrigin)
            {
                this.swapped = !this.swapped;
                this.behindOrigin = behind;
            }
            return this.Drag(endPoint - startPoint);
        }

        public bool UsesSnapManager
        {
            get { return false; }
        }

        private void Command(Vector translation)
        {
            IDatumReferenceFrameEval datumAnnotation = this.axisArrowHandle.Parent;
            if (!NominalHelper.IsAlive(datumAnnotation))
            {
                return;
            }

            var transformOcc = this.axisArrowHandle as ITransformOcc;
            // For an occurrence handle, world distances are divided by its scale from the master,
            // so AxisLength is stored in unscaled units.
            double scale = transformOcc != null ? transformOcc.TransformFromMaster.Scale : 1.0;
            var originalLength = datumAnnotation.DatumReferenceFramePresentation.AxisLength * scale;

            Direction dir;
            if (this.axisArrowHandle.AxisId == AxisId.Y)
            {
                dir = datumAnnotation.DirY;
            }
            else if (this.axisArrowHandle.AxisId == AxisId.Z)
            {
                dir = datumAnnotation.DirZ;
            }
            else
            {
                dir = datumAnnotation.DirX;
            }

            // This equals the magnitude of originalLength times dir plus translation, divided by
            // scale. For example, AxisLength 10 with scale 2 gives originalLength 20. A
            // translation of 4 along dir then gives 24 / 2 = 12, and one of -24 gives 4 / 2 = 2,
            // because a magnitude is never negative.
            double length =
                ((datumAnnotation.Origin + (originalLength * dir) + translation) - datumAnnotation.Origin)
                .Magnitude / scale;
            datumAnnotation.AxisLength = length;
            // Only Z writes its own flag, and the X and Y handles both write SwapX.
            if (this.axisArrowHandle.AxisId == AxisId.Z)
            {
                datumAnnotation.SwapZ = swapped;
            }
            else
            {
                datumAnnotation.SwapX = swapped;
            }
        }

        private ModifyCommand CreateCommand(Vector translation)
        {
            // The delegate keeps this call's translation but reads the frame and the swapped field
            // at the time the command executes.
            return new ModifyCommand(new ModifyCommandTask(delegate() { this.Command(translation); }), Resources.ModifyDatumReferenceFrameCommand, false, null);
        }
    }
}
