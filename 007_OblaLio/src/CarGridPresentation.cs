/*
 * Presents a grid, referenced through a moniker, inside one annotation view, and lazily builds and
 * caches everything needed to draw it: geometry, rendered grid, base line, balloon and arrow
 * chains, arrow heads, display extents, fonts and text properties. Most settings are read from and
 * written to the definition object; setters that change what is drawn call Update, which clears
 * every cache. Each cached getter first calls CheckUpdate on the shared cachedDataState. The two
 * child handle caches route their own freshness checks to that same state. Geometry comes from the
 * grid's frame, transformed by the single view's transform, and from the axis suffixes and
 * prefixes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using static OblaLio.Presentation;
using OblaLio.UserInterface;
using OblaLio.Validation;

namespace OblaLio
{
	public class CarGridPresentation : Evaluation, ICarGridPresentation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICarGridPresentation>, IHasLayer, IHasVisibility, IHasMasterColor, IHasColor, IHasLinkedVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLineWeight, IHasLineStyle, IHasDrawingViewReferences, IDeleteParent {
		/// <summary>
		/// Builds a definition from the parent's definition and the given extents, grid moniker,
		/// view moniker, settings and linear flag. It then returns that definition's evaluation in
		/// the parent's context, so the result lives alongside the parent.
		/// </summary>
		public static ICarGridPresentation Create(IEvaluation parent, BoxUV extents, IMoniker<ICarGrid> carGridMoniker, IMoniker<IAnnotationView> viewMoniker, CarGridSettings carGridSettings, bool allowLinear)
		{
			Argument.IsNotNull("parent", parent);
			CarGridPresentationDef carGridPresentationDef = new CarGridPresentationDef(parent.Definition, extents, carGridMoniker, viewMoniker, carGridSettings, allowLinear);
			return carGridPresentationDef.GetEvaluation(parent.Context);
		}

		public static event EventHandler CarGridFirstEncountered;

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are removed from builds that
		/// do not define DEBUG. The event is raised at most once per process, through the static
		/// flag. The flag is set only when a handler was attached, so a call with no subscriber
		/// does not use up the one-time notification.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void LogCarGridFirstEncountered()
		{
			if (carGridLogged)
			{
				return;
			}
			if (CarGridFirstEncountered != null)
			{
				CarGridFirstEncountered(null, EventArgs.Empty);
				carGridLogged = true;
			}
		}

		/// <summary>
		/// Both child caches override CheckUpdateParent to call back into this instance's
		/// cachedDataState. This keeps handle children and the presentation's own caches valid
		/// under the same rule.
		/// </summary>
		protected internal CarGridPresentation(IEvalContext context, ICarGridPresentationDef def)
			: base(context, def)
		{
			this.extensionHandleCache = new CarGridPresentationHandlesChildCacheExplicit(this);
			this.lineHandlesCache = new CarGridPresentationLineHandlesChildCacheExplicit(this);
		}

		public new IMoniker<ICarGridPresentation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<ICarGridPresentation>(sourceContext);
		}
		public new IMoniker<ICarGridPresentation> Moniker
		{
			get
			{
				return base.GetMoniker<ICarGridPresentation>(base.Context);
			}
		}
		public new ICarGridPresentationDef Definition
		{
			get
			{
				return (ICarGridPresentationDef)base.Definition;
			}
		}
		/// <summary>
		/// Instances never get an occurrence of this presentation; the override is sealed so
		/// derived types cannot change that.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		/// <summary>
		/// Every lazily cached getter calls this before reading its field, so that stale caches can
		/// be detected and refreshed.
		/// </summary>
		protected void CheckUpdate()
		{
			this.cachedDataState.CheckUpdate(this);
		}
		/// <summary>
		/// The base update runs first, then both handle caches are invalidated and every derived
		/// field is set to null. The next getter therefore recomputes from the definition.
		/// cachedLayer is not cleared here, because the Layer getter refreshes it itself on every
		/// read. The view list proxies are not cleared either, because they only hold delegates.
		/// </summary>
		public override void Update()
		{
			base.Update();
			this.extensionHandleCache.Invalidate();
			this.lineHandlesCache.Invalidate();
			this.geometry = null;
			this.cachedPresentationFrame = null;
			this.gridTextProperties = null;
			this.renderedLineChains = null;
			this.renderedBaseLineChains = null;
			this.renderedBaloonChains = null;
			this.renderedArrowChains = null;
			this.systemFont = null;
			this.cachedLineWeight = null;
			this.displayExtentsCache = null;
			this.arrowHeads = null;
			this.cachedFontProperties = null;
		}

		/// <summary>
		/// The grid's and the view's update states are added to this presentation's state. A change
		/// to either of them then counts as a change to the presentation. Null entries are skipped
		/// because the grid or view moniker may not resolve.
		/// </summary>
		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			ICarGrid carGrid = this.CarGrid;
			if (carGrid != null)
			{
				state.AddState(carGrid.UpdateState);
			}
			foreach (IAnnotationView annotationView in this.Views)
			{
				if (annotationView != null)
				{
					state.AddState(annotationView.UpdateState);
				}
			}
		}
		ILineStyle IHasLineStyle.EffectiveLineStyle
		{
			get
			{
				// With no override, the first entry of the default styles is used.
				return ((IHasLineStyle)this).OverrideLineStyle ?? LineStyle.DefaultStyles[0];
			}
		}
		ILineStyle IHasLineStyle.OverrideLineStyle
		{
			get
			{
				// The definition stores only a style id, and the getter resolves it to a system
				// style.
				return LineStyle.GetSystemStyle(((IHasLineStyleDef)this.Definition).OverrideLineStyle);
			}
			set
			{
				// A null value clears the override, so EffectiveLineStyle falls back to the
				// default style.
				if (value == null)
				{
					((IHasLineStyleDef)this.Definition).OverrideLineStyle = null;
					return;
				}
				((IHasLineStyleDef)this.Definition).OverrideLineStyle = value.StyleId;
			}
		}
		public new bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		public Color? MasterOverrideColor
		{
			get
			{
				return ((IHasMasterColorDef)this.Definition).MasterOverrideColor;
			}
			set
			{
				((IHasMasterColorDef)this.Definition).MasterOverrideColor = value;
			}
		}
		/// <summary>
		/// Both explicit master-visibility interfaces share the private property below, so the
		/// modifiable view and the read-only view read the same definition value.
		/// </summary>
		bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
		{
			get
			{
				return this.MasterOverrideVisibility;
			}
			set
			{
				this.MasterOverrideVisibility = value;
			}
		}
		bool? IHasMasterVisibility.MasterOverrideVisibility
		{
			get
			{
				return this.MasterOverrideVisibility;
			}
		}
		private bool? MasterOverrideVisibility
		{
			get
			{
				return ((IHasModifiableMasterVisibilityDef)this.Definition).MasterOverrideVisibility;
			}
			set
			{
				((IHasModifiableMasterVisibilityDef)this.Definition).MasterOverrideVisibility = value;
			}
		}
		/// <summary>
		/// Visibility is linked to a special parent, namely the first and only view.
		/// SpecialVisibilityParent casts Views[0], which is null when the view moniker does not
		/// resolve.
		/// </summary>
		VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
		{
			get
			{
				return VisibilityLinkageType.SpecialVisibilityParent;
			}
		}
		bool IHasLinkedVisibility.HasSpecialVisibilityParent
		{
			get
			{
				return true;
			}
		}
		IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
		{
			get
			{
				return (IHasVisibility)this.Views[0];
			}
		}
		/// <summary>
		/// An invalid override, for example one never set, falls back to LineWeight.Thin.
		/// </summary>
		private LineWeight GetEffectiveLineWeight()
		{
			LineWeight overrideLineWeight = ((IHasLineWeight)this).OverrideLineWeight;
			if (overrideLineWeight.IsValid)
			{
				return overrideLineWeight;
			}
			return LineWeight.Thin;
		}
		LineWeight IHasLineWeight.EffectiveLineWeight
		{
			get
			{
				this.CheckUpdate();
				// A nullable field is used so that "not computed" can be told apart from a
				// computed weight; Update resets it to null.
				if (this.cachedLineWeight == null)
				{
					this.cachedLineWeight = this.GetEffectiveLineWeight();
				}
				return this.cachedLineWeight.Value;
			}
		}
		LineWeight IHasLineWeight.OverrideLineWeight
		{
			get
			{
				return ((IHasLineWeightDef)this.Definition).OverrideLineWeight;
			}
			set
			{
				((IHasLineWeightDef)this.Definition).OverrideLineWeight = value;
			}
		}
		bool IHasLineWeight.IsReadOnly
		{
			get
			{
				return false;
			}
		}
		ILayer IHasLayer.Layer
		{
			get
			{
				// The layer is taken from the first view. Each read passes the previous cached
				// layer to LayerHelper so that it can be refreshed rather than reused blindly.
				this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, (IHasLayer)this.Views[0]);
				return this.cachedLayer;
			}
			// The layer is fixed by the view, so assigned values are ignored, which matches
			// IsLayerReadOnly being true.
			set
			{
			}
		}
		bool IHasLayer.IsLayerReadOnly
		{
			get
			{
				return true;
			}
		}
		bool IHasLayer.IsLocked
		{
			get
			{
				return true;
			}
			// Assignments are ignored; the presentation reports itself as locked.
			set
			{
			}
		}
		/// <summary>
		/// The layer-level line style and line weight map onto this object's own effective and
		/// override properties, so changing them through IHasLayer writes the overrides in the
		/// definition.
		/// </summary>
		ILineStyle IHasLayer.LineStyle
		{
			get
			{
				return ((IHasLineStyle)this).EffectiveLineStyle;
			}
			set
			{
				((IHasLineStyle)this).OverrideLineStyle = value;
			}
		}
		LineWeight IHasLayer.LineWeight
		{
			get
			{
				return ((IHasLineWeight)this).EffectiveLineWeight;
			}
			set
			{
				((IHasLineWeight)this).OverrideLineWeight = value;
			}
		}
		/// <summary>
		/// When true, TryGetSuffixes accepts a plane where only one grid axis lines up, and
		/// geometry can then be built for a single direction.
		/// </summary>
		public bool AllowLinearGrid
		{
			get
			{
				return this.Definition.AllowLinearGrid;
			}
			set
			{
				this.Definition.AllowLinearGrid = value;
			}
		}
		/// <summary>
		/// Read by GetLines to yield only the two baseline indexes instead of every line.
		/// </summary>
		public bool ShowBaselinesOnly
		{
			get
			{
				return this.Definition.ShowBaselinesOnly;
			}
			set
			{
				this.Definition.ShowBaselinesOnly = value;
				this.Update();
			}
		}
		public bool ShowOrigin
		{
			get
			{
				bool? showOrigin = this.Definition.ShowOrigin;
				// An unset value counts as true, so the origin is shown unless the definition
				// explicitly stores false.
				return (showOrigin == null || showOrigin.Value) ? true : false;
			}
			set
			{
				this.Definition.ShowOrigin = value;
				this.Update();
			}
		}
		public string GetAxisName(AxisId id)
		{
			// A missing name becomes an empty string, so callers can concatenate it without a null
			// check.
			return ((ICarGridFormatSettings)this.Definition).GetAxisName(id) ?? string.Empty;
		}

		/// <summary>
		/// When the geometry is missing or invalid, this returns null and caches nothing, so the
		/// next call tries again. Otherwise each arrow segment yields a head at its end point,
		/// pointing back along the segment. The head's length and width come from the detail
		/// settings, and a running index is numbered 0, 1, 2... per segment.
		/// </summary>
		public IList<ArrowHeadDisplay> GetArrowHeads(IPlane presentationPlane)
		{
			this.CheckUpdate();
			if (this.arrowHeads == null)
			{
				ICarGridGeometry geometry = this.GetGeometry(presentationPlane);
				if (geometry == null || !geometry.IsValid)
				{
					return this.arrowHeads;
				}
				IDetailSettings settings = DetailSettingsHelper.GetSettings(this);
				List<ArrowHeadDisplay> list = new List<ArrowHeadDisplay>();
				int count = 0;
				foreach (LineSegment segment in geometry.Arrows)
				{
					ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(list, segment.EndPoint, -segment.Direction, settings.LeaderArrowLength, settings.LeaderArrowWidth, count++, LeaderTerminatorFillStyle.Solid, LeaderTerminatorShape.NormalAxisSeparated);
				}
				this.arrowHeads = list;
			}
			return this.arrowHeads;
		}

		public ILineStyleRenderItem GetRenderedArrowChains(IPlane presentationPlane)
		{
			this.CheckUpdate();
			if (this.renderedArrowChains == null)
			{
				// The empty item is cached before any failure check. Any early return therefore
				// leaves an empty rendering cached until the next Update, instead of retrying
				// every frame.
				this.renderedArrowChains = EmptyLineStyleRenderItem.Instance;
				ICarGridGeometry geometry = this.GetGeometry(presentationPlane);
				if (geometry == null || !geometry.IsValid)
				{
					return this.renderedArrowChains;
				}
				IDetailSettings settings = DetailSettingsHelper.GetSettings(this);
				double lineWidth;
				double? secondaryLineWeight;
				double patternScale;
				// If no usable line width can be derived, starting from Thin and this object's
				// visual overrides, the arrows stay empty.
				if (!LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, this, this.Parent as IHasVisualOverride, 0.00035, false, out lineWidth, out secondaryLineWeight, out patternScale))
				{
					return this.renderedArrowChains;
				}
				List<Point3D[]> chains = new List<Point3D[]>();
				foreach (ITrimmedCurve trimmedCurve in geometry.Arrows)
				{
					// Each arrow curve is turned into a fine polyline, and all of them are
					// rendered together in the system dash style.
					chains.Add(trimmedCurve.GetPolyline(PolylineAccuracy.Fine));
				}
				if (chains.Count < 1)
				{
					return this.renderedArrowChains;
				}
				this.renderedArrowChains = LineStyleHelper.GetRenderingForLineStyle(Direction.DirZ, LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Dash).StyleId, lineWidth, patternScale, null, chains, DashedLineEndType.Closed, null);
			}
			return this.renderedArrowChains;
		}

		public ILineStyleRenderItem GetRenderedBaloonChains(IPlane presentationPlane)
		{
			this.CheckUpdate();
			// The same caching and early-exit pattern as for the arrow chains applies here; a
			// failed build stays empty until Update.
			if (this.renderedBaloonChains == null)
			{
				this.renderedBaloonChains = EmptyLineStyleRenderItem.Instance;
				ICarGridGeometry geometry = this.GetGeometry(presentationPlane);
				if (geometry == null || !geometry.IsValid)
				{
					return this.renderedBaloonChains;
				}
				IDetailSettings settings = DetailSettingsHelper.GetSettings(this);
				double lineWidth;
				double? secondaryLineWeight;
				double patternScale;
				if (!LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, this, this.Parent as IHasVisualOverride, 0.00035, false, out lineWidth, out secondaryLineWeight, out patternScale))
				{
					return this.renderedBaloonChains;
				}
				List<Point3D[]> chains = new List<Point3D[]>();
				foreach (IEllipse ellipse in geometry.AllEllipses)
				{
					// Each balloon ellipse is sampled over the full 0 to 2π parameter range, so
					// the polyline is a closed loop.
					chains.Add(ellipse.GetPolyline(Geometry.Interval.CreatePositive(0.0, 2.0 * Math.PI), PolylineAccuracy.Fine));
				}
				if (chains.Count < 1)
				{
					return this.renderedBaloonChains;
				}
				this.renderedBaloonChains = LineStyleHelper.GetRenderingForLineStyle(Direction.DirZ, LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Dash).StyleId, lineWidth, patternScale, null, chains, DashedLineEndType.Closed, null);
			}
			return this.renderedBaloonChains;
		}

		/// <summary>
		/// The normal lines and the base lines are built in one pass and cached together, so either
		/// field being null rebuilds both. Lines are drawn between matching indexes of opposite
		/// sides: top point i to bottom point i, and left point i to right point i. For example,
		/// with five top points and BaselineIndexes[0] equal to 2, index 2 becomes a base line and
		/// the other four become normal lines.
		/// </summary>
		public ILineStyleRenderItem GetRenderedLineChains(IPlane presentationPlane, bool baseline)
		{
			this.CheckUpdate();
			if (this.renderedLineChains == null || this.renderedBaseLineChains == null)
			{
				this.renderedLineChains = EmptyLineStyleRenderItem.Instance;
				this.renderedBaseLineChains = EmptyLineStyleRenderItem.Instance;
				ICarGridGeometry geometry = this.GetGeometry(presentationPlane);
				if (geometry == null || !geometry.IsValid)
				{
					// On any failure, both caches stay empty, so returning the normal-line field
					// is the same as returning the base-line field.
					return this.renderedLineChains;
				}
				IDetailSettings settings = DetailSettingsHelper.GetSettings(this);
				double lineWidth;
				double? secondaryLineWeight;
				double patternScale;
				if (!LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, this, this.Parent as IHasVisualOverride, 0.00035, false, out lineWidth, out secondaryLineWeight, out patternScale))
				{
					return this.renderedLineChains;
				}
				Point3D[] startTopLines;
				Point3D[] endTopLines;
				Point3D[] startRightLines;
				Point3D[] endRightLines;
				if (!geometry.TryGetSidePoints(false, LocationUV.TopMidLine, out startTopLines) || !geometry.TryGetSidePoints(false, LocationUV.BottomMidLine, out endTopLines) || !geometry.TryGetSidePoints(false, LocationUV.LeftMidLine, out startRightLines) || !geometry.TryGetSidePoints(false, LocationUV.RightMidLine, out endRightLines))
				{
					return this.renderedLineChains;
				}
				// Opposite sides must have the same number of points, because lines pair them
				// index by index.
				if (startTopLines.Length != endTopLines.Length || startRightLines.Length != endRightLines.Length)
				{
					return this.renderedLineChains;
				}
				List<Point3D[]> lines = new List<Point3D[]>();
				List<Point3D[]> baseLines = new List<Point3D[]>();
				for (int index = 0; index < startTopLines.Length; index++)
				{
					if (index == geometry.BaselineIndexes[0])
					{
						baseLines.Add(new Point3D[]
						{
							startTopLines[index],
							endTopLines[index]
						});
					}
					else
					{
						lines.Add(new Point3D[]
						{
							startTopLines[index],
							endTopLines[index]
						});
					}
				}
				for (int index = 0; index < startRightLines.Length; index++)
				{
					if (index == geometry.BaselineIndexes[1])
					{
						baseLines.Add(new Point3D[]
						{
							startRightLines[index],
							endRightLines[index]
						});
					}
					else
					{
						lines.Add(new Point3D[]
						{
							startRightLines[index],
							endRightLines[index]
						});
					}
				}
				// If no line style can be resolved, both renderings stay empty even though the
				// point lists were built.
				ILineStyle effectiveLineStyle = AppearanceHelper.GetLineStyle(this, this.Parent as IHasVisualOverride);
				if (effectiveLineStyle != null)
				{
					this.renderedBaseLineChains = LineStyleHelper.GetRenderingForLineStyle(presentationPlane.DirZ, effectiveLineStyle.StyleId, lineWidth, patternScale, null, baseLines, DashedLineEndType.Closed, null);
					this.renderedLineChains = LineStyleHelper.GetRenderingForLineStyle(presentationPlane.DirZ, effectiveLineStyle.StyleId, lineWidth, patternScale, null, lines, DashedLineEndType.Closed, null);
				}
			}
			// The baseline flag only chooses which of the two cached renderings to return.
			if (!baseline)
			{
				return this.renderedLineChains;
			}
			return this.renderedBaseLineChains;
		}
		public bool DrawBalloon
		{
			get
			{
				return this.Definition.DrawBalloon;
			}
			set
			{
				this.Definition.DrawBalloon = value;
				this.Update();
			}
		}
		/// <summary>
		/// When the definition has no value, 2.7 is used. SetGridExtentsOnSideByOffset replaces the
		/// value with MinimalNumberOfIntervals, 1.1, once a side has been dragged.
		/// </summary>
		private double CurrentMinimumNumberOfIntervals
		{
			get
			{
				if (this.Definition.MinimumNumberOfIntervals == null)
				{
					return 2.7;
				}
				return this.Definition.MinimumNumberOfIntervals.Value;
			}
		}
		public BoxUV DisplayExtents
		{
			get
			{
				this.CheckUpdate();
				if (this.displayExtentsCache == null)
				{
					// The spacing passed to the helper is the view-scaled interval times
					// IntervalsPerGridLine. For example, a presentation interval of 0.01 with 5
					// intervals per grid line passes 0.05.
					this.displayExtentsCache = CarGridGeometryHelper.GetDisplayExtents(this.Extents, this.GetPresentationInterval(this.Views[0]) * (double)this.IntervalsPerGridLine, this.CurrentMinimumNumberOfIntervals);
				}
				return this.displayExtentsCache.Value;
			}
		}
		private double GetPresentationInterval(IAnnotationView view0)
		{
			return CarGridGeometryHelper.GetPresentationInterval(this.Interval, view0);
		}
		/// <summary>
		/// The geometry is built only after a series of checks: the grid resolves, a presentation
		/// frame exists, the grid is perpendicular to the plane, the view is not a composite
		/// aligned cross-section, and axis suffixes are found. Any failure returns the shared
		/// invalid instance without caching it, so the checks run again on the next call. The cache
		/// is not keyed by plane. After a successful build, later calls return the same geometry
		/// whatever plane they pass, until Update.
		/// </summary>
		public ICarGridGeometry GetGeometry(IPlane presentationPlane)
		{
			this.CheckUpdate();
			if (this.geometry == null)
			{
				if (this.CarGrid == null)
				{
					return InvalidCarGridGeometry.Instance;
				}
				IFrame presentationFrame = this.PresentationFrame;
				if (presentationFrame == null)
				{
					return InvalidCarGridGeometry.Instance;
				}
				IPlane carGridPlane;
				Direction carGridOffsetDir;
				if (!CarGridGeometryHelper.IsCarGridPerpToPlane(this.AllowLinearGrid, presentationFrame, presentationPlane, out carGridPlane, out carGridOffsetDir))
				{
					return InvalidCarGridGeometry.Instance;
				}
				IAnnotationView view0 = this.Views[0];
				if (view0 != null && view0.IsCompositeAlignedCrossSectionView)
				{
					return InvalidCarGridGeometry.Instance;
				}
				string horNegativeSuffix;
				string horPositiveSuffix;
				string horZeroSuffix;
				string verNegativeSuffix;
				string verPositiveSuffix;
				string verZeroSuffix;
				string horNegativeAxisPrefix;
				string horPositiveAxisPrefix;
				string verNegativeAxisPrefix;
				string verPositiveAxisPrefix;
				string horAxisName;
				string verAxisName;
				bool horReverse;
				bool verReverse;
				bool? suspendHorizontal;
				if (!this.TryGetSuffixes(this.AllowLinearGrid, presentationFrame, carGridPlane, out horNegativeSuffix, out horPositiveSuffix, out horZeroSuffix, out horNegativeAxisPrefix, out horPositiveAxisPrefix, out verNegativeSuffix, out verPositiveSuffix, out verZeroSuffix, out verNegativeAxisPrefix, out verPositiveAxisPrefix, out horAxisName, out verAxisName, out horReverse, out verReverse, out suspendHorizontal))
				{
					return InvalidCarGridGeometry.Instance;
				}
				double presentationInterval = this.GetPresentationInterval(view0);
				this.geometry = CarGridGeometryHelper.GetCarGridGeometry(suspendHorizontal, presentationPlane, presentationFrame, carGridPlane, presentationInterval, this.DisplayExtents, this.GridTextProperties, this.HorizontalAxisDescriptionLocation, this.VerticalAxisDescriptionLocation, horNegativeSuffix, horPositiveSuffix, horZeroSuffix, horNegativeAxisPrefix, horPositiveAxisPrefix, verNegativeSuffix, verPositiveSuffix, verZeroSuffix, verNegativeAxisPrefix, verPositiveAxisPrefix, CarGridPresentation.GridTextPadding, view0, horReverse, verReverse, this.IntervalsPerGridLine, this.DrawBalloon, CarGridPresentation.BalloonRatio, horAxisName, verAxisName, CarGridPresentation.ArrowOffsetRatio, CarGridPresentation.ArrowWidgetRatio, this.ShowOrigin);
			}
			return this.geometry;
		}

		/// <summary>
		/// These are the four side mid-line locations, one per edge of the grid box. A null or
		/// deleted parent yields an empty list.
		/// </summary>
		public static ICollection<LocationUV> GetFixedEvaluations(ICarGridPresentation parent)
		{
			if (parent == null || parent.IsDeleted)
			{
				return EmptyList<LocationUV>.Default;
			}
			return new List<LocationUV>
			{
				LocationUV.TopMidLine,
				LocationUV.LeftMidLine,
				LocationUV.RightMidLine,
				LocationUV.BottomMidLine
			};
		}

		/// <summary>
		/// Yields pairs of a line index and a flag: false means the top/bottom line set and true
		/// means the left/right set. For example, three top points and two right points yield
		/// (0,false), (1,false), (2,false), (0,true), (1,true). The geometry is requested with
		/// PlaneXY, which only takes effect if no geometry is cached yet.
		/// </summary>
		public static IEnumerable<Pair<int, bool>> GetLines(ICarGridPresentation parent)
		{
			if (parent == null || parent.IsDeleted)
			{
				yield break;
			}
			ICarGridGeometry geometry = parent.GetGeometry(Plane.PlaneXY);
			if (geometry == null || !geometry.IsValid)
			{
				yield break;
			}
			Point3D[] topLines;
			Point3D[] rightLines;
			if (!geometry.TryGetSidePoints(false, LocationUV.TopMidLine, out topLines) || !geometry.TryGetSidePoints(false, LocationUV.RightMidLine, out rightLines))
			{
				yield break;
			}
			if (parent.ShowBaselinesOnly)
			{
				int baselineTopIndex = geometry.BaselineIndexes[0];
				// A baseline index of -1 means that side has no baseline, so nothing is yielded
				// for it.
				if (baselineTopIndex != -1)
				{
					yield return new Pair<int, bool>(baselineTopIndex, false);
				}
				int baselineRightIndex = geometry.BaselineIndexes[1];
				if (baselineRightIndex != -1)
				{
					yield return new Pair<int, bool>(baselineRightIndex, true);
				}
			}
			else
			{
				int num;
				for (int i = 0; i < topLines.Length; i = num + 1)
				{
					yield return new Pair<int, bool>(i, false);
					num = i;
				}
				for (int i = 0; i < rightLines.Length; i = num + 1)
				{
					yield return new Pair<int, bool>(i, true);
					num = i;
				}
			}
			yield break;
		}
		/// <summary>
		/// Handle children are appended only when TChild is the handle interface itself or a type
		/// it derives from or implements, so a narrower request returns base children alone.
		/// </summary>
		public override IList<TChild> GetChildren<TChild>()
		{
			EvalArgument.IsNotDeleted("this", this);
			LazyList<TChild> lazyList = default(LazyList<TChild>);
			foreach (TChild item in base.GetChildren<TChild>())
			{
				lazyList.Add(item);
			}
			if (typeof(TChild).IsAssignableFrom(typeof(ICarGridPresentationExtentsHandle)))
			{
				lazyList.AddRange(this.extensionHandleCache.Children.Cast<TChild>());
			}
			if (typeof(TChild).IsAssignableFrom(typeof(ICarGridPresentationLineHandle)))
			{
				lazyList.AddRange(this.lineHandlesCache.Children.Cast<TChild>());
			}
			return lazyList.List;
		}
		/// <summary>
		/// Deleting any extents handle or line handle deletes the whole presentation. Returning
		/// true tells the caller the deletion was handled here.
		/// </summary>
		public bool HandleChildDeletion(IEvaluation child)
		{
			if (child is ICarGridPresentationExtentsHandle || child is ICarGridPresentationLineHandle)
			{
				this.Delete();
				return true;
			}
			return false;
		}

		public bool TryGetLabelStrings(IPlane presentationPlane, out string horNegativeSuffix, out string horPositiveSuffix, out string horZeroSuffix, out string horNegativeAxisPrefix, out string horPositiveAxisPrefix, out string verNegativeSuffix, out string verPositiveSuffix, out string verZeroSuffix, out string verNegativeAxisPrefix, out string verPositiveAxisPrefix, out string horAxisName, out string verAxisName, out bool horReverse, out bool verReverse)
		{
			// All outputs are set to empty strings and false first, so callers get defined values
			// even when the method returns false.
			horNegativeSuffix = (horPositiveSuffix = (horZeroSuffix = string.Empty));
			verNegativeSuffix = (verPositiveSuffix = (verZeroSuffix = string.Empty));
			horReverse = (verReverse = false);
			verNegativeAxisPrefix = (verPositiveAxisPrefix = string.Empty);
			horNegativeAxisPrefix = (horPositiveAxisPrefix = string.Empty);
			horAxisName = (verAxisName = string.Empty);
			if (presentationPlane == null)
			{
				return false;
			}
			IFrame presentationFrame = this.PresentationFrame;
			if (presentationFrame == null)
			{
				return false;
			}
			IPlane carGridPlane;
			Direction item;
			if (!CarGridGeometryHelper.IsCarGridPerpToPlane(this.AllowLinearGrid, presentationFrame, presentationPlane, out carGridPlane, out item))
			{
				return false;
			}
			bool? suspendHorizontal;
			// The suspendHorizontal result is dropped; only the label strings and reverse flags
			// are passed back.
			bool result = this.TryGetSuffixes(this.AllowLinearGrid, presentationFrame, carGridPlane, out horNegativeSuffix, out horPositiveSuffix, out horZeroSuffix, out horNegativeAxisPrefix, out horPositiveAxisPrefix, out verNegativeSuffix, out verPositiveSuffix, out verZeroSuffix, out verNegativeAxisPrefix, out verPositiveAxisPrefix, out horAxisName, out verAxisName, out horReverse, out verReverse, out suspendHorizontal);
			return result;
		}
		/// <summary>
		/// The horizontal axis is matched to the plane's X direction and the vertical axis to its Y
		/// direction. When an axis runs reversed, its negative and positive suffixes and prefixes
		/// are swapped so the labels follow the displayed direction. In linear mode, a missing
		/// horizontal axis sets suspendHorizontal to true and a missing vertical axis sets it to
		/// false. Linear mode needs one axis to succeed; otherwise both are required.
		/// </summary>
		private bool TryGetSuffixes(bool allowLinearGrid, IFrame presentationFrame, IPlane displayPlane, out string horNegativeSuffix, out string horPositiveSuffix, out string horZeroSuffix, out string horNegativeAxisPrefix, out string horPositiveAxisPrefix, out string verNegativeSuffix, out string verPositiveSuffix, out string verZeroSuffix, out string verNegativeAxisPrefix, out string verPositiveAxisPrefix, out string horAxisName, out string verAxisName, out bool horReverse, out bool verReverse, out bool? suspendHorizontal)
		{
			horReverse = (verReverse = false);
			verNegativeSuffix = (verPositiveSuffix = (verZeroSuffix = string.Empty));
			horNegativeSuffix = (horPositiveSuffix = (horZeroSuffix = string.Empty));
			verNegativeAxisPrefix = (verPositiveAxisPrefix = string.Empty);
			horNegativeAxisPrefix = (horPositiveAxisPrefix = string.Empty);
			horAxisName = (verAxisName = string.Empty);
			suspendHorizontal = null;
			AxisId axisDummy;
			bool foundHorizontal = CarGridGeometryHelper.TryGetCarGridAxisForDirection(allowLinearGrid, presentationFrame, displayPlane, displayPlane.DirX, out axisDummy, out horReverse);
			if (foundHorizontal)
			{
				horAxisName = this.GetAxisName(axisDummy);
				((ICarGridFormatSettings)this.Definition).GetAxisSuffix(axisDummy, out horNegativeSuffix, out horZeroSuffix, out horPositiveSuffix);
				((ICarGridFormatSettings)this.Definition).GetAxisSignPrefix(axisDummy, out horNegativeAxisPrefix, out horPositiveAxisPrefix);
				if (horReverse)
				{
					Variables.Swap<string>(ref horNegativeSuffix, ref horPositiveSuffix);
					Variables.Swap<string>(ref horNegativeAxisPrefix, ref horPositiveAxisPrefix);
				}
			}
			else if (allowLinearGrid)
			{
				suspendHorizontal = true;
			}
			bool foundVertical = CarGridGeometryHelper.TryGetCarGridAxisForDirection(allowLinearGrid, presentationFrame, displayPlane, displayPlane.DirY, out axisDummy, out verReverse);
			if (foundVertical)
			{
				verAxisName = this.GetAxisName(axisDummy);
				((ICarGridFormatSettings)this.Definition).GetAxisSuffix(axisDummy, out verNegativeSuffix, out verZeroSuffix, out verPositiveSuffix);
				((ICarGridFormatSettings)this.Definition).GetAxisSignPrefix(axisDummy, out verNegativeAxisPrefix, out verPositiveAxisPrefix);
				if (verReverse)
				{
					Variables.Swap<string>(ref verNegativeSuffix, ref verPositiveSuffix);
					Variables.Swap<string>(ref verNegativeAxisPrefix, ref verPositiveAxisPrefix);
				}
			}
			else if (allowLinearGrid)
			{
				suspendHorizontal = false;
			}
			if (allowLinearGrid)
			{
				return foundHorizontal || foundVertical;
			}
			return foundHorizontal && foundVertical;
		}
		/// <summary>
		/// When the definition has no text properties, nothing is cached and the method returns
		/// false. A later call then checks the definition again.
		/// </summary>
		public bool TryGetFontProperties(out IFontProperties fontProperties)
		{
			fontProperties = null;
			this.CheckUpdate();
			if (this.cachedFontProperties == null)
			{
				ITextRunProperties properties = this.Definition.TextProperties;
				if (properties != null)
				{
					this.cachedFontProperties = new FontProperties(properties);
				}
			}
			fontProperties = this.cachedFontProperties;
			return fontProperties != null;
		}
		public Font Font
		{
			get
			{
				this.CheckUpdate();
				if (this.systemFont == null)
				{
					ITextRunProperties gridTextProperties = this.GridTextProperties;
					if (gridTextProperties == null)
					{
						return null;
					}
					// The stored size is multiplied by 1000 and given in millimeters, so the
					// default size of 0.0035 becomes a 3.5 millimeter font.
					this.systemFont = new Font(gridTextProperties.FontName, (float)(gridTextProperties.FontSize * 1000.0), GraphicsUnit.Millimeter);
				}
				return this.systemFont;
			}
		}
		public ITextRunProperties GridTextProperties
		{
			get
			{
				this.CheckUpdate();
				if (this.gridTextProperties == null)
				{
					// Starts from the default paragraph text properties, then overrides size, font
					// name and color. The color is the master override color, or black when none
					// is set.
					this.gridTextProperties = new TextRunProperties((IRegularTextRun)null);
					this.gridTextProperties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
					this.gridTextProperties.FontSize = this.DescriptionFontSize;
					this.gridTextProperties.FontName = this.FontName;
					this.gridTextProperties.Color = (this.MasterOverrideColor ?? Color.Black);
				}
				return this.gridTextProperties;
			}
		}
		public CarGridDescriptionSide VerticalAxisDescriptionLocation
		{
			get
			{
				return this.Definition.VerticalAxisDescriptionLocation;
			}
			set
			{
				this.Definition.VerticalAxisDescriptionLocation = value;
			}
		}
		public CarGridDescriptionSide HorizontalAxisDescriptionLocation
		{
			get
			{
				return this.Definition.HorizontalAxisDescriptionLocation;
			}
			set
			{
				this.Definition.HorizontalAxisDescriptionLocation = value;
			}
		}
		public string FontName
		{
			get
			{
				ITextRunProperties textProperties = this.Definition.TextProperties;
				return (textProperties == null) ? string.Empty : textProperties.FontName;
			}
			set
			{
				// Null or empty names are ignored, as are definitions without text properties.
				// Otherwise a copy is changed and stored back, so the definition receives a new
				// object rather than having a shared one mutated.
				if (string.IsNullOrEmpty(value))
				{
					return;
				}
				ITextRunProperties textProperties = this.Definition.TextProperties;
				if (textProperties == null)
				{
					return;
				}
				TextRunProperties textRunProperties = new TextRunProperties((IRegularTextRun)null);
				textRunProperties.MakeSameAs(textProperties);
				textRunProperties.FontName = value;
				this.Definition.TextProperties = textRunProperties;
				this.Update();
			}
		}
		public double DescriptionFontSize
		{
			get
			{
				ITextRunProperties textProperties = this.Definition.TextProperties;
				if (textProperties == null)
				{
					// Used when the definition has no text properties.
					return 0.0035;
				}
				return textProperties.FontSize;
			}
			set
			{
				// Zero and negative sizes are ignored. The new value goes into a copy of the text
				// properties, which is stored back, and then Update clears the cached font and
				// text properties.
				if (!Accuracy.LengthIsPositive(value))
				{
					return;
				}
				ITextRunProperties textProperties = this.Definition.TextProperties;
				if (textProperties == null)
				{
					return;
				}
				TextRunProperties textRunProperties = new TextRunProperties((IRegularTextRun)null);
				textRunProperties.MakeSameAs(textProperties);
				textRunProperties.FontSize = value;
				this.Definition.TextProperties = textRunProperties;
				this.Update();
			}
		}
		private IFrame PresentationFrame
		{
			get
			{
				this.CheckUpdate();
				// A null frame is not remembered, because the field stays null, so it is looked up
				// again on each read until it resolves.
				if (this.cachedPresentationFrame == null)
				{
					this.cachedPresentationFrame = this.GetPresentationFrame();
				}
				return this.cachedPresentationFrame;
			}
		}
		public double Interval
		{
			get
			{
				return this.Definition.Interval;
			}
			set
			{
				// Changing the interval or the intervals per grid line changes the display extents
				// and the geometry, so Update clears both caches.
				this.Definition.Interval = value;
				this.Update();
			}
		}
		public int IntervalsPerGridLine
		{
			get
			{
				return this.Definition.IntervalsPerGridLine;
			}
			set
			{
				this.Definition.IntervalsPerGridLine = value;
				this.Update();
			}
		}
		/// <summary>
		/// The grid's frame is copied into view space with the first view's transform. That
		/// transform is the identity when the view does not resolve.
		/// </summary>
		private IFrame GetPresentationFrame()
		{
			ICarGrid carGrid = this.CarGrid;
			if (carGrid == null)
			{
				return null;
			}
			IFrame frame = carGrid.Frame;
			if (frame == null)
			{
				return null;
			}
			Matrix matrix = this.ViewTransforms[0];
			return frame.CreateTransformedCopy(matrix);
		}
		public ICarGrid CarGrid
		{
			get
			{
				// The moniker is resolved on every read and the result is not cached.
				IMoniker<ICarGrid> carGridMoniker = this.Definition.CarGridMoniker;
				if (carGridMoniker != null)
				{
					return carGridMoniker.Resolve(base.Context);
				}
				return null;
			}
		}

		public void SetGridExtents(BoxUV boxUV)
		{
			this.Definition.Extents = boxUV;
		}

		/// <summary>
		/// Moves one side of the box by an offset and keeps at least minimumSize across it. For
		/// example, with V from 0 to 10, TopMidLine and an offset of 3 give 0 to 13. An offset of
		/// -9.5 with a minimum of 1 would leave a span of 0.5, so 0 to 1 is used instead. An empty
		/// box is treated as starting at 0, with the offset as the moved edge.
		/// </summary>
		public void SetGridExtentsOnSideByOffset(LocationUV location, double offset, double minimumSize)
		{
			BoxUV extents = this.Extents;
			bool isEmpty = extents.IsEmpty;
			BoxUV boxUV = BoxUV.Empty;
			if (location == LocationUV.TopMidLine)
			{
				double low = isEmpty ? 0.0 : extents.IntervalV.Low;
				double topHigh = isEmpty ? offset : (extents.IntervalV.High + offset);
				Interval intervalV = Geometry.Interval.CreatePositive(low, topHigh);
				if (topHigh < low || intervalV.Span < minimumSize)
				{
					intervalV = Geometry.Interval.CreatePositive(low, low + minimumSize);
				}
				boxUV = new BoxUV(extents.IntervalU, intervalV);
			}
			else if (location == LocationUV.BottomMidLine)
			{
				// The bottom edge moves by the offset while the top stays fixed. When the result
				// is inverted or too small, the interval is built from the fixed high edge and
				// that edge minus minimumSize.
				double bottomLow = isEmpty ? offset : (extents.IntervalV.Low + offset);
				double bottomHigh = isEmpty ? 0.0 : extents.IntervalV.High;
				Interval intervalV = Geometry.Interval.CreatePositive(bottomLow, bottomHigh);
				if (bottomLow > bottomHigh || intervalV.Span < minimumSize)
				{
					intervalV = Geometry.Interval.CreatePositive(bottomHigh, bottomHigh - minimumSize);
				}
				boxUV = new BoxUV(extents.IntervalU, intervalV);
			}
			else if (location == LocationUV.RightMidLine)
			{
				double low2 = isEmpty ? 0.0 : extents.IntervalU.Low;
				double rightHigh = isEmpty ? offset : (extents.IntervalU.High + offset);
				Interval intervalU = Geometry.Interval.CreatePositive(low2, rightHigh);
				if (rightHigh < low2 || intervalU.Span < minimumSize)
				{
					intervalU = Geometry.Interval.CreatePositive(low2, low2 + minimumSize);
				}
				boxUV = new BoxUV(intervalU, extents.IntervalV);
			}
			else if (location == LocationUV.LeftMidLine)
			{
				double leftLow = isEmpty ? offset : (extents.IntervalU.Low + offset);
				double leftHigh = isEmpty ? 0.0 : extents.IntervalU.High;
				Interval intervalU = Geometry.Interval.CreatePositive(leftLow, leftHigh);
				if (leftHigh < leftLow || intervalU.Span < minimumSize)
				{
					intervalU = Geometry.Interval.CreatePositive(leftHigh, leftHigh - minimumSize);
				}
				boxUV = new BoxUV(intervalU, extents.IntervalV);
			}
			else
			{
				// Any other location leaves the extents and the minimum interval count unchanged.
				return;
			}
			// After a drag, the smaller minimum interval count is stored. This lets the display
			// extents shrink further than the 2.7 default allows.
			this.Definition.MinimumNumberOfIntervals = new double?(CarGridPresentation.MinimalNumberOfIntervals);
			this.SetGridExtents(boxUV);
			this.Update();
		}
		public BoxUV Extents
		{
			get
			{
				return this.Definition.Extents;
			}
			set
			{
				this.Definition.Extents = value;
			}
		}
		/// <summary>
		/// Only one view is supported, so index 0 is the only valid index; others throw.
		/// </summary>
		private IMoniker<IAnnotationView> GetViewMoniker(int index)
		{
			if (index != 0)
			{
				throw new IndexOutOfRangeException();
			}
			return this.Definition.ViewMoniker;
		}
		private void SetViewMoniker(int index, IMoniker<IAnnotationView> value)
		{
			if (index != 0)
			{
				throw new IndexOutOfRangeException();
			}
			// Changing the view changes the transform, frame and layer source, so Update clears
			// the dependent caches.
			this.Definition.ViewMoniker = value;
			this.Update();
		}
		private IAnnotationView GetView(int index)
		{
			IMoniker<IAnnotationView> viewMoniker = this.GetViewMoniker(index);
			if (viewMoniker != null)
			{
				return viewMoniker.Resolve(base.Context);
			}
			return null;
		}
		private void SetView(int index, IAnnotationView view)
		{
			// Views are stored by moniker, and a null view clears the moniker.
			IMoniker<IAnnotationView> viewMoniker = (view == null) ? null : view.Moniker;
			this.SetViewMoniker(index, viewMoniker);
		}
		/// <summary>
		/// A view that does not resolve gives the identity transform, which leaves the grid frame
		/// untransformed.
		/// </summary>
		private Matrix GetViewTransform(int index)
		{
			IAnnotationView view = this.GetView(index);
			if (view != null)
			{
				return view.Transform;
			}
			return Matrix.Identity;
		}
		private void SetViewTransform(int index, Matrix matrix)
		{
			throw Error.NotImplementedException(this);
		}
		/// <summary>
		/// A one-element list proxy, created once, whose reads and writes go through GetViewMoniker
		/// and SetViewMoniker to the definition.
		/// </summary>
		public IList<IMoniker<IAnnotationView>> ViewMonikers
		{
			get
			{
				if (this.viewMonikers == null)
				{
					this.viewMonikers = new FixedLengthListProxy<IMoniker<IAnnotationView>>(new GetValueAtIndex<IMoniker<IAnnotationView>>(this.GetViewMoniker), new SetValueAtIndex<IMoniker<IAnnotationView>>(this.SetViewMoniker), 1);
				}
				return this.viewMonikers;
			}
		}
		/// <summary>
		/// Reading resolves the stored moniker, and writing stores the view's moniker. The list has
		/// exactly one element, so Views[0] is valid even when it holds null.
		/// </summary>
		public IList<IAnnotationView> Views
		{
			get
			{
				if (this.views == null)
				{
					this.views = new FixedLengthListProxy<IAnnotationView>(new GetValueAtIndex<IAnnotationView>(this.GetView), new SetValueAtIndex<IAnnotationView>(this.SetView), 1);
				}
				return this.views;
			}
		}
		/// <summary>
		/// Reading yields the first view's transform, or the identity when there is no view.
		/// </summary>
		public IList<Matrix> ViewTransforms
		{
			get
			{
				if (this.viewTransforms == null)
				{
					this.viewTransforms = new FixedLengthListProxy<Matrix>(new GetValueAtIndex<Matrix>(this.GetViewTransform), new SetValueAtIndex<Matrix>(this.SetViewTransform), 1);
				}
				return this.viewTransforms;
			}
		}
		/// <summary>
		/// Static, so the first-encounter event is raised at most once across all instances.
		/// </summary>
		private static bool carGridLogged = false;
		public static readonly double DefaultCarGridInterval = 0.01;
		/// <summary>
		/// These ratios and the padding are passed unchanged to the geometry helper in GetGeometry.
		/// </summary>
		public static readonly double BalloonRatio = 2.0;
		public static readonly double ArrowWidgetRatio = 0.8;
		public static readonly double ArrowOffsetRatio = 8.0;
		public static readonly double GridTextPadding = 0.00175;
		/// <summary>
		/// Stored into the definition by SetGridExtentsOnSideByOffset as the minimum interval
		/// count.
		/// </summary>
		public static readonly double MinimalNumberOfIntervals = 1.1;
		/// <summary>
		/// Checked before every cached read, by this class and by both handle caches.
		/// </summary>
		private CachedDataState cachedDataState;
		private ILayer cachedLayer;
		/// <summary>
		/// Nullable so that null means "not yet computed since the last Update".
		/// </summary>
		private LineWeight? cachedLineWeight;
		private readonly CarGridPresentationHandlesChildCache extensionHandleCache;
		private readonly CarGridPresentationLineHandlesChildCache lineHandlesCache;
		private List<ArrowHeadDisplay> arrowHeads;
		private ILineStyleRenderItem renderedArrowChains;
		private ILineStyleRenderItem renderedBaloonChains;
		private ILineStyleRenderItem renderedLineChains;
		private ILineStyleRenderItem renderedBaseLineChains;
		private BoxUV? displayExtentsCache;
		private ICarGridGeometry geometry;
		private IFontProperties cachedFontProperties;
		private Font systemFont;
		private ITextRunProperties gridTextProperties;
		private IFrame cachedPresentationFrame;
		private FixedLengthListProxy<IMoniker<IAnnotationView>> viewMonikers;
		private FixedLengthListProxy<IAnnotationView> views;
		private FixedLengthListProxy<Matrix> viewTransforms;
		/// <summary>
		/// These subclasses let the base handle caches check the presentation's private
		/// cachedDataState, which they cannot reach through the interface alone.
		/// </summary>
		private class CarGridPresentationHandlesChildCacheExplicit : CarGridPresentationHandlesChildCache
		{
			public CarGridPresentationHandlesChildCacheExplicit(ICarGridPresentation parent)
				: base(parent)
			{
			}
			protected override void CheckUpdateParent(ICarGridPresentation parent)
			{
				((CarGridPresentation)parent).cachedDataState.CheckUpdate((CarGridPresentation)parent);
			}
		}
		private class CarGridPresentationLineHandlesChildCacheExplicit : CarGridPresentationLineHandlesChildCache
		{
			public CarGridPresentationLineHandlesChildCacheExplicit(ICarGridPresentation parent)
				: base(parent)
			{
			}
			protected override void CheckUpdateParent(ICarGridPresentation parent)
			{
				((CarGridPresentation)parent).cachedDataState.CheckUpdate((CarGridPresentation)parent);
			}
		}
	}
}
