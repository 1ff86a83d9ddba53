/*
 * Base for tools that place something on a planar face in a section view, with two modes: free
 * placement, which bypasses the base point handling and uses snap settings built from NoSketch,
 * and grid placement, which builds two directed distance dimensions from an origin on the face.
 * Enabling the handler registers the mode commands and the move-base-point command and creates the
 * drag object; disabling unregisters them and removes the drag and preview objects.
 * GetSelectedFace finds the face under a point by casting a line through every visible body, and
 * TryGetAxisPoint falls back to a preselected axis or section curve point. SetupDimension picks
 * the dimension origin from an existing hole table, then a possible hole table origin, then an
 * edge point, caching frames per face in holeTablesOrigins.
 */
namespace OblaLio.UserInterface
{
    using Annotations;
    using Commands;
    using Core.Design;
    using Geometry;
    using Modeler;
    using Nominal;
    using Sketch;
    using System.Collections.Generic;
    using System.Linq;
    using UICommands;

    internal abstract class BaseFacePlacementToolHandler : PointHandler, IToolGuide
    {
        public enum ToolMode
        {
            FreePlacement,
            GridPlacement
        }

        /// <summary>
        /// Starts in grid placement; UpdateToolMode and the tool guide commands change it later.
        /// </summary>
        private ToolMode mode = ToolMode.GridPlacement;
        private readonly List<AbstractCurvePreviewUIObject> previewObjects = new List<AbstractCurvePreviewUIObject>();
        /// <summary>
        /// Built once in the constructor and returned by OverrideSnapSettings whenever the mode is
        /// free placement.
        /// </summary>
        private readonly SnapSettings disabledSnapSettings;
        /// <summary>
        /// Set by CreateDragObject when the handler is enabled and removed from its parent when it
        /// is disabled; may be null.
        /// </summary>
        private AbstractCurvePreviewUIObject dragObject;

        protected abstract string FreePlacementUICommandName { get; }

        protected abstract string GridPlacementUICommandName { get; }

        public abstract bool IsValid(IEvaluation selection, bool initializing);

        public abstract void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable);

        /// <summary>
        /// Caches the dimension frame found for each face so hole tables are searched only once per
        /// face; both hole table lookups read and fill it.
        /// </summary>
        private readonly Dictionary<INominalFace, IFrame> holeTablesOrigins = new Dictionary<INominalFace, IFrame>();

        protected BaseFacePlacementToolHandler(IInteractionWindow window)
            : base(window)
        {
            disabledSnapSettings = new SnapSettings(SnapSettings.NoSketch);
        }

        /// <summary>
        /// Subclasses return the object that follows the cursor; the null default means enabling
        /// creates no drag object.
        /// </summary>
        protected virtual AbstractCurvePreviewUIObject CreateDragObject()
        {
            return null;
        }

        public virtual string Hint
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// In grid mode with creation dimensions showing, Escape removes them and is consumed by
        /// returning true; in any other case it returns false so the caller handles Escape.
        /// </summary>
        public virtual bool ProcessEscape()
        {
            if (Mode == ToolMode.GridPlacement && CreationDimensions.Count > 0)
            {
                RemoveSketchDimensions();
                return true;
            }
            return false;
        }

        public ToolMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        protected AbstractCurvePreviewUIObject DragObject
        {
            get { return dragObject; }
        }

        protected ICollection<AbstractCurvePreviewUIObject> PreviewObjects
        {
            get { return previewObjects; }
        }

        protected SnapSettings DisabledSnapSettings
        {
            get { return disabledSnapSettings; }
        }

