/*
 * Handles mouse input for welding symbols in three modes that share the clicks counter, the
 * dragger and leaderHandlerData. Creation takes two clicks: the first picks model geometry as the
 * leader's end, each later mouse move reapplies a create command as a live preview, and the second
 * click builds the symbol, attaches the leader and completes the command. Pressing on an existing
 * symbol or one of its handles makes an AnnotationDragger that moves the symbol in its own plane.
 * Pressing on a terminal or jog leader point hands the gesture to a NoteLeaderWorkflowManager.
 * MouseDown picks the mode, and MouseMoved and EndDrag then act on whichever one it set up.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Annotations;
	using OblaLio.Commands;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using Sketch;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	internal class WeldingSymbolInteractionHandler : AbstractInteractionHandler, IMouseHandler, ICancelClickInteractionHandler, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
	{
		/// <summary>
		/// Points at terminalLeaderHandlerData or jogHandlerData once MouseDown has started one of
		/// them, and is null otherwise; the mouse methods check it before the dragger.
		/// </summary>
		private ExternalHandlerData<NoteLeaderWorkflowManager> leaderHandlerData;
		private ExternalHandlerData<NoteLeaderWorkflowManager> terminalLeaderHandlerData;
		private ExternalHandlerData<NoteLeaderWorkflowManager> jogHandlerData;
		/// <summary>
		/// Set only while an existing welding symbol is being dragged; it is disposed and cleared
		/// on the next press, at EndDrag, or when a first click lands on a symbol.
		/// </summary>
		private IVectorDragger dragger;
		/// <summary>
		/// StartPoint and EndPoint both lie in the dragged symbol's plane, and their difference is
		/// the translation given to the dragger.
		/// </summary>
		private Point3D StartPoint;
		private Point3D EndPoint;
		/// <summary>
		/// 0 waits for the first pick, 1 means the leader end is picked and a preview is live, and
		/// 2 lasts only while CompleteCommand runs before StartClick resets it to 0.
		/// </summary>
		int clicks = 0;
		/// <summary>
		/// The geometry picked by the first click, used as the leader's arrow end; while it is
		/// null, ApplyCommand does nothing.
		/// </summary>
		private IDerivedPointGeometry derivedEndPointGeometry;
		private ICursorRay cursorRay;
		private Point3D cursorPt;
		private ILeader leader;
		private bool skipNextStartClick;

		public WeldingSymbolInteractionHandler(IInteractionWindow window) : base(window)
		{
			// Each data object starts its own manager from the preselection: terminal leader
			// points through LeaderHandlerInitialize and jog points through JogHandlerInitialize.
			this.terminalLeaderHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderHandlerInitialize, true);
			this.jogHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(JogHandlerInitialize, true);
		}

		/// <summary> On Mouse Down </summary>
		/// <param name="cursorRay">The cursor ray.</param>
		public override void MouseDown(ILine cursorRay)
		{
		    // The loop runs once, and each break serves as an early exit.
		    while (true)
		    {
		        // The previous gesture's dragger and leader handler are dropped first, so a stale
		        // drag can't carry into this press.
		        Disposable.DisposeIfPossible(this.dragger);
		        this.dragger = null;

		        this.leaderHandlerData = null;

		        // Leader points are tested before symbols. The current cursor line is passed as
		        // both the first and the current ray, so the leader handler starts with zero
		        // movement.
		        if (this.CurrentContext.Preselection is ITerminalLeaderPoint)
		        {
		            if (this.UsePreselectionToInitializeExternalHandler(this.terminalLeaderHandlerData, ((IHostWindow)this.Window).ActiveView.CursorLine, ((IHostWindow)this.Window).ActiveView.CursorLine))
		                this.leaderHandlerData = this.terminalLeaderHandlerData;
		        }
		        else if (this.CurrentContext.Preselection is IAbstractJogLeaderPoint)
		        {
		            if (this.UsePreselectionToInitializeExternalHandler(this.jogHandlerData, ((IHostWindow)this.Window).ActiveView.CursorLine, ((IHostWindow)this.Window).ActiveView.CursorLine))
		                this.leaderHandlerData = this.jogHandlerData;
		        }
		        else if (this.CurrentContext.Preselection is IWeldingSymbol && this.TryGetPointFromCursorUsingPreselectedWeldingSymbol(cursorRay, out this.StartPoint))
		        {

		            this.dragger = new AnnotationDragger(this.Window, new IWeldingSymbol[1]
		            {
		                this.CurrentContext.Preselection as IWeldingSymbol
		            });
		        }
		        else if (this.CurrentContext.Preselection is IWeldingSymbolElementHandle && this.TryGetPointFromCursorUsingPreselectedWeldingSymbol(cursorRay, out this.StartPoint))
		        {
		            // The handle's parent symbol is dragged, so grabbing any element handle moves
		            // the whole symbol.
		            this.dragger = new AnnotationDragger(this.Window, new IWeldingSymbol[1]
		            {
		                this.CurrentContext.Preselection.Parent as IWeldingSymbol
		            });
		        }

		        break;
		    }
		}

		/// <summary> On Mouse Move </summary>
		/// <param name="cursorRay">The cursor ray.</param>
		public override bool MouseMoved(ILine cursorRay)
		{
		    while (true)
		    {
		        // With no symbol drag active, moves go to the leader handler if MouseDown started
		        // one.
		        if (this.dragger == null)
		        {
		            if (this.leaderHandlerData != null && this.leaderHandlerData.Handler != null)
		            {
		                this.leaderHandlerData.Handler.MouseMoved(cursorRay);
		                return true;
		            }
		            break;
		        }
		        if (this.dragger is AnnotationDragger)
		        {
		            // If the ray can't meet the symbol's plane (for example when it runs parallel
		            // to it), the move is ignored.
		            if (!this.TryGetPointFromCursorUsingPreselectedWeldingSymbol(cursorRay, out this.EndPoint))
		                return false;

		            // StartPoint stays fixed while moving, so the vector is measured from the
		            // press point: a press at (1,0,0) and a cursor at (4,2,0) give (3,2,0) no
		            // matter what moves came before.
		            Vector translationDirection = this.EndPoint - this.StartPoint;
		            ((IHostWindow)this.Window).Session.ApplyCommand(this.dragger.Drag(translationDirection));
		            return true;
		        }
		        break;
		    }

		    return false;
		}

		/// <summary> End Drag </summary>
		/// <param name="cursorRay">The cursor ray.</param>
		public override void EndDrag(ILine cursorRay)
		{
		    while (true)
		    {
		        if (this.dragger == null)
		        {
		            if (this.leaderHandlerData != null && this.leaderHandlerData.Handler != null)
		            {
		                // The leader handler gets the view's current cursor line, not the
		                // argument. Remove then detaches it, so the next press starts a fresh one.
		                this.leaderHandlerData.Handler.EndDrag(((IHostWindow)this.Window).ActiveView.CursorLine);
		                this.leaderHandlerData.Remove();
		                break;
		            }
		            break;
		        }

		        ((IHostWindow)this.Window).Session.CompleteCommand(false);
		        // By this point the session command built up by MouseMoved has been completed, and
		        // only then is the dragger released.
		        Disposable.DisposeIfPossible(this.dragger);
		        this.dragger = null;
		        break;
		    }
		}

		public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		    // The cached ray and cursorPt are what the ApplyCommand delegate reads when it places
		    // the leader or symbol.
		    this.cursorRay = cursorRay;
		    this.UpdateCursorPoint(cursorRay.Ray);

		    if (this.leaderHandlerData != null && this.leaderHandlerData.Handler != null)
		    {
		        this.leaderHandlerData.Handler.OnMouseMove(eventArgs, cursorRay);
		        return;
		    }

		    // Between the two clicks, every move reapplies the create command, so the preview
		    // leader follows the cursor.
		    if (this.clicks == 1)
		        this.ApplyCommand(cursorRay.Ray);
		}

		public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public bool UpdateSelectionFirst => true;

		public void StartClick(ILine cursorRay)
		{
		    while (true)
		    {
		        // Reading the property also clears the flag, so exactly one click is swallowed.
		        if (this.SkipNextStartClick)
		            break;

		        if (this.clicks == 0)
		        {
		            Point3D? localPoint = new Point3D?();
		            // A click on an existing symbol, element handle, or external or parent
		            // terminal leader point doesn't start creation: any dragger is dropped and
		            // selection goes to the root context. localPoint stays null in that case.
		            if (this.CurrentContext.PreselectionHit != null && !this.CurrentContext.PreselectionHit.IsEmpty)
		            {
		                IEvaluation preselection = this.CurrentContext.Preselection;
		                if (preselection is IWeldingSymbol || preselection is IWeldingSymbolElementHandle || (preselection is IExternalTerminalLeaderPoint || preselection is IParentTerminalLeaderPoint))
		                {
		                    Disposable.DisposeIfPossible(this.dragger);
		                    this.dragger = null;
		                    ((IHostWindow)this.Window).HandleSelection(((IHasRootContext)this.Window).RootContext);
		                }
		                else
		                    localPoint = new Point3D?(this.CurrentContext.PreselectionHit.ApproximatePoint);
		            }
		            // The hit point is tried first, and the cursor's plane point is the fallback.
		            this.derivedEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(this.CurrentContext.Preselection, localPoint);
		            if (this.derivedEndPointGeometry == null)
		            {
		                Point3D? point = new Point3D?(this.cursorPt);
		                this.derivedEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(this.CurrentContext.Preselection, point);
		            }
		            if (this.derivedEndPointGeometry != null)
		            {
		                // The selection is cleared with validation suspended. clicks advances only
		                // when a geometry was found; otherwise the handler stays at 0.
		                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
		                    this.CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
		                ++this.clicks;
		                Application.RaiseIdle(ForcedIdleEventArgs.Empty);
		            }
		        }
		        else if (this.clicks == 1)
		        {
		            // clicks becomes 2 before CompleteCommand so that the delegate takes its
		            // symbol-creation branch. The per-symbol state is then cleared, and the check
		            // below resets clicks to 0.
		            ++this.clicks;
		            this.CompleteCommand(cursorRay);
		            this.derivedEndPointGeometry = null;
		            this.leader = null;
		        }
		        if (this.clicks > 1)
		            this.clicks = 0;
		        break;
		    }
		}

		public void Click(ILine cursorRay)
		{
		}

		public bool DoubleClick(MouseEventArgs e)
		{
			return false;
		}

		public bool TripleClick(MouseEventArgs e)
		{
			return false;
		}

		public bool IsClicked => false;

		public bool CancelInteraction()
		{
		    // Escape goes to an active leader handler, and its result says whether the event
		    // should be recorded. The scenes are refreshed in every case.
		    bool recordEvent = false;
		    if (this.leaderHandlerData != null && this.leaderHandlerData.Handler != null)
		    {
		        recordEvent |= this.leaderHandlerData.Handler.ProcessEscape();
		        this.leaderHandlerData.Remove();
		    }
		    ((IHostWindow)this.Window).UpdateScenes();
		    return recordEvent;
		}

		public bool CancelMode()
		{
			return false;
		}

		/// <summary> Determines whether the specified target is valid.</summary>
		/// <param name="target">The target.</param>
		/// <param name="dynamicDatumMode">if set to <c>true</c> [dynamic datum mode].</param>
		internal bool IsValid(IEvaluation target, bool dynamicDatumMode)
		{
		    // Every target is rejected while the current drag disallows preselection.
		    if (this.PreselectionWhileDragging.HasValue && !this.PreselectionWhileDragging.Value)
		        return false;

		    if (target == null)
		        return false;

		    // In dynamic datum mode, a target counts only if it yields a section plane.
		    if (dynamicDatumMode)
		        return ToolPlaneFactory.TryGetSectionPlane(new SelectionPoint[1]
		        {
		            new SelectionPoint(target, null)
		        }) != null;

		    if (target is ILeader || target is IWeldingSymbol || target is IWeldingSymbolElementHandle || target is IAnnotationLeaderPoint)
		        return true;

		    // Model edges, faces and sketch curves are valid only for the first pick; after that,
		    // only annotation types are accepted.
		    if (this.clicks == 0)
		    {
		        if (target is INominalEdge || target is IEdgePoint || (target is INominalFace || target is ISketchCurve))
		            return true;
		    }
		    return false;
		}

		private bool TryGetPointFromCursorUsingPreselectedWeldingSymbol(ILine ray, out Point3D point)
		{
			point = Point3D.Origin;
			// The preselection may be the symbol itself or a handle whose parent is the symbol.
			IAnnotation annotation = CurrentContext.Preselection as IWeldingSymbol;

			if (annotation == null)
				annotation = (CurrentContext.Preselection.Parent as IWeldingSymbol);

			// Intersects the ray with the plane through the symbol's frame origin whose normal is
			// the model Z direction of its transform; on failure the point stays at the origin.
			return annotation != null && new Plane(annotation.Frame.Origin, annotation.TransformToModel.DirZ).TryGetPointInPlane(ray, out point);
		}

		/// <summary> Initialize Leader Handler </summary>
		/// <param name="window">The interaction window.</param>
		/// <param name="preselection">The preselection.</param>
		/// <param name="ray">The cursor ray.</param>
		/// <param name="firstRay">The first cursor ray.</param>
		private static NoteLeaderWorkflowManager LeaderHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
		{
			return NoteLeaderWorkflowManager.TryCreate(window, preselection as ITerminalLeaderPoint);
		}

		/// <summary> Initialize Leader Handler </summary>
		/// <param name="window">The interaction window.</param>
		/// <param name="preselection">The preselection.</param>
		/// <param name="ray">The cursor ray.</param>
		/// <param name="firstRay">The first cursor ray.</param>
		private static NoteLeaderWorkflowManager JogHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
		{
			return NoteLeaderWorkflowManager.TryCreate(window, preselection as IAbstractJogLeaderPoint);
		}

		/// <summary>
		/// Does nothing and returns false if a handler already exists. Otherwise it records the
		/// preselection, clears the selection, creates the handler, and replays a press at firstRay
		/// and a move to ray so the handler starts already dragging.
		/// </summary>
		private bool UsePreselectionToInitializeExternalHandler<T>(ExternalHandlerData<T> handlerData, ILine ray, ILine firstRay) where T : AbstractMouseInteractionHandler
		{
		    while (true)
		    {
		        if (handlerData.Handler == null)
		        {
		            handlerData.DraggerPreselection = this.CurrentContext.Preselection;

		            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
		                this.CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;

		            handlerData.Initialize(this.Window, ray, firstRay);

		            if (handlerData.Handler == null)
		                return false;

		            handlerData.Handler.MouseDown(firstRay);
		            handlerData.Handler.MouseMoved(ray);
		            handlerData.IsHandlerDragging = true;
		            return true;
		        }
		        break;
		    }

		    return false;
		}

		internal bool? PreselectionWhileDragging
		{
			get
			{
				// A leader handler's own state decides. Otherwise the answer is true only when no
				// symbol drag is active and no creation is midway (clicks is not 1).
				if (this.leaderHandlerData != null && this.leaderHandlerData.Handler != null)
					return this.leaderHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;

				return this.dragger == null && clicks != 1;
			}
		}

		private void UpdateCursorPoint(ILine ray)
		{
		    while (true)
		    {
		        // A null ray falls back to the view's cursor ray.
		        if (ray == null)
		            ray = ((IHostWindow)this.Window).ActiveView.CursorRay.Ray;

		        // The plane point is the default, and a non-empty preselection hit overrides it
		        // with the hit's approximate point.
		        this.TryGetAnnotationPlane().TryGetPointInPlane(ray, out this.cursorPt);

		        if (this.CurrentContext.PreselectionHit == null)
		            break;

		        if (!this.CurrentContext.PreselectionHit.IsEmpty)
		            this.cursorPt = this.CurrentContext.PreselectionHit.ApproximatePoint;

		        break;
		    }
		}

		private IPlane TryGetAnnotationPlane()
		{
			// Falls back to the XY plane when the window supplies no annotation plane.
			return DynamicDatumTool.GetAnnotationPlane(Window) ?? Plane.PlaneXY;
		}

		/// <summary> ApplyCommand </summary>
		/// <param name="ray">The cursor ray.</param>
		private bool ApplyCommand(ILine ray)
		{
		    while (true)
		    {
		        // Returns false only when there is no end geometry; otherwise the command is
		        // applied and the result is true.
		        if (this.derivedEndPointGeometry == null)
		        {
		            return false;
		        }
		        ModifyAnnotationCommand command = new ModifyAnnotationCommand(this.Window, Properties.Resources.CreateWeldingSymbol);
		        command.ModifyDelegate = delegate(ModifyAnnotationCommand cmd)
		        {
		            // The delegate runs inside the session command and uses cursorPt as it stands
		            // when the delegate executes.
		            if (!AnnotationPlaneAndParentAvailable)
		                return;

		            Point3D point = this.cursorPt;
		            IDerivedPointGeometry inputGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(CurrentContext.Preselection, point);
		            if (inputGeometry == null)
		                return;

		            // With one click, a bare leader runs from the cursor point to the picked
		            // geometry on the annotation parent as a preview. With two clicks, the welding
		            // symbol is built at the cursor and the leader is attached to it.
		            if (clicks == 1)
		            {
		                leader = LeaderHelper.AddLeader(TryGetAnnotationParent(), inputGeometry, derivedEndPointGeometry, false);
		            }
		            else if (clicks == 2)
		            {
		                IFramedEvaluation parent;
		                IPlane plane;
		                if (!DynamicDatumTool.TryGetAnnotationPlaneAndParent(this.Window, out parent, out plane))
		                    return;

		                IPlanarEvaluation planarParent = parent as IPlanarEvaluation;
		                if (planarParent == null)
		                    return;

		                IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(planarParent, point);
		                IWeldingSymbol weldingSymbol = WeldingSymbol.Create(planarParent, frame);
		                AppearanceHelper.SetLayer(weldingSymbol, ((IHasRootContext)this.Window).RootContext.CurrentLayer);

		                // Both points are converted into the symbol's local coordinates, so
		                // comparing their X values tells left from right within the symbol's
		                // frame.
		                Point3D refGeoPointOrigin = weldingSymbol.TransformFromModel * ((IHasOrigin)derivedEndPointGeometry.GetDerivedGeometry(weldingSymbol.Context, false)).Origin;
		                Point3D inputRefPointOrigin = weldingSymbol.TransformFromModel * point;

		                TextConnectPointEdge tailAlignment = TextConnectPointEdge.RightEdge;
		                // When the picked geometry lies right of the cursor, the leader attaches
		                // to the left edge and the frame shifts left by the reference-line
		                // symbol's width: a local origin at X 10 with width 4 moves to X 6, mapped
		                // back to model space.
		                if (refGeoPointOrigin.X > inputRefPointOrigin.X)
		                {
		                    tailAlignment = TextConnectPointEdge.LeftEdge;

		                    Point3D framePointOrigin = weldingSymbol.TransformFromModel * weldingSymbol.Frame.Origin;
		                    IReferenceLineHandle refLineHandle;
		                    weldingSymbol.WeldingSymbolPresentation.TryGetReferenceLineHandle(weldingSymbol.FirstReferenceLine, out refLineHandle);
		                    Point3D inputPt = weldingSymbol.TransformToModel * new Point3D(framePointOrigin.X - refLineHandle.Symbol.BoundingBox.Size.X, framePointOrigin.Y, framePointOrigin.Z);
		                    weldingSymbol.Frame = new Frame(weldingSymbol.Frame, Matrix.CreateTranslation(new Vector(weldingSymbol.Frame.Origin, inputPt)));
		                }

		                IReferenceLine refLine;
		                // The detail settings' welding standard decides which reference line the
		                // symbol starts with.
		                if (DetailSettingsHelper.GetSettings(weldingSymbol).WeldingSymbolStandard.Value == WeldingSymbolStandard.ISO)
		                    refLine = new ReferenceLine(null, null, null, true, false, null, null, null, null, null);
		                else
		                    refLine = new ReferenceLine();

		                weldingSymbol.FirstReferenceLine = refLine;
		                leader = LeaderHelper.AddLeader(weldingSymbol, TextConnectPointTagHelper.CreateSideConnectTag(tailAlignment, TextSideConnectPointLocation.LeftCenter), derivedEndPointGeometry, false);
		            }

		            if (leader == null)
		                return;

		            // Both branches end here: a leader that failed to build leaves the command
		            // unchanged, and a built one gets a filled-triangle end and the current layer.
		            leader.EndStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.FilledTriangle, LeaderTerminatorFillStyle.None);

		            command.CreatedLeader = leader;
		            AppearanceHelper.SetLayer(leader, ((IHasRootContext)this.Window).RootContext.CurrentLayer);
		        };

		        ((IHostWindow)this.Window).Session.ApplyCommand(command);
		        command.SkipValidation = true;
		        break;
		    }

		    return true;
		}

		/// <summary> Complete Command </summary>
		/// <param name="ray">The cursor ray.</param>
		private bool CompleteCommand(ILine ray)
		{
		    // The session command is completed only when ApplyCommand applied one.
		    bool val = this.ApplyCommand(ray);
		    if (val)
		    {
		        ((IHostWindow)this.Window).Session.CompleteCommand(false);
		    }
		    return val;
		}

		/// <summary> TryGetAnnotationPlaneAndParent </summary>
		private bool AnnotationPlaneAndParentAvailable
		{
			get
			{
				IFramedEvaluation potentialParent;
				IPlane plane;

				return DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out potentialParent, out plane);
			}
		}

		/// <summary> TryGetAnnotationParentAsFramed </summary>
		private IEvaluation TryGetAnnotationParent()
		{
			return DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
		}

		/// <summary> Skip Next Click </summary>
		internal bool SkipNextStartClick
		{
			get
			{
				// The stored value is returned and then reset to false, so setting it to true
				// affects only one read.
				var temp = skipNextStartClick;
				skipNextStartClick = false;
				return temp;
			}
			set { skipNextStartClick = value; }
		}

		internal string Hint
		{
			get 
			{
				object preselection = ((IHostWindow)Window).PreselectionHit.Target;
				// Before the first pick, the hint follows the preselected object, and a plain
				// leader gets no hint. After the first pick, the reference-line creation hint is
				// always shown.
				if (clicks == 0)
				{
					if (preselection is IWeldingSymbol || preselection is IWeldingSymbolElementHandle)
						return Properties.HintResources.WeldingSymbolDraggingOrEditing;
					else if (preselection is IAnnotationLeaderPoint )
						return Properties.HintResources.WeldingSymbolArrowDragging;
					else if (preselection is ILeader)
						return null;
					else
						return Properties.HintResources.WeldingSymbolCreation;
				}
				else
					return Properties.HintResources.WeldingSymbolReferenceLineCreation;
			}  
		}						
	}
}
