/*
 * An edge handle for dragging one setback of a chamfer. It works alongside a twin setback handle
 * and a fillet handle on the active fillet puller. The constructor finds the edge's chamfer face
 * and reads its left and right reference distances, picking this side by whether the name contains
 * "Left", and Value adds the drag to this side's setback. The handle also manages an optional
 * angle dimension: CreateAngleDimension places it at the edge, and SetAngleValue turns an entered
 * angle into a new setback pair and passes it to the fillet handle's OnEdited. Drawing is
 * suppressed while any other handle of the active tool is dragging.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class PullChamferSetbackEdgeHandle : SelectablePullEdgeHandle
    {
        /// <summary>
        /// Stays 0 when no chamfer face is found or its reference points cannot be read, in which
        /// case Value is just the drag distance.
        /// </summary>
        private readonly double thisSetback; 
        private readonly double otherSetback;
        /// <summary>
        /// The first face of the edge that reports as a chamfer face, or null if there is none.
        /// </summary>
        private readonly INominalFace chamferFace;
        private IPlane planeForRuller;
        private ILine curveForRuller;
        private HandleUIDimension angleDimension;

        /// <summary>
        /// The chamfer face is the face of the edge that is a chamfer; this side's and the other
        /// side's setbacks are its reference distances (left or right after the handle's name).
        /// </summary>
        public PullChamferSetbackEdgeHandle(string name, IInteractionWindow window, IPlane snapPlane, INominalEdge nomEdge,
            PullEdgeHandleInfo info, bool selectable)
            : base(name, window, snapPlane, nomEdge, info, selectable)
        {
            chamferFace = nomEdge.Faces.FirstOrDefault(face => face.IsChamferFace());
            IChamferInfo chamferInfo;
            Chamfer3DHelper.ChamferInformation refInfo;
            if (chamferFace != null &&
                Chamfer3DHelper.TryGetRefPoints(chamferFace.GetMaster(), out chamferInfo, out refInfo, Chamfer3DHelper.CheckChamferOption.IgnoreFail))
            {
                // A name containing "Left" takes LeftDist as this setback and RightDist as the
                // other. Any other name takes them the other way round.
                bool left = name.Contains("Left");
                thisSetback = left ? refInfo.LeftDist : refInfo.RightDist;
                otherSetback = left ? refInfo.RightDist : refInfo.LeftDist;
            }
        }

        protected override bool UnlockOnControlKey
        {
            get { return false; }
        }
        protected override double Value
        {
            get 
            {
                // For example, a setback of 2 dragged by 0.5 gives 2.5.
                return thisSetback + DragValue;
            }
        
        }
        public bool IsOnLeftSetbackEdge
        {
            get { return Name.Contains("Left"); }
        }

        public bool IsOnRightSetbackEdge
        {
            get { return !IsOnLeftSetbackEdge; }
        }

        protected override void RenderHandle(IGraphics render, double pixelSize, bool highLight)
        {
            var dragging = false;
            // Only drags of other handles count, so this handle stays drawn while it is dragged
            // itself.
            foreach (var handle in this.Window.ActiveTool.Handles)
            {
                if (handle.IsDragging)
                {
                    if (handle != this)
                        dragging = true;
                }
            }
            if (dragging)
                return;

            base.RenderHandle(render, pixelSize, highLight);
        }

        public override void GoToValueInDrag(double value)
        {
            // Turns an absolute setback into an offset from the original one. For example, a value
            // of 3 with a setback of 2 moves the handle by 1, and then the cursor jumps to the new
            // drag location.
            var relativeDistance = value - thisSetback;
            GoToRelativeValue(relativeDistance);
            CurrentContext.ActiveGraphics.WarpCursor(DragLocation);
        }

        public override OblaLio.Geometry.ICurve GetCurveForRuler()
        {
            // The stored ruler curve is moved by the tool transformation. Without one, the base
            // curve is used.
            if (curveForRuller != null)
                return curveForRuller.CreateTransformedCopy(ToolTransformation);
            else
                return base.GetCurveForRuler();
        }

        public override Point3D GetTargetPointForRuller()
        {
            // The cast is direct, so the ruler curve must implement IHasCurve. The point is
            // evaluated at parameter Value.
            return ((IHasCurve)GetCurveForRuler()).Evaluate(Value).Point;
        }

        public PullChamferSetbackEdgeHandle TwinBrother
        {
            // Returns the first other setback handle on the active fillet puller. It is null when
            // the active tool is not a PullTool, the puller is not a FilletPuller, or no such
            // handle exists.
            get
            {
                PullTool tool = this.Window.ActiveTool as PullTool;
                if (tool == null)
                    return null;
                FilletPuller puller = tool.ActivePuller as FilletPuller;
                if (puller == null)
                    return null;
                foreach (var handle in puller.Handles)
                {
                    if(handle != this && handle is PullChamferSetbackEdgeHandle)
                        return handle as PullChamferSetbackEdgeHandle;
                }
                return null;
            }
        }

        public PullFilletHandle BigBrother
        {
            // Returns the first PullFilletHandle on the active fillet puller, which SetAngleValue
            // uses to apply new setbacks.
            get
            {
                PullTool tool = this.Window.ActiveTool as PullTool;
                if (tool == null)
                    return null;
                FilletPuller puller = tool.ActivePuller as FilletPuller;
                if (puller == null)
                    return null;
                foreach (var handle in puller.Handles)
                {
                    if (handle is PullFilletHandle)
                        return handle as PullFilletHandle;
                }
                return null;
            }
        }

        public double ThisSetback
        {
            get { return thisSetback; }
        }

        protected override string NameForHandleId
        {
            get { return Name; }
        }

        public HandleUIDimension AngleDimension
        {
            get { return angleDimension; }
        }

        public void RemoveAngleDimension()
        {
            KillDimension(angleDimension);
            angleDimension = null;
        }

        public void CreateAngleDimension(bool focus)
        {
            RemoveAngleDimension();
            if(AngleDimension != null)
                return;
            // Both the edge and the chamfer face must still be alive before any geometry is read.
            if(!Edge.IsAlive() || !chamferFace.IsAlive())
                return;
            var location = Location;
            // The arc spans from the reversed handle direction to the reversed outward normal of
            // the chamfer face at the edge, and its normal is their cross product.
            var baseDirection = -Direction;
            var tangentFaceDirection = -OblaLio.Modeler.EdgeHelper.OutwardNormal(chamferFace.ModelerFace, Edge.ModelerEdge, location);
            var arcNormal = Vector.Cross(baseDirection, tangentFaceDirection).Direction;
            var angleGeometry = new AngleUIDimensionGeometry(location, baseDirection, false, false, true, arcNormal);

            // The dimension object sits along the face direction at 1.5 times this setback, so a
            // setback of 4 puts it 6 units from the edge.
            var dimObjectPoint = location + tangentFaceDirection * this.ThisSetback * 1.5;

            angleDimension = HandleUIDimension.GetDimension(this, angleGeometry, dimObjectPoint);
            if (angleDimension == null)
                return;
            angleDimension.DrawRuler = false;
            SetupDimension(angleDimension);
            if (focus)
                RootUIObject.SetFocus(angleDimension.DimensionText);
        }

        public void SetAngleValue(double newAngle)
        {
            if(!chamferFace.IsAlive())
                return;

            var bigBrother = BigBrother;
            if (bigBrother == null)
                return;

            IChamferInfo info;
            Chamfer3DHelper.ChamferInformation refInfo;
            // Uses the stricter HasTriplePointModelerData option, where the constructor uses
            // IgnoreFail.
            if (!Chamfer3DHelper.TryGetRefPoints(chamferFace.GetMaster(),  out info, out refInfo, Chamfer3DHelper.CheckChamferOption.HasTriplePointModelerData)) 
                return;

            double leftSetback = 0, rightSetback = 0;
            // This side's setback stays fixed. The other is computed from the angle, with this
            // side's reference line passed first.
            if (IsOnLeftSetbackEdge)
            {
                leftSetback = this.ThisSetback;
                rightSetback = PullAsymChamferMiniToolbar.ComputeOtherDistanceSetback(refInfo.LeftRefLine, refInfo.RightRefLine, leftSetback, newAngle);
            }
            else
            {
                rightSetback = this.ThisSetback;
                leftSetback = PullAsymChamferMiniToolbar.ComputeOtherDistanceSetback(refInfo.RightRefLine,refInfo.LeftRefLine, rightSetback, newAngle);
            }

            // An invalid pair aborts without editing. Otherwise the values go to the fillet handle
            // in left, right order.
            if (!PullAsymChamferMiniToolbar.ValidateSetbackValues(leftSetback, rightSetback, info))
                return;
            
            bigBrother.OnEdited(new[] { leftSetback, rightSetback });
        }

        public override void CreateOffsetDimension()
        {
            var tool = this.Window.ActiveTool as PullTool;
            //we always show the dimensions only if the Drag Distance dimension mode is on or else if
            //the setback is the focused handle 
            if (tool != null && !tool.ChamferDistanceDistanceMode && tool.FocusedHandle != this)
            {
                RemoveOffsetDimension();
                return;
            }

            base.CreateOffsetDimension();
            
        }
    }
}
