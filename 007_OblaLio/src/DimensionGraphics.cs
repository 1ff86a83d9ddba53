/*
 * Builds and caches the drawing data for one dimension presentation: line chains, dimension
 * curves, arrowheads, extension lines and break-line data, along with the editing handles it
 * exposes as children. Each public getter first calls CheckUpdate and then calls MakeGraphics if
 * its cache is empty. RecordUpdateState lists the objects the cache depends on. MakeGraphics fills
 * all caches in one pass from the parent's display data, and Update clears them again. Handles are
 * created lazily and reused; deleting a handle comes back here through HandleChildDeletion.
 * MoveToNextLeaderTerminatorState steps the parent through a fixed cycle of arrow placements for
 * each value format, kept in a static table.
 */
namespace OblaLio {
	using System;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Annotations;
	using OblaLio.Modeler;

	public class DimensionGraphics : ImplicitEvaluation<IDimensionGraphics>, IDimensionGraphics, IDeleteParent {
		public DimensionGraphics(IDimensionPresentation parent)
			: base(parent) {
		}
		public IDimensionPresentation Parent {
			get => (IDimensionPresentation)base.Parent;
			// The parent is fixed at construction, so assigning it always throws.
			set => throw ErrorNotSupported;
		}

		/// <summary>
		/// Occurrences are made only when the parent is an ISSDimensionPresentation; any other
		/// parent gets null. The cast to ITransformInstance throws InvalidCastException if the
		/// instance is of another kind.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return Parent is ISSDimensionPresentation
				? new DimensionGraphicsOcc((ITransformInstance)instance, this)
				: null;
		}