        /// <summary>
        /// Succeeds only when the target is a nominal face with a refined point and a planar
        /// surface; otherwise it returns null, with nomFace still holding the cast result, which
        /// may be null.
        /// </summary>
        protected static IFrame GetPreselectionFrame(SelectionPoint selectionPoint, out INominalFace nomFace)
        {
            nomFace = selectionPoint.Target as INominalFace;
            if (nomFace == null || !selectionPoint.RefinedPoint.HasValue) return null;
            IPlane plane = nomFace.ModelerFace.GetSurface<IPlane>();
            if (plane == null) return null;
            // A reversed face flips the plane so the frame axes follow the face's orientation
            // rather than the raw surface's.
            if (nomFace.ModelerFace.IsReversed)
                plane = plane.Reverse();
            return new Frame(selectionPoint.RefinedPoint.Value, plane.DirX, plane.DirY);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the current value again returns early, so handlers are never registered
                // or unregistered twice.
                if (value == IsEnabled) { return; }
                base.IsEnabled = value;
                // The mode commands are registered before the drag object is created and
                // unregistered before the previews are removed.
                SetCommandHandlers(value);
                if (value == true)
                {
                    dragObject = CreateDragObject();
                }
                else
                {
                    // The drag object is removed from its parent, while the dragObject field
                    // itself keeps its old value until the next enable.
                    if (dragObject != null)
                        dragObject.Parent.Remove(dragObject);
                    ClearPreviewUIObjects();
                }
                // This runs for both values, so the move-base-point command is active exactly
                // while the handler is enabled.
                UICommandHelper.SetCommandHandlers("UIDimensionMoveBasePoint", UIDimensionMoveBasePoint_Execute, UIDimensionMoveBasePoint_Update, value);
            }
        }

        private void UIDimensionMoveBasePoint_Update(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }

        private void UIDimensionMoveBasePoint_Execute(object sender, UICommandEventArgs e)
        {
            // When nothing has focus but creation dimensions exist, focus is advanced first so
            // there is a focused object when the shared helper runs.
            if (Window.RootUIObject.FocusedObject == null && CreationDimensions.Count > 0)
            {
                Window.RootUIObject.AdvanceFocus();
            }
            SketchDimensionHelper.UIDimensionMoveBasePoint_Execute(sender, e);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            if (cursorRay == null) return false;
            // In free placement the base point handling is skipped entirely and the move is
            // reported as not handled.
            if (this.mode == ToolMode.FreePlacement) return false;
            return base.MouseMoved(cursorRay);
        }
        protected override SnapSettings OverrideSnapSettings
        {
            get
            {
                // Only free placement returns a replacement; grid placement and any other value
                // return null, so no override is supplied.
                switch (mode)
                {
                    case ToolMode.FreePlacement:
                        return disabledSnapSettings;
                    case ToolMode.GridPlacement:
                        return null;
                    default:
                        return null;
                }
            }
        }

        public virtual void UpdateToolMode()
        {
            // Cone and Plane select grid placement and Cylinder selects free placement; any other
            // section mode leaves the current mode unchanged.
            switch (Window.SectionMode)
            {
                case SectionMode.Cone:
                    this.mode = ToolMode.GridPlacement;
                    break;
                case SectionMode.Cylinder:
                    this.mode = ToolMode.FreePlacement;
                    break;
                case SectionMode.Plane:
                    this.mode = ToolMode.GridPlacement;
                    break;
            }
        }

        /// <summary>
        /// Accepts a scene directly or unwraps a TransformedGraphics to its original scene; any
        /// other graphics, or a wrapped non-scene, gives null.
        /// </summary>
        protected static GraphicsScene GetScene(OblaLio.IGraphics graphics)
        {
            GraphicsScene result = graphics as GraphicsScene;
            if (result != null)
                return result;
            TransformedGraphics transformedGraphics = graphics as TransformedGraphics;
            if (transformedGraphics == null) return null;
            result = transformedGraphics.OriginalScene as GraphicsScene;
            return result;
        }

        /// <summary>
        /// Exact match only: the point must lie on a planar face coincident with the plane, and
        /// off-face results are discarded.
        /// </summary>
        protected static SelectionPoint GetSelectedFace(IInteractionWindow window, Point3D point, IPlane plane)
        {
            bool isOffFace;
            return GetSelectedFace(window, point, plane, false, out isOffFace);
        }

        /// <summary>
        /// Casts a line from the point against the plane normal through every visible body. It
        /// returns the first face that contains the point, then a face reached through a hit edge,
        /// then a preselected axis point, and finally, when getNearest is set, the closest face
        /// seen with isOffFace true. Otherwise it returns SelectionPoint.Empty.
        /// </summary>
        protected static SelectionPoint GetSelectedFace(IInteractionWindow window, Point3D point, IPlane plane, bool getNearest, out bool isOffFace)
        {
            INominalFace currentBestFace = null;
            double currentBestFaceDistance = 0;
            Point3D? currentBestPoint = null;
            isOffFace = false;
            if (plane == null) return SelectionPoint.Empty;
            ILine line = new Line(point, -plane.DirZ);
            IDesignContext context = window.GetActiveContext<IDesignContext>();
            if (context == null) return SelectionPoint.Empty;
            foreach (INominalBody body in context.CurrentPart.WalkAllBodies)
            {
                if (!AppearanceHelper.IsVisible(body, context.VisualOverrides)) continue;
                IEvaluation nativeEval;
                // Bodies that give no native context or whose native evaluation is not a nominal
                // body are skipped.
                if (NativeContextHelper.GetNativeContextAndNativeEval<IEvaluation>(window, body, out nativeEval) == null) continue;
                INominalBody nativeBody = nativeEval as INominalBody;
                if (nativeBody == null) continue;
                // The point, line and plane are moved into the master body's space because the
                // face geometry is tested there; the returned SelectionPoint still carries the
                // original point.
                Matrix inverseTransform = TransformOcc.GetTransformFromMaster(nativeBody).Inverse;
                INominalBody master = Occurrence.GetMaster<INominalBody>(nativeBody);
                Point3D projectedPoint = inverseTransform * point;
                ILine projectedLine = line.CreateTransformedCopy(inverseTransform);
                IPlane projectedPlane = plane.CreateTransformedCopy(inverseTransform);
                ISolidBody solidBody = master.Form.Body;
                List<ISelectedGeometry> selection = new List<ISelectedGeometry>();
                // Both directions are tried so faces on either side of the point are hit; every
                // hit is also kept for the edge pass below.
                foreach (ILine testLine in Collections.Walk.Over(projectedLine, projectedLine.Reverse))
                {
                    IList<ISelectedGeometry> bodySelection = solidBody.SelectGeometry(testLine, solidBody.Faces, Accuracy.LengthAccuracy);
                    selection.AddRange(bodySelection);
                    foreach (ISelectedGeometry sel in bodySelection)
                    {
                        IFace face = sel.Target as IFace;
                        if (face != null)
                        {
                            // In exact mode a hit counts only if it lands exactly on the projected
                            // point and its face is a plane coincident with the section plane.
                            if (!getNearest)
                            {
                                if (sel.Point != projectedPoint)
                                {
                                    continue;
                                }
                                IPlane surface = face.GetSurface<IPlane>();
                                if (surface == null || !surface.CompareTo(projectedPlane).CoincidentForms())
                                {
                                    continue;
                                }
                            }
                            if (!face.ContainsPoint(projectedPoint))
                            {
                                if (getNearest)
                                {
                                    // Squared distances are enough to pick the closest hit; for
                                    // example hits 2 and 3 units away compare as 4 and 9.
                                    double faceDistance = (sel.Point - projectedPoint).MagnitudeSquared;
                                    if (currentBestFace == null || faceDistance < currentBestFaceDistance)
                                    {
                                        currentBestFace = NominalHelper.GetNominalFace(nativeBody, face);
                                        currentBestFaceDistance = faceDistance;
                                        currentBestPoint = sel.Point;
                                    }
                                }
                            }
                            else
                            {
                                // In nearest mode a face that contains the point but is not a
                                // coincident plane is recorded with distance 0, which no later hit
                                // can beat with the strict comparison, and the search goes on
                                // looking for a coincident plane.
                                if (getNearest)
                                {
                                    IPlane surface = face.GetSurface<IPlane>();
                                    if (surface == null || !surface.CompareTo(projectedPlane).CoincidentForms())
                                    {
                                        currentBestFace = NominalHelper.GetNominalFace(nativeBody, face);
                                        currentBestFaceDistance = 0;
                                        currentBestPoint = sel.Point;
                                        continue;
                                    }
                                }
                                return new SelectionPoint(NominalHelper.GetNominalFace(nativeBody, face), point);
                            }
                        }
                    }
                }
                // A hit on an edge can stand for a face boundary, so each face on the edge is
                // tested for being a coincident plane that contains the point.
                foreach (ISelectedGeometry sel in selection)
                {
                    IEdge edge = sel.Target as IEdge;
                    if (edge != null)
                    {
                        foreach (IFace face in edge.Faces)
                        {
                            IPlane surface = face.GetSurface<IPlane>();
                            if (surface != null && surface.CompareTo(projectedPlane).CoincidentForms() && face.ContainsPoint(projectedPoint))
                                return new SelectionPoint(NominalHelper.GetNominalFace(nativeBody, face), point);
                        }
                    }
                }
            }
            // Reached only when no body gave a containing face, so a preselected axis or section
            // point is used next.
            if (TryGetAxisPoint(context.Preselection, plane, out INominalFace nomFace, out Point3D point2d))
            {
                return new SelectionPoint(nomFace, point2d);
            }
            if (getNearest && currentBestFace != null && currentBestPoint != null)
            {
                isOffFace = true;
                // The best point is still in master space and is mapped back with the best face's
                // master transform before it is returned.
                Matrix inverseTransform = TransformOcc.GetTransformFromMaster(currentBestFace);
                return new SelectionPoint(currentBestFace, inverseTransform * currentBestPoint.Value);
            }
            return SelectionPoint.Empty;
        }

        /// <summary>
        /// A section curve point gives its own point and the curve's face, and fails when the curve
        /// has no face. A datum line gives its intersection with the section plane and fails when
        /// none is returned. Only a datum axis supplies a face, its first one; other datum lines
        /// give a null face. Any other preselection fails.
        /// </summary>
        private static bool TryGetPointAndFaceFromAxis(IEvaluation preselection, IPlane sectionPlane, out INominalFace nomFace, out Point3D point)
        {
            if (preselection is ICurvePoint sketchPoint)
            {
                if (!(sketchPoint.Parent is ISectionCurve curveFragment))
                {
                    return TryGetHelper.Failed(out point, out nomFace);
                }
                if (curveFragment.Face == null)
                {
                    return TryGetHelper.Failed(out point, out nomFace);
                }
                point = sketchPoint.Point;
                nomFace = curveFragment.Face;
                return true;
            }
            if (preselection is IDatumLine axis)
            {
                var axisCurve = Geometry.Plane.IntersectPlaneAndLine(sectionPlane, axis.Line);
                if (axisCurve == null)
                {
                    return TryGetHelper.Failed(out point, out nomFace);
                }
                point = axisCurve.Point;
                if (preselection is IDatumAxis datumAxis)
                {
                    nomFace = datumAxis.AllFaces.FirstOrDefault();
                }
                else
                {
                    nomFace = null;
                }
                return true;
            }
            return TryGetHelper.Failed(out point, out nomFace);
        }

        /// <summary>
        /// A null helper face is accepted as is, giving the point with no face. A helper face must
        /// be a cone or cylinder that is not part of a nominal hole and must have an adjacent plane
        /// coincident with the section plane; that neighbour becomes nomFace. Otherwise the method
        /// returns false.
        /// </summary>
        protected static bool TryGetAxisPoint(IEvaluation preselection, IPlane sectionPlane, out INominalFace nomFace, out Point3D point)
        {
            nomFace = null;
            point = Point3D.Origin;
            
            if (!TryGetPointAndFaceFromAxis(preselection, sectionPlane, out INominalFace helperAxis, out point))
                return false;


            if (helperAxis == null) return true;


            SurfaceType surfaceType = helperAxis.ModelerFace.SurfaceType;

            if (surfaceType != SurfaceType.Cone && surfaceType != SurfaceType.Cylinder)
                return false;
            if (NominalHole.GetNominalHole(helperAxis) != null)
                return false;

            foreach (var neighborFace in helperAxis.AdjacentFaces)
            {

                IPlane plane = neighborFace.ModelerFace.GetSurface<IPlane>();

                if (plane != null && plane.CompareTo(sectionPlane).CoincidentForms())
                {
                    nomFace = neighborFace;
                    break;
                }
            }
            if (nomFace == null)
                return false;

            return true;
        }

        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Grid placement is added before free placement, and both go into one button group.
            ICollection<UICommand> buttonsnapCommands = Collections.CollectionHelper.Create(UICommandManager.Instance.GetUICommand(GridPlacementUICommandName), UICommandManager.Instance.GetUICommand(FreePlacementUICommandName)); ;
            dialog.AddButtonGroup(buttonsnapCommands);
        }

        /// <summary>
        /// Always false; the handler never reports itself locked.
        /// </summary>
        public bool Locked
        {
            get { return false; }
        }

        public event System.EventHandler Reset;
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Registers or unregisters both mode commands together, following the add flag; overrides
        /// should call this base to keep the mode buttons working.
        /// </summary>
        protected virtual void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(FreePlacementUICommandName, ToolGuideFreePlacement_Execute, ToolGuideFreePlacement_Update, add);
            UICommandHelper.SetCommandHandlers(GridPlacementUICommandName, ToolGuideGridPlacement_Execute, ToolGuideGridPlacement_Update, add);
        }

        /// <summary>
        /// Ignored while the tool is inactive; otherwise it switches to free placement and shows
        /// the cylinder section, the same pairing UpdateToolMode uses.
        /// </summary>
        private void ToolGuideFreePlacement_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = ToolMode.FreePlacement;
            ShowSectionCommand.Execute(Window, SectionMode.Cylinder, null);
        }

        /// <summary>
        /// While inactive the checked state is left untouched, so the button keeps its last state.
        /// </summary>
        private void ToolGuideFreePlacement_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked =
                (mode == ToolMode.FreePlacement);
        }

        /// <summary>
        /// Ignored while the tool is inactive; otherwise it switches to grid placement and shows
        /// the plane section.
        /// </summary>
        private void ToolGuideGridPlacement_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = ToolMode.GridPlacement;
            ShowSectionCommand.Execute(Window, SectionMode.Plane, null);
        }

        private void ToolGuideGridPlacement_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked =
               (mode == ToolMode.GridPlacement);
        }

        /// <summary>
        /// Each preview is detached from its parent before the list is emptied, so none stays in
        /// the scene.
        /// </summary>
        protected void ClearPreviewUIObjects()
        {
            foreach (AbstractCurvePreviewUIObject preview in previewObjects)
                preview.Parent.Remove(preview);
            previewObjects.Clear();
        }

        /// <summary>
        /// Checks the cache first. On a drawing sheet it searches the sheet's own hole tables;
        /// otherwise it searches the hole tables under the datums of the current context object.
        /// The first table listing the face gives its part-space frame, mapped by the face's master
        /// transform and cached.
        /// </summary>
        private bool TryGetOriginFromExistingHoleTable(INominalFace nomFace, out IFrame frame)
        {
            if (holeTablesOrigins.ContainsKey(nomFace))
            {
                frame = holeTablesOrigins[nomFace];
                return true;
            }

            ICollection<IEvaluation> infos;
            if (Window.Object is OblaLio.Drawing.IDrawingSheet)
                infos = new IEvaluation[] { Window.Object };
            else
                infos = CurrentContext.Object.GetChildren<IDatum>().ToArray();

            foreach (IEvaluation posibleParent in infos)
            {
                foreach (IHoleTable table in posibleParent.GetChildren<IHoleTable>())
                {
                    if (table.Faces.Contains(nomFace))
                    {
                        frame = table.FrameInPartSpace.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(nomFace));
                        holeTablesOrigins[nomFace] = frame;
                        return true;
                    }
                }
            }

            return TryGetHelper.Failed(out frame);
        }

        /// <summary>
        /// The face is converted to window space before the cache lookup, so its entries use window
        /// faces. Two edge faces give axes opposite their normals. A GD&amp;T pattern gives the
        /// section plane axes at the context-mapped origin. Datum features give axes opposite the
        /// second and third datum reference planes. Any other result fails and caches nothing.
        /// </summary>
        private bool TryGetPossibleHoleTableOrigin(INominalFace nomFace, out IFrame frame)
        {
            nomFace = CurrentContext.ConvertToWindow(nomFace);
            if (holeTablesOrigins.ContainsKey(nomFace))
            {
                frame = holeTablesOrigins[nomFace];
                return true;
            }

            if (HoleTableHelper.TryGetHoleTableCoordinateOrigin(nomFace, SectionPlane, out Point3D origin,
                out INominalFace edge1, out INominalFace edge2,
                out IPattern gdtPattern, out List<IDatumFeature> datumFeatures))
            {
                if (edge1 != null && edge2 != null)
                {
                    frame = new Frame(origin, -edge1.ModelerFace.Normal(), -edge2.ModelerFace.Normal());
                    frame = frame.CreateTransformedCopy(CurrentContext.TransformToContext);
                }
                else if (gdtPattern != null)
                {
                    frame = new Frame(CurrentContext.TransformToContext * origin, SectionPlane.DirX, SectionPlane.DirY);
                }
                else if (datumFeatures != null)
                {
                    if (!nomFace.GetGeometry<IPlane>().TryGetDatumReferenceFrame(datumFeatures, out List<IPlane> datums))
                    {
                        return TryGetHelper.Failed(out frame);
                    }
                    // Indexes 1 and 2 are read, so the datum reference frame must yield at least
                    // three planes.
                    frame = new Frame(origin, -datums[1].Direction, -datums[2].Direction);
                    frame = frame.CreateTransformedCopy(CurrentContext.TransformToContext);
                }
                else
                {
                    return TryGetHelper.Failed(out frame);
                }
                holeTablesOrigins[nomFace] = frame;
                return true;
            }
            return TryGetHelper.Failed(out frame);
        }

        /// <summary>
        /// Uses the start point of the first non-periodic edge, since a closed periodic edge such
        /// as a full circle has no distinct start. If every edge is periodic it uses the section
        /// plane origin. The axes always come from the section plane.
        /// </summary>
        private IFrame GetArbitraryOrigin(INominalFace nomFace)
        {
            Point3D? arbitraryOrigin = null;
            foreach (INominalEdge edge in nomFace.Edges)
            {
                if (edge != null && !TrimmedCurve.IsPeriodic(edge.ModelerEdge))
                {
                    arbitraryOrigin = edge.ModelerEdge.StartPoint;
                    break;
                }
            }
            if (!arbitraryOrigin.HasValue)
            {
                arbitraryOrigin = SectionPlane.Origin;
            }
            IFrame frame = new Frame(arbitraryOrigin.Value, SectionPlane.DirX, SectionPlane.DirY);
            return frame;
        }

        /// <summary>
        /// Zero dimensions gives false and one gives true. With two or more it is true when no
        /// origin has been recorded or when the first dimension's base point differs from it, for
        /// example base point (5,0,0) against a recorded (0,0,0).
        /// </summary>
        protected bool LastOriginChanged
        {
            get
            {
                if (CreationDimensions.Count == 0) return false;
                if (CreationDimensions.Count == 1) return true;
                if (!lastOrigin.HasValue) return true;
                return CreationDimensions.First().BasePoint != lastOrigin.Value;
            }
        }

        private Point3D? lastOrigin;
        /// <summary>
        /// Rebuilds the two grid dimensions for the face unless the existing ones report a changed
        /// origin, so a base point that no longer matches the recorded origin is kept as it is.
        /// </summary>
        protected void SetupDimension(INominalFace nomFace)
        {
            if (LastOriginChanged && CreationDimensions.Count > 0) return;
            if (!TryGetOriginFromExistingHoleTable(nomFace, out IFrame frame) &&
                !TryGetPossibleHoleTableOrigin(nomFace, out frame))
                frame = GetArbitraryOrigin(nomFace);

            // The chosen origin is projected onto the section plane so both dimensions start in
            // the plane being placed on, while the frame axes are kept.
            var sectionProject = SectionPlane.ProjectPoint(frame.Origin).Point;
            frame = new Frame(sectionProject, frame.DirX, frame.DirY);
            // Exactly two dimensions are created, along the frame's X and then its Y axis, each
            // starting and targeting the origin.
            CreationDimensions.Clear();
            CreationDimensions.Add(new SketchDimension(this, base.Window.RootUIObject)
            {
                Geometry = new DirectedDistanceUIDimensionGeometry(frame.Origin, frame.DirX, false, false, false),
                NoOffset = true,
                TargetPoint = frame.Origin,
            });
            CreationDimensions.Add(new SketchDimension(this, base.Window.RootUIObject)
            {
                Geometry = new DirectedDistanceUIDimensionGeometry(frame.Origin, frame.DirY, false, false, false),
                NoOffset = true,
                TargetPoint = frame.Origin,
            });
            // The origin is recorded so LastOriginChanged can later tell whether the first
            // dimension's base point has moved away from it.
            lastOrigin = frame.Origin;
        }

        /// <summary>
        /// The tool hands its mouse moves on here; the placement handlers follow the mouse in their
        /// overrides. Nothing by default.
        /// </summary>
        public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }
    }
}
