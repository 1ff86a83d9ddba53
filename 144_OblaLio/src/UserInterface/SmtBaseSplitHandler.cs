/*
 * An abstract click-driven handler for splitting sheet-metal faces, built around two splitter
 * slots indexed by currentState. While enabled it listens for preselection changes and asks the
 * subclass for preview curves through CreatePreviewCurves, keeps them in splitCurves, draws them
 * with the splitter points and shows a dimension through the dimension scheme. A click goes
 * through Click: clicks in empty space are dropped, then SelectSplitter either moves to the second
 * slot, applies a split from the current splitter, or splits along a preselected straight edge or
 * sketch line. Simple mode only uses slot 0; Offset mode fills slot 0, then slot 1, then applies.
 * ResetInteractionState clears both slots, the curves, the dimensions and the selection.
 */
using System;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using Point3D = OblaLio.Geometry.Point3D;


namespace OblaLio.UserInterface
{
	internal abstract class SmtBaseSplitHandler : AbstractClickInteractionHandler, ISupportSplitFaceDimensionScheme, IToolGuide, ICustomRender, ISelectionPostFilter
	{
		/// <summary>
		/// When true, TryApplyEdgePointSplit drops any preview curve that lies on an edge of the
		/// target face's master modeler face.
		/// </summary>
		protected bool isSplitBendUp;

		/// <summary>
		/// Replaced each time the handler is enabled and set to null when it is disabled, so the
		/// members that use it without a null check rely on the handler being live.
		/// </summary>
		SmtSplitFaceDimensionScheme dimScheme;

		readonly List<ITrimmedCurve> splitCurves = new List<ITrimmedCurve>();
		/// <summary>
		/// Slot 0 holds the first pick and slot 1 the second pick of an Offset split;
		/// CurrentSplitter reads and writes the slot chosen by currentState.
		/// </summary>
		readonly SmtFaceSplitter[] splitters = new SmtFaceSplitter[2];
		/// <summary>
		/// Passed to dimension creation and set back to null on every reset.
		/// </summary>
		IEdgePoint dimensionAnchor;
		readonly SmtBaseSplitTool tool;
		/// <summary>
		/// Stays 0 in Simple mode; Offset mode raises it to 1 after the first splitter is placed.
		/// </summary>
		int currentState;

		protected SmtBaseSplitHandler(SmtBaseSplitTool tool) : base(tool.Window)
		{
			this.tool = tool;
			isSplitBendUp = false;
			// This first scheme has no ValueChanged subscription; that is only added by the
			// IsEnabled setter.
			dimScheme = new SmtSplitFaceDimensionScheme(this, tool.Window.RootUIObject);
		}

		protected SmtSplitFaceDimensionScheme DimensionScheme
		{
			get { return dimScheme; }
		}

		bool IsAnchoringDimension()
		{
			// Holding Shift suppresses preview updates so the shown dimension can be anchored.
			return ModifierKeyHelper.IsPressed(Keys.Shift);
		}

		protected int CurrentState
		{
			get { return currentState; }
		}

		protected SmtFaceSplitter CurrentSplitter
		{
			// In the second Offset stage this is slot 1, which is null until a new splitter is
			// stored there.
			get { return splitters[currentState]; }
			set { splitters[currentState] = value; }
		}

		protected IList<SmtFaceSplitter> Splitters
		{
			get { return ListHelper.AsReadOnly(splitters); }
		}

		protected IList<FaceSplitter> StoredSplitters
		{
			get
			{
				// In state 0 nothing is stored yet; in state 1 the first pick in slot 0 is handed
				// to CreatePreviewCurves so the second curve can relate to it.
				if (currentState == 0)
					return EmptyList<FaceSplitter>.Default;
				return ListHelper.Create<FaceSplitter>(splitters[0]);
			}
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Returning early when the value is unchanged keeps the event handlers from being
				// added twice or removed when absent.
				if (value == IsEnabled) return;
				base.IsEnabled = value;
				IInteractionWindow window = Window;
				if (value)
					window.PreselectionHitChanged += PreselectionHitChanged;
				else
					window.PreselectionHitChanged -= PreselectionHitChanged;
				if (value)
					Window.PreselectionHitListChanged += SplitFaceCommandHelper.HandlePreselectionHitListChanged;
				else
					Window.PreselectionHitListChanged -= SplitFaceCommandHelper.HandlePreselectionHitListChanged;
				if (value)
				{
					// Disposes the previous scheme, including the one made in the constructor,
					// before a subscribed replacement is created.
					if (dimScheme != null)
						dimScheme.Dispose();
					dimScheme = new SmtSplitFaceDimensionScheme(this, tool.Window.RootUIObject);
					dimScheme.ValueChanged += dimScheme_ValueChanged;
				}
				else
				{
					dimScheme.ValueChanged -= dimScheme_ValueChanged;
					dimScheme.Dispose();
					dimScheme = null;
				}
			}
		}