		// A jog handle removes the jog rather than deleting the dimension.
		public bool HandleChildDeletion(IEvaluation child) {
			// Returns true when the deletion was handled here, and false so the caller can treat
			// any other child its own way.
			IDimensionPresentation parent = Parent;
			if (child is IDimensionExtensionLineJogHandle jog) {
				// A radial display keeps its foreshortening as one unit, so the whole jog array,
				// the flag and the center are cleared together. Any other display drops only the
				// single jog vector addressed by the handle's side and index.
				if (parent.CalculateUntrimmedDisplay() is IRadialDimensionDisplay) {
					parent.StartExtensionLineJogArray = null;
					parent.Foreshortened = false;

					parent.SetForeshortenedCenter(null);
					parent.Update();
					return true;
				} else {
					parent.RemoveJogVectorAt(jog.IsStart, jog.Index);
					parent.Update();
					return true;
				}
			} else if (child is IDimensionLeaderPoint ||
					   child is IDimensionExtensionLineHandle ||
					   child is IDimensionExtensionCurveHandle ||
					   child is IDimensionBreakZigZagHandle) {
				// Deleting a leader point, an extension line or curve handle, or the break zig-zag
				// handle removes these graphics as a whole.
				Delete();
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Explicit interface implementation that forwards to the generic GetMoniker override,
		/// which wraps the parent's moniker.
		/// </summary>
		IMoniker<IDimensionGraphics> IDimensionGraphics.GetTargetMoniker(IEvalContext sourceContext) {
			return GetMoniker<IDimensionGraphics>(sourceContext);
		}
		#region Fields



		/// <summary>
		/// Rendered output for curveChains (leader and arrow lines); set by MakeGraphics and
		/// cleared by Update.
		/// </summary>
		ILineStyleRenderItem renderedLineChains;
		/// <summary>
		/// Rendered output for the dimension-line chains; built from the same point lists that are
		/// stored in dimensionCurveChains.
		/// </summary>
		ILineStyleRenderItem renderedDimensionCurveChains;

		// These are everything I need to be able to draw arrows, dimension lines, and leader lines.
		List<OblaLio.Geometry.Point3D[]> dimensionCurveChains;
		/// <summary>
		/// Arc curves filled only by the arc-length and angular builders; for other displays the
		/// list stays empty after a build.
		/// </summary>
		List<ITrimmedCurve> dimensionCurveArcs;
		List<ArrowHeadDisplay> arrowHeads;
		/// <summary>
		/// Arrowheads for the shared line of ordinate dimensions; MakeGraphics also appends them to
		/// arrowHeads when the parent reports common baseline heads.
		/// </summary>
		List<ArrowHeadDisplay> commonDimensionLineArrowHeads;
		List<OblaLio.Geometry.Point3D[]> startExtensionLineChains;
		List<OblaLio.Geometry.Point3D[]> endExtensionLineChains;
		/// <summary>
		/// Written through the out parameter of whichever display builder runs; Update does not
		/// clear it, so it keeps the last known position across rebuilds.
		/// </summary>
		LeaderTerminatorPosition? currentLeaderTerminatorPosition;
		/// <summary>
		/// Stays null after a build for displays whose builder does not produce break-line data.
		/// </summary>
		DimensionBreakLine? dimensionBreakLineData;
		#endregion
		#region Properties

		/// <summary>
		/// The exact collection of line segments needed to render the lines (leader lines or lines from arrow heads).
		/// </summary>
		public ILineStyleRenderItem RenderedLineChains {
			// Every cached getter follows this pattern: CheckUpdate may clear the caches through
			// Update, and a null cache then triggers one MakeGraphics call that refills every
			// cache, not only this one.
			get {
				CheckUpdate();
				// MakeGraphics sets this to the empty render item before any early exit, so it is
				// not null after a build unless the build is skipped by the re-entry guard.
				if (renderedLineChains == null) {
					MakeGraphics();
				}
				return renderedLineChains;
			}
		}

		/// <summary>
		/// The exact collection of line segments needed to render the dimension lines (not the extensions).
		/// </summary>
		public ILineStyleRenderItem RenderedDimensionCurveChains {
			get {
				CheckUpdate();
				if (renderedDimensionCurveChains == null) {
					MakeGraphics();
				}
				return renderedDimensionCurveChains;
			}
		}

		/// <summary>
		/// An array representing the start and end points of the dimension lines.
		/// If there is only one line needed to render the dimension, the array will still have length 2.  Use RenderedDimensionCurveChains,
		/// which handles the gap in the extension lines and line arrow head trimming.
		/// </summary>
		public ICollection<OblaLio.Geometry.Point3D[]> DimensionCurveChains {
			// After an invalid display or a failed line-weight lookup, MakeGraphics returns before
			// assigning this list, so the getter falls back to an empty collection instead of
			// returning null.
			get {
				CheckUpdate();
				if (dimensionCurveChains == null) {
					MakeGraphics();
				}
				if (dimensionCurveChains == null) {
					return EmptyList<OblaLio.Geometry.Point3D[]>.Default;
				}
				return dimensionCurveChains;
			}
		}

		/// <summary>
		/// Almost the same as DimensionCurveChains, but for linked arcs this combines them.
		/// </summary>
		ICollection<OblaLio.Geometry.ITrimmedCurve> DimensionCurveArcs {
			// Unlike DimensionCurveChains, this getter can return null when MakeGraphics exits
			// early.
			get {
				CheckUpdate();
				if (dimensionCurveArcs == null) {
					MakeGraphics();
				}
				return dimensionCurveArcs;
			}
		}

		/// <summary>
		/// Specifies the points at which to render arrow heads, including leader arrow heads.
		/// </summary>
		public IList<ArrowHeadDisplay> ArrowHeads {
			// Can return null when MakeGraphics exits before assigning the list; GetLeaderPoints
			// checks for that case.
			get {
				CheckUpdate();
				if (arrowHeads == null) {
					MakeGraphics();
				}
				return arrowHeads;
			}
		}

		/// <summary>
		/// Returns the arrowheads that should be drawn on the end of a common line shared by multiple dimensions.
		/// </summary>
		public IList<ArrowHeadDisplay> CommonDimensionCurveArrowHeads {
			get {
				CheckUpdate();
				if (commonDimensionLineArrowHeads == null) {
					MakeGraphics();
				}
				return commonDimensionLineArrowHeads;
			}
		}

		/// <summary>
		/// An array representing the start and end points of the extension line.
		/// </summary>
		public bool TryGetStartExtensionLine(out OblaLio.Geometry.Point3D[] startExtLine) {
			// The out value starts as the empty array, so callers get a non-null array even when
			// the method returns false.
			startExtLine = EmptyArray<OblaLio.Geometry.Point3D>.Default;
			CheckUpdate();
			// An empty list also triggers a rebuild, so for a dimension without extension lines
			// MakeGraphics runs on every call.
			if (startExtensionLineChains == null || (startExtensionLineChains != null && startExtensionLineChains.Count == 0)) {
				MakeGraphics();
			}
			if (startExtensionLineChains != null && startExtensionLineChains.Count > 0) {
				// Only the first chain is returned; MakeGraphics reads index 0 and 1 of the same
				// chain as the line's start and end.
				startExtLine = startExtensionLineChains[0];
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// An array representing the start and end points of the extension line.
		/// </summary>
		public bool TryGetEndExtensionLine(out OblaLio.Geometry.Point3D[] endExtLine) {
			// Same logic as TryGetStartExtensionLine, applied to the end side.
			endExtLine = EmptyArray<OblaLio.Geometry.Point3D>.Default;
			CheckUpdate();
			if (endExtensionLineChains == null || (endExtensionLineChains != null && endExtensionLineChains.Count == 0)) {
				MakeGraphics();
			}
			if (endExtensionLineChains != null && endExtensionLineChains.Count > 0) {
				endExtLine = endExtensionLineChains[0];
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// One leader point per arrowhead index, kept across updates and rebuilt by GetLeaderPoints
		/// only when the arrowhead count changes.
		/// </summary>
		List<IDimensionLeaderPoint> leaderPoints;
		#endregion
		#region Helper Methods
		IDimensionExtensionLineHandle startExtensionLineHandle;

		IDimensionExtensionLineHandle endExtensionLineHandle;

		/// <summary>
		/// This is an iterator, so CalculateGeometry runs when the result is enumerated, not when
		/// the method is called. Both handle objects are created once and reused, which keeps
		/// handle identity stable between enumerations.
		/// </summary>
		public IEnumerable<IDimensionExtensionLineHandle> GetDimensionExtensionLineHandles() {
			IDimensionPresentation dimensionPresentation = Parent;
			IDimensionGeometryData geometry = dimensionPresentation.CalculateGeometry();
			if (geometry is ILinearDimensionGeometry ||
				geometry is IAngularDimensionGeometry ||
				geometry is IArcLengthDimensionGeometry ||
				geometry is IChamferDimensionGeometry) {
				if (startExtensionLineHandle == null) {
					startExtensionLineHandle = new DimensionExtensionLineHandle(this, true);
				}

				if (endExtensionLineHandle == null) {
					endExtensionLineHandle = new DimensionExtensionLineHandle(this, false);
				}
				// Ordinate dimensions expose only the end handle and chamfer dimensions only the
				// start handle; the remaining linear, angular and arc-length cases expose both.
				if (dimensionPresentation.Dimension is IOrdinateDimension) {
					yield return endExtensionLineHandle;
				} else if (geometry is IChamferDimensionGeometry) {
					yield return startExtensionLineHandle;
				} else {
					yield return startExtensionLineHandle;
					yield return endExtensionLineHandle;
				}
			}
		}

		IDimensionExtensionCurveHandle startExtensionCurveHandle;

		IDimensionExtensionCurveHandle endExtensionCurveHandle;

		/// <summary>
		/// Mirrors GetDimensionExtensionLineHandles for curve handles, with the same geometry
		/// filter, lazy creation and the same per-kind choice of start, end or both.
		/// </summary>
		public IEnumerable<IDimensionExtensionCurveHandle> GetDimensionExtensionCurveHandles() {
			IDimensionPresentation dimensionPresentation = Parent;
			IDimensionGeometryData geometry = dimensionPresentation.CalculateGeometry();
			if (geometry is ILinearDimensionGeometry ||
				geometry is IAngularDimensionGeometry ||
				geometry is IArcLengthDimensionGeometry ||
				geometry is IChamferDimensionGeometry) {
				if (startExtensionCurveHandle == null) {
					startExtensionCurveHandle = new DimensionExtensionCurveHandle(this, true);
				}

				if (endExtensionCurveHandle == null) {
					endExtensionCurveHandle = new DimensionExtensionCurveHandle(this, false);
				}
				if (dimensionPresentation.Dimension is IOrdinateDimension) {
					yield return endExtensionCurveHandle;
				} else if (geometry is IChamferDimensionGeometry) {
					yield return startExtensionCurveHandle;
				} else {
					yield return startExtensionCurveHandle;
					yield return endExtensionCurveHandle;
				}
			}
		}

		List<IDimensionExtensionLineJogHandle> jogHandles;

		/// <summary>
		/// Returns no handles unless the geometry is linear or is a foreshortened radial with
		/// exactly two start jog vectors.
		/// </summary>
		IList<IDimensionExtensionLineJogHandle> GetDimensionExtensionLineJogHandles() {
			if (jogHandles == null) {
				jogHandles = new List<IDimensionExtensionLineJogHandle>();
			}
			IDimensionGeometryData geometry = Parent.CalculateGeometry();
			IDimensionPresentation parent = Parent;
			// A radial dimension counts as foreshortened only with the flag set and a start jog
			// array of length 2; ForeshortenedHandle uses the same test.
			bool foreshortened = Parent.Foreshortened && geometry is IRadialDimensionGeometry && parent.StartExtensionLineJogArray != null && parent.StartExtensionLineJogArray.Length == 2;
			if (!(geometry is ILinearDimensionGeometry) && !foreshortened) {
				return EmptyList<IDimensionExtensionLineJogHandle>.Default;
			}
			// The list is rebuilt only when the total jog count changes, so existing handles are
			// reused while the count stays the same. Example: 2 start jogs and 1 end jog give
			// handles (0,start), (1,start), (0,end).
			if (jogHandles.Count != parent.StartExtensionLineJogArray.Length + parent.EndExtensionLineJogArray.Length) {
				jogHandles.Clear();
				for (int i = 0; i < parent.StartExtensionLineJogArray.Length; i++) {
					jogHandles.Add(new DimensionExtensionLineJogHandle(this, i, true));
				}
				for (int i = 0; i < parent.EndExtensionLineJogArray.Length; i++) {
					jogHandles.Add(new DimensionExtensionLineJogHandle(this, i, false));
				}
			}
			return jogHandles;
		}

		IDimensionExtensionLineJogHandle foreshortenedHandle;

		/// <summary>
		/// The extra foreshortening handle uses index -1 to mark it apart from the per-jog handles.
		/// It is created once and returned only while the foreshortened radial condition holds;
		/// otherwise the result is null.
		/// </summary>
		IDimensionExtensionLineJogHandle ForeshortenedHandle {
			get {
				IDimensionGeometryData geometry = Parent.CalculateGeometry();
				IDimensionPresentation parent = Parent;
				if (!(Parent.Foreshortened && geometry is IRadialDimensionGeometry && parent.StartExtensionLineJogArray != null && parent.StartExtensionLineJogArray.Length == 2)) {
					return null;
				}
				if (foreshortenedHandle == null) {
					foreshortenedHandle = new DimensionExtensionLineJogHandle(this, -1, true);
				}
				return foreshortenedHandle;
			}
		}

		DimensionBreakZigZagHandle zigZagHandle;

		/// <summary>
		/// Created on first access and reused; GetChildren exposes it only while the parent shows a
		/// break line.
		/// </summary>
		public DimensionBreakZigZagHandle ZigZagHandle {
			get {
				if (zigZagHandle == null) {
					zigZagHandle = new DimensionBreakZigZagHandle(this);
				}
				return zigZagHandle;
			}
		}
		/// <summary>
		/// Each array's order is the cycle that MoveToNextLeaderTerminatorState steps through for
		/// that value format. ArcLength shares the linear array instance.
		/// </summary>
		readonly static Dictionary<DimensionStringFormat, LeaderTerminatorState[]> leaderTerminatorStates;

		static DimensionGraphics() {
			LeaderTerminatorState[] linearDimensionStates = new LeaderTerminatorState[3];
			linearDimensionStates[0] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, null, null);
			linearDimensionStates[1] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, false, null);
			linearDimensionStates[2] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, true, null);
			LeaderTerminatorState[] angularDimensionStates = new LeaderTerminatorState[3];
			angularDimensionStates[0] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, null, null);
			angularDimensionStates[1] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, false, null);
			angularDimensionStates[2] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, true, null);
			// In the diameter array, the second nullable is the one-leader-terminator flag.
			// Outside entries leave the enforce flag null because MoveToNextLeaderTerminatorState
			// nulls it for Outside before matching.
			LeaderTerminatorState[] diameterDimensionStates = new LeaderTerminatorState[5];
			diameterDimensionStates[0] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, null, false);
			diameterDimensionStates[1] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, false, true);
			diameterDimensionStates[2] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, null, true);
			diameterDimensionStates[3] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, true, false);
			diameterDimensionStates[4] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, false, false);
			// In the radial array, the one-leader flag is always null and the enforce flag is
			// always set, matching the normalization done for the Radial format.
			LeaderTerminatorState[] radialDimensionStates = new LeaderTerminatorState[4];
			radialDimensionStates[0] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, false, null);
			radialDimensionStates[1] = new LeaderTerminatorState(LeaderTerminatorPosition.Inside, true, null);
			radialDimensionStates[2] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, false, null);
			radialDimensionStates[3] = new LeaderTerminatorState(LeaderTerminatorPosition.Outside, true, null);
			leaderTerminatorStates = new Dictionary<DimensionStringFormat, LeaderTerminatorState[]>();
			leaderTerminatorStates.Add(DimensionStringFormat.Linear, linearDimensionStates);
			leaderTerminatorStates.Add(DimensionStringFormat.ArcLength, linearDimensionStates);
			leaderTerminatorStates.Add(DimensionStringFormat.Angular, angularDimensionStates);
			leaderTerminatorStates.Add(DimensionStringFormat.Diameter, diameterDimensionStates);
			leaderTerminatorStates.Add(DimensionStringFormat.Radial, radialDimensionStates);
		}

		/// <summary>
		/// One entry in the cycle; a null flag means that flag does not apply, and matching
		/// compares nullables so null equals only null.
		/// </summary>
		struct LeaderTerminatorState {
			LeaderTerminatorPosition leaderTerminatorPosition;
			bool? enforceDimensionLine;
			bool? oneLeaderTerminator;

			public LeaderTerminatorState(LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, bool? oneLeaderTerminator) {
				this.leaderTerminatorPosition = leaderTerminatorPosition;
				this.enforceDimensionLine = enforceDimensionLine;
				this.oneLeaderTerminator = oneLeaderTerminator;
			}

			public LeaderTerminatorPosition LeaderTerminatorPosition {
				get {
					return leaderTerminatorPosition;
				}
			}

			public bool? EnforceDimensionLine {
				get {
					return enforceDimensionLine;
				}
			}

			public bool? OneLeaderTerminator {
				get {
					return oneLeaderTerminator;
				}
			}
		}
		#endregion
		#region ImplicitEvaluation implementation

		/// <summary>
		/// Adds each group whose interface type TChild can hold; for example,
		/// GetChildren&lt;IDimensionLeaderPoint&gt;() returns only leader points. The casts to
		/// IEnumerable&lt;TChild&gt; succeed through IEnumerable&lt;T&gt; covariance because TChild
		/// is a base of the element interface.
		/// </summary>
		public override IList<TChild> GetChildren<TChild>() {
			LazyList<TChild> result = new LazyList<TChild>();
			if (typeof(TChild).IsAssignableFrom(typeof(IDimensionLeaderPoint))) {
				result.AddRange((IEnumerable<TChild>)GetLeaderPoints());
			}
			if (typeof(TChild).IsAssignableFrom(typeof(IDimensionExtensionLineHandle))) {
				result.AddRange((IEnumerable<TChild>)GetDimensionExtensionLineHandles());
			}
			// Extension curve handles are included only when this legacy-behavior check passes.
			if (LegacyBehavior.IsCurrent(1.124) && typeof(TChild).IsAssignableFrom(typeof(IDimensionExtensionCurveHandle))) {
				result.AddRange((IEnumerable<TChild>)GetDimensionExtensionCurveHandles());
			}
			if (typeof(TChild).IsAssignableFrom(typeof(IDimensionExtensionLineJogHandle))) {
				// Linear jog handles come first, then the foreshortening handle when it currently
				// exists.
				result.AddRange((IEnumerable<TChild>)GetDimensionExtensionLineJogHandles());
				IDimensionExtensionLineJogHandle foreshortenedHandle = ForeshortenedHandle;
				if (foreshortenedHandle != null) {
					result.Add(foreshortenedHandle as TChild);
				}
			}
			if (Parent.ShowBreakLine && typeof(TChild).IsAssignableFrom(typeof(IDimensionBreakZigZagHandle))) {
				DimensionBreakZigZagHandle zigZag = ZigZagHandle;
				if (zigZag != null) {
					result.Add(zigZag as TChild);
				}
			}
			return result.List;
		}
		#endregion
		#region IDeleteStateProvider Members

		/// <summary>
		/// True when there is no parent or the parent is deleted; these graphics have no deletion
		/// state of their own.
		/// </summary>
		public bool IsDeleted {
			get {
				IDimensionPresentation parent = Parent;
				return parent == null || parent.IsDeleted;
			}
		}
		#endregion

		#region Update Logic

		/// <summary>
		/// Delegates the staleness check to cachedDataState, passing this instance.
		/// </summary>
		protected void CheckUpdate() {
			cachedDataState.CheckUpdate(this);
		}

		/// <summary>
		/// Records the parent, every note that is not deleted, any ordinate presentations and the
		/// effective detail settings. A change in any of them marks the cached graphics stale.
		/// </summary>
		public void RecordUpdateState(IUpdateState state) {
			base.RecordUpdateState(state);
			IDimensionPresentation dimensionPresentation = Parent;
			state.AddState(dimensionPresentation.UpdateState);
			foreach (Annotations.INote note in dimensionPresentation.Notes) {
				if (!note.IsDeleted) {
					state.AddState(note.UpdateState);
				}
			}
			foreach (IDimensionPresentation ordinatePresentation in dimensionPresentation.TryGetOrdinatePresentations()) {
				state.AddState(ordinatePresentation.UpdateState);
			}
			IObjectDetailSettings detailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
			if (detailSettings != null) {
				state.AddState(detailSettings.UpdateState);
			}
		}

		CachedDataState cachedDataState;

		/// <summary>
		/// Clears every cache that MakeGraphics fills, so the next getter rebuilds. Leader points,
		/// handles and currentLeaderTerminatorPosition survive across updates.
		/// </summary>
		public void Update() {
			base.Update();

			dimensionCurveChains = null;
			renderedDimensionCurveChains = null;
			renderedLineChains = null;
			dimensionCurveArcs = null;
			arrowHeads = null;
			commonDimensionLineArrowHeads = null;
			startExtensionLineChains = null;
			endExtensionLineChains = null;

			dimensionBreakLineData = null;
		}
		#endregion

		#region Re-Related

		/// <summary>
		/// Reading ArrowHeads can itself trigger CheckUpdate and MakeGraphics. Leader points are
		/// rebuilt when the count differs: with 3 arrowheads they are DimensionLeaderPoint(this,
		/// 0), (this, 1) and (this, 2).
		/// </summary>
		IList<IDimensionLeaderPoint> GetLeaderPoints() {
			if (leaderPoints == null) {
				leaderPoints = new List<IDimensionLeaderPoint>();
			}
			if (ArrowHeads == null || leaderPoints == null) {
				return EmptyList<IDimensionLeaderPoint>.Default;
			}
			if (leaderPoints.Count != ArrowHeads.Count) {
				leaderPoints.Clear();
				for (int i = 0; i < ArrowHeads.Count; i++) {
					leaderPoints.Add(new DimensionLeaderPoint(this, i));
				}
			}

			return leaderPoints;
		}

		public System.Nullable<DimensionBreakLine> DimensionBreakLineData {
			get {
				CheckUpdate();
				// For displays without break-line data the field stays null, so every read of this
				// property runs MakeGraphics again.
				if (!dimensionBreakLineData.HasValue) {
					MakeGraphics();
				}
				return dimensionBreakLineData;
			}
		}
		#endregion
		#region Graphics Methods


		/// <summary>
		/// Re-entry guard: a getter reached while a build is running returns the fields as they are
		/// at that moment instead of starting a nested build.
		/// </summary>
		bool inMakeGraphics = false;

		/// <summary>
		/// Builds into local lists and copies them into the fields only after the line-weight
		/// lookup succeeds. As a result, an early exit leaves the list caches null and only the two
		/// rendered items set.
		/// </summary>
		public void MakeGraphics() {
			if (inMakeGraphics) {
				return;
			}
			try {
				inMakeGraphics = true;
				// Setting these to the empty item first means an early return still leaves
				// non-null rendered items, and their getters do not rebuild repeatedly.
				renderedLineChains = EmptyLineStyleRenderItem.Instance;
				renderedDimensionCurveChains = EmptyLineStyleRenderItem.Instance;
				ICollection<Annotations.INote> notes = Parent.Notes;
				List<OblaLio.Geometry.Point3D[]> curveChains = new List<OblaLio.Geometry.Point3D[]>();
				List<OblaLio.Geometry.Point3D[]> arrowHeadCurveChains = new List<OblaLio.Geometry.Point3D[]>();
				List<ITrimmedCurve> dimensionCurveArcs = new List<ITrimmedCurve>();
				List<OblaLio.Geometry.Point3D[]> startExtensionLineChains = new List<OblaLio.Geometry.Point3D[]>();
				List<OblaLio.Geometry.Point3D[]> endExtensionLineChains = new List<OblaLio.Geometry.Point3D[]>();

				IDimensionDisplayData dimensionDisplay = Parent.CalculateDisplay();
				// An invalid display ends the build with nothing drawn.
				if (!(dimensionDisplay.IsValid)) {
					return;
				}

				IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(Parent);
				bool showCommonBaseLine = detailSettings.OrdinateDimsShowCommonDimensionLine;
				bool rotateBaseLineText = detailSettings.OrdinateDimsRotateText;
				// A FollowBase value that is not set counts as false.
				bool followBase = Parent.Definition.FollowBase.HasValue ? Parent.Definition.FollowBase.Value : false;

				Parent.GetLinearJogPositions(out OblaLio.Geometry.Point3D[] startNonExtensionPoints, out OblaLio.Geometry.Point3D[] endNonExtensionPoints);
				Parent.GetForeshortenedRadialJogPositions(out OblaLio.Geometry.Point3D[] foreshortenedPoints);
				bool foreshortenCenterSpecified = Parent.TryGetForeshortenedCenter(out OblaLio.Geometry.Point3D center, out Vector normal);
				double extensionGap = detailSettings.ExtensionLineGap;
				IPlane plane = Parent.Plane;

				List<ArrowHeadDisplay> arrowHeads = new List<ArrowHeadDisplay>();
				List<ArrowHeadDisplay> commonDimensionLineArrowHeads = new List<ArrowHeadDisplay>();

				bool isR1StartActive = Parent.Definition.IsR1StartExtensionOffsetActive;
				bool isR1EndActive = Parent.Definition.IsR1EndExtensionOffsetActive;

				IOffsetOrdinateDimension offsetOrdinateDim = Parent.Dimension as IOffsetOrdinateDimension;
				IBaseOrdinateDimension baseOrdinateDim = Parent.Dimension as IBaseOrdinateDimension;

				ILinearDimensionDisplay linearDisplay = dimensionDisplay as ILinearDimensionDisplay;
				IAngularDimensionDisplay angularDisplay = dimensionDisplay as IAngularDimensionDisplay;
				IArcLengthRadialDimensionDisplay arcLengthDisplay = dimensionDisplay as IArcLengthRadialDimensionDisplay;
				IChamferDimensionDisplay chamferDisplay = dimensionDisplay as IChamferDimensionDisplay;

				DimensionBreakLine? breakLineData = null;
				// Offset and base ordinate dimensions use their own builders and skip the
				// per-display dispatch below; either builder runs only when the display is linear.
				if (offsetOrdinateDim != null) {
					if (linearDisplay != null) {
						PlanarDimensionDisplayHelper.MakeOrdinateDimensionDisplay(linearDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, Parent.StartExtensionLineJogArray, Parent.EndExtensionLineJogArray, endNonExtensionPoints, curveChains, arrowHeadCurveChains, startExtensionLineChains, endExtensionLineChains, rotateBaseLineText, showCommonBaseLine, followBase, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, commonDimensionLineArrowHeads, out currentLeaderTerminatorPosition);
					}
				} else if (baseOrdinateDim != null) {
					if (linearDisplay != null) {
						ICollection<OblaLio.Geometry.Point3D> jogEndPoints = Parent.GetJogEndPointsFromOrdinates();
						PlanarDimensionDisplayHelper.MakeBaseLineDimensionDisplay(linearDisplay, jogEndPoints, showCommonBaseLine, rotateBaseLineText, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, Parent.StartExtensionLineJogArray, Parent.EndExtensionLineJogArray, endNonExtensionPoints, curveChains, arrowHeadCurveChains, startExtensionLineChains, endExtensionLineChains, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, commonDimensionLineArrowHeads, out currentLeaderTerminatorPosition);
					}
				} else {
					// These checks are independent, not else-if. Every builder whose display
					// interface the display implements runs, and all of them append to the same
					// lists.
					if (chamferDisplay != null) {
						PlanarDimensionDisplayHelper.MakeChamferDimensionDisplay(Parent.ShowBreakLine, Parent.Definition.BreakLineLocation, chamferDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, Parent.StartExtensionLineJogArray, Parent.EndExtensionLineJogArray, startNonExtensionPoints, endNonExtensionPoints, curveChains, arrowHeadCurveChains, startExtensionLineChains, endExtensionLineChains, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, arrowHeads, out currentLeaderTerminatorPosition, out breakLineData);
					}
					if (arcLengthDisplay != null) {
						PlanarDimensionDisplayHelper.MakeArcLengthDimensionDisplay(arcLengthDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, curveChains, arrowHeadCurveChains, dimensionCurveArcs, startExtensionLineChains, endExtensionLineChains, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, arrowHeads, out currentLeaderTerminatorPosition);
					}
					if (linearDisplay != null) {
						PlanarDimensionDisplayHelper.MakeLinearDimensionDisplay(Parent.ShowBreakLine, Parent.Definition.BreakLineLocation, linearDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, Parent.StartExtensionLineJogArray, Parent.EndExtensionLineJogArray, startNonExtensionPoints, endNonExtensionPoints, curveChains, arrowHeadCurveChains, startExtensionLineChains, endExtensionLineChains, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, arrowHeads, out currentLeaderTerminatorPosition, out breakLineData);
					}
					if (angularDisplay != null) {
						PlanarDimensionDisplayHelper.MakeAngularDimensionDisplay(angularDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, plane, notes, curveChains, arrowHeadCurveChains, dimensionCurveArcs, startExtensionLineChains, endExtensionLineChains, isR1StartActive, isR1EndActive, Parent.StartExtensionLineOffset, Parent.EndExtensionLineOffset, Parent.StartExtensionLineOffsetR2, Parent.EndExtensionLineOffsetR2, arrowHeads, out currentLeaderTerminatorPosition);
					}
					if (dimensionDisplay is IDiameterDimensionDisplay diameterDisplay) {
						PlanarDimensionDisplayHelper.MakeDiameterDimensionDisplay(diameterDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, Parent.OneLeaderTerminator, plane, diameterDisplay.DimensionCurve, notes, curveChains, arrowHeadCurveChains, arrowHeads, out currentLeaderTerminatorPosition);
					}
					if (dimensionDisplay is IRadialDimensionDisplay radialDisplay) {

						// The foreshortened center is used only when the parent is foreshortened
						// and a center could be read; otherwise the flag passed is false.
						PlanarDimensionDisplayHelper.MakeRadialDimensionDisplay(radialDisplay, Parent.LeaderTerminatorPosition, Parent.EnforceDimensionLine, Parent.OneLeaderTerminator, plane, radialDisplay.DimensionCurve, notes, curveChains, arrowHeadCurveChains, arrowHeads, Parent.StartExtensionLineJogArray, foreshortenedPoints, Parent.Foreshortened && foreshortenCenterSpecified, center, out currentLeaderTerminatorPosition);
					}
				}

				IEvaluation noteEval = Parent.Parent;
				// If no effective line weight is found, the build stops here. The rendered items
				// stay empty and the other caches stay unassigned.
				if (!LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, Parent, noteEval as IHasVisualOverride, 0.00035, false, out var lineThickness, out var overrideColor, out var colorBlend)) {
					return;
				}
				// Rendered lines come from curveChains, while rendered dimension curves and
				// dimensionCurveChains both come from arrowHeadCurveChains.
				renderedLineChains = LineStyleHelper.GetLineChainsByLineType(plane.DirZ, curveChains, lineThickness, colorBlend, (double?)null, detailSettings, UserDetailSettings.AnnotationType);
				renderedDimensionCurveChains = LineStyleHelper.GetLineChainsByLineType(plane.DirZ, arrowHeadCurveChains, lineThickness, colorBlend, (double?)null, detailSettings, UserDetailSettings.AnnotationType);
				this.dimensionCurveChains = arrowHeadCurveChains;
				this.dimensionCurveArcs = dimensionCurveArcs;
				// The field and the local refer to the same list, so the appends below also show
				// up in the cached arrowHeads.
				this.arrowHeads = arrowHeads;

				this.commonDimensionLineArrowHeads = commonDimensionLineArrowHeads;
				ICollection<ArrowHeadDisplay> commonBaselinedArrowHeads = Parent.TryGetCommonBaseLineArrowHeads();
				// The shared-line arrowheads are merged into arrowHeads only when the parent
				// reports common baseline heads; otherwise they remain only in
				// commonDimensionLineArrowHeads.
				if (commonBaselinedArrowHeads.Count > 0) {
					foreach (ArrowHeadDisplay arrowHeadDisplay in commonBaselinedArrowHeads) {
						arrowHeads.Add(arrowHeadDisplay);
					}
					foreach (ArrowHeadDisplay arrowHeadDisplay in commonDimensionLineArrowHeads) {
						arrowHeads.Add(arrowHeadDisplay);
					}
				}
				this.startExtensionLineChains = startExtensionLineChains;
				this.endExtensionLineChains = endExtensionLineChains;

				dimensionBreakLineData = breakLineData;

				// For linear, angular and chamfer displays with both extension lines, the drawn
				// extension lines are measured back into offsets on the definition. The
				// WithoutBackup setters are used for this write-back.
				if (linearDisplay != null || angularDisplay != null || chamferDisplay != null) {
					if (startExtensionLineChains.Count > 0 && endExtensionLineChains.Count > 0) {
						OblaLio.Geometry.Point3D startLineStart = startExtensionLineChains[0][0];
						OblaLio.Geometry.Point3D startLineEnd = startExtensionLineChains[0][1];
						// Each failed lookup here returns early, which also skips
						// AdjustArrowHeadsShape for this build.
						if (!DimensionCreationHelper.TryGetDimensionExtensionLineGeometryPoint(true, dimensionDisplay, out OblaLio.Geometry.Point3D startLineEndGeometry)) {
							return;
						}
						if (!DimensionCreationHelper.TryGetDimensionExtensionLineExtensionDirection(true, dimensionDisplay.Geometry, out OblaLio.Geometry.Direction startExtensionDirection)) {
							return;
						}
						// With R1 active, the R2 offset is recomputed and stored only when the
						// drag calculation succeeds. Otherwise the R1 offset is recomputed while
						// an R2 offset exists, or cleared when none exists.
						if (isR1StartActive) {
							if (DimensionCreationHelper.DragDimensionExtensionLineR2(Parent, linearDisplay, true, startLineStart, startLineStart, startLineEnd, startLineEndGeometry, startExtensionDirection, null, out double? startOffset)) {
								Parent.Definition.SetStartExtensionLineOffsetR2WithoutBackup(startOffset);
							}
						} else {
							if (Parent.StartExtensionLineOffsetR2.HasValue) {
								Parent.Definition.SetStartExtensionLineOffsetWithoutBackup(DimensionCreationHelper.DragDimensionExtensionLineR1(startLineStart, startLineEnd, startLineEndGeometry, startExtensionDirection, startLineStart, extensionGap, null));
							} else {
								Parent.Definition.SetStartExtensionLineOffsetWithoutBackup(null);
							}
						}

						OblaLio.Geometry.Point3D endLineStart = endExtensionLineChains[0][0];
						OblaLio.Geometry.Point3D endLineEnd = endExtensionLineChains[0][1];
						if (!DimensionCreationHelper.TryGetDimensionExtensionLineGeometryPoint(false, dimensionDisplay, out OblaLio.Geometry.Point3D endLineEndGeometry)) {
							return;
						}
						if (!DimensionCreationHelper.TryGetDimensionExtensionLineExtensionDirection(false, dimensionDisplay.Geometry, out OblaLio.Geometry.Direction endExtensionDirection)) {
							return;
						}
						// Same offset write-back as for the start side, using the end extension
						// line and the end-side offsets.
						if (isR1EndActive) {
							if (DimensionCreationHelper.DragDimensionExtensionLineR2(Parent, linearDisplay, false, endLineStart, endLineStart, endLineEnd, endLineEndGeometry, endExtensionDirection, null, out double? endOffset)) {
								Parent.Definition.SetEndExtensionLineOffsetR2WithoutBackup(endOffset);
							}
						} else {
							if (Parent.EndExtensionLineOffsetR2.HasValue) {
								Parent.Definition.SetEndExtensionLineOffsetWithoutBackup(DimensionCreationHelper.DragDimensionExtensionLineR1(endLineStart, endLineEnd, endLineEndGeometry, endExtensionDirection, endLineStart, extensionGap, null));
							} else {
								Parent.Definition.SetEndExtensionLineOffsetWithoutBackup(null);
							}
						}
					}
				}
				AdjustArrowHeadsShape(detailSettings);
			} finally {
				inMakeGraphics = false;
			}
		}

		/// <summary>
		/// Decides whether tilde-shaped arrowheads must revert to the default shape. With no
		/// dimension representation, or with zero arrowheads, nothing changes.
		/// </summary>
		void AdjustArrowHeadsShape(IDetailSettings detailSettings) {
			if (Parent.Dimension.DimensionRepresentation == null) {
				return;
			}
			bool? restoreArrowOutside = null;
			// Two or more arrowheads always restore tildes; a single head is examined only when it
			// is a tilde.
			if (this.arrowHeads.Count > 1) {
				restoreArrowOutside = true;
			} else if (this.arrowHeads.Count == 1) {
				if (this.arrowHeads[0].Shape == LeaderTerminatorShape.Tilde) {
					IFeature feature = Parent.Dimension.DimensionRepresentation.Parent;
					if (NominalHelper.IsAlive(feature)) {
						List<INominalFace> faces = new List<INominalFace>();
						if (feature.TryGetPattern(out IPattern pattern)) {
							foreach (IPatternMember member in pattern.Members) {
								foreach (INominalFace face in NominalHelper.GetAliveNomFaces(member.Faces)) {
									if (NominalHelper.IsAlive(face)) {
										faces.Add(face);
									}
								}
							}
						} else {
							foreach (INominalFace face in feature.NominalFaces) {
								if (NominalHelper.IsAlive(face)) {
									faces.Add(face);
								}
							}
						}
						// Restoring is the default. It is cancelled only when the leader point
						// lies inside a live face and every edge of that face projects farther
						// from the point than Arrow1EffectiveLength. A feature that is not alive
						// leaves restoreArrowOutside null, so nothing changes.
						restoreArrowOutside = true;
						OblaLio.Geometry.Point3D leaderPoint = arrowHeads[0].Position;
						foreach (INominalFace face in faces) {
							if (face.ModelerFace.GetContainment(leaderPoint) == Containment.Inside) {
								restoreArrowOutside = false;
								foreach (INominalEdge edge in face.Edges) {
									// Example: with an effective arrow length of 5, an edge whose
									// projected point is 3 away re-enables the restore and ends
									// the edge loop.
									if (((OblaLio.Geometry.ISpatial)edge).ProjectPoint(leaderPoint) is var point1 && ((point1 - leaderPoint).Magnitude < Parent.Arrow1EffectiveLength)) {
										restoreArrowOutside = true;
										break;
									}
								}
								// Only the first face found to contain the point is examined.
								break;
							}
						}
					}
				}
			}

			if (restoreArrowOutside != null && restoreArrowOutside.Value) {
				for (int i = 0; i < arrowHeads.Count; i++) {
					ArrowHeadDisplay head = arrowHeads[i];
					if (head.Shape == LeaderTerminatorShape.Tilde) {
						// The replacement length uses the arrow override scaled to model space
						// when one is set, and otherwise the leader arrow length from the detail
						// settings.
						head.Shape = (LeaderTerminatorShape)(detailSettings.DefaultDimensionArrowShape);
						head.Length = (Parent.Arrow1OverrideLength.HasValue ? Parent.Arrow1OverrideLength.GetValueOrDefault() * Annotations.Annotation.GetTransformToModelScale(this) : DetailSettingsHelper.GetSettings(this).LeaderArrowLength);
						// Storing the element back at index i keeps the change in the list whether
						// ArrowHeadDisplay is a struct or a class.
						arrowHeads[i] = head;
					}
				}
			}
		}

		/// <summary>
		/// Returns false when there is no dimension or its format has no cycle. It also returns
		/// false when the current state, after normalization, matches no table entry.
		/// </summary>
		public bool MoveToNextLeaderTerminatorState() {
			if (Parent.Dimension == null) {
				return false;
			}
			if (!leaderTerminatorStates.ContainsKey(Parent.Dimension.ValueFormat)) {
				return false;
			}
			LeaderTerminatorPosition leaderTerminatorPosition = CurrentLeaderTerminatorPosition;
			bool? enforceDimensionLine = Parent.EnforceDimensionLine;
			bool? oneLeaderTerminator = Parent.OneLeaderTerminator;
			// Normalizes the parent's flags to the form the table uses. Radial always has an
			// enforce flag and no one-leader flag. Outside positions drop the enforce flag. Only
			// Diameter keeps a one-leader flag.
			if (Parent.Dimension.ValueFormat == DimensionStringFormat.Radial) {
				if (enforceDimensionLine == null) {
					enforceDimensionLine = false;
				}
				oneLeaderTerminator = null;
			} else {
				if (leaderTerminatorPosition == LeaderTerminatorPosition.Outside) {
					enforceDimensionLine = null;
				} else if (enforceDimensionLine == null) {
					enforceDimensionLine = false;
				}

				if (Parent.Dimension.ValueFormat != DimensionStringFormat.Diameter) {
					oneLeaderTerminator = null;
				} else if (oneLeaderTerminator == null) {
					oneLeaderTerminator = false;
				}
			}
			// Example for Linear: Inside with enforce false matches index 1 and moves to index 2
			// (Inside, enforce true); index 2 wraps back to 0 (Outside).
			LeaderTerminatorState[] terminatorStates = leaderTerminatorStates[Parent.Dimension.ValueFormat];
			for (int i = 0; i < terminatorStates.Length; i++) {
				if (terminatorStates[i].LeaderTerminatorPosition == leaderTerminatorPosition &&
					terminatorStates[i].EnforceDimensionLine == enforceDimensionLine &&
					terminatorStates[i].OneLeaderTerminator == oneLeaderTerminator) {
					int newIndex = i == terminatorStates.Length - 1 ? 0 : i + 1;
					Parent.LeaderTerminatorPosition = terminatorStates[newIndex].LeaderTerminatorPosition;
					Parent.EnforceDimensionLine = terminatorStates[newIndex].EnforceDimensionLine;
					Parent.OneLeaderTerminator = terminatorStates[newIndex].OneLeaderTerminator;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Rebuilds when no position is known yet; reading .Value throws InvalidOperationException
		/// if no builder has set it.
		/// </summary>
		public LeaderTerminatorPosition CurrentLeaderTerminatorPosition {
			get {
				CheckUpdate();
				if (currentLeaderTerminatorPosition == null) {
					MakeGraphics();
				}
				return currentLeaderTerminatorPosition.Value;
			}
		}

		/// <summary>
		/// Two instances are equal when they belong to the same presentation. GetHashCode uses the
		/// parent's hash, so equal instances hash alike.
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is DimensionGraphics)) {
				return false;
			} else {
				return ((DimensionGraphics)obj).Parent == Parent;
			}
		}

		public override int GetHashCode() {
			return Parent.GetHashCode();
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			// The moniker wraps the parent's moniker, so these graphics resolve through their
			// presentation.
			return new DimensionGraphicsMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext));
		}

		protected override StringFormat StringFormat {
			get {
				// Any exception while adding the Parent property falls back to the plain base
				// format.
				try {
					StringFormat result = base.StringFormat;
					if (Parent != null) {
						result.AddProperty("Parent", Parent);
					}
					return result;
				} catch (System.Exception) {
					return base.StringFormat;
				}
			}
		}
		#endregion
		#region Support Methods

		public static IDimensionGraphics GetDimensionGraphics(IDimensionPresentation dimensionPresentation) {
			return dimensionPresentation.DimensionGraphics;
		}

		/// <summary>
		/// Wraps the presentation's graphics in a one-element list; the cast throws
		/// InvalidCastException when the graphics are not a T.
		/// </summary>
		public static IList<T> GetDimensionGraphics<T>(IDimensionPresentation dimensionPresentation) where T : class {
			IDimensionGraphics dimensionGraphics = GetDimensionGraphics(dimensionPresentation);
			return ListHelper.Create<T>(new[] { (T)dimensionGraphics });
		}
		#endregion
	}
}
