using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Point3D = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This handles the mouse action for the balloon tool.
    /// The objective is to place 2 points, the first point is the balloon radius center,
    /// and the second is the radius edge, which determines that size of the balloon.
    /// </summary>
    class BalloonInteractionHandler : AbstractInteractionHandler, IMouseHandler, ICancelClickInteractionHandler, IClickInteractionHandler
    {
        private BalloonType type;
        private OblaLio.IBillOfMaterials selectedBom;
        IVectorDragger dragger;
        // Balloon positions
        Point3D StartPoint;
        Point3D EndPoint;
        // Points on mouse down and move
        int clicks;
        IDerivedPointGeometry derivedEndPointGeometry;
        // The current cursor ray
        ICursorRay cursorRay;
        // The current cursor postion
        Point3D cursorPt;

        // Leader is created on click
        ILeader leader;

        // Leader workflow.
        private ExternalHandlerData<NoteLeaderWorkflowManager> leaderHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderHandlerInitialize, true);

        public BalloonInteractionHandler(IInteractionWindow window, BalloonType type) : base(window)
        {
            this.type = type;
            GetSelectedBillOfMaterials();
        }

        /// <inheritdoc />
        public override void MouseDown(ILine cursorRay)
        {
            GetSelectedBillOfMaterials();

            // Any dragger left from the previous press is disposed first, so each press starts
            // without one.
            dragger.DisposeIfPossible();
            this.dragger = null;

            if (CurrentContext.Preselection is ITerminalLeaderPoint)
            {
                // A leader end point under the cursor hands the whole drag to the leader workflow.
                // The view's current cursor line serves as both the start ray and the current ray.
                UsePreselectionToInitializeExternalHandler(leaderHandlerData, Window.ActiveView.CursorLine, Window.ActiveView.CursorLine);
            }
            else if (CurrentContext.Preselection is INote && TryGetPointFromCursorUsingPreselectedNote(cursorRay, out StartPoint))
            {
                // StartPoint is only set when the ray meets the note's plane. A dragger therefore
                // always has a valid start point.
                dragger = new AnnotationDragger(Window,new INote[] { CurrentContext.Preselection as INote });
            }
        }

        /// <inheritdoc />
        public override bool MouseMoved(ILine cursorRay)
        {
            if (dragger == null)
            {
                // if handler is created, need to verify/remove if active if needed
                if (leaderHandlerData.Handler != null)
                {
                    leaderHandlerData.Handler.MouseMoved(cursorRay);
                    return true;
                }
            }
            else if (dragger is AnnotationDragger)
            {
                // Both points are projected onto the same note plane, so their difference is a
                // translation within that plane.
                if (!TryGetPointFromCursorUsingPreselectedNote(cursorRay, out EndPoint))
                {
                    return false;
                }

                var translation = EndPoint - StartPoint;

                Window.Session.ApplyCommand(dragger.Drag(translation));

                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override void EndDrag(ILine cursorRay)
        {
            if (dragger == null)
            {
                if (leaderHandlerData.Handler != null)
                {
                    // The leader handler receives the view cursor line here, not the ray passed to
                    // this method.
                    leaderHandlerData.Handler.EndDrag(Window.ActiveView.CursorLine);

                    // remove external handler except if preselection while dragging is supported.
                    leaderHandlerData.Remove();
                }
            }
            else
            {
                // Ending a note drag commits the applied drag command, then releases the dragger.
                Window.Session.CompleteCommand(false, false);
                dragger.DisposeIfPossible();
                dragger = null;
            }
        }

        /// <inheritdoc />
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <inheritdoc />
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            this.cursorRay = cursorRay;

            // The cursor point is refreshed before the leader handler runs and before the balloon
            // preview, and the preview reads it.
            UpdateCursorPoint(cursorRay.Ray);

            if (leaderHandlerData.Handler != null)
            {
                leaderHandlerData.Handler.OnMouseMove(eventArgs, cursorRay);
            }
            else if (clicks == 1)
            {
                // Edit annotation, using the mouse point as the balloon radius
                ApplyCommand(cursorRay.Ray);
            }
        }

        /// <inheritdoc />
        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public bool UpdateSelectionFirst => true;

        /// <inheritdoc />
        public void StartClick(ILine cursorRay)
        {
            // We don't have a valid bom so don't handle the click.
            if (selectedBom == null)
                return;

            if (clicks == 0)
            {
                Point3D? point = null;
                // Auto balloon
                if (CurrentContext.PreselectionHit?.Target is IDrawingView)
                {
                    AutoBalloonCommand.Execute(Window, AutoBalloon);
                    return;
                }

                if (CurrentContext.PreselectionHit != null && !CurrentContext.PreselectionHit.IsEmpty)
                    point = CurrentContext.PreselectionHit.ApproximatePoint;

                // On first click create the leader on the first point                
                derivedEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(CurrentContext.Preselection, point);

                // If no point geometry can be derived from the preselection, the click is not
                // counted. The tool then stays waiting for its first point.
                if (derivedEndPointGeometry == default(IDerivedPointGeometry))
                    return;

                clicks++;
            }
            else if (clicks == 1)
            {
                // Now we have the second point create the balloon and leader
                clicks++;
                CompleteCommand(cursorRay);

                derivedEndPointGeometry = null;
                leader = null;
            }

            // Reset
            if (clicks > 1)
                clicks = 0;
        }

        /// <inheritdoc />
        public void Click(ILine cursorRay)
        {
        }

        /// <inheritdoc />
        public bool DoubleClick(MouseEventArgs e)
        {
            return false;
        }

        /// <inheritdoc />
        public bool TripleClick(MouseEventArgs e)
        {
            return false;
        }

        /// <inheritdoc />
        public bool IsClicked => false;

        /// <summary>
        /// Cancel what has been done.
        /// </summary>
        public bool CancelInteraction()
        {
            var interactionCancelled = false;

            if (leaderHandlerData.Handler != null)
            {
                // The leader handler is always removed on escape, whether or not it consumed the
                // escape.
                interactionCancelled = interactionCancelled || leaderHandlerData.Handler.ProcessEscape();

                // On escape, also reset the handler which doesn't happen on the InteractionManager.
                leaderHandlerData.Remove();
            }

            // The scenes are redrawn so that any preview drawn by the removed handler disappears.
            Window.UpdateScenes();

            return interactionCancelled;
        }

        public bool CancelMode()
        {
            return false;
        }

        private bool TryGetPointFromCursorUsingPreselectedNote(ILine ray, out Point3D point)
        {
            point = Point3D.Origin;
            var note = CurrentContext.Preselection as INote;
            // The plane is built from the note origin and the note's model-space Z direction. The
            // point stays at the origin when the ray misses the plane or there is no note.
            return note != null && new Plane(note.Frame.Origin, note.TransformToModel.DirZ).TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Initialize function of balloon tool's leader handler.
        /// </summary>
        private static NoteLeaderWorkflowManager LeaderHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return NoteLeaderWorkflowManager.TryCreate(window, preselection as ITerminalLeaderPoint);
        }

        /// <summary>
        /// Uses preselection to initialize external interaction handler if it isn't done already.
        ///
        /// Returns true if external handler has been initialized (or if already initialized).
        /// Returns false if external handler is not initialized (or if preselection is null or invalid)
        ///     and no mouse moves are registered on the underlying mouse handler.
        ///
        /// This function ensures that mouse down and first mouse move events have been registered. This is required
        /// to use the external interaction handlers ahead of time. In this case, we are interested in using the handlers
        /// to handle preselection information before these events have actually happened in the original interaction flow.
        /// Therefore, these functions registers these events on the external handler manually.
        /// </summary>
        private bool UsePreselectionToInitializeExternalHandler<T>(ExternalHandlerData<T> handlerData, ILine ray, ILine firstRay)
            where T : AbstractMouseInteractionHandler
        {
            if (handlerData.Handler == null)
            {
                // Use preselection to create subhandler without considering it as selection.
                handlerData.DraggerPreselection = CurrentContext.Preselection;

                // The selection is cleared while validation is suspended. The preselection then
                // reaches the sub-handler only through DraggerPreselection, not as a selection.
                using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
                {
                    CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
                }

                // The first time, we need to invoke initialize to create the dragger with the preselection.
                handlerData.Initialize(Window, ray, firstRay);

                if (handlerData.Handler == null)
                    return false; // Initialize is not able to provide a valid handler.

                // By default, no mouse move event will have been triggered, so we need to do it manually, otherwise
                // the handler operation won't move with the mouse until the handler is actually used. Ideally, the
                // handler has enough information for the first mouse down event (from preselection).
                handlerData.Handler.MouseDown(firstRay);
                handlerData.Handler.MouseMoved(ray);

                // Indicates that now the external handler is controlling the handler interaction.
                handlerData.IsHandlerDragging = true;
                return true;
            }

            // An existing handler also returns false here, which does not match the summary above.
            return false;
        }
        
        /// <summary>
        /// Gets if current drag interaction should consider preselection or not.
        ///
        /// If this method returns a null value, it means that the default interaction should be used without
        /// affecting the interaction state set by the external drag handler.
        /// </summary>
        internal bool? PreselectionWhileDragging
        {
            get
            {
                if (leaderHandlerData.Handler != null)
                {
                    return leaderHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }

                // Determines if draggers or clicks (when no external handler are used).
                return dragger == null && clicks != 1;
            }
        }
        
        /// <summary>
        /// Update the cursor point using the ray.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            if (ray == null)
                ray = Window.ActiveView.CursorRay.Ray;

            // When no annotation plane exists, the XY plane is used instead. A hit on a real
            // preselection then overrides the point projected onto the plane.
            var plane = TryGetAnnotationPlane();
            plane.TryGetPointInPlane(ray, out cursorPt);
            if (CurrentContext.PreselectionHit == null)
                return;

            if (!CurrentContext.PreselectionHit.IsEmpty)
                cursorPt = CurrentContext.PreselectionHit.ApproximatePoint;
        }

        /// <summary>
        /// Get the plane that the balloon will lie on.
        /// </summary>
        Geometry.IPlane TryGetAnnotationPlane()
        {
            var annotationPlane = DynamicDatumTool.GetAnnotationPlane(Window);
            return annotationPlane ?? Geometry.Plane.PlaneXY;
        }

        /// <summary>
        /// Execute the command to resize the balloon. Return true if a command is executed
        /// </summary>
        /// <param name="ray">The cursor ray</param>
        private bool ApplyCommand(ILine ray)
        {
            if (derivedEndPointGeometry == null)
                return false;

            // The delegate reads clicks and cursorPt when the command runs, not when it is built.
            // After the first click it draws only a leader; after the second it creates the note
            // and the leader.
            var command = new ModifyAnnotationCommand(Window, Properties.Resources.CreateBalloon)
            {
                ModifyDelegate = cmd =>
                {
                    if (!AnnotationPlaneAndParentAvailable)
                        return;

                    var point = cursorPt;
                    var endPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(CurrentContext.Preselection, point);
                    if (endPointGeometry == default(IDerivedPointGeometry))
                        return;

                    if (clicks == 1)
                    {
                        // Create the leader
                        leader = LeaderHelper.AddLeader(TryGetAnnotationParent(), endPointGeometry, derivedEndPointGeometry, false);
                    }
                    else if (clicks == 2)
                    {
                        IFramedEvaluation evaluation;
                        Geometry.IPlane plane;
                        if (!DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out evaluation, out plane))
                            return;

                        var parentPlanar = evaluation as IPlanarEvaluation;
                        if (parentPlanar == null)
                            return;

                        ObjectFieldName bomField = ObjectFieldName.ItemNumber;

                        if (type == BalloonType.PartNumber)
                        {
                            bomField = ObjectFieldName.PartNumber;
                        }
                        var wrapper = new SelectedObjectWrapper(new IBillOfMaterials[] { this.selectedBom }, bomField);

                        var balloonTextRef = wrapper.GetTextReference();
                        if (balloonTextRef == null)
                            return;
                        IFieldTextReference quantityTextRef = null;
                        if (type == BalloonType.ItemNumberAndQuantity)
                        {
                            quantityTextRef = new SelectedObjectWrapper(new IBillOfMaterials[] { this.selectedBom }, ObjectFieldName.Quantity).GetTextReference();
                            if (quantityTextRef == null)
                                return;
                            // Clearing the Format shows the raw quantity value.
                            quantityTextRef.Format = null;
                        }
                        INote note;
                        // Create a note
                        CreateNoteCommand.Execute(parentPlanar, point, Window.RootContext.CurrentLayer, out note);

                        var noteText = note.NoteText;
                        // The new note's default text is removed so that only the field references
                        // remain.
                        noteText.SelectAll();
                        noteText.DeleteSelected();
                        noteText.UpdateLayout();
                        balloonTextRef.Format = null;
                        // The quantity goes on a new line after the item reference. Underlining
                        // from index 1 up to the position recorded before the line break
                        // underlines the first line only.
                        InsertTextReferenceCommand.Execute(note, 1, balloonTextRef);
                        if (type == BalloonType.ItemNumberAndQuantity)
                        {
                            noteText.SelectAll();
                            var position = noteText.EndSelection.Position;
                            noteText.InsertText(-1, "\n");
                            InsertTextReferenceCommand.Execute(note, -1, quantityTextRef);
                            var fontProperties = new OblaLio.Annotations.FontProperties();
                            fontProperties.Underline = true;
                            noteText.SetSelection(1, position);
                            noteText.ChangeSelectionFontProperties(fontProperties);
                            noteText.ClearSelection();
                        }

                        noteText.Paragraphs[0].Properties.TextAlign = TextAlignType.Left;
                        noteText.UpdateLayout();
                        // Update the sizes, which looks complicated
                        var matrix = Geometry.Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
                        // Half the width and half the height are expressed in plane axes, then
                        // shifted by that amount. For a note 10 wide and 4 high the shift is (-5,
                        // 2) in the plane, which centers the note on the clicked point if its
                        // frame origin is the top-left corner.
                        var translation = new Vector(-note.Width/2.0, note.Height/2.0, 0);
                        translation = matrix*translation;

                        note.Frame = new Geometry.Frame(note.Frame,
                            Geometry.Matrix.CreateTranslation(translation));
                        if (type == BalloonType.PartNumber)
                        {
                            note.FlagnoteType = FlagnoteType.PartShape;
                        }
                        else
                        {
                            note.FlagnoteType = FlagnoteType.Hexagon;
                        }
                        // Create the leader
                        leader = LeaderHelper.AddLeader(note, TextConnectPointTagHelper.CreateCenterConnectTag(), derivedEndPointGeometry);

                        noteText.UpdateLayout();
                        note.UpdateAnnotationLayout();
                    }

                    if (leader == default(ILeader))
                        return;

                    // The new leader is not part of the command
                    (cmd as ModifyAnnotationCommand).CreatedLeader = leader;
                    AppearanceHelper.SetLayer(leader, Window.RootContext.CurrentLayer);
                }
            };

            Window.Session.ApplyCommand(command);
            // Always pass on the validation
            command.SkipValidation = true;

            return true;
        }

        /// <summary>
        /// Completes the current command being edited... i.e. Notes edit state is exited / no longer editable.
        /// </summary>
        /// <param name="ray"></param>
        /// <returns></returns>
        private bool CompleteCommand(ILine ray)
        {
            if (ApplyCommand(ray))
            {
                Window.Session.CompleteCommand(false, false);
                return true;
            }
            else
                return false;
        }

        #region Heplers
        // Determines if the current datum has an annotation plane and parent
        private bool AnnotationPlaneAndParentAvailable
        {
            get
            {
                IFramedEvaluation evaluation;
                Geometry.IPlane plane;
                return DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out evaluation, out plane );
            }
        }

        // Get the annotaton parent
        private IEvaluation TryGetAnnotationParent()
        {
            return DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
        }

        // Determine if the selection list is a valid bom selection
        private void GetSelectedBillOfMaterials()
        {
            // Get the prselected object, but if the object is a view then use the selected object
            var evaluation = CurrentContext.Preselection;
            // A view as preselection, or no preselection at all, falls back to the first selected
            // object.
            if (evaluation == null || evaluation is IDrawingView)
            {
                if (CurrentContext.Selection.Count > 0)
                    evaluation = CurrentContext.Selection.GetFirstMember();
            }

            selectedBom = evaluation as IBillOfMaterials;

            if (selectedBom == null)
            {
                var table = evaluation as OblaLio.Annotations.ITable;

                if (table != null)
                    selectedBom = table.DataSource as OblaLio.IBillOfMaterials;
            }

            // still can't find a selection so see if there is a bill of materials on this sheet
            if (selectedBom == null)
            {
                selectedBom = BalloonTool.GetBillOfMaterialsFromThisSheet(Window);

                // There is no detailed bill of materials so try and retrieve the BOM from the root part.
                if (selectedBom == null)
                {
                    var rootMasterPart = Occurrence.GetMaster<OblaLio.IPart>(CurrentPartHelper.GetRootPart(Window));
                    if (rootMasterPart != null)
                    {
                        var boms = rootMasterPart.GetChildren<IBillOfMaterials>();
                        if (boms.Count > 0)
                            selectedBom = boms.GetFirstMember();
                    }
                }
            }

            // A deleted bill of materials counts as none.
            if (selectedBom != null && selectedBom.IsDeleted)
                selectedBom = null;
        }

        // Called from command handler
        void AutoBalloon(IInteractionWindow window)
        {
            BalloonTool.AutoBalloon(window, type, selectedBom);
        }
        #endregion


        internal OblaLio.IBillOfMaterials SelectedBom
        {
            get { return selectedBom; }
            set { selectedBom = value; }
        }

        public string Hint()
        {
            // The leader is only set while a balloon is in progress, either in preview after the
            // first click or during creation.
            if (leader != null) // Mouse down has occored, place the balloon
                return Properties.HintResources.BalloonLocateBalloon;

            // Mouse down has not happend, kick of the leader
            var evaluation = CurrentContext.Preselection;
            if (evaluation != null)
            {
                if (evaluation is Drawing.DrawingView)
                    return Properties.HintResources.BalloonPreSelectView;
                else if (evaluation is IDesignFace)
                    return Properties.HintResources.BalloonPreSelectFace;
                else if (evaluation is IDesignEdge)
                    return Properties.HintResources.BalloonPreSelectEdge;
                else if (evaluation is EdgePointOcc || evaluation is EdgePoint)
                    return Properties.HintResources.BalloonPreSelectVertex;
            }
            return Properties.HintResources.BalloonSelect;
        }
    }
}