		public virtual bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			if (CurrentSplitter == null)
				return true;
			INominalFace targetNomFace = CurrentSplitter.TargetFace;
			if (targetNomFace == null || targetNomFace.IsDeleted)
				return true;

			IPart targetPart = CurrentSplitter.TargetPart;
			List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
			// Each stored split curve is transformed by the target part's matrix before it is
			// drawn.
			Matrix transform = TransformOcc.GetTransformFromMaster(targetPart);
			foreach (ITrimmedCurve splitCurve in splitCurves)
			{
				ITrimmedCurve curve = TrimmedCurve.Create(splitCurve, transform);
				trimmedCurves.Add(curve);
			}
			RenderSplitCurves(graphics, pixelSize, highLight, targetNomFace, trimmedCurves);
			// Splitter points are drawn as spheres five pixels in radius, khaki when preselected
			// and green when selected; any other style draws no point.
			foreach (SmtFaceSplitter splitter in Splitters)
			{
				if (splitter == null)
					continue;
				switch (splitter.Rendering)
				{
					case FaceSplitter.RenderingStyle.PreSelected:
						if (splitter.Point.HasValue)
							graphics.DrawSphere(splitter.Point.Value, pixelSize * 5, System.Drawing.Color.Khaki, DepthBuffer.AlwaysOnTop, false, false, false);
						break;
					case FaceSplitter.RenderingStyle.Selected:
						if (splitter.Point.HasValue)
							graphics.DrawSphere(splitter.Point.Value, pixelSize * 5, System.Drawing.Color.FromArgb(0, 255, 0),
								DepthBuffer.AlwaysOnTop, false, false, false);
						break;
				}
			}
			return true;
		}

		public override void StartClick(ILine cursorRay)
		{
			Click();
		}

		public override bool AbortMouseOperation()
		{
			ResetState();
			return base.AbortMouseOperation();
		}

		public virtual string Hint
		{
			get { return String.Empty; }
		}

		public bool ProcessEscape()
		{
			// Returning false leaves the Escape key unhandled by this handler.
			return false;
		}

		protected SmtBaseSplitTool Tool
		{
			get { return tool; }
		}

		protected abstract void UpdatePreview();
		protected abstract ICollection<ITrimmedCurve> CreatePreviewCurves(SplitterType splitterType, FaceSplitter currentSplitter, IList<FaceSplitter> storedSplitters, IPart targetPart, ICollection<INominalFace> targetNomFaces);
		public abstract bool IsValid(IEvaluation target, bool preselection);
		SplitterType splitterType;
		protected SplitterType SplitterType
		{
			get { return splitterType; }
			set
			{
				splitterType = value;
				// Changing the mode discards any partly built split, because the slot meanings
				// differ between Simple and Offset.
				ResetInteractionState();
			}
		}
		protected IList<ITrimmedCurve> SplitCurves
		{
			get { return splitCurves.AsReadOnly(); }
		}

		protected virtual void Click()
		{
			if (HandleClickInSpace(CurrentContext.Preselection))
				return;

			// Captured before SelectSplitter, which may raise currentState. Example in Offset: the
			// first click moves state 0 to 1 and gives lastState 0, so no reset; the second click
			// has lastState 1, so it applies and resets.
			int lastState = currentState;
			SelectSplitter();
			switch (splitterType)
			{
				case SplitterType.Simple:
					ResetInteractionState();
					break;
				case SplitterType.Offset:
					if (lastState == 1)
						ResetInteractionState();
					break;
			}
		}


		protected bool TryApplyEdgePointSplit()
		{
			// Returns false only when there is no current splitter; otherwise it calls ApplySplit
			// even if every curve was filtered out.
			if (CurrentSplitter == null)
				return false;
			IPart targetPart = CurrentSplitter.TargetPart;
			INominalFace targetNomFace = CurrentSplitter.TargetFace;
			Matrix targetToMaster = TransformOcc.GetTransformFromMaster(targetPart);
			List<ITrimmedCurve> masterCurves = new List<ITrimmedCurve>();
			ICollection<ITrimmedCurve> preCurves = CreatePreviewCurves(splitterType, CurrentSplitter, StoredSplitters, targetPart, CollectionHelper.Collection(targetNomFace));
			foreach (ITrimmedCurve curve in preCurves)
			{
				if (isSplitBendUp && BendUpSheetMetalCommand.AreCoincidentWithEdgeOfFace(curve, ((IDesignFace)targetNomFace.GetMaster()).ModelerFace))
				{
					// The warning is only shown when the single preview curve is dropped; with
					// several curves, the coincident ones are skipped silently.
					if (preCurves.Count == 1)
					{
						string warning = Properties.Resources.BadBendPosition;
						Session.Current.StatusQueue.ReportStatus(warning, StatusMessageType.Warning);
					}
					continue;
				}
				// The transform is skipped when it is the identity, and the curve is used as it
				// is.
				ITrimmedCurve masterCurve = targetToMaster.IsIdentity ? curve : TrimmedCurve.Create(curve, targetToMaster);
				masterCurves.Add(masterCurve);
			}
			ApplySplit(targetNomFace, masterCurves);
			return true;
		}

		/// <summary>
		/// Empty hooks that subclasses override to perform the split and draw the preview curves.
		/// </summary>
		protected virtual void ApplySplit(INominalFace targetNomFace, ISegment splitSegment)
		{
		}

		protected virtual void ApplySplit(INominalFace targetNomFace, ICollection<ITrimmedCurve> masterSplitCurves)
		{
		}

		protected virtual void RenderSplitCurves(IGraphics render, double pixelSize, bool highLight, INominalFace targetNomFace, ICollection<ITrimmedCurve> trimmedCurves)
		{
		}

		protected virtual void ResetState()
		{
			ResetInteractionState();
		}

		/// <summary>
		/// Calls dimScheme without a null check, so it must not run after the handler has been
		/// disabled.
		/// </summary>
		void ResetInteractionState()
		{
			CurrentContext.ClearSelection();
			splitters[0] = splitters[1] = null;
			currentState = 0;
			splitCurves.Clear();
			dimScheme.RemoveDimensions();
			dimensionAnchor = null;
		}

		[System.Diagnostics.Conditional("DEBUG")]
		void DebugCheckCurrentState()
		{
			switch (splitterType)
			{
				case SplitterType.Simple:
					break;
				case SplitterType.Offset:
					break;
			}
		}

		void PreselectionHitChanged(object sender, EventArgs e)
		{
			// No preview is rebuilt while a dimension value is being typed, so the curves being
			// edited stay in place.
			if (dimScheme.IsEnteringDimension())
				return;
			if (IsAnchoringDimension())
				return;
			UpdatePreview();
		}

		/// <summary>
		/// Returns the edge itself or the parent edge of an edge point; any other evaluation gives
		/// null.
		/// </summary>
		protected static INominalEdge TryGetEdge(IEvaluation eval)
		{
			INominalEdge edge = eval as INominalEdge;
			if (edge != null)
				return edge;
			IEdgePoint ep = eval as IEdgePoint;
			if (ep != null)
				edge = ep.Parent as INominalEdge;
			return edge;
		}

		protected static INominalEdge TryGetEdge(SelectionHit hit, out Point3D hitPoint)
		{
			INominalEdge edge = hit.TargetEvaluation as INominalEdge;
			if (edge != null)
			{
				// An edge hit reports the refined hit point, and an edge-point hit reports the
				// point's own position; with no edge, Origin is returned with null.
				hitPoint = hit.RefinedPoint;
				return edge;
			}
			IEdgePoint ep = hit.TargetEvaluation as IEdgePoint;
			if (ep != null)
			{
				edge = ep.Parent as INominalEdge;
				if (edge != null)
				{
					hitPoint = ep.Point;
					return edge;
				}
			}
			hitPoint = Point3D.Origin;
			return null;
		}

		protected void PreviewSplit()
		{
			splitCurves.Clear();
			if (CurrentSplitter == null)
				dimScheme.RemoveDimensions();
			else
			{
				// The current splitter and any stored first pick are turned into preview curves
				// for the current target face.
				splitCurves.AddRange(CreatePreviewCurves(splitterType, CurrentSplitter, StoredSplitters, CurrentSplitter.TargetPart, CollectionHelper.Collection(CurrentSplitter.TargetFace)));
				switch (splitterType)
				{
					case SplitterType.Simple:
						// Simple mode only shows a dimension when there is a curve to measure;
						// Offset mode always builds one.
						if (splitCurves.Count > 0)
							CreateDimension();
						else
							dimScheme.RemoveDimensions();
						break;
					case SplitterType.Offset:
						CreateDimension();
						break;
				}
			}
			Window.UpdateScenes();
		}

		protected virtual void CreateDimension()
		{
			if (CurrentSplitter == null) return;
			// No dimension is created while the splitter has no target.
			if (CurrentSplitter.Target != null)
			{
				SplitFace3DHandler.CreateDimension(Window, dimScheme, dimensionAnchor, CurrentSplitter.TargetPart, CollectionHelper.Collection(CurrentSplitter.TargetFace), CurrentSplitter, StoredSplitters, splitterType, splitCurves, false);
			}
		}

		protected INominalFace GetSheetFace(ISketchCurve sketchCurve)
		{
			return BendUpSheetMetalCommand.FindSheetFaceUnderCurve(sketchCurve.GetParent<IPart>(), sketchCurve, Window.VisualOverrides);
		}

		protected bool HandleClickInSpace(IEvaluation preselection)
		{
			// Any click with no preselection counts as handled; the state is only reset when the
			// hit list has no non-empty hit.
			if (preselection == null)
			{
				if (!IsOverObject())
					ResetState();
				return true;
			}
			return false;
		}

		bool IsOverObject()
		{
			foreach (SelectionHit hit in Window.CurrentHitList)
			{
				if (!hit.IsEmpty)
					return true;
			}
			return false;
		}

		void SelectSplitter()
		{
			// The first Offset pick is only stored: the state moves to slot 1 and the dimension is
			// removed, with no split applied.
			if (CurrentSplitter != null && splitterType == SplitterType.Offset && currentState == 0)
			{
				currentState++;
				dimScheme.RemoveDimensions();
				return;
			}
			if (TryApplyEdgePointSplit())
				return;
			// Without a current splitter, a straight preselected edge splits the first of its
			// faces, with the edge as the segment.
			INominalEdge preselectedEdge = CurrentContext.Preselection as INominalEdge;
			if (preselectedEdge != null)
			{
				var line = ((IDesignEdge)preselectedEdge).ModelerEdge.GetCurve<ILine>();
				if (line != null) ApplySplit(preselectedEdge.Faces.GetFirstMember(), (ISegment)preselectedEdge);
			}

			// A straight sketch line splits the sheet face found under it; when no such face is
			// found, nothing happens.
			ISketchCurve sketchCurve = CurrentContext.Preselection as ISketchCurve;
			if (sketchCurve != null)
			{
				var line = sketchCurve.TrimmedCurve.GetCurve<ILine>();
				if (line != null)
				{
					INominalFace sheetFace = GetSheetFace(sketchCurve);
					if (sheetFace != null)
						ApplySplit(sheetFace, (ISegment)sketchCurve);
				}
			}
		}
		public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
		}

		bool IToolGuide.Locked
		{
			get { return false; }
		}

		public event EventHandler Reset;

		public void ResetToolGuide()
		{
			// Raises Reset for any subscribers.
			if (Reset != null)
				Reset(this, EventArgs.Empty);
		}

		protected virtual void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
		{
		}

		FaceSplitter ISupportSplitFaceDimensionScheme.CurrentSplitter
		{
			get { return CurrentSplitter; }
		}

		void ISupportSplitFaceDimensionScheme.OnSetDimension(bool entered, Point3D point, int count, ICollection<IEvaluation> targets)
		{
			if (CurrentSplitter == null) return;
			// The current splitter is rebuilt at the dimensioned point, keeping its edge and
			// target faces, and marked as preselected.
			CurrentSplitter = SmtFaceSplitter.Instance(CurrentSplitter.Edge, point, CurrentSplitter.TargetFaces, FaceSplitter.RenderingStyle.PreSelected);
			// In the first Offset stage, a dimension entry only moves to the second slot and
			// returns before the cursor is warped.
			if (splitterType == SplitterType.Offset && currentState == 0)
			{
				currentState++;
				return;
			}
			else
			{
			    if (entered)
			    {
			        TryApplyEdgePointSplit();
			        ResetInteractionState();
			    }
			    else
			    {
			        PreviewSplit();
			    }
			}
			CurrentContext.ActiveGraphics.WarpCursor(point);

		}

		public virtual void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
		}
	}
}
