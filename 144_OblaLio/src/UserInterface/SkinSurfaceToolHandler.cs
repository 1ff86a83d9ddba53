/*
 * Drives an interactive tool that builds a skin surface over a mesh from a closed boundary, which
 * the user draws either freehand as clicked points or by picking model geometry such as edges,
 * planes and loop points. Each click goes through Mode to a freehand or geometry handler, which
 * adds or removes point, curve and loop handles. After that, SetUndoCheckpoint compares a fresh
 * GetState snapshot with lastState to record undo, and UpdateSkinPreview raises a flag that Render
 * uses to recompute a preview grid. RestoreState rebuilds the handles from a snapshot with
 * restoring set, so it records nothing. Enter or the Complete command runs the skin surface
 * command on the collected curves, edges and target mesh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Keeps two handle lists: CurveHandles for point-built curves and LoopHandles for planes and
	/// closed loops. The Curves, NomEdges and target queries use CurveHandles whenever it is
	/// non-empty and fall back to LoopHandles only when it is empty.
	/// </summary>
	internal class SkinSurfaceToolHandler : BaseToolHandler, IUndoableState<SkinSurfaceHandlerState>, IKeyboardHandler
	{
		/// <summary>
		/// Builds the tool options panel group and keeps the inputs the handler later reads: the
		/// sample count, the fit tolerance and, when enabled, the smoothing tolerance.
		/// </summary>
		private sealed class SkinSurfaceOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly SkinSurfaceToolHandler handler;

			private readonly INumericInputOption samplesInput;

			private readonly INumericInputOption smoothToleranceInput;

			private readonly ICheckBoxOption fullPreviewCheckBox;

			private readonly INumericInputOption fitToleranceInput;

			public SkinSurfaceOptionsGroup(IDynamicToolOptionsPanel panel, SkinSurfaceToolHandler handler)
				: base(panel)
			{
				this.handler = handler;
				// Each text input takes the next position from index, so the smoothing tolerance
				// input gets position 2 only when smoothing is enabled on the command line.
				int index = 0;
				samplesInput = CreateTextInput(SubItems, OptionValueType.PositiveInteger, () => Resources.SkinSurfaceSampleCount, handler, index++);
				fitToleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SkinSurfaceFitTolerance, handler, index++);
				fullPreviewCheckBox = CreateCheckBox("SkinSurfaceFullPreviewEnable");
				SubItems.Add(fullPreviewCheckBox);
				// The smoothing options are there only when smoothing is on the command line, as
				// their commands are registered only then.
				if (CommandLine.Instance.EnableSkinSurfaceSmoothing)
				{
					SubItems.Add(CreateCheckBox("SkinSurfaceUseLocalRelaxation"));
					SubItems.Add(CreateCheckBox("SkinSurfaceSmoothingEnable"));
					smoothToleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SkinSurfaceSmoothTolerance, handler, index++);
				}
			}

			protected override string HeaderText => Resources.SkinSurfaceOptionsTitle;

			protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

			public INumericInputOption SamplesInput => samplesInput;

			public INumericInputOption SmoothToleranceInput => smoothToleranceInput;

			/// <summary>
			/// Only a change to the sample count refreshes the preview, and only with full preview
			/// on, because Render uses the sample count as the grid size only in that case. The
			/// refresh also forces a scene update.
			/// </summary>
			public override void OnValueChanged(IOption source)
			{
				base.OnValueChanged(source);
				if (source == samplesInput && fullPreviewCheckBox.Checked)
				{
					handler.UpdateSkinPreview(update: true);
				}
			}

			public INumericInputOption FitToleranceInput => fitToleranceInput;
		}

		public enum SelectionMode
		{
			Freehand,
			Geometry
		}

		/// <summary>
		/// Mesh points whose code equals this value are handled as loop points: preselection
		/// narrows the hit list to them, and clicking one adds a loop handle.
		/// </summary>
		private const MeshPointCode LoopPointCode = (MeshPointCode)9;

		/// <summary>
		/// Message type passed to the status queue when Render cannot compute the preview grid.
		/// </summary>
		private const StatusMessageType PreviewFailedMessageType = (StatusMessageType)1;

		private SkinSurfaceOptionsGroup optionGroup;

		private IDynamicToolOptionsPanel optionsPanel;

		private readonly TextInputPersistentToolOption sampleCount;

		private readonly TextInputPersistentToolOption smoothTolerance;

		private readonly PersistentToolOption<bool> smoothEnabled;

		private readonly PersistentToolOption<bool> fullPreview;

		private readonly PersistentToolOption<bool> useLocalRelaxation;

		/// <summary>
		/// Snapshot taken at the last recorded undo step. SetUndoCheckpoint compares the current
		/// state with it, and RestoreState sets it to the restored state so the next edit is
		/// compared from there.
		/// </summary>
		private SkinSurfaceHandlerState lastState;

		/// <summary>
		/// True while RestoreState rebuilds handles, so that SetUndoCheckpoint records nothing
		/// during the rebuild.
		/// </summary>
		private bool restoring;

		/// <summary>
		/// Stored selection mode. The Mode getter returns Geometry instead while Alt is held,
		/// without changing this field.
		/// </summary>
		private SelectionMode _Mode;

		/// <summary>
		/// True while a click or SetState is being processed. handle_Changed then skips its own
		/// checkpoint and preview work, because the click path does both once at the end.
		/// </summary>
		private bool handlingClick;

		/// <summary>
		/// Request flag: the next Render recomputes the preview grid and then clears the flag.
		/// </summary>
		private bool updatePreview;

		/// <summary>
		/// True only when previewGrid holds a result that was computed successfully and can be
		/// drawn.
		/// </summary>
		private bool showPreview;

		/// <summary>
		/// Side length of the square preview grid. previewGrid is reallocated only when this value
		/// changes.
		/// </summary>
		private int previewGridSize;

		private double previwTolerance;

		private int previewQuality;

		/// <summary>
		/// Holds previewGridSize × previewGridSize points and is filled in place by the grid
		/// computation, which receives it by ref.
		/// </summary>
		private Point3D[] previewGrid;

		private readonly SkinSurfaceTool tool;

		private readonly List<SkinSurfaceLoopHandle> LoopHandles;

		private readonly List<SkinSurfaceCurveHandle> CurveHandles;

		/// <summary>
		/// Stored options: 50 samples, a smoothing tolerance of 1 mm with smoothing off, no full
		/// preview, and local relaxation on (the flattening incubator option is off by default).
		/// </summary>
		public SkinSurfaceToolHandler(SkinSurfaceTool tool)
			: base(tool.Window)
		{
			this.tool = tool;
			sampleCount = new TextInputPersistentToolOption("SkinSurfaceSampleCount", 50);
			smoothTolerance = new TextInputPersistentToolOption("SkinSurfaceSmoothTolerance", 0.001);
			smoothEnabled = new PersistentToolOption<bool>("SkinSurfaceSmoothingEnable", false);
			fullPreview = new PersistentToolOption<bool>("SkinSurfaceFullPreviewEnable", false);
			useLocalRelaxation = new PersistentToolOption<bool>("SkinSurfaceUseLocalRelaxation", true);
			LoopHandles = new List<SkinSurfaceLoopHandle>();
			CurveHandles = new List<SkinSurfaceCurveHandle>();
		}

		private void skinSurfaceUseLocalRelaxationCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = useLocalRelaxation.CurrentValue;
		}

		/// <summary>
		/// Local relaxation and the flattening incubator option are kept opposite. Flattening
		/// allows up to 250 samples and relaxation up to 100, and the current value is clamped when
		/// the limit falls. Example: with 180 samples under flattening, turning relaxation on sets
		/// the maximum and the value to 100.
		/// </summary>
		private void skinSurfaceUseLocalRelaxationCommand_Execute(object sender, UICommandEventArgs e)
		{
			useLocalRelaxation.CurrentValue = !useLocalRelaxation.CurrentValue;
			IncubatorOptions.MeshSkinningByFlattening = !useLocalRelaxation.CurrentValue;
			optionGroup.SamplesInput.MaximumValue = (IncubatorOptions.MeshSkinningByFlattening ? 250 : 100);
			if (!IncubatorOptions.MeshSkinningByFlattening && optionGroup.SamplesInput.Value > 100.0)
			{
				optionGroup.SamplesInput.Value = 100.0;
			}
		}

		/// <summary>
		/// The smoothing toggle is usable only with local relaxation on. The tolerance input is
		/// enabled only when both are on, and the Complete command reads that Enabled state to
		/// decide whether to pass the tolerance or 0.
		/// </summary>
		private void skinSurfaceSmoothingEnableCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = smoothEnabled.CurrentValue;
			((UICommand)sender).Enabled = useLocalRelaxation.CurrentValue;
			optionGroup.SmoothToleranceInput.Enabled = smoothEnabled.CurrentValue && useLocalRelaxation.CurrentValue;
		}

		private void skinSurfaceSmoothingEnableCommand_Execute(object sender, UICommandEventArgs e)
		{
			smoothEnabled.CurrentValue = !smoothEnabled.CurrentValue;
		}

		private void skinSurfaceFullPreviewEnableCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = fullPreview.CurrentValue;
		}

		/// <summary>
		/// Forces a scene update because the preview grid size switches between 25 and the sample
		/// count.
		/// </summary>
		private void skinSurfaceFullPreviewEnableCommand_Execute(object sender, UICommandEventArgs e)
		{
			fullPreview.CurrentValue = !fullPreview.CurrentValue;
			UpdateSkinPreview(update: true);
		}

		public bool FullPreview => fullPreview.CurrentValue;

		/// <summary>
		/// Enabling creates a fresh options group and disabling disposes it. The group must exist
		/// before IsEnabled is set to true, because that setter reads optionGroup.SamplesInput.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			this.optionsPanel = optionsPanel;
			if (enable)
			{
				optionGroup = new SkinSurfaceOptionsGroup(optionsPanel, this);
			}
			else
			{
				optionGroup.Dispose();
			}
		}

		/// <summary>
		/// Records an undo step only when the current snapshot differs from lastState, and
		/// lastState advances only when a step is recorded. add=true uses AddUIStateUndoAction, as
		/// after completion; the default uses RecordUIStateUndoAction.
		/// </summary>
		private void SetUndoCheckpoint(bool add = false)
		{
			if (!restoring)
			{
				SkinSurfaceHandlerState previous = lastState;
				SkinSurfaceHandlerState state = GetState();
				if (!previous.Equals(state))
				{
					if (add)
					{
						UIStateChangeHelper.AddUIStateUndoAction(this, previous, state);
					}
					else
					{
						UIStateChangeHelper.RecordUIStateUndoAction(this, previous, state);
					}
					lastState = state;
				}
			}
		}

		/// <summary>
		/// Point handles shared by curves are collapsed with Distinct, so each handle maps to a
		/// single point state object that every curve state referencing it shares. Example: a
		/// triangle of curves A–B, B–C, C–A holds six references but only three point states, which
		/// lets RestoreState rebuild the shared corners as one handle each.
		/// </summary>
		public SkinSurfaceHandlerState GetState()
		{
			Dictionary<SkinSurfacePointHandle, SkinSurfacePointState> points = CurveHandles.SelectMany((SkinSurfaceCurveHandle c) => c.Points).Distinct().ToDictionary((SkinSurfacePointHandle p) => p, (SkinSurfacePointHandle p) => new SkinSurfacePointState(p));
			List<SkinSurfaceCurveState> curves = (from c in CurveHandles
				select new SkinSurfaceCurveState
				{
					points = c.Points.Select((SkinSurfacePointHandle p) => points[p]).ToList()
				}).ToList();
			List<SkinSurfaceLoopState> planes = (from p in LoopHandles
				select new SkinSurfaceLoopState
				{
					plane = p.Plane,
					edge = p.Edge,
					selected = p.Curve,
					curves = p.Curves
				}).ToList();
			SkinSurfaceHandlerState skinSurfaceHandlerState = new SkinSurfaceHandlerState
			{
				selections = new List<IEvaluation>(base.CurrentContext.Selection),
				curves = curves,
				planes = planes,
				mode = Mode,
				constraint = target
			};
			// Also keeps the curve handle objects themselves, so RestoreState can copy each fitted
			// Curve back by position.
			skinSurfaceHandlerState.SetUndoCurveHandles(CurveHandles);
			return skinSurfaceHandlerState;
		}

		/// <summary>
		/// Rebuilds the boundary from a list of points. Each point with the flag set becomes a
		/// corner, and when closed is true the first handle is appended again to close the loop.
		/// With an empty list nothing is added and closed has no effect. A single checkpoint is
		/// recorded in finally instead of one per handle.
		/// </summary>
		private void SetState(ICollection<Tuple<Point3D, bool>> points, IMesh constraint, bool closed)
		{
			try
			{
				handlingClick = true;
				ClearAll();
				SkinSurfacePointHandle skinSurfacePointHandle = null;
				foreach (Tuple<Point3D, bool> point in points)
				{
					Point3D location = point.Item1;
					bool vertex = point.Item2;
					SkinSurfacePointHandle skinSurfacePointHandle2 = AddPointHandle(location, constraint, vertex);
					if (skinSurfacePointHandle == null)
					{
						skinSurfacePointHandle = skinSurfacePointHandle2;
					}
				}
				if (closed && skinSurfacePointHandle != null)
				{
					AddPointHandle(skinSurfacePointHandle);
				}
			}
			finally
			{
				handlingClick = false;
				SetUndoCheckpoint();
			}
		}

		/// <summary>
		/// ClearAll runs before Mode is set, and Mode's setter clears again only if the mode
		/// differs, so all handles are added only after both clears and survive. Point states are
		/// turned back into handles once each through the dictionary, so curves that shared a
		/// corner share it again.
		/// </summary>
		public void RestoreState(SkinSurfaceHandlerState state)
		{
			try
			{
				restoring = true;
				ClearAll();
				Mode = state.mode;
				base.CurrentContext.Selection = new List<IEvaluation>(state.selections);
				LoopHandles.AddRange(state.planes.Select((SkinSurfaceLoopState p) => new SkinSurfaceLoopHandle(tool, p.plane, p.edge, p.curves, p.selected)));
				Dictionary<SkinSurfacePointState, SkinSurfacePointHandle> points = state.curves.SelectMany((SkinSurfaceCurveState c) => c.points).Distinct().ToDictionary((SkinSurfacePointState p) => p, (SkinSurfacePointState p) => new SkinSurfacePointHandle(tool, state.constraint, p.point, p.geometry)
				{
					IsVertex = p.vertex
				});
				int handleIndex = 0;
				foreach (SkinSurfaceCurveState curve in state.curves)
				{
					SkinSurfaceCurveHandle skinSurfaceCurveHandle = SkinSurfaceCurveHandle.Create(tool, state.constraint, curve.points.Select((SkinSurfacePointState p) => points[p]).ToList());
					// Uses the stored handle at the same position to restore each curve's fitted
					// Curve, so undoCurvesHandles must line up with state.curves. The empty state
					// has no curves and never indexes.
					skinSurfaceCurveHandle.Curve = state.undoCurvesHandles[handleIndex++].Curve;
					CurveHandles.Add(skinSurfaceCurveHandle);
				}
				lastState = state;
			}
			finally
			{
				restoring = false;
				UpdateSkinPreview();
			}
		}

		/// <summary>
		/// Holding Alt reports Geometry whatever is stored. The setter clears all handles only when
		/// the stored mode actually changes, so setting the current mode again keeps the work.
		/// </summary>
		public SelectionMode Mode
		{
			get
			{
				if (ModifierKeyHelper.IsPressed(Keys.Alt))
				{
					return SelectionMode.Geometry;
				}
				return _Mode;
			}
			set
			{
				if (_Mode != value)
				{
					_Mode = value;
					ClearAll();
				}
			}
		}

		/// <summary>
		/// Dispatches to the completion test for the active mode. Any other enum value throws.
		/// </summary>
		private bool CanComplete
		{
			get
			{
				switch (Mode)
				{
				case SelectionMode.Freehand:
					return FreehandCanComplete;
				case SelectionMode.Geometry:
					return GeometryCanComplete;
				default:
					throw new NotImplementedException();
				}
			}
		}

		private bool CanContinue
		{
			get
			{
				switch (Mode)
				{
				case SelectionMode.Freehand:
					return FreehandCanContinue;
				case SelectionMode.Geometry:
					return GeometryCanContinue;
				default:
					throw new NotImplementedException();
				}
			}
		}

		/// <summary>
		/// The datum of each loop handle, in list order.
		/// </summary>
		private ICollection<IDatum> Planes => LoopHandles.Select((SkinSurfaceLoopHandle p) => p.Plane).ToList();

		/// <summary>
		/// The curves used for both the preview and the final command: the curve handles if any
		/// exist, otherwise the loop handles' curves.
		/// </summary>
		private ICollection<ITrimmedCurve> Curves
		{
			get
			{
				if (CurveHandles.Any())
				{
					return CurveHandles.Select((SkinSurfaceCurveHandle c) => c.Curve).ToList();
				}
				return LoopHandles.Select((SkinSurfaceLoopHandle p) => p.Curve).ToList();
			}
		}

		/// <summary>
		/// The nominal edges that go with Curves, taken from the same list Curves chooses, or null
		/// when there are no handles of either kind.
		/// </summary>
		private ICollection<INominalEdge> NomEdges
		{
			get
			{
				if (CurveHandles.Any())
				{
					return CurveHandles.Select((SkinSurfaceCurveHandle c) => c.Edge).ToList();
				}
				if (LoopHandles.Any())
				{
					return LoopHandles.Select((SkinSurfaceLoopHandle l) => l.Edge).ToList();
				}
				return null;
			}
		}

		/// <summary>
		/// Edges of the curves that report IsComplete. The freehand click uses the count to limit
		/// how many more edges a chain search may use, 2 minus this count.
		/// </summary>
		public ICollection<INominalEdge> CompletedCurveEdges
		{
			get
			{
				return (from c in CurveHandles
					where c.IsComplete
					select c.Edge).ToList();
			}
		}

		public Point3D? FirstCurvePoint
		{
			get
			{
				if (!CurveHandles.Any())
				{
					return null;
				}
				return CurveHandles.First().Start.Point;
			}
		}

		public IGeometric FirstCurvePointGeometry
		{
			get
			{
				if (!CurveHandles.Any())
				{
					return null;
				}
				return CurveHandles.First().Start.Geometry;
			}
		}

		/// <summary>
		/// The mesh the boundary lies on: the constraint of the first curve handle, else of the
		/// first loop handle, else null. It is used by the snapshot, the preview and the command,
		/// and GeometryCanComplete requires every loop to share it.
		/// </summary>
		private IMesh target
		{
			get
			{
				if (CurveHandles.Any())
				{
					return CurveHandles.First().Constraint;
				}
				if (LoopHandles.Any())
				{
					return LoopHandles.First().Constraint;
				}
				return null;
			}
		}

		/// <summary>
		/// Does nothing if the value is unchanged. Otherwise it clears both selections, registers
		/// or unregisters commands, moves the stored option values to or from their inputs and
		/// resets to the empty state. It then hooks or unhooks window events and sets the base flag
		/// last.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == IsEnabled)
				{
					return;
				}
				base.CurrentContext.Selection = new List<IEvaluation>();
				base.CurrentContext.SecondarySelection = new List<IEvaluation>();
				SetCommandHandlers(value);
				sampleCount.TransferValue(this, optionGroup.SamplesInput, value);
				RestoreState(SkinSurfaceHandlerState.Empty);
				useLocalRelaxation.TransferValue(this, value);
				smoothEnabled.TransferValue(this, value);
				fullPreview.TransferValue(this, value);
				if (CommandLine.Instance.EnableSkinSurfaceSmoothing)
				{
					smoothTolerance.TransferValue(this, optionGroup.SmoothToleranceInput, value);
				}
				if (value)
				{
					base.Window.MouseMove += Window_MouseMove;
					base.Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
					InitSkinPreview();
				}
				else
				{
					base.Window.MouseMove -= Window_MouseMove;
					base.Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
					ClearSkinPreview();
				}
				base.IsEnabled = value;
			}
		}

		/// <summary>
		/// When the refined hit finds a geometry, only that exact object is valid. Otherwise valid
		/// targets are transient mesh points (not persistent ones), nominal faces and datums.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			if (SkinSurfaceHelper.GetRefinedHit(base.Window, base.Window.CurrentHitList, Mode == SelectionMode.Freehand).Item2 is IGeometric geometric)
			{
				return target == geometric;
			}
			if ((target is IMeshPoint && !(target is IPersistentMeshPoint)) || target is INominalFace)
			{
				return true;
			}
			return target is IDatum;
		}

		/// <summary>
		/// Chains edge samples into the current curves, taken at 5× FitTolerance. firstCtrlPt is
		/// advanced to the end reached, so each edge's direction depends on the one before it. The
		/// loop is closed with the start handle. Example: an edge sampled into 4 points adds its
		/// first 3.
		/// </summary>
		private void AddEdgeControlPoints(Point3D firstCtrlPt, ICollection<INominalEdge> edges, IMesh mesh, SkinSurfacePointHandle startPointHandle)
		{
			foreach (INominalEdge edge in edges)
			{
				ICollection<Tuple<Point3D, bool>> collection = SkinSurfaceHelper.CreateControlPointsForEdgeCurve(edge, mesh, Accuracy.FitTolerance * 5.0);
				int sampleIndex = 0;
				double distanceOfTwoPoints = Point3D.GetDistanceOfTwoPoints(firstCtrlPt, edge.ModelerEdge.StartPoint);
				double distanceOfTwoPoints2 = Point3D.GetDistanceOfTwoPoints(firstCtrlPt, edge.ModelerEdge.EndPoint);
				// Each edge is walked from whichever end is nearer the previous control point, so
				// consecutive edges chain head to tail. The last sample of each edge is skipped
				// (sampleIndex < Count) because the next edge or the closing start handle supplies it.
				if (distanceOfTwoPoints < distanceOfTwoPoints2)
				{
					foreach (Tuple<Point3D, bool> item in collection)
					{
						sampleIndex++;
						if (sampleIndex < collection.Count)
						{
							AddPointHandle(item.Item1, mesh, item.Item2);
						}
					}
					firstCtrlPt = collection.Last().Item1;
					continue;
				}
				foreach (Tuple<Point3D, bool> item2 in collection.Reverse())
				{
					sampleIndex++;
					if (sampleIndex < collection.Count)
					{
						AddPointHandle(item2.Item1, mesh, item2.Item2);
					}
				}
				firstCtrlPt = collection.First().Item1;
			}
			AddPointHandle(startPointHandle);
		}

		/// <summary>
		/// Builds a closed boundary of three or four corner curves from two edges, since every
		/// point is added as a vertex. The first endpoint match wins. When no endpoints meet, the
		/// connecting sides are chosen to be the shorter pair. Example: edges (0,0)→(1,0) and
		/// (0,1)→(1,1) give a sum of 2 against 2.83, so edge2 is reversed and the result is a
		/// rectangle instead of a crossed shape.
		/// </summary>
		private void PatchBetweenEdges(INominalEdge edge1, INominalEdge edge2, IMesh mesh)
		{
			Point3D startPoint = edge1.TrimmedCurve.StartPoint;
			Point3D endPoint = edge1.TrimmedCurve.EndPoint;
			Point3D startPoint2 = edge2.TrimmedCurve.StartPoint;
			Point3D endPoint2 = edge2.TrimmedCurve.EndPoint;
			// The four flags test which endpoints of the two edges coincide within FitTolerance.
			// reverseEdge1 reverses edge1, reverseEdge2 reverses edge2, and sharedCorner marks a shared corner so the
			// duplicate point is not added.
			bool startsMeet = Accuracy.WithinTolerance((startPoint - startPoint2).Magnitude, 0.0, Accuracy.FitTolerance, 1E-05);
			bool startMeetsEnd = Accuracy.WithinTolerance((startPoint - endPoint2).Magnitude, 0.0, Accuracy.FitTolerance, 1E-05);
			bool endsMeet = Accuracy.WithinTolerance((endPoint - endPoint2).Magnitude, 0.0, Accuracy.FitTolerance, 1E-05);
			bool endMeetsStart = Accuracy.WithinTolerance((endPoint - startPoint2).Magnitude, 0.0, Accuracy.FitTolerance, 1E-05);
			bool reverseEdge1 = false;
			bool reverseEdge2 = false;
			bool sharedCorner = false;
			if (startsMeet)
			{
				reverseEdge1 = true;
				sharedCorner = true;
			}
			else if (startMeetsEnd)
			{
				reverseEdge1 = true;
				reverseEdge2 = true;
				sharedCorner = true;
			}
			else if (endsMeet)
			{
				reverseEdge2 = true;
				sharedCorner = true;
			}
			else if (endMeetsStart)
			{
				sharedCorner = true;
			}
			else if ((endPoint - endPoint2).Magnitude + (startPoint2 - startPoint).Magnitude < (endPoint - startPoint2).Magnitude + (endPoint2 - startPoint).Magnitude)
			{
				reverseEdge2 = true;
			}
			// The first endpoint of GetEndPoints is taken as the start side and the last as the
			// end side, swapped when that edge is reversed.
			IEdgePoint edgePoint = (reverseEdge1 ? edge1.GetEndPoints().Last() : edge1.GetEndPoints().First());
			IEdgePoint edgePoint2 = (reverseEdge1 ? edge1.GetEndPoints().First() : edge1.GetEndPoints().Last());
			IEdgePoint edgePoint3 = (reverseEdge2 ? edge2.GetEndPoints().Last() : edge2.GetEndPoints().First());
			IEdgePoint edgePoint4 = (reverseEdge2 ? edge2.GetEndPoints().First() : edge2.GetEndPoints().Last());
			// Clearing also empties the selection, so the two picked edges are deselected once
			// their patch is built.
			ClearAll();
			SkinSurfacePointHandle skinSurfacePointHandle = AddPointHandle(edgePoint.Point, mesh, vertex: true, edgePoint);
			AddPointHandle(edgePoint2.Point, mesh, vertex: true, edgePoint2);
			if (!sharedCorner)
			{
				AddPointHandle(edgePoint3.Point, mesh, vertex: true, edgePoint3);
			}
			AddPointHandle(edgePoint4.Point, mesh, vertex: true, edgePoint4);
			AddPointHandle(skinSurfacePointHandle);
		}

		/// <summary>
		/// Turns a closed curve into control points. The first point is a vertex, so it starts a
		/// new curve or ends the current open one, and the rest are plain points. Appending the
		/// first handle again closes the ring.
		/// </summary>
		private void AddPointsForPeriodicCurve(ITrimmedCurve curve, IMesh mesh, INominalEdge edge = null)
		{
			IList<Tuple<Point3D, bool>> controlPoints = SkinSurfaceHelper.CreateControlPointsForTrimmedcurve(curve, mesh);
			SkinSurfacePointHandle skinSurfacePointHandle = null;
			for (int i = 0; i < controlPoints.Count; i++)
			{
				if (i == 0)
				{
					skinSurfacePointHandle = AddPointHandle(controlPoints[i].Item1, mesh, vertex: true, edge);
				}
				else
				{
					AddPointHandle(controlPoints[i].Item1, mesh, vertex: false, edge);
				}
			}
			AddPointHandle(skinSurfacePointHandle);
		}

		/// <summary>
		/// Builds two closed rings, one per edge. After the first ring closes and its curve reports
		/// IsPeriodic, AddPointHandle starts a new curve for the second.
		/// </summary>
		private void PatchBetweenPeriodicEdges(INominalEdge edge1, INominalEdge edge2, IMesh mesh)
		{
			ClearAll();
			AddPointsForPeriodicCurve(edge1.TrimmedCurve, mesh, edge1);
			AddPointsForPeriodicCurve(edge2.TrimmedCurve, mesh, edge2);
		}

		/// <summary>
		/// Geometry mode can complete with at least two curves whose loops all have a curve on the
		/// target mesh, or with exactly two edges selected.
		/// </summary>
		private bool GeometryCanComplete
		{
			get
			{
				if (Curves.Count >= 2 && LoopHandles.All((SkinSurfaceLoopHandle p) => p.Curve != null && p.Constraint == target))
				{
					return true;
				}
				if (base.CurrentContext.Selection.Count == 2 && base.CurrentContext.Selection.All((IEvaluation e) => e is INominalEdge))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Geometry picking may continue only until point-built curves exist.
		/// </summary>
		private bool GeometryCanContinue
		{
			get
			{
				if (CurveHandles.Any())
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// When the refined hit finds no geometry but a loop point was hit, the preselection list
		/// is replaced with that single point, so it is what gets highlighted and clicked.
		/// </summary>
		private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
		{
			Tuple<Point3D?, IGeometric> refinedHit = SkinSurfaceHelper.GetRefinedHit(base.Window, base.Window.CurrentHitList, Mode == SelectionMode.Freehand, out IMeshPoint meshPoint, out IEdgePoint _, out INominalEdge _);
			if (refinedHit.Item2 == null && meshPoint != null && meshPoint.Code == LoopPointCode)
			{
				SelectionHitList selectionHitList = new SelectionHitList();
				selectionHitList.Add(new SelectionHit(meshPoint, meshPoint.HitPoint, meshPoint.Distance));
				e.Hitlist.Clear();
				e.Hitlist.AddRange(selectionHitList);
			}
		}

		private void HandleGeometryMouseMove()
		{
		}

		/// <summary>
		/// Clicks on existing loop or curve handles are ignored here, so the handles' own
		/// interaction takes them. The branches after that are tried in order, and the first that
		/// matches decides the click.
		/// </summary>
		private void HandleGeometryClick()
		{
			IMeshPoint meshPoint = base.Window.CurrentHitList.Select((SelectionHit h) => h.Target).FirstOrDefault((object e) => e is IMeshPoint) as IMeshPoint;
			IMesh mesh = meshPoint?.Parent;
			if (LoopHandles.Any((SkinSurfaceLoopHandle p) => p.IsMouseOver))
			{
				return;
			}
			if (CurveHandles.Any((SkinSurfaceCurveHandle c) => c.IsMouseOver))
			{
				return;
			}
			if (!CanContinue)
			{
				ClearAll();
			}
			else if (base.Window.CurrentHit == null)
			{
				ClearAll();
			}
			else if (CanRecoverPeriodicFace())
			{
				RecoverPeriodicFace();
			}
			else if (base.Window.CurrentHit.TargetEvaluation is IEdgePoint)
			{
				ClearAll();
				Mode = SelectionMode.Freehand;
				HandleFreehandClick();
			}
			else if (base.Window.CurrentHit != null && base.Window.CurrentHit.TargetEvaluation is IMeshPoint)
			{
				if (meshPoint != null && meshPoint.Code == LoopPointCode)
				{
					LoopHandles.Add(new SkinSurfaceLoopHandle(tool, meshPoint));
					return;
				}
				if (!LoopHandles.Any() && !base.CurrentContext.Selection.Any())
				{
					if (meshPoint.Code == LoopPointCode)
					{
						LoopHandles.Add(new SkinSurfaceLoopHandle(tool, meshPoint));
						return;
					}
					Mode = SelectionMode.Freehand;
					HandleFreehandClick();
					return;
				}
				// With exactly one loop, a plain mesh point turns that loop's curve into a closed
				// ring of points and adds the hit point as a vertex after it.
				if (LoopHandles.Count == 1 && meshPoint != null)
				{
					if (meshPoint.Code == LoopPointCode)
					{
						LoopHandles.Add(new SkinSurfaceLoopHandle(tool, meshPoint));
						return;
					}
					SkinSurfaceLoopHandle skinSurfaceLoopHandle = LoopHandles.First();
					AddPointsForPeriodicCurve(skinSurfaceLoopHandle.Curve, mesh, skinSurfaceLoopHandle.Edge);
					Tuple<Point3D?, IGeometric> refinedHit = SkinSurfaceHelper.GetRefinedHit(base.Window, base.Window.CurrentHitList, Mode == SelectionMode.Freehand);
					AddPointHandle(refinedHit.Item1.Value, mesh, vertex: true, refinedHit.Item2);
					return;
				}
				ClearAll();
			}
			else if (base.Window.CurrentHit.TargetEvaluation is INominalEdge nominalEdge)
			{
				if (Accuracy.LengthIsZero((nominalEdge.TrimmedCurve.StartPoint - nominalEdge.TrimmedCurve.EndPoint).Magnitude))
				{
					LoopHandles.Add(new SkinSurfaceLoopHandle(tool, nominalEdge, mesh));
					return;
				}
				if (LoopHandles.Any())
				{
					ClearAll();
					base.CurrentContext.Selection = base.CurrentContext.Selection.Concat(new IEvaluation[1] { base.Window.CurrentHit.TargetEvaluation }).ToList();
					UpdateSkinPreview();
				}
				else
				{
					if (base.CurrentContext.Selection.Contains(base.Window.CurrentHit.TargetEvaluation))
					{
						base.CurrentContext.Selection = (from s in base.CurrentContext.Selection
							where s != base.Window.CurrentHit.TargetEvaluation
							select s).ToList();
					}
					else
					{
						base.CurrentContext.Selection = base.CurrentContext.Selection.Concat(new IEvaluation[1] { base.Window.CurrentHit.TargetEvaluation }).ToList();
						UpdateSkinPreview();
					}
					if (base.CurrentContext.Selection.Count == 2)
					{
						INominalEdge edge = base.CurrentContext.Selection.First() as INominalEdge;
						INominalEdge edge2 = base.CurrentContext.Selection.Last() as INominalEdge;
						PatchBetweenEdges(edge, edge2, mesh);
					}
				}
			}
			else if (base.CurrentContext.Selection.Contains(base.Window.CurrentHit.TargetEvaluation))
			{
				if (base.Window.CurrentHit.TargetEvaluation is IDatum plane)
				{
					RemoveLoop(plane);
				}
			}
			else if (base.Window.CurrentHit.TargetEvaluation is IDatum plane)
			{
				AddLoop(plane);
			}
			else
			{
				ClearAll();
			}
		}

		private void HandleGeometryDoubleClick()
		{
		}

		/// <summary>
		/// Freehand can complete with two or more closed rings, with one ring plus a singular
		/// point, or with 3 or 4 open curves whose last end returns to the first start. The return
		/// counts if it is the same handle or lies within 50× FitTolerance.
		/// </summary>
		private bool FreehandCanComplete
		{
			get
			{
				if (!CurveHandles.Any())
				{
					return false;
				}
				if (CurveHandles.Count >= 2 && CurveHandles.All((SkinSurfaceCurveHandle c) => c.IsPeriodic))
				{
					return true;
				}
				if (CurveHandles.Count == 2 && CurveHandles.First().IsPeriodic && CurveHandles.Last().Singular)
				{
					return true;
				}
				if (CurveHandles.Count > 2 && CurveHandles.Count < 5 && CurveHandles.Last().End != null && (CurveHandles.First().Start == CurveHandles.Last().End || Point3D.GetDistanceOfTwoPoints(CurveHandles.First().Start.Point, CurveHandles.Last().End.Point) < Accuracy.FitTolerance * 50.0))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Drawing may continue while empty, while every curve is a ring, or while only the last
		/// curve is an open, non-singular one. After a ring and a singular point it stops.
		/// Otherwise it continues while there are fewer than 5 curves and the boundary is not
		/// closed on the start handle.
		/// </summary>
		private bool FreehandCanContinue
		{
			get
			{
				if (!CurveHandles.Any())
				{
					return true;
				}
				if (CurveHandles.All((SkinSurfaceCurveHandle c) => c.IsPeriodic))
				{
					return true;
				}
				if (CurveHandles.Count == 2 && CurveHandles.First().IsPeriodic && CurveHandles.Last().Singular)
				{
					return false;
				}
				if (CurveHandles.Where((SkinSurfaceCurveHandle h) => h != CurveHandles.Last()).All((SkinSurfaceCurveHandle h) => h.IsPeriodic) && !CurveHandles.Last().IsPeriodic && !CurveHandles.Last().Singular)
				{
					return true;
				}
				if (CurveHandles.Count < 5 && CurveHandles.First().Start != CurveHandles.Last().End)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Updates the rubber-band preview of the last curve. It snaps to the first start while
		/// hovering it with 3 or 4 curves, and to the last curve's own start when that curve can
		/// close into a ring. Otherwise it follows the refined hit.
		/// </summary>
		private void HandleFreehandMouseMove()
		{
			if (!CurveHandles.Any() || !CanContinue)
			{
				return;
			}
			Tuple<Point3D?, IGeometric> refinedHit = SkinSurfaceHelper.GetRefinedHit(base.Window, base.Window.CurrentHitList, Mode == SelectionMode.Freehand, out IMeshPoint _, out IEdgePoint _, out INominalEdge _);
			Point3D? hitPoint = refinedHit.Item1;
			IGeometric hitGeometry = refinedHit.Item2;
			SkinSurfaceCurveHandle last = CurveHandles.Last();
			IEnumerable<SkinSurfaceCurveHandle> source = CurveHandles.Where((SkinSurfaceCurveHandle h) => h != last);
			SkinSurfacePointHandle start = CurveHandles.First().Start;
			if (start.IsMouseOver && CurveHandles.Count == 3)
			{
				last.PreviewPoint = start.Point;
				last.PreviewGeometry = null;
				return;
			}
			if (start.IsMouseOver && CurveHandles.Count == 4)
			{
				last.PreviewPoint = start.Point;
				last.PreviewGeometry = null;
				return;
			}
			if (!source.Any() || source.All((SkinSurfaceCurveHandle h) => h.IsPeriodic))
			{
				if (!last.IsPeriodic && last.Start.IsMouseOver && last.Points.Count > 2)
				{
					last.PreviewPoint = last.Start.Point;
					last.PreviewGeometry = null;
					return;
				}
			}
			last.PreviewPoint = hitPoint;
			last.PreviewGeometry = hitGeometry;
		}

		/// <summary>
		/// True for a hit on a face with 2 to 4 edges where a mesh point was hit and no edge is in
		/// the hit list.
		/// </summary>
		private bool CanRecoverPeriodicFace()
		{
			List<object> hitTargets = base.Window.CurrentHitList.Select((SelectionHit h) => h.Target).ToList();
			IMeshPoint meshPoint = hitTargets.FirstOrDefault((object item) => item is IMeshPoint) as IMeshPoint;
			INominalFace nominalFace = base.Window.CurrentHit?.TargetEvaluation as INominalFace;
			INominalEdge nominalEdge = hitTargets.FirstOrDefault((object item) => item is INominalEdge) as INominalEdge;
			if (nominalFace != null && nominalFace.Edges.Count < 5 && nominalFace.Edges.Count > 1 && meshPoint != null)
			{
				return nominalEdge == null;
			}
			return false;
		}

		/// <summary>
		/// A face with two edges and two loops becomes two curves sampled from its edges. Any other
		/// face is converted into face control points and set as one closed boundary, and nothing
		/// happens when no points are returned.
		/// </summary>
		private void RecoverPeriodicFace()
		{
			ClearAll();
			List<object> hitTargets = base.Window.CurrentHitList.Select((SelectionHit h) => h.Target).ToList();
			INominalFace nominalFace = hitTargets.FirstOrDefault((object item) => item is INominalFace) as INominalFace;
			IMeshPoint meshPoint = hitTargets.FirstOrDefault((object item) => item is IMeshPoint) as IMeshPoint;
			if (nominalFace.Edges.Count == 2 && nominalFace.ModelerFace.Loops.Count == 2)
			{
				IEnumerable<SkinSurfacePointHandle> enumerable = from p in SkinSurfaceHelper.CreateControlPointsForEdgeCurve(nominalFace.Edges.First(), meshPoint.Parent)
					select new SkinSurfacePointHandle(tool, meshPoint.Parent, p.Item1);
				IEnumerable<SkinSurfacePointHandle> points = from p in SkinSurfaceHelper.CreateControlPointsForEdgeCurve(nominalFace.Edges.Last(), meshPoint.Parent)
					select new SkinSurfacePointHandle(tool, meshPoint.Parent, p.Item1);
				SkinSurfaceCurveHandle item = SkinSurfaceCurveHandle.Create(tool, meshPoint.Parent, enumerable.ToArray());
				SkinSurfaceCurveHandle item2 = SkinSurfaceCurveHandle.Create(tool, meshPoint.Parent, points.ToArray());
				CurveHandles.Add(item);
				CurveHandles.Add(item2);
				return;
			}
			ICollection<Tuple<Point3D, bool>> collection = SkinSurfaceHelper.CreateControlPointsForFace(nominalFace, meshPoint.Parent);
			if (collection != null)
			{
				SetHandles(collection, meshPoint.Parent, closed: true);
			}
		}

		/// <summary>
		/// A datum hit switches to geometry mode, and a recoverable face is recovered. Other clicks
		/// build curves. The handle added by this click is marked as under the mouse at the end, so
		/// it shows hovered at once.
		/// </summary>
		private void HandleFreehandClick()
		{
			if (base.Window.CurrentHit != null && base.Window.CurrentHit.TargetEvaluation is IDatum)
			{
				Mode = SelectionMode.Geometry;
				HandleGeometryClick();
				return;
			}
			if (CanRecoverPeriodicFace())
			{
				RecoverPeriodicFace();
				return;
			}
			SkinSurfacePointHandle skinSurfacePointHandle = null;
			Tuple<Point3D?, IGeometric> refinedHit = SkinSurfaceHelper.GetRefinedHit(base.Window, base.Window.CurrentHitList, Mode == SelectionMode.Freehand, out IMeshPoint meshPoint, out IEdgePoint edgePoint, out INominalEdge edge);
			Point3D? hitPoint = refinedHit.Item1;
			IGeometric hitGeometry = refinedHit.Item2;
			if (meshPoint != null && CanContinue)
			{
				IMesh parent = meshPoint.Parent;
				if (CurveHandles.Any())
				{
					SkinSurfacePointHandle start = CurveHandles.First().Start;
					SkinSurfaceCurveHandle skinSurfaceCurveHandle = CurveHandles.Last();
					IEnumerable<SkinSurfaceCurveHandle> source = CurveHandles.Where((SkinSurfaceCurveHandle h) => h != skinSurfaceCurveHandle);
					// Clicking the first curve's start closes the boundary when there are 3 or 4
					// curves, or closes a single curve of more than two points into a ring.
					if (start.IsMouseOver)
					{
						if (CurveHandles.Count == 3)
						{
							AddPointHandle(start);
						}
						else if (CurveHandles.Count == 4)
						{
							AddPointHandle(start);
						}
						if (CurveHandles.Count == 1 && skinSurfaceCurveHandle.Points.Count > 2)
						{
							AddPointHandle(start);
						}
					}
					else if (skinSurfaceCurveHandle.Start.IsMouseOver)
					{
						if ((!source.Any() || source.All((SkinSurfaceCurveHandle h) => h.IsPeriodic)) && !skinSurfaceCurveHandle.IsPeriodic && skinSurfaceCurveHandle.Points.Count > 2)
						{
							AddPointHandle(skinSurfaceCurveHandle.Start);
						}
						else if (CurveHandles.Count == 2 && CurveHandles.First().IsPeriodic && skinSurfaceCurveHandle.Points.Count == 1)
						{
							skinSurfaceCurveHandle.Singular = true;
							UpdateSkinPreview();
						}
					}
					else if (!CurveHandles.Any((SkinSurfaceCurveHandle h) => h.IsMouseOver))
					{
						// After a ring, a hit on an edge adds that whole edge as a new ring. Any
						// other hit starts a new curve at the hit point.
						if (skinSurfaceCurveHandle.IsPeriodic)
						{
							if (edge != null)
							{
								AddPointsForPeriodicCurve(edge.TrimmedCurve, parent, edge);
							}
							else
							{
								skinSurfacePointHandle = AddPointHandle(hitPoint.Value, parent, vertex: true, hitGeometry);
							}
						}
						else
						{
							// Closing directly on the start needs an edge hit with more than one
							// curve, where the hit reaches the start. An edge point reaches it
							// through an adjacent boundary edge with a single fin; a plain edge
							// hit must be one of the start's edges. With two curves, an edge the
							// last curve also starts on does not close.
							bool closesChain = edge != null && CurveHandles.Count > 1;
							if (closesChain)
							{
								bool reachesStart = false;
								if (edgePoint != null)
								{
									foreach (IDesignEdge adjacentEdge in edgePoint.AdjacentEdges)
									{
										INominalEdge adjacentNominalEdge = adjacentEdge as INominalEdge;
										if (adjacentNominalEdge.ModelerEdge.Fins.Count == 1 && start.Edges.Contains(adjacentNominalEdge))
										{
											reachesStart = true;
											break;
										}
									}
								}
								else
								{
									reachesStart = start.Edges.Contains(edge);
								}
								if (!reachesStart || (reachesStart && CurveHandles.Count == 2 && skinSurfaceCurveHandle.Start.Edges.Contains(edge)))
								{
									closesChain = false;
								}
								else if (CurveHandles.Count < 2 && (edgePoint == null || !start.Edges.Any((INominalEdge e) => SkinSurfaceHelper.GetAdjacentEdges(edgePoint).Contains(e))))
								{
									closesChain = false;
								}
							}
							if (closesChain)
							{
								skinSurfacePointHandle = AddPointHandle(hitPoint.Value, parent, vertex: true, hitGeometry);
								AddPointHandle(start);
							}
							else
							{
								// Otherwise it looks for a path of edge points from the hit back
								// to the start. The path may use at most 2 minus the number of
								// completed curve edges, for example 2 when none are complete. If
								// one is found, the hit, every point on the path and the start are
								// added, closing the boundary. If not, only the hit is added, as a
								// vertex only when an edge was hit.
								List<Tuple<Point3D, IGeometric>> points = skinSurfaceCurveHandle.Points.Select((SkinSurfacePointHandle p) => new Tuple<Point3D, IGeometric>(p.Point, p.Geometry)).ToList();
								points.Add(new Tuple<Point3D, IGeometric>(hitPoint.Value, hitGeometry));
								INominalEdge commonEdge = SkinSurfaceHelper.GetCommonEdge(points);
								List<INominalEdge> edges = CurveHandles.Select((SkinSurfaceCurveHandle h) => h.Edge).ToList();
								if (commonEdge != null)
								{
									edges.Add(commonEdge);
								}
								ICollection<IEdgePoint> chain = SkinSurfaceHelper.GetChain(hitGeometry, start.Geometry, 2 - CompletedCurveEdges.Count, edges);
								if (chain != null && chain.Any())
								{
									skinSurfacePointHandle = AddPointHandle(hitPoint.Value, parent, vertex: true, hitGeometry);
									foreach (IEdgePoint chainPoint in chain)
									{
										AddPointHandle(chainPoint.Point, parent, vertex: true, chainPoint);
									}
									AddPointHandle(start);
								}
								else
								{
									skinSurfacePointHandle = AddPointHandle(hitPoint.Value, parent, edge != null, hitGeometry);
								}
							}
						}
					}
				}
				else
				{
					// The first click on the mesh starts the first curve.
					skinSurfacePointHandle = AddPointHandle(hitPoint.Value, parent, vertex: true, hitGeometry);
				}
			}
			else if (!CurveHandles.Any((SkinSurfaceCurveHandle c) => c.IsMouseOver))
			{
				if (tool.FocusedHandle != null)
				{
					tool.FocusedHandle = null;
				}
				else
				{
					ClearAll();
				}
			}
			if (skinSurfacePointHandle != null)
			{
				skinSurfacePointHandle.IsMouseOver = true;
			}
		}

		/// <summary>
		/// Double-clicking the open end of the last curve, with fewer than 4 curves, turns that end
		/// into a corner and starts a new curve from it.
		/// </summary>
		private void HandleFreehandDoubleClick()
		{
			if (!CurveHandles.Any() || CurveHandles.Count >= 4)
			{
				return;
			}
			SkinSurfacePointHandle start = CurveHandles.First().Start;
			SkinSurfaceCurveHandle skinSurfaceCurveHandle = CurveHandles.Last();
			SkinSurfacePointHandle end = skinSurfaceCurveHandle.End;
			if (end != null && end.IsMouseOver && !skinSurfaceCurveHandle.IsPeriodic && CanContinue && start != end)
			{
				end.IsVertex = true;
				AddCurveHandle(end);
			}
		}

		/// <summary>
		/// Routes mouse moves to the active mode. Any other mode value throws.
		/// </summary>
		private void Window_MouseMove(object sender, MouseEventArgs e)
		{
			switch (Mode)
			{
			case SelectionMode.Freehand:
				HandleFreehandMouseMove();
				break;
			case SelectionMode.Geometry:
				HandleGeometryMouseMove();
				break;
			default:
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// The handler runs first, then one checkpoint and one preview request for the whole click.
		/// handlingClick is reset in finally even if a handler throws.
		/// </summary>
		public override void StartClick(ILine cursorRay)
		{
			try
			{
				handlingClick = true;
				switch (Mode)
				{
				case SelectionMode.Freehand:
					HandleFreehandClick();
					break;
				case SelectionMode.Geometry:
					HandleGeometryClick();
					break;
				default:
					throw new NotImplementedException();
				}
				SetUndoCheckpoint();
				UpdateSkinPreview();
			}
			finally
			{
				handlingClick = false;
			}
		}

		public override bool DoubleClick(MouseEventArgs e)
		{
			try
			{
				handlingClick = true;
				switch (Mode)
				{
				case SelectionMode.Freehand:
					HandleFreehandDoubleClick();
					break;
				case SelectionMode.Geometry:
					HandleGeometryDoubleClick();
					break;
				default:
					throw new NotImplementedException();
				}
				SetUndoCheckpoint();
				UpdateSkinPreview();
			}
			finally
			{
				handlingClick = false;
			}
			return true;
		}

		/// <summary>
		/// Triple clicks are consumed and do nothing.
		/// </summary>
		public override bool TripleClick(MouseEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// The two smoothing commands are hooked only when smoothing is enabled on the command
		/// line, matching the options the group creates.
		/// </summary>
		private void SetCommandHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("ToolGuideSkinSurfaceSelect", ToolGuideSkinSurfaceSelect_Execute, ToolGuideSkinSurfaceSelect_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSkinSurfaceSelectGeometry", ToolGuideSkinSurfaceSelectGeometry_Execute, ToolGuideSkinSurfaceSelectGeometry_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSkinSurfaceComplete", ToolGuideSkinSurfaceComplete_Execute, ToolGuideSkinSurfaceComplete_Update, add);
			UICommandHelper.SetCommandHandlers("SkinSurfaceFullPreviewEnable", skinSurfaceFullPreviewEnableCommand_Execute, skinSurfaceFullPreviewEnableCommand_Update, add);
			if (CommandLine.Instance.EnableSkinSurfaceSmoothing)
			{
				UICommandHelper.SetCommandHandlers("SkinSurfaceUseLocalRelaxation", skinSurfaceUseLocalRelaxationCommand_Execute, skinSurfaceUseLocalRelaxationCommand_Update, add);
				UICommandHelper.SetCommandHandlers("SkinSurfaceSmoothingEnable", skinSurfaceSmoothingEnableCommand_Execute, skinSurfaceSmoothingEnableCommand_Update, add);
			}
		}

		/// <summary>
		/// The command state is updated only while the tool is active and is otherwise left as it
		/// is.
		/// </summary>
		private void ToolGuideSkinSurfaceSelectGeometry_Update(object sender, EventArgs e)
		{
			if (IsActive)
			{
				((UICommand)sender).Enabled = true;
				((UICommand)sender).Checked = Mode == SelectionMode.Geometry;
			}
		}

		private void ToolGuideSkinSurfaceSelectGeometry_Execute(object sender, UICommandEventArgs e)
		{
			Mode = SelectionMode.Geometry;
		}

		private void ToolGuideSkinSurfaceSelect_Update(object sender, EventArgs e)
		{
			if (IsActive)
			{
				((UICommand)sender).Enabled = true;
				((UICommand)sender).Checked = Mode == SelectionMode.Freehand;
			}
		}

		private void ToolGuideSkinSurfaceSelect_Execute(object sender, UICommandEventArgs e)
		{
			Mode = SelectionMode.Freehand;
		}

		private void ToolGuideSkinSurfaceComplete_Update(object sender, EventArgs e)
		{
			if (IsActive)
			{
				((UICommand)sender).Enabled = CanComplete;
			}
		}

		/// <summary>
		/// The smoothing tolerance is sent only when smoothing is available and its input is
		/// enabled, otherwise 0. The part is the window's current part or the target mesh's parent.
		/// The callback clears the handles and adds an undo step with add=true.
		/// </summary>
		private void ToolGuideSkinSurfaceComplete_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive)
			{
				double smoothTolerance = (CommandLine.Instance.EnableSkinSurfaceSmoothing && optionGroup.SmoothToleranceInput.Enabled) ? optionGroup.SmoothToleranceInput.Value : 0.0;
				GetState();
				IPart iPart = CurrentPartHelper.GetCurrentPart(base.Window) ?? target.GetParent<IPart>();
				ICommand command = new SkinSurfaceCommand(base.Window, iPart, Curves, NomEdges, target, (int)optionGroup.SamplesInput.Value, smoothTolerance, null);
				Session.Current.ExecuteCommandInStages(command, () =>
				{
					ClearAll();
					SetUndoCheckpoint(add: true);
					return false;
				});
			}
		}

		/// <summary>
		/// Adds the two mode buttons as one group, followed by the Complete button, only while
		/// active.
		/// </summary>
		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			if (IsActive)
			{
				base.InitializeToolGuideDialog(dialog);
				dialog.AddButtonGroup(new UICommand[2]
				{
					UICommandManager.Instance.GetUICommand("ToolGuideSkinSurfaceSelect"),
					UICommandManager.Instance.GetUICommand("ToolGuideSkinSurfaceSelectGeometry")
				});
				dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSkinSurfaceComplete"));
			}
		}

		/// <summary>
		/// Public entry that replaces the current boundary with the given points, as SetState does.
		/// </summary>
		public void SetHandles(ICollection<Tuple<Point3D, bool>> points, IMesh constraint, bool closed)
		{
			SetState(points, constraint, closed);
		}

		/// <summary>
		/// Appends an existing handle, usually the start, to the last curve to close it. With no
		/// curves it starts the first curve from that handle.
		/// </summary>
		private SkinSurfacePointHandle AddPointHandle(SkinSurfacePointHandle handle)
		{
			if (!CurveHandles.Any())
			{
				AddCurveHandle(handle);
			}
			else
			{
				CurveHandles.Last().AppendHandle(handle, true);
			}
			return handle;
		}

		/// <summary>
		/// Adds a point. A new curve is started when there are none or the last is a ring.
		/// Otherwise the point is appended, and a vertex also starts the next curve at the same
		/// handle, so neighbours share corners. Example: vertices A, B, C give curves A–B, B–C and
		/// an open C.
		/// </summary>
		private SkinSurfacePointHandle AddPointHandle(Point3D point, IMesh constraint, bool vertex, IGeometric geometry = null)
		{
			if (!CurveHandles.Any() || CurveHandles.Last().IsPeriodic)
			{
				return AddCurveHandle(point, constraint, geometry).Start;
			}
			SkinSurfacePointHandle skinSurfacePointHandle = CurveHandles.Last().AppendHandle(point, vertex, geometry);
			if (vertex)
			{
				AddCurveHandle(skinSurfacePointHandle);
			}
			return skinSurfacePointHandle;
		}

		private SkinSurfaceCurveHandle AddCurveHandle(Point3D point, IMesh constraint, IGeometric geometry = null)
		{
			return AddCurveHandle(SkinSurfaceCurveHandle.Create(tool, constraint, point, base.Window.RootUIObject, geometry));
		}

		private SkinSurfaceCurveHandle AddCurveHandle(SkinSurfacePointHandle point)
		{
			return AddCurveHandle(SkinSurfaceCurveHandle.Create(tool, point.Constraint, point));
		}

		/// <summary>
		/// Every handle added here reports its edits through handle_Changed.
		/// </summary>
		private SkinSurfaceCurveHandle AddCurveHandle(SkinSurfaceCurveHandle handle)
		{
			CurveHandles.Add(handle);
			handle.Changed += handle_Changed;
			return handle;
		}

		/// <summary>
		/// Creates a loop handle for a datum and subscribes it like the curve handles.
		/// </summary>
		private SkinSurfaceLoopHandle AddPlaneHandle(IDatum plane)
		{
			SkinSurfaceLoopHandle skinSurfaceLoopHandle = new SkinSurfaceLoopHandle(tool, plane);
			LoopHandles.Add(skinSurfaceLoopHandle);
			skinSurfaceLoopHandle.Changed += handle_Changed;
			return skinSurfaceLoopHandle;
		}

		/// <summary>
		/// Handles edits made outside a click, such as dragging a handle, by recording a checkpoint
		/// and refreshing the preview. During clicks the click path does this itself.
		/// </summary>
		private void handle_Changed(object sender, EventArgs e)
		{
			if (!handlingClick)
			{
				SetUndoCheckpoint();
				UpdateSkinPreview();
			}
		}

		/// <summary>
		/// Removes every handle and the selection and drops the preview grid. It records no undo
		/// step itself.
		/// </summary>
		public void ClearAll()
		{
			ClearLoopHandles();
			ClearCurveHandles();
			base.CurrentContext.Selection = new List<IEvaluation>();
			ClearSkinPreview();
		}

		/// <summary>
		/// Disposes every loop handle registered on the tool, not only those in LoopHandles, and
		/// then empties the list.
		/// </summary>
		public void ClearLoopHandles()
		{
			IEnumerable<SkinSurfaceLoopHandle> loopHandles = tool.Handles.Where((IInteractionHandler h) => h is SkinSurfaceLoopHandle).Cast<SkinSurfaceLoopHandle>();
			foreach (SkinSurfaceLoopHandle item in loopHandles.ToList())
			{
				item.Changed -= handle_Changed;
				item.Dispose();
			}
			LoopHandles.Clear();
		}

		/// <summary>
		/// Disposes every curve handle registered on the tool, including ones not in CurveHandles,
		/// and then empties the list.
		/// </summary>
		public void ClearCurveHandles()
		{
			IEnumerable<SkinSurfaceCurveHandle> curveHandles = tool.Handles.Where((IInteractionHandler h) => h is SkinSurfaceCurveHandle).Cast<SkinSurfaceCurveHandle>();
			foreach (SkinSurfaceCurveHandle item in curveHandles.ToList())
			{
				item.Changed -= handle_Changed;
				item.Dispose();
			}
			CurveHandles.Clear();
		}

		public override string Hint => HintResources.SkinSurfaceSelectLoop;

		/// <summary>
		/// Both flags are reset but the grid is kept, so a same-sized grid is reused on the next
		/// computation.
		/// </summary>
		internal void InitSkinPreview()
		{
			updatePreview = false;
			showPreview = false;
		}

		/// <summary>
		/// Also releases the grid. previewGridSize is kept, so the next Render with an unchanged
		/// size passes a null grid by ref to be filled.
		/// </summary>
		internal void ClearSkinPreview()
		{
			previewGrid = null;
			updatePreview = false;
			showPreview = false;
		}

		internal void ResetSkinPreview()
		{
			updatePreview = false;
			showPreview = false;
		}

		/// <summary>
		/// Only raises the flag, and Render does the work once on its next pass. update=true also
		/// asks the window to redraw now.
		/// </summary>
		internal void UpdateSkinPreview(bool update = false)
		{
			updatePreview = true;
			if (update)
			{
				base.Window.UpdateScenes();
			}
		}

		/// <summary>
		/// Recomputes at most once per request, and only when the boundary can complete. The grid
		/// is 25×25, or the sample count squared with full preview, for example 50 samples giving
		/// 2500 points. On failure it reports a status and draws nothing.
		/// </summary>
		public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			if (updatePreview)
			{
				updatePreview = false;
				showPreview = false;
				if (CanComplete)
				{
					int gridSize = (FullPreview ? ((int)optionGroup.SamplesInput.Value) : 25);
					if (previewGridSize != gridSize)
					{
						previewGridSize = gridSize;
						previewGrid = new Point3D[previewGridSize * previewGridSize];
					}
					if (SkinSurfaceHelper.GetGridPointsFromSurfacePatch(Curves, null, target, ref previewGrid, previewGridSize, previewGridSize, previewQuality, previwTolerance, null))
					{
						showPreview = true;
					}
					else
					{
						Session.Current.StatusQueue.ReportStatus(Resources.SkinPreviewFailed, PreviewFailedMessageType);
					}
				}
			}
			if (showPreview)
			{
				GraphicsScene graphicsScene = (GraphicsScene)graphics.OriginalScene;
				bool isMouseDrag = GraphicsSceneContext.IsMouseDrag;
				graphicsScene.DrawSkinSurfacePreview(previewGrid, graphics.Transform, isMouseDrag);
			}
			return true;
		}

		/// <summary>
		/// Escape clears a closed boundary completely. Otherwise it drops a last curve that holds
		/// only its start and trims the curve before it back to its start. With no curves it
		/// removes the last loop handle. Enter completes when possible.
		/// </summary>
		public bool ProcessKeyDown(KeyEventArgs e)
		{
			bool handled = false;
			if (e.KeyCode == Keys.Escape)
			{
				if (CurveHandles.Any())
				{
					SkinSurfaceCurveHandle skinSurfaceCurveHandle = CurveHandles.Last();
					if (CurveHandles.First().Start == CurveHandles.Last().End)
					{
						ClearAll();
						skinSurfaceCurveHandle = null;
					}
					else if (skinSurfaceCurveHandle.Points.Count == 1)
					{
						skinSurfaceCurveHandle.Dispose();
						CurveHandles.Remove(skinSurfaceCurveHandle);
						skinSurfaceCurveHandle = CurveHandles.LastOrDefault();
					}
					else if (CurveHandles.Count == 1 && skinSurfaceCurveHandle.Points.Count == 1)
					{
						ClearAll();
						skinSurfaceCurveHandle = null;
					}
					if (skinSurfaceCurveHandle != null)
					{
						SkinSurfacePointHandle start = skinSurfaceCurveHandle.Start;
						// Points are removed from last to first. A later copy of the start handle,
						// which closes a ring, is only taken off the list, because that same
						// handle is still the curve's start.
						foreach (SkinSurfacePointHandle item in skinSurfaceCurveHandle.Points.Skip(1).Reverse().ToArray())
						{
							if (item == start)
							{
								skinSurfaceCurveHandle.Points.Remove(item);
							}
							else
							{
								skinSurfaceCurveHandle.RemoveHandle(item);
							}
						}
					}
					SetUndoCheckpoint();
					UpdateSkinPreview();
					handled = true;
				}
				else if (LoopHandles.Any())
				{
					ListHelper.GetTail(LoopHandles).Dispose();
					ListHelper.RemoveTail(LoopHandles);
					SetUndoCheckpoint();
					UpdateSkinPreview();
					handled = true;
				}
			}
			else if (e.KeyCode == Keys.Return && CanComplete)
			{
				ToolGuideSkinSurfaceComplete_Execute(null, null);
				handled = true;
			}
			if (handled)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			return handled;
		}

		public bool ProcessKeyPress(KeyPressEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Delete removes the focused point handle from its curve and disposes it, but only for
		/// non-vertex points, because vertices join neighbouring curves.
		/// </summary>
		public bool ProcessKeyUp(KeyEventArgs e)
		{
			bool handled = false;
			SkinSurfacePointHandle selected = tool.FocusedHandle as SkinSurfacePointHandle;
			if (e.KeyCode == Keys.Delete && selected != null && !selected.IsVertex)
			{
				CurveHandles.First((SkinSurfaceCurveHandle c) => c.Points.Contains(selected)).RemoveHandle(selected);
				selected.Dispose();
				SetUndoCheckpoint();
				UpdateSkinPreview();
				handled = true;
			}
			if (handled)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			return handled;
		}

		/// <summary>
		/// Removes the datum from the selection and disposes its loop handle after unsubscribing
		/// it.
		/// </summary>
		public void RemoveLoop(IDatum plane)
		{
			base.CurrentContext.Selection = base.CurrentContext.Selection.Where((IEvaluation e) => e != plane).ToList();
			SkinSurfaceLoopHandle skinSurfaceLoopHandle = LoopHandles.First((SkinSurfaceLoopHandle p) => p.Plane == plane);
			LoopHandles.Remove(skinSurfaceLoopHandle);
			skinSurfaceLoopHandle.Changed -= handle_Changed;
			skinSurfaceLoopHandle.Dispose();
			UpdateSkinPreview();
		}

		/// <summary>
		/// Adds the datum to the selection and creates a subscribed loop handle for it.
		/// </summary>
		public void AddLoop(IDatum plane)
		{
			base.CurrentContext.Selection = base.CurrentContext.Selection.Concat(new IDatum[1] { plane }).ToList();
			AddPlaneHandle(plane);
			UpdateSkinPreview();
		}
	}
}
