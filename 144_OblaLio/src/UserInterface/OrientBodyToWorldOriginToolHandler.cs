/*
 * Turns and moves a body relative to the world origin in response to a click on a planar face, a
 * straight edge, an edge point or a datum axis. StartClick reads the preselected object and,
 * depending on two mode flags, rotates the face normal or edge direction onto the normal of one of
 * three world planes, or its opposite. It can also translate the body so the picked geometry
 * reaches the origin. The three option commands set those flags. Each transform runs as an
 * OrientBodyToWorldOriginCommand through the current session. previewFrame is set on clicks and on
 * preselection changes, and Render draws it when the incubator option is on. Enabling the handler
 * attaches the command handlers and the preselection event, and disabling detaches them.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using System;

namespace OblaLio.UserInterface
{

    partial class OrientBodyToWorldOriginToolHandler : BaseToolHandler
    {
        /// <summary>
        /// Created only while IncubatorOptions.ManufacturingOrientBody is on.
        /// </summary>
        OrientBodyToWorldOriginOptionsGroup optionsGroup;
        /// <summary>
        /// Frame that Render draws; null means nothing extra is drawn.
        /// </summary>
        IFrame previewFrame = null;

        public OrientBodyToWorldOriginToolHandler(IInteractionWindow window)
            : base(window)
        {
        }
        /// <summary>
        /// The two mode flags start as orient only. Orient sets them to (true, false), Move to
        /// (false, true) and OrientAndMove to (true, true). With the incubator option off, Orient
        /// gives (false, false) and OrientAndMove gives (true, false).
        /// </summary>
        bool transformSnapRotateOrientationRadioButtonState = true;
        bool transformMoveToWorldOriginRadioButtonState;

        /// <summary>
        /// Three target planes through the origin, with normals +Z, −Y and +X, taken in index order
        /// 0, 1, 2.
        /// </summary>
        IPlane[] worldOriginPlanes =
        {
        PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(0, 0, 1)),
        PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(0, -1, 0)),
        PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(1, 0, 0))
        };

        /// <summary>
        /// Index of the plane the next face or edge click uses; Render also reads it to choose the
        /// axis label.
        /// </summary>
        int currWorldOriginPlaneIndex = 0;

        /// <summary>
        /// The group is created on enable and disposed on disable, in both cases only while the
        /// incubator option is on.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (IncubatorOptions.ManufacturingOrientBody)
            {
                if (enable)
                    optionsGroup = new OrientBodyToWorldOriginOptionsGroup(optionsPanel, this);
            }

            if (IncubatorOptions.ManufacturingOrientBody && !enable)
            {
                optionsGroup.Dispose();
            }
        }

        #region Properties
        public IPlane CurrentWorldOriginPlane
        {
            get { return worldOriginPlanes[currWorldOriginPlaneIndex]; }
        }

        public int CurrentWorldOriginPlaneIndex
        {
            get { return currWorldOriginPlaneIndex; }
        }

        IPlane GetNextWorldOriginPlane()
        {
            // Reads before advancing, so the first click after activation targets index 0 (normal
            // +Z), the plane shown in the preview. With three planes the index runs 0, 1, 2, 0, and so on.
            IPlane plane = worldOriginPlanes[currWorldOriginPlaneIndex];
            currWorldOriginPlaneIndex = (currWorldOriginPlaneIndex + 1) % worldOriginPlanes.Length;
            return plane;
        }
        #endregion Properties

        #region BaseToolHandler
        public override void StartClick(ILine cursorRay)
        {
            IInteractionWindow window = this.Window;

            // The target is the preselected object, not the selection. The checks below are
            // separate ifs, not else-ifs, so a target that implements several of these interfaces
            // gets every matching action.
            IEvaluation target = CurrentContext.Preselection;
            IEdgePoint edgePoint = target as IEdgePoint;
            INominalEdge nomEdge = target as INominalEdge;
            INominalFace nomFace = target as INominalFace;
            IDatumAxis datumAxis = target as IDatumAxis;

            if (edgePoint != null)
            {
                if (transformMoveToWorldOriginRadioButtonState)
                    MoveToWorldOrigin(edgePoint, window);
            }

            if (nomEdge != null)
            {
                // The plane index advances on every edge click, even when snapping is off or no
                // rotation turns out to be needed.
                IFrame targetFrame = GetNextWorldOriginPlane().Frame;
                previewFrame = targetFrame;

                if (transformSnapRotateOrientationRadioButtonState)
                    SnapEdge(nomEdge, targetFrame, window);

                if (transformMoveToWorldOriginRadioButtonState)
                    MoveToWorldOrigin(nomEdge, window);
            }

            if (datumAxis != null)
            {
                if (transformMoveToWorldOriginRadioButtonState)
                    MoveToWorldOrigin(datumAxis, window);
            }

            if (nomFace != null)
            {
                INominalFace face = nomFace;

                // Only planar faces are handled; any other face returns before the plane index
                // advances, so the click does nothing.
                IPlane faceEvaluation = face.GetGeometry<IPlane>();
                if (faceEvaluation == null)
                    return;

                IFrame frame = faceEvaluation.Frame;

                // For a reversed face, the frame is rebuilt with the same origin and DirX and a
                // negated DirY before it serves as the snap source.
                if (face.IsReversed)
                    frame = CreateReversedCopy(frame);

                IFrame targetFrame = GetNextWorldOriginPlane().Frame;
                previewFrame = targetFrame;

                if (transformSnapRotateOrientationRadioButtonState)
                    SnapFace(frame, targetFrame, nomFace, window);

                if (transformMoveToWorldOriginRadioButtonState)
                    MoveToWorldOrigin(nomFace, window);
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // A null target is never valid.
            if (target == null)
                return false;

            // EdgePoint and EdgePointOcc are checked separately. Because the Get helpers return
            // their argument, any target matching a listed type is valid, and coordinate systems
            // are accepted outright.
            EdgePoint edgePoint = target as EdgePoint;
            if (edgePoint != null)
                return GetVertex(edgePoint) != null;

            EdgePointOcc edgePointOcc = target as EdgePointOcc;
            if (edgePointOcc != null)
                return GetVertex(edgePointOcc) != null;

            INominalEdge nomEdge = target as INominalEdge;
            if (nomEdge != null)
                return GetEdge(nomEdge) != null;

            INominalFace nomFace = target as INominalFace;
            if (nomFace != null)
                return GetFace(nomFace) != null;

            IDatumAxis datumAxis = target as IDatumAxis;
            if (datumAxis != null)
                return GetAxis(datumAxis) != null;

            ICoordinateSystem coordinateSystem = target as ICoordinateSystem;
            if (coordinateSystem != null)
                return true;

            return false;
        }

        public override string Hint
        {
            get
            {
                return Properties.HintResources.OrientBodyToWorldOriginToolDefault;
            }
        }
        #endregion BaseToolHandler

        #region AbstractInteractionHandler
        public override bool IsEnabled
        {
            set
            {
                // The early return stops a repeated set from attaching the command handlers and
                // the event handler a second time.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // UI commands
                SetCommandHandlers(value);

                if (value)
                {
                    Window.PreselectionHitChanged += PreselectionHitChanged;
                }
                else
                {
                    Window.PreselectionHitChanged -= PreselectionHitChanged;
                }
            }

            get
            {
                return base.IsEnabled;
            }
        }
        #endregion AbstractInteractionHandler

        void PreselectionHitChanged(object sender, System.EventArgs e)
        {
            // Cleared first, so a hit on anything other than a face leaves no preview.
            previewFrame = null;

            INominalFace nomFace = this.CurrentContext.PreselectionHit.TargetEvaluation as INominalFace;
            if (nomFace == null)
            {
                previewFrame = null;
                return;
            }

            // The preview shows the frame of the plane built from the hovered face, not the target
            // plane, until the next click replaces it.
            IPlane result = PlaneFactory.CreatePlaneFromObjects(new IEvaluation[] { nomFace });
            if (result == null)
                return;

            previewFrame = result.Frame;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);

            // Drawn only when a preview frame exists and the incubator option is on.
            if (previewFrame != null && IncubatorOptions.ManufacturingOrientBody)
            {
                AxisId axis;
                Direction xDir;
                // The label comes from the index after any advance. For example, the first face
                // click uses plane 0 and leaves the index at 1, so its preview is labelled Y. The
                // modulo keeps the index within 0..2, so the default branch is not reached.
                switch (CurrentWorldOriginPlaneIndex)
                {
                    case 0:
                        axis = AxisId.Z;
                        xDir = previewFrame.DirZ;
                        break;
                    case 1:
                        axis = AxisId.Y;
                        xDir = previewFrame.DirZ;
                        break;
                    case 2:
                        axis = AxisId.X;
                        xDir = previewFrame.DirZ;
                        break;
                    default:
                        axis = AxisId.Z;
                        xDir = previewFrame.DirX;
                        break;
                }

                // The same fixed length and arrow size go to the axis and label drawing calls.
                int length = 50;
                int arrowSize = 15;
                CoordinateSystemAxisDrawMethods.DrawAxis(graphics, axis, previewFrame.Origin, xDir, length, arrowSize);
                CoordinateSystemDrawMethods.DrawLabel(graphics, axis, previewFrame.Origin, previewFrame.DirZ, length, arrowSize);
            }

            // Always reports true, whatever was drawn.
            return true;
        }

        #region Command Handling functions
        void SetCommandHandlers(bool add)
        {
            // The three commands act as one radio set over the two mode flags.
            UICommandHelper.SetCommandHandlers("OrientBodyToWorldOriginToolOptionsOrient", new UICommandEventHandler(OrientBodyToWorldOriginToolOptionsOrient_Execute), new EventHandler(OrientBodyToWorldOriginToolOptionsOrient_Update), add);
            UICommandHelper.SetCommandHandlers("OrientBodyToWorldOriginToolOptionsMove", new UICommandEventHandler(OrientBodyToWorldOriginToolOptionsMove_Execute), new EventHandler(OrientBodyToWorldOriginToolOptionsMove_Update), add);
            UICommandHelper.SetCommandHandlers("OrientBodyToWorldOriginToolOptionsOrientAndMove", new UICommandEventHandler(OrientBodyToWorldOriginToolOptionsOrientAndMove_Execute), new EventHandler(OrientBodyToWorldOriginToolOptionsOrientAndMove_Update), add);
        }

        void OrientBodyToWorldOriginToolOptionsOrient_Execute(object sender, UICommandEventArgs e)
        {
            // Both Execute and Update ignore calls while the tool is inactive, so the flags and
            // check marks change only for the active tool.
            if (!IsActive)
                return;

            // With the incubator option off, both flags end false, so later clicks neither rotate
            // nor move; face and edge clicks still advance the plane index.
            if (IncubatorOptions.ManufacturingOrientBody)
                transformSnapRotateOrientationRadioButtonState = true;
            else
                transformSnapRotateOrientationRadioButtonState = false;
            transformMoveToWorldOriginRadioButtonState = false;
        }

        void OrientBodyToWorldOriginToolOptionsOrient_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            // Checked only for the exact flag pair that the Orient command sets.
            command.Checked = (transformSnapRotateOrientationRadioButtonState && !transformMoveToWorldOriginRadioButtonState);
        }

        void OrientBodyToWorldOriginToolOptionsMove_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            transformSnapRotateOrientationRadioButtonState = false;
            transformMoveToWorldOriginRadioButtonState = true;
        }

        void OrientBodyToWorldOriginToolOptionsMove_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Checked = (!transformSnapRotateOrientationRadioButtonState && transformMoveToWorldOriginRadioButtonState);
        }

        void OrientBodyToWorldOriginToolOptionsOrientAndMove_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The move flag follows the incubator option, while orienting is always switched on.
            if (IncubatorOptions.ManufacturingOrientBody)
                transformMoveToWorldOriginRadioButtonState = true;
            else
                transformMoveToWorldOriginRadioButtonState = false;
            transformSnapRotateOrientationRadioButtonState = true;
        }

        void OrientBodyToWorldOriginToolOptionsOrientAndMove_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Checked = (transformSnapRotateOrientationRadioButtonState && transformMoveToWorldOriginRadioButtonState);
        }
        #endregion End Command Handling functions

        #region Helper functions
        /// <summary>
        /// Each Get helper returns its argument unchanged, so IsValid's null checks pass for any
        /// matching object.
        /// </summary>
        EdgePoint GetVertex(EdgePoint edgePoint)
        {
            return edgePoint;
        }

        EdgePointOcc GetVertex(EdgePointOcc edgePoint)
        {
            return edgePoint;
        }

        INominalEdge GetEdge(INominalEdge nomEdge)
        {
            return nomEdge;
        }

        INominalFace GetFace(INominalFace nomFace)
        {
            return nomFace;
        }

        IDatumAxis GetAxis(IDatumAxis datumAxis)
        {
            return datumAxis;
        }

        /// <summary>
        /// Projects the origin onto the edge and returns the nearest point that the modeler
        /// reports.
        /// </summary>
        Point3D FindClosestPointFromEdge(INominalEdge nomEdge, Point3D origin)
        {
            return nomEdge.ModelerEdge.ProjectPoint(origin).Point;
        }

        Point3D FindClosestPointFromAxis(IDatumAxis datumAxis, Point3D origin)
        {
            return datumAxis.Line.ProjectPoint(origin).Point;
        }

        Point3D FindClosestPointFromFace(INominalFace nomFace, Point3D origin)
        {
            return nomFace.ModelerFace.ProjectPoint(origin).Point;
        }

        static void SnapFace(IFrame srcFrame, IFrame dstFrame, INominalFace desFace, IInteractionWindow window)
        {
            // The rotation axis is the cross product of the source and target normals. When they
            // are parallel or opposite it is zero, and no command is issued.
            Direction rotAxis = Vector.Cross(srcFrame.DirZ.UnitVector, dstFrame.DirZ.UnitVector).Direction;
            if (!rotAxis.IsZero)
            {
                // The first Atan2 argument measures the part of the source normal off the target
                // normal, and the second its part along it. Angles beyond ±π/2 are shifted by π,
                // so the body takes the shorter turn onto the target normal or its opposite. For
                // example, 2.5 rad becomes 2.5 − π ≈ −0.64 rad.
                double angle = Math.Atan2(Vector.Dot(srcFrame.DirZ.UnitVector, srcFrame.DirZ.RemoveComponent(dstFrame.DirZ).UnitVector), Vector.Dot(srcFrame.DirZ.UnitVector, dstFrame.DirZ.UnitVector));

                if (Math.Abs(angle) > Math.PI / 2)
                    angle = angle > 0 ? angle - Math.PI : Math.PI + angle;

                // Pivots about the face's bounding-box centre, so that centre does not move during
                // the turn.
                Matrix nearMatrix = Matrix.CreateRotationAboutAxis(new Line(desFace.ModelerFace.GetBoundingBox(Matrix.Identity).Center, rotAxis), angle);
            
                OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, desFace, nearMatrix);
                Session.Current.ExecuteCommand(cmd);
            }
        }

        static void SnapEdge(INominalEdge srcNomEdge, IFrame dstFrame, IInteractionWindow window)
        {
            // Only straight edges can be snapped; any other curve returns without a command,
            // though the caller has already advanced the plane index.
            ILine curve = srcNomEdge.ModelerEdge.GetCurve<ILine>();
            if (curve == null)
                return;

            Direction rotAxis = Vector.Cross(curve.Direction, dstFrame.DirZ.UnitVector).Direction;

            if (!rotAxis.IsZero)
            {
                double angle = Math.Atan2(Vector.Dot(curve.Direction.UnitVector, curve.Direction.RemoveComponent(dstFrame.DirZ).UnitVector), Vector.Dot(curve.Direction.UnitVector, dstFrame.DirZ.UnitVector));

                if (Math.Abs(angle) > Math.PI / 2)
                    angle = angle > 0 ? angle - Math.PI : Math.PI + angle;

                // Pivots about the edge's bounding-box centre, keeping that point in place.
                Matrix nearMatrix = Matrix.CreateRotationAboutAxis(new Line(srcNomEdge.ModelerEdge.GetBoundingBox(Matrix.Identity).Center, rotAxis), angle);

                OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, srcNomEdge, nearMatrix);
                Session.Current.ExecuteCommand(cmd);
            }
        }

        void MoveToWorldOrigin(INominalFace nomFace, IInteractionWindow window)
        {
            // The inverse of a translation by the centre of mass brings that centre to the origin.
            // For example, a centre at (10, 0, 5) gives a move of (−10, 0, −5).
            Matrix nearMatrix = Matrix.CreateTranslation(nomFace.ModelerFace.GetCenterOfMass() - Point3D.Origin).Inverse;

            OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, nomFace, nearMatrix);
            Session.Current.ExecuteCommand(cmd);
        }

        void MoveToWorldOrigin(INominalEdge nomEdge, IInteractionWindow window)
        {
            // The point of the edge nearest the origin is moved onto the origin.
            Point3D point = FindClosestPointFromEdge(nomEdge, Point3D.Origin);
            Matrix nearMatrix = Matrix.CreateTranslation(point - Point3D.Origin).Inverse;

            OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, nomEdge, nearMatrix);
            Session.Current.ExecuteCommand(cmd);            
        }

        void MoveToWorldOrigin(IDatumAxis datumAxis, IInteractionWindow window)
        {
            // The point of the axis line nearest the origin is moved onto the origin.
            Point3D point = FindClosestPointFromAxis(datumAxis, Point3D.Origin);
            Matrix nearMatrix = Matrix.CreateTranslation(point - Point3D.Origin).Inverse;

            OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, datumAxis, nearMatrix);
            Session.Current.ExecuteCommand(cmd);
        }

        void MoveToWorldOrigin(IEdgePoint edgePoint, IInteractionWindow window)
        {
            // The picked point itself is moved onto the origin.
            Point3D point = edgePoint.Point;
            Matrix nearMatrix = Matrix.CreateTranslation(point - Point3D.Origin).Inverse;

            OrientBodyToWorldOriginCommand cmd = new OrientBodyToWorldOriginCommand(window, edgePoint, nearMatrix);
            Session.Current.ExecuteCommand(cmd);
        }

        public static IFrame CreateReversedCopy(IFrame frame)
        {
            return new Frame(frame.Origin, frame.DirX, -frame.DirY);
        }
        #endregion End Helper functions

        #region OrientBodyToWorldOrigin options panel group
        sealed partial class OrientBodyToWorldOriginOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public OrientBodyToWorldOriginOptionsGroup(IDynamicToolOptionsPanel panel, OrientBodyToWorldOriginToolHandler handler)
                : base(panel)
            {
            }

            protected override string HeaderText
            {
                get
                {
                    // The group supplies only its header text and image.
                    return Properties.Resources.GeneralOptionsGroup;
                }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.OrientBodyOrigin24;
                }
            }
        }
        #endregion OrientBodyToWorldOrigin option panel group
    }
}
