/*
 * Lets the user orient a wind tunnel around the visible model and then builds it: an enclosure
 * body, a fluid solution, velocity inlet, pressure outlet and slip-symmetry conditions, plus a
 * matching cut plane and view. The constructor measures the visible bodies and meshes once and
 * keeps them. Every change of inlet or up direction runs UpdateFrame, which rebuilds the handle
 * frame and then, through GetPreviewBox, the cushioned preview box, its six face quads and the
 * cushion lengths. StartClick drives the choice: a first handle click fixes the inlet, a second
 * perpendicular click fixes up, or a preselected coordinate system gives both at once. Once both
 * are known, CreateWindTunnel turns the stored frame and cushion lengths into the enclosure and
 * its conditions, either in one modify command that also starts the solver or through the tool's
 * override path.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.Tools;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class exists for the implementation of the Wind Tunnel tool.
    /// </summary>
    internal class SpecialResultsWindTunnelHandler : BaseToolHandler, IKeyboardHandler
    {
        #region private fields

        /// <summary>
        /// Cushion multipliers for the enclosure: front, side, top and bottom scale sideTopLength,
        /// while back scales modelBBoxDiameter. With sideTopLength 2 and diameter 5, the front gets
        /// 1.6, each side 1.4, the top 1.4, the bottom 0 and the back 5.5.
        /// </summary>
        private const double frontCusionFactor = 0.8;
        private const double backCusionFactor = 1.1;
        private const double sideCusionFactor = 0.7;
        /// <summary>
        /// Zero, so CreateEnclosureBody adds no cushion below the model even though it passes this
        /// factor through the same product as the other sides.
        /// </summary>
        private const double bottomCusionFactor = 0;
        private const double topCusionFactor = 0.7;
        /// <summary>
        /// Both lengths are written only by GetPreviewBox, and only when the measured box is not
        /// empty, and are read again by CreateEnclosureBody. The preview must therefore have been
        /// built for the current frame before an enclosure is made.
        /// </summary>
        private double modelBBoxDiameter = 0.0, 
            sideTopLength = 0.0;
        private SpecialResultsWindTunnelTool _tool;
        /// <summary>
        /// Null until chosen. StartClick fills the inlet first and up second, and UpdateFrame falls
        /// back to world axes while either is missing.
        /// </summary>
        private Direction? dirInlet;
        private Direction? dirUp;
        /// <summary>
        /// Center of the handle frame. It is set to the model box center whenever it is missing or
        /// the selection is reset.
        /// </summary>
        private Point3D? origin;
        private IFrame handleFrame;
        private IPart rootPart;
        /// <summary>
        /// Filled by GetTotalBoundingBox with each visible body and mesh that has an actual
        /// display, without duplicates. These lists are what both the preview and the enclosure
        /// wrap.
        /// </summary>
        private ICollection<INominalBody> nomBodies;
        private ICollection<IMesh> meshes;
        private Box boundingBox;
        private Box previewBox;
        private Point3D? inletLocation;
        /// <summary>
        /// One entry per preview box face, each holding the face centroid and its four corners in
        /// model space. The first entry is the inlet face.
        /// </summary>
        private ICollection<Tuple<Point3D, Point3D[]>> boxFacePoints;
        /// <summary>
        /// Solution made by the last CreateWindTunnel run. The boundary condition methods and
        /// SetCutPlaneAndView attach to it.
        /// </summary>
        private ISpecialResultsSolution _solution;
        #endregion

        /// <summary>
        /// The tunnel is built around the visible bodies and meshes of the window's root part: their
        /// box is measured here, and the handle frame starts at its center along the world axes.
        /// </summary>
        public SpecialResultsWindTunnelHandler(IInteractionWindow window, SpecialResultsWindTunnelTool tool)
            : base(window)
        {
            // The tool must be stored before UpdateFrame runs, because GetPreviewBox reads the
            // tool's mode.
            this._tool = tool;
            this.rootPart = window.GetActiveContext<IDesignContext>().RootPart;
            this.nomBodies = new List<INominalBody>();
            this.meshes = new List<IMesh>();
            // Measuring the box also fills the body and mesh lists that UpdateFrame's preview
            // walks next, so these two calls must keep this order.
            this.boundingBox = this.GetTotalBoundingBox();
            this.UpdateFrame();
        }

        #region public methods
        // A frame is "at BBox center" when it has its origin at the Bounding Box Center (unless otherwise setup) and follow
        // the World Frame Axis (unless otherwise setup).
        public IFrame GetFrameAtBBoxCenter(IFrame origFrame)
        {
            return GetFrameAtBBoxCenter(origFrame.DirX, origFrame.DirY);
        }

        public IFrame GetFrameAtBBoxCenter(Direction dirX, Direction dirY)
        {
            // Uses the box measured once in the constructor; nothing else in this class reassigns
            // it, so the center stays fixed for the handler's lifetime.
            return new Frame(this.boundingBox.Center, dirX, dirY);
        }

        public bool HasInletDir
        {
            get { return this.dirInlet.HasValue; }
        }

        public Direction? InletDir
        {
            get { return this.dirInlet; }
        }

        public bool HasUpDir
        {
            get { return this.dirUp.HasValue; }
        }

        public IFrame HandleFrame
        {
            get { return this.handleFrame; }
        }

        public Box CachedBoundingBox
        {
            get { return this.boundingBox; }
        }

        public Box PreviewBox
        {
            get { return this.previewBox; }
        }

        public Point3D? InletLocation
        {
            get { return this.inletLocation; }
        }

        public ICollection<Tuple<Point3D, Point3D[]>> BoxFacePoints
        {
            get { return boxFacePoints; }
        }
        #endregion

        #region override methods

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The enabled state is mirrored onto the host window's SrSelectionToolActive flag
                // so both stay in step.
                base.IsEnabled = value;
                ((IHostWindow)this.Window).SrSelectionToolActive = value;
            }
        }

        /// <summary>
        /// Advances the direction choice by one click. Handles are cleared first and set up again
        /// after UpdateFrame, so they follow the new frame.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            _tool.ClearHandlesFromHandler();
            if (this._tool.SelectedHandle != null)
            {
                Direction selectedDir = ((TranslateHandle)this._tool.SelectedHandle).Direction;
                // The first handle click sets the inlet. Later clicks only matter while up is
                // still unset.
                if (!this.dirInlet.HasValue)
                    this.dirInlet = selectedDir;
                else if (!this.dirUp.HasValue)
                {
                    // A pick that is not perpendicular to the inlet is ignored and up stays unset,
                    // so up and inlet remain perpendicular.
                    if (this.dirInlet.Value.IsPerpendicularTo(selectedDir))
                    {
                        this.dirUp = selectedDir;
                    }
                }
            }
            else if (this.CurrentContext.Preselection == null)
            {
                // Clicking empty space with nothing preselected restarts the choice from the model
                // box center and asks for an inlet direction again.
                this.origin = this.boundingBox.Center;
                this.dirInlet = null;
                this.dirUp = null;
                _tool.OverrideSelectionFilter = WindTunnelToolSelectionFilterInternal.InletDirection;
            }
            else if (this.CurrentContext.Preselection is ICoordinateSystem)
            {
                // A preselected coordinate system sets both directions in one click: its X becomes
                // the inlet and its Z the up direction, with no perpendicular check.
                ICoordinateSystem preSelectedCoordinates = (ICoordinateSystem)this.CurrentContext.Preselection;
                this.dirInlet = preSelectedCoordinates.DirX;
                this.dirUp = preSelectedCoordinates.DirZ;
            }
            this.UpdateFrame();
            _tool.SetupHandles();
            // With both directions known, the tunnel is built at once. The tool exits only when
            // creation reports success; otherwise it stays open.
            if (this.dirInlet.HasValue && this.dirUp.HasValue)
            {
                _tool.ClearHandlesFromHandler();
                if (this.CreateWindTunnel())
                    _tool.ExitTool();
            }
            // After a reset the inlet is null, so the inlet filter set above remains. In every
            // other case where an inlet exists, the filter moves to ground plane selection.
            if (this.HasInletDir)
                _tool.OverrideSelectionFilter = WindTunnelToolSelectionFilterInternal.GroundPlane;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Rebuilds the handle frame from the chosen directions, then the preview box from that
        /// frame. The preview call comes last because it reads handleFrame.
        /// </summary>
        private void UpdateFrame()
        {
            if (!this.origin.HasValue)
                this.origin = boundingBox.Center;
            // Without an inlet, the frame follows world X.
            Direction dirX = this.dirInlet ?? Direction.DirX;
            Direction dirY;
            // When up is unset, world Y is kept as the second axis if it is perpendicular to X;
            // otherwise any perpendicular is used.
            if (this.dirUp.HasValue)
            {
                // Y is up × X, so for a right-handed frame X × Y points back along up and the
                // frame's Z matches the chosen up; CreateWindTunnel later reads DirZ as up. If up
                // is parallel to X, the cross product is zero and any perpendicular is used
                // instead.
                Direction cross = Direction.Cross(this.dirUp.Value, dirX);
                dirY = cross.IsZero ? dirX.ArbitraryPerpendicular : cross;
            }
            else
                dirY = dirX.IsPerpendicularTo(Direction.DirY) ? Direction.DirY : dirX.ArbitraryPerpendicular;

            this.handleFrame = new Frame(this.origin.Value, dirX, dirY);
            this.previewBox = this.GetPreviewBox();
        }

        /// <summary>
        /// Measures the model in axes aligned with the handle frame, pads that box, and maps its
        /// six faces back to model space for display.
        /// </summary>
        private Box GetPreviewBox()
        {
            IFrame origTFrame = this.handleFrame;
            // Maps a world-axes frame at the box center onto the handle-axes frame at the same
            // center. Its inverse turns model geometry into tunnel-aligned coordinates, so an
            // axis-aligned Box can hold it tightly.
            Matrix rotation2 = Matrix.CreateTransformFromFrameToFrame(this.GetFrameAtBBoxCenter(Direction.DirX, Direction.DirY), GetFrameAtBBoxCenter(origTFrame.DirX, origTFrame.DirY));

            Box cbox = new Box();
            // Bodies
            foreach (INominalBody body in this.nomBodies)
            {
                INominalBody masterBody = Occurrence.GetMaster<INominalBody>(body);
                // Applies the occurrence placement first, then the inverse rotation, giving the
                // body in tunnel-aligned coordinates.
                Matrix matrix = rotation2.Inverse * TransformOcc.GetTransformFromMaster(body);
                IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(masterBody);
                if (bodyDisplay != null)
                {
                    // Faceting is ensured before the mesh box is requested, so the display has
                    // triangles to measure.
                    bodyDisplay.EnsureBodyFaceting();
                    cbox += bodyDisplay.GetMeshBox(matrix, true);
                }
                else
                {
                    // Bodies without a display are bounded by their extreme points along the three
                    // handle axes, and each point is rotated into aligned coordinates.
                    foreach (Point3D corner2 in BoundedSpatialHelper.WalkExtremePoints(body, origTFrame.DirX, origTFrame.DirY, origTFrame.DirZ))
                    {
                        cbox = cbox.Include(rotation2.Inverse * corner2);
                    }
                }
            }
            // Meshes
            foreach (IMesh mesh in this.meshes)
            {
                IMesh masterMesh = Occurrence.GetMaster<IMesh>(mesh);
                Matrix matrix = rotation2.Inverse * TransformOcc.GetTransformFromMaster(mesh);
                // A mesh's own master transform is applied after the occurrence and rotation
                // matrix, and only when it is not the identity.
                if (!mesh.MasterTransform.IsIdentity)
                {
                    matrix = matrix * mesh.MasterTransform;
                }
                IBodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(masterMesh);
                if (meshDisplay != null)
                {
                    meshDisplay.EnsureGraphics();
                    cbox += meshDisplay.GetBoundingBox(matrix);
                }
            }

            // Not empty
            if (!cbox.IsEmpty)
            {
                // While the tool is still picking the inlet, a uniform pad is used; the
                // directional cushion applies once the mode has moved on.
                bool onlySelectInletArrow = this._tool.Mode == SpecialResultsWindTunnelTool.ToolMode.SelectInletDir;
                //Let's make sure we box everything (with a 30% padding on each side for example)
                Point3D[] point3DArray = new Point3D[8];
                this.modelBBoxDiameter = cbox.Diameter;
                // Both edge lengths are measured from corner 0. sideTopLength is the smaller of
                // the first edge and twice the second; for edges of 4 and 1 that is min(4, 2) = 2.
                double edgeLength1 = (cbox.Corners[0] - cbox.Corners[2]).Magnitude;
                double edgeLength2 = (cbox.Corners[0] - cbox.Corners[4]).Magnitude;
                this.sideTopLength = Math.Min(edgeLength1, 2 * edgeLength2);
                
                if (onlySelectInletArrow)
                {
                    point3DArray = cbox.Inflate(0.3 * cbox.Diameter).Corners;
                }
                else
                {
                    // Corners 0 to 3 move along -X by the front cushion, and corners 4 to 7 move
                    // along +X by the back cushion. Each corner also shifts 0.7 × sideTopLength
                    // along ±Y and ±Z, with signs that push it away from the box.
                    Point3D pa = cbox.Corners[0] - (Direction.DirX * frontCusionFactor * this.sideTopLength);
                    pa -= (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pa += (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[0] = pa;

                    Point3D pb = cbox.Corners[1] - (Direction.DirX * frontCusionFactor * this.sideTopLength);
                    pb += (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pb += (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[1] = pb;

                    Point3D pc = cbox.Corners[2] - (Direction.DirX * frontCusionFactor * this.sideTopLength);
                    pc -= (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pc -= (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[2] = pc;

                    Point3D pd = cbox.Corners[3] - (Direction.DirX * frontCusionFactor * this.sideTopLength);
                    pd += (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pd -= (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[3] = pd;

                    Point3D pe = cbox.Corners[4] + (Direction.DirX * backCusionFactor * this.modelBBoxDiameter);
                    pe -= (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pe += (Direction.DirZ) * topCusionFactor* this.sideTopLength;
                    point3DArray[4] = pe;

                    Point3D pf = cbox.Corners[5] + (Direction.DirX * backCusionFactor * this.modelBBoxDiameter);
                    pf += (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pf += (Direction.DirZ) * topCusionFactor* this.sideTopLength;
                    point3DArray[5] = pf;

                    Point3D pg = cbox.Corners[6] + (Direction.DirX * backCusionFactor * this.modelBBoxDiameter);
                    pg -= (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    pg -= (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[6] = pg;

                    Point3D ph = cbox.Corners[7] + (Direction.DirX * backCusionFactor * this.modelBBoxDiameter);
                    ph += (Direction.DirY) * sideCusionFactor * this.sideTopLength;
                    ph -= (Direction.DirZ) * topCusionFactor * this.sideTopLength;
                    point3DArray[7] = ph;
                }

                // The padded box is rebuilt from its eight corners, still in aligned coordinates.
                cbox = new Box((IEnumerable<Point3D>)point3DArray);
            }
            boxFacePoints.Clear();

            // Each quad is taken in aligned coordinates and moved back by rotation2. This first
            // quad, corners 0 to 3, is the front face, and its centroid becomes the inlet
            // location.
            Point3D[] facePoints = new Point3D[] { cbox.Corners[0], cbox.Corners[1], cbox.Corners[2], cbox.Corners[3] };
            Point3D[] tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            this.inletLocation = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(this.inletLocation.Value, tranformedFacePoints));

            // Back face, corners 4 to 7, on the +X side.
            facePoints = new Point3D[] { cbox.Corners[4], cbox.Corners[5], cbox.Corners[6], cbox.Corners[7] };
            tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            Point3D centroid = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(centroid, tranformedFacePoints));

            // The last four quads are the side faces that join the front and back faces.
            facePoints = new Point3D[] { cbox.Corners[0], cbox.Corners[1], cbox.Corners[4], cbox.Corners[5] };
            tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            centroid = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(centroid, tranformedFacePoints));

            facePoints = new Point3D[] { cbox.Corners[2], cbox.Corners[3], cbox.Corners[6], cbox.Corners[7] };
            tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            centroid = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(centroid, tranformedFacePoints));

            facePoints = new Point3D[] { cbox.Corners[1], cbox.Corners[3], cbox.Corners[5], cbox.Corners[7] };
            tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            centroid = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(centroid, tranformedFacePoints));

            facePoints = new Point3D[] { cbox.Corners[0], cbox.Corners[2], cbox.Corners[4], cbox.Corners[6] };
            tranformedFacePoints = this.TransformCorners(rotation2, facePoints);
            centroid = Point3D.GetCentroid(tranformedFacePoints);
            boxFacePoints.Add(new Tuple<Point3D, Point3D[]>(centroid, tranformedFacePoints));

            return cbox;
        }

        /// <summary>
        /// The result is sized for four points, matching the face quads it is given. Each point is
        /// multiplied by trans.
        /// </summary>
        private Point3D[] TransformCorners(Matrix trans, Point3D[] orig)
        {
            Point3D[] corners = new Point3D[4];
            for (int i = 0; i < orig.Length; i++)
            {
                corners[i] = trans * orig[i];
            }
            return corners;
        }

        /// <summary>
        /// Unites the display boxes of every visible nominal body and mesh under the root part and
        /// records each one it counts. Volume bodies and bodies that carry an enclosure aspect
        /// child are left out, so an existing enclosure does not enlarge the new one.
        /// </summary>
        private Box GetTotalBoundingBox()
        {
            IHasVisualOverride visualOverrides = ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides;
            Box bb = Box.Empty;
            foreach (IEvaluation eval in this.rootPart.WalkChildren<IEvaluation>(null))
            {
                if (eval != null && !(eval is INominalVolumeBody))
                {
                    INominalBody nomBody = eval as INominalBody;
                    if (nomBody != null && AppearanceHelper.IsVisible(nomBody, visualOverrides))
                    {
                        if (!nomBody.GetChildren<IEnclosureBodyAspect>().Any())
                        {
                            IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nomBody);
                            BodyDisplay actualBD;
                            // Only bodies whose actual display is available contribute; others are
                            // neither measured nor recorded.
                            if (bodyDisplay != null && bodyDisplay.TryGetActualBodyDisplay(out actualBD) && actualBD != null)
                            {
                                Box boxFromBody = actualBD.GetBoundingBox(Matrix.Identity);
                                bb = Box.Unite(bb, boxFromBody);
                                this.nomBodies.AddUnique(nomBody);
                            }
                        }
                    }
                    else
                    {
                        IMesh mesh = eval as IMesh;
                        if (mesh != null && AppearanceHelper.IsVisible(mesh, visualOverrides))
                        {
                            IBodyDisplay bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                            BodyDisplay actualBD;
                            if (bodyDisplay != null && bodyDisplay.TryGetActualBodyDisplay(out actualBD) && actualBD != null)
                            {
                                // Meshes are measured with their master transform, while bodies
                                // are measured with the identity.
                                Box boxFromBody = actualBD.GetBoundingBox(mesh.MasterTransform);
                                bb = Box.Unite(bb, boxFromBody);
                                this.meshes.AddUnique(mesh);
                            }
                        }
                    }
                }
            }
            return bb;
        }

        /// <summary>
        /// Both paths build with the handle frame's X as inlet and Z as up. The override path
        /// leaves the solution and solver to the tool; the normal path starts the solver only after
        /// the command succeeds.
        /// </summary>
        internal bool CreateWindTunnel()
        {
            if (_tool.IsOverrideBoundaryConditionCreationEnabled)
                return this.CreateWindTunnelOverride(this.handleFrame.DirX, this.handleFrame.DirZ);
            if (CreateWindTunnel(this._tool.MaterialName, this.handleFrame.DirX, this.handleFrame.DirZ))
            {
                MainForm.Instance.SpecialResults.StartSolver(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method will create a wind tunnel enclosure around the visible body(s) or mesh(es) in the document,
        /// a fluid solution for it and its inlet, outlet and slip symmetry conditions.
        /// </summary>
        /// <returns>success of the creation</returns>
        private bool CreateWindTunnel(string materialName, Direction dirIn, Direction dirUp)
        {
            using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
            {
                bool executed = SpecialResultsModifyCommand.Execute(
                    new ModifyCommandTask(delegate()
                    {
                        // Cleared first so that a run which stops early returns false below
                        // instead of reporting an older solution.
                        this._solution = null;
                        INominalBody enclOccurenceBody = this.CreateEnclosureBody(dirIn, dirUp);
                        // No enclosure means no solution, so the task returns here and the method
                        // reports failure.
                        if (enclOccurenceBody == null)
                            return;
                        if (enclOccurenceBody != null)
                        {
                            SpecialResultsSetupHelper.ConnectToSpecialResults();
                            // The fluid solution contains only the enclosure body, with the given
                            // material.
                            this._solution = MainForm.Instance.SpecialResults.SolutionManager.AddFluidSolution(String.Empty, materialName, new IEvaluation[] { enclOccurenceBody }, false);
                            // Set Volume Transparency of the Enclosure
                            AppearanceHelper.SetFillStyle(enclOccurenceBody, FillStyle.Outline);
                            AppearanceHelper.SetColor(enclOccurenceBody, Color.FromArgb(5, 245, 245, 245));

                            CreateConditions(enclOccurenceBody, dirIn, materialName);
                        }
                        // step - set solution active
                        MainForm.Instance.SpecialResults.SolutionManager.ExecuteSetCurrentSolutionCommand(this._solution);

                        // Configure Cut plane and View
                        this.SetCutPlaneAndView(enclOccurenceBody);
                    }
                ), Properties.Resources.SrWindTunnelCreate, false, null, null);
                return executed && this._solution != null;
            }
        }

        /// <summary>
        /// Builds the enclosure and its conditions without making a solution or starting the
        /// solver, then hands the body to the tool. CreateConditions gets a null material, so the
        /// inlet vector is divided by four.
        /// </summary>
        private bool CreateWindTunnelOverride(Direction dirIn, Direction dirUp)
        {
            INominalBody enclosureBody = this.CreateEnclosureBody(dirIn, dirUp);
            if (!NominalHelper.IsAlive(enclosureBody))
                return false;
            this.CreateConditions(enclosureBody, dirIn, null);
            this.SetCutPlaneAndView(enclosureBody);
            _tool.OverrideBoundaryConditionCreationComplete(enclosureBody);
            return true;
        }

        /// <summary>
        /// Returns null when nothing was measured. The enclosure frame uses the inlet as X and up ×
        /// inlet as Y, matching UpdateFrame. The cushion values come from the last preview.
        /// </summary>
        private INominalBody CreateEnclosureBody(Direction dirIn, Direction dirUp)
        {
            if (this.boundingBox.IsEmpty || (this.nomBodies.IsEmpty() && this.meshes.IsEmpty()))
            {
                return null;
            }
            IFrame boundingBoxCenterFrame = this.GetFrameAtBBoxCenter(dirIn, Direction.Cross(dirUp, dirIn));
            BoxEnclosureCushion cushion = new BoxEnclosureCushion(frontCusionFactor*this.sideTopLength, backCusionFactor* this.modelBBoxDiameter, topCusionFactor* this.sideTopLength, sideCusionFactor* this.sideTopLength, bottomCusionFactor* this.sideTopLength, sideCusionFactor* this.sideTopLength);
            // A progress tracker, sized by the body and mesh count, is made only when IsDisco is
            // set, and it is disposed right after the enclosure geometry is built.
            ProgressTrackerTask tracker = ApplicationHelper.Instance.IsDisco ? new ProgressTrackerTask("Create Enclosure", nomBodies.Count + meshes.Count, ProgressTrackerTask.Options.PopupNoDelay) : null;
            var enclosure = BoxEnclosure.Create(nomBodies, meshes, cushion, 0.0, boundingBoxCenterFrame, tracker);
            if (tracker != null)
            {
                tracker.Dispose();
            }
            var createCommand = new CreateEnclosureCommand(base.Window, enclosure, nomBodies, meshes, 0.0, false, false);
            Session.Current.ExecuteCommand(createCommand);
            // Returns the first created body, or null when the command produced none.
            return createCommand.CreatedBodies == null ? null : createCommand.CreatedBodies.FirstOrDefault();
        }

        /// <summary>
        /// Sorts the enclosure's faces by exact normal: -dirIn marks the inlet face, +dirIn the
        /// outlet, -dirUp the ground, and every other face is a wall. If several faces share the
        /// inlet or outlet normal, only the last one is kept. Inlet, outlet and slip symmetry are
        /// then created through the tool, and a CommandException is thrown when a required face is
        /// missing.
        /// </summary>
        private void CreateConditions(INominalBody enclosureBody, Direction dirIn, string materialName)
        {
            INominalFace nomFaceInlet = null;
            INominalFace nomFaceOutlet = null;
            ICollection<INominalFace> facesXSym = new Set<INominalFace>();
            ICollection<INominalFace> facesYZSym = new Set<INominalFace>();
            foreach (var face in enclosureBody.Faces)
            {
                Direction faceNormal = FaceGeometry.Normal(face.ModelerFace);
                if (faceNormal == -dirIn)
                {
                    nomFaceInlet = face;
                    continue;
                }
                if (faceNormal == dirIn)
                {
                    nomFaceOutlet = face;
                    continue;
                }
                // Compares against the dirUp field; when that field is null the comparison is with
                // null, so no face is classed as ground.
                if (faceNormal == (this.dirUp == null ? null : -this.dirUp))
                {
                    facesXSym.Add(face);
                    continue;
                }
                facesYZSym.Add(face);
            }
            List<INominalFace> inletFaces = new List<INominalFace>(1);
            if (nomFaceInlet != null)
            {
                inletFaces.Add(nomFaceInlet);
            }
            else
            {
                throw CommandException.Create(Properties.Resources.SrWindTunnelNoInletFaceFound);
            }
            // Scale the inlet vector so that its arrow stays visible.
            double factor;
            // The inlet vector's length steps with model size: a diameter of 2 or more gives 10,
            // 0.4 up to 2 gives 1, and below 0.4 gives 0.2. Any material other than the default
            // fluid, including none, divides this by four, so a 3-unit model in another fluid gets
            // 2.5.
            if (this.boundingBox.Diameter >= 2.0)
            {
                factor = 10.0;

            }
            else if (this.boundingBox.Diameter >= 0.4)
            {
                factor = 1.0;
            }
            else
            {
                factor = 0.2;
            }
            if (materialName == null || materialName != SpecialResultsMaterialHelper.DefaultFluidMaterialName)
            {
                factor /= 4.0;
            }
            Vector inletVector = dirIn * factor; // Material
            this._tool.OverrideCreateInlet(inletFaces, inletVector);
            // The same list is reused for the outlet face.
            inletFaces.Clear();
            if (nomFaceOutlet != null)
            {
                inletFaces.Add(nomFaceOutlet);
            }
            else
            {
                throw CommandException.Create(Properties.Resources.SrWindTunnelNoOutletFaceFound);
            }
            this._tool.OverrideCreateOutlet(inletFaces);
            // Symmetry needs at least one ground face or wall face.
            if (!facesXSym.Any<INominalFace>() && !facesYZSym.Any<INominalFace>())
            {
                throw CommandException.Create(Properties.Resources.SrWindTunnelNoSymmetryFacesFound);
            }
            this._tool.OverrideCreateSlipSymmetry(facesXSym, facesYZSym);
        }

        /// <summary>
        /// Moves the solution's cut plane datum to the enclosure's center, oriented by handle X and
        /// Z, then sets a tilted view and zooms to fit.
        /// </summary>
        private void SetCutPlaneAndView(INominalBody enclosureBody)
        {
            // If we have a Datum, set cut plane on it
            if (this._solution != null)
            {
                IDatum datum = null;
                // Only the solution's first result data child is consulted for the cut plane.
                ISrResultData proxy = ((IEvaluation)this._solution).GetChildren<ISrResultData>().FirstOrDefault();
                if (proxy != null)
                {
                    var rProxy = MainForm.Instance.SpecialResults.GetProxyFromToolData(proxy) as SpecialResultsModule.ResultProxy;
                    if (rProxy != null)
                    {
                        datum = rProxy.CutPlaneDatum;
                    }
                }
                if (datum != null && enclosureBody != null)
                {
                    List<IEvaluation> newSelection = new List<IEvaluation>();
                    TransformCommandOptions options = new TransformCommandOptions(false, false, false);
                    OrientedBox action = TransformHelper.GetOrientedBoxForObjects(
                        CollectionHelper.Create<IEvaluation>(new IEvaluation[]{ enclosureBody }), 
                        this.Window.GetActiveContext<IInteractionContext>());
                    // Transform from the datum's current frame to a frame at the enclosure's
                    // oriented box center, with X along the inlet and Y along up.
                    Matrix matrix = Matrix.CreateTransformFromFrameToFrame(datum.Frame, new Frame(action.Center, this.handleFrame.DirX, this.handleFrame.DirZ));
                    TransformCommand command = new TransformCommand(
                        this.Window, 
                        this.Window.RootContext,
                        new List<IEvaluation>(new IDatum[]{ datum }), 
                        matrix, 
                        newSelection,
                        options);
                    Session.Current.ExecuteCommand(command);
                }
            }
            // Rotate the view around the model
            Matrix rotationView = Matrix.CreateRotationAboutPoint(this.boundingBox.Center, this.handleFrame.DirZ, Math.PI / 12);
            Matrix rotationView2 = Matrix.CreateRotationAboutPoint(this.boundingBox.Center, this.handleFrame.DirX, Math.PI / 12);
            Matrix view = Matrix.CreateTransformFromFrameToFrame(
                this.handleFrame,
                new Frame(this.boundingBox.Center, Direction.DirX, -Direction.DirZ))
                * rotationView
                * rotationView2;
            ((IHostWindow)this.Window).ActiveView.SetViewProjection(view, true, true);

            // step - zoom to fit
            ZoomExtents.Execute(this.Window, false, false, false);
        }

        /// <summary>
        /// Creates one velocity inlet on the given faces with the given vector, on the current
        /// solution, starting from an empty set of existing conditions.
        /// </summary>
        internal void CreateInlet(ICollection<INominalFace> nomFaces, Vector vector)
        {
            ICollection<INominalBoundaryCondition> existingBoundaries = EmptyCollection<INominalBoundaryCondition>.Default;
            SpecialResultsBCVectorCommand.Execute(
                this.Window, 
                this._solution, 
                existingBoundaries, 
                nomFaces.Cast<IEvaluation>().ToList<IEvaluation>(), 
                BoundaryConditionType.VelocityInlet, 
                vector);
        }

        /// <summary>
        /// Creates a pressure outlet with value 0.0 on the given faces.
        /// </summary>
        internal void CreateOutlet(ICollection<INominalFace> nomFaces)
        {
            ICollection<INominalBoundaryCondition> existingBoundaries = EmptyCollection<INominalBoundaryCondition>.Default;
            SpecialResultsBCCommand.Execute(
                this.Window, 
                this._solution, 
                existingBoundaries, 
                nomFaces.Cast<IEvaluation>().ToList<IEvaluation>(),
                BoundaryConditionType.PressureOutlet, 
                0.0);
        }

        /// <summary>
        /// Creates a single slip-symmetry condition covering all the given faces.
        /// </summary>
        internal void CreateSlipSymmetry(ICollection<INominalFace> nomFaces)
        {
            ICollection<INominalBoundaryCondition> existingBoundaries = EmptyCollection<INominalBoundaryCondition>.Default;
            SpecialResultsBCCommand.Execute(
                this.Window, 
                this._solution, 
                existingBoundaries,
                nomFaces.Cast<IEvaluation>().ToList<IEvaluation>(), 
                BoundaryConditionType.SlipSymmetry, 
                0.0);
        }

        internal void CreateSlipSymmetry(ICollection<INominalFace> ground, ICollection<INominalFace> walls)
        {
            ICollection<INominalBoundaryCondition> existingBoundaries = EmptyCollection<INominalBoundaryCondition>.Default;
            SpecialResultsBCCommand.Execute(this.Window, this._solution, existingBoundaries,
                walls.Cast<IEvaluation>().ToList<IEvaluation>(), BoundaryConditionType.SlipSymmetry, 0.0);
        }

        #endregion

        #region IKeyboardHandler

        /// <summary>
        /// All three keyboard methods return true without reading the event.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        #endregion IKeyboardHandler
    }
}
