/*
 * Works out where each dimension's line and text should sit so that texts on the same plane avoid
 * one another and avoid transform handles. ComputeLayout groups enabled, shown, non-callout
 * dimensions by coincident plane and builds a UIDimensionLayout for each, registering it in the
 * static Layouts map. For every plane group, ComputeGroupLayout clips each layout's anchor lines
 * to the view, imprints them on a temporary sheet, and mirrors the resulting regions as a
 * FakeFace/FakeEdge graph. Each layout then finds the faces lying between its anchors, and
 * CalculateOffset picks an offset along the start anchor outside the intervals already excluded.
 * Every placed text adds its interval to those exclusions and releases the edges it no longer
 * uses, and edges left with no user are deleted so that their faces merge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class UIDimensionLayout
	{
		/// <summary>
		/// Shared across all calls. ComputeLayout inserts with Dictionary.Add, so a dimension that
		/// is still present when it is laid out again throws; the Disposed handler is the only
		/// removal in this class.
		/// </summary>
		public static readonly Dictionary<UIDimension, UIDimensionLayout> Layouts = new Dictionary<UIDimension, UIDimensionLayout>();

		/// <summary>
		/// Disposed handler that drops the sender's entry; a sender that is not a UIDimension is
		/// ignored.
		/// </summary>
		private static void RemoveHandler(object sender, EventArgs args)
		{
			UIDimension dimension = sender as UIDimension;
			if (dimension is object)
			{
				Layouts.Remove(dimension);
			}
		}

		/// <summary>
		/// Dimensions without an end anchor, callouts, disabled ones and those not shown in their
		/// transformed graphics get no layout. Handles are reduced to line chains and widths and
		/// then handed to each plane group.
		/// </summary>
		public static void ComputeLayout(IGraphics render, IEnumerable<UIDimension> dimensions, IEnumerable<TransformHandle> handlesToAvoid)
		{
			MultiValueDictionary<IPlane, UIDimensionLayout> layoutsByPlane = new MultiValueDictionary<IPlane, UIDimensionLayout>();
			foreach (UIDimension dimension in dimensions)
			{
				if (dimension.EndAnchor is object && !dimension.IsCalloutDimension && dimension.IsEnabled)
				{
					// Each dimension is tested and measured in graphics transformed by its
					// CurrentContext, while the grouping plane comes from the untransformed
					// render.
					IGraphics transformedRender = new TransformedGraphics(render, dimension.CurrentContext);
					if (dimension.ShowInGraphics(transformedRender))
					{
						IPlane plane = dimension.GetPlane(render);
						// Coincident planes collapse onto the first key seen, so dimensions on one
						// geometric plane share a group even when their IPlane objects differ.
						foreach (IPlane existing in layoutsByPlane.Keys)
						{
							if (Plane.Coincident(existing, plane))
							{
								plane = existing;
								break;
							}
						}
						UIDimensionLayout layout = new UIDimensionLayout(dimension, transformedRender, plane);
						// When no base curve could be built, the layout is dropped completely: it
						// is not registered, no handler is attached and it joins no group.
						if (layout.baseCurve is object)
						{
							Layouts.Add(dimension, layout);
							dimension.Disposed += RemoveHandler;
							layoutsByPlane.Add(plane, layout);
						}
					}
				}
			}
			// Handles whose GetLineChain returns null are skipped; each kept pair holds the chain
			// and the width that later sets how much of a crossed dimension line is excluded.
			LazyList<Pair<ITrimmedCurve, double>> handles = new LazyList<Pair<ITrimmedCurve, double>>();
			foreach (TransformHandle handle in handlesToAvoid)
			{
				Pair<ITrimmedCurve, double> pair = new Pair<ITrimmedCurve, double>(handle.GetLineChain(render, out double width), width);
				if (pair.First is object)
				{
					handles.Add(pair);
				}
			}
			// A group only sees the handles whose chain lies in its own plane.
			foreach (KeyValuePair<IPlane, ICollection<UIDimensionLayout>> groupPair in layoutsByPlane)
			{
				LazyList<Pair<ITrimmedCurve, double>> currentHandles = new LazyList<Pair<ITrimmedCurve, double>>();
				foreach (Pair<ITrimmedCurve, double> handle in handles)
				{
					if (groupPair.Key.ContainsCurve(handle.First))
					{
						currentHandles.Add(handle);
					}
				}
				ComputeGroupLayout(render, groupPair.Key, groupPair.Value, currentHandles.List);
			}
		}

		public bool IsInverted => IsInvertedForOffset(CalculatedOffset);

		/// <summary>
		/// calculatedOffset stays null until CalculateOffset succeeds for this layout, so an
		/// unplaced dimension reports its (possibly raised) default offset.
		/// </summary>
		public double CalculatedOffset => calculatedOffset ?? defaultOffset;

		/// <summary>
		/// In model units: the pixel offset times the pixel size, e.g. 20 px at 0.5 per px gives
		/// 10. The constructor may raise it to minOffset.
		/// </summary>
		private readonly double defaultOffset;
		private readonly ILine startAnchor;
		private readonly ILine endAnchor;
		/// <summary>
		/// Directions of the two anchors as angles in the plane's X/Y frame; its Span is the
		/// opening between them.
		/// </summary>
		private readonly Interval angles;
		private double? calculatedOffset;

		private readonly bool alwaysInverted;
		/// <summary>
		/// Parameter ranges of the start and end anchors on the side of their intersection that
		/// holds the dimension; corner is that intersection, or null when there is none.
		/// </summary>
		private readonly Interval startFull;
		private readonly Interval endFull;
		private readonly Point3D? corner;
		/// <summary>
		/// Absolute offsets below this flip the text for non-parallel anchors; see
		/// IsInvertedForOffset.
		/// </summary>
		private readonly double minOffsetForInversion;
		private readonly double minOffset;
		/// <summary>
		/// Half the width the text takes along the start anchor. It is the half-width of every
		/// interval a placed text claims or is kept away from.
		/// </summary>
		private readonly double textBoxDiameter;
		/// <summary>
		/// Faces of the imprinted sheet judged to lie between this layout's anchors, filled by
		/// FindInsideFaces and kept current when faces merge in CleanupUnusedFaces.
		/// </summary>
		private readonly Set<FakeFace> insideFaces = new Set<FakeFace>();

		private readonly ITrimmedCurve baseCurve;

		/// <summary>
		/// The anchors clipped to the view box by GenerateTrimmedCurves. Either may be null, and
		/// both double as keys into the group's edge and exclusion maps.
		/// </summary>
		ITrimmedCurve startTrimmedCurve;
		ITrimmedCurve endTrimmedCurve;

		public UIDimensionLayout(UIDimension dimension, IGraphics render, IPlane dimensionPlane)
		{
			defaultOffset = dimension.PixelLineOffset*render.PixelSize;
			startAnchor = dimension.StartAnchor.GetAnchorLine(dimensionPlane);
			endAnchor = dimension.EndAnchor.GetAnchorLine(dimensionPlane);
			baseCurve = UIDimensionLine.GetCurve(defaultOffset, render.PixelSize, dimension.GetPlane(render), dimension);
			angles = CalculateAnchorLineAngles(dimensionPlane, startAnchor, endAnchor);
			// An opening wider than π paired with a periodic base curve (an arc) that spans less
			// than π means the angles describe the wrong side. Example: anchors at 0 and 4 rad
			// give span 4, so the interval is swapped for its periodic complement to match the
			// arc.
			if (Accuracy.AngleIsNegative(Math.PI - angles.Span))
			{
				if (baseCurve is object && ((IHasCurve) baseCurve).Parameterization.Type == ParamType.Periodic)
				{
					if (Accuracy.AngleIsPositive(Math.PI - baseCurve.Interval.Span))
					{
						angles = Interval.ComplementPeriodicInterval(angles, ((IHasCurve) baseCurve).Parameterization);
					}
				}
			}
			CalculateAnchorLineIntersection(startAnchor, endAnchor, defaultOffset, out startFull, out endFull, out corner);
			minOffset = 0;
			// The text rectangle is cast onto the dimension plane; an empty box (projection
			// failed) leaves minOffset at 0 and the default offset unchanged.
			Box screenBox = GetBoxOnPlane(render, dimension.DimensionText.GetTextRectangle(render), dimensionPlane, out IList<ITrimmedCurve> curves);
			if (!screenBox.IsEmpty)
			{
				// Acute opening (less than π/2). The box is grown by 2% of its diameter as a
				// margin, e.g. diameter 10 grows by 0.2.
				if (Accuracy.AngleIsPositive(Math.PI/2 - angles.Span))
				{
					screenBox = screenBox.Inflate(0.02 * screenBox.Diameter);
					CalculateMinTextBoxOffset(screenBox, startAnchor, endAnchor, defaultOffset, out double textBoxAlongStart, out double minAlongStart, out alwaysInverted);
					// The existing comment refers to parallel anchors with zero span: the offset
					// must be at least half the text width, e.g. text 8 wide gives minOffset 4.
					if (Accuracy.AngleIsZero(angles.Span))
					{
						// straight lines, switch sides at closest
						minOffset = textBoxAlongStart/2;
						minOffsetForInversion = Math.Max(minAlongStart, textBoxAlongStart/2);
						defaultOffset = Math.Max(defaultOffset, minOffset);
					}
					else if (!alwaysInverted && !dimension.NoOffset)
					{
						// The offset must clear at least half the box diagonal and half the text
						// width, whichever is larger.
						minOffset = Math.Max(screenBox.Diameter/2, textBoxAlongStart/2);
						minOffsetForInversion = Math.Max(minAlongStart, textBoxAlongStart/2);
						defaultOffset = Math.Max(defaultOffset, minOffset);
					}
					textBoxDiameter = textBoxAlongStart/2;
				}
				else
				{
					// Right or obtuse openings never flip by offset; the text only has to clear
					// half the box diagonal.
					minOffsetForInversion = 0;
					minOffset = screenBox.Diameter/2;
					textBoxDiameter = minOffset;
					defaultOffset = Math.Max(defaultOffset, minOffset);
				}
			}
		}

		/// <summary>
		/// Parallel anchors flip only when alwaysInverted is set. Otherwise flipping happens when
		/// |offset| &lt; minOffsetForInversion, e.g. threshold 5 and offset -3 gives |-3| - 5 &lt;
		/// 0, so the text is inverted.
		/// </summary>
		private bool IsInvertedForOffset(double offset)
		{
			return alwaysInverted ||
				(!startAnchor.Direction.IsParallelTo(endAnchor.Direction) &&
				Accuracy.LengthIsNegative(Math.Abs(offset) - minOffsetForInversion));
		}

		/// <summary>
		/// Maps a point on the end side to a parameter on the start curve. If the point lies on
		/// start, it is projected directly. Otherwise the curves that OffsetHelper.Offset builds
		/// from the dimension line and the point are intersected with start, and the first hit is
		/// used. Reports failure when neither step yields a parameter.
		/// </summary>
		private static bool TryGetPointOnStart(IPlane plane, ITrimmedCurve start, ITrimmedCurve dimensionLine, Point3D pointOnEnd, out double paramOnStart)
		{
			if (start.ContainsPoint(pointOnEnd))
			{
				paramOnStart = start.ProjectPoint(pointOnEnd).Param;
				return true;
			}
			foreach (ITrimmedCurve error in OffsetHelper.Offset(dimensionLine, pointOnEnd, plane))
			{
				foreach (ICurveCurveIntPoint point in TrimHelper.IntersectCurves(start, error))
				{
					paramOnStart = point.First.Param;
					return true;
				}
			}
			return TryGetHelper.Failed(out paramOnStart);
		}

		/// <summary>
		/// Starts from the full anchor ranges. When the origins coincide and the directions are
		/// opposite, a positive default offset keeps the halves from 0 upward, and otherwise the
		/// halves up to 0. When the lines intersect, a default offset beyond the start parameter
		/// keeps both ranges past their intersection parameters, and otherwise the parts before
		/// them. Example: startParam 2 and offset 5 give start [2, end]. Both anchors are cut on
		/// the side chosen from the start parameter.
		/// </summary>
		private static void CalculateAnchorLineIntersection(ILine startAnchor, ILine endAnchor, double defaultOffset, out Interval start, out Interval end, out Point3D? intersection)
		{
			start = startAnchor.Parameterization.Range;
			end = endAnchor.Parameterization.Range;
			intersection = null;
			if (startAnchor.Origin == endAnchor.Origin)
			{
				if (startAnchor.Direction.IsOppositeTo(endAnchor.Direction))
				{
					if (Accuracy.CompareLength(defaultOffset, 0) == 1)
					{
						start = new Interval(0, start.End);
						end = new Interval(0, end.End);
					}
					else
					{
						start = new Interval(start.Start, 0);
						end = new Interval(end.Start, 0);
					}
				}
			}
			if (CurvesHelper.TryIntersectLines(startAnchor, endAnchor, out var startParam, out var endParam) == LineIntersection.OK)
			{
				if (Accuracy.CompareLength(defaultOffset, startParam) == 1)
				{
					start = new Interval(startParam, start.End);
					end = new Interval(endParam, end.End);
				}
				else
				{
					start = new Interval(start.Start, startParam);
					end = new Interval(end.Start, endParam);
				}
				intersection = startAnchor.Evaluate(startParam).Point;
			}
		}

		private static Interval CalculateAnchorLineAngles(IPlane plane, ILine start, ILine end)
		{
			// Atan2 of the direction's components along DirY and DirX gives its angle in the
			// plane's frame, in (-π, π].
			double startAngle = Math.Atan2(Vector.Dot(start.Direction, plane.DirY), Vector.Dot(start.Direction, plane.DirX));
			double endAngle = Math.Atan2(Vector.Dot(end.Direction, plane.DirY), Vector.Dot(end.Direction, plane.DirX));
			// angle should never run around the back
			endAngle = AngleHelper.ClampMin(endAngle, startAngle);
			return new Interval(startAngle, endAngle);
		}

		/// <summary>
		/// Takes the points at the default offset on both anchors and projects the text box onto
		/// the line joining them. For parallel anchors, the text always flips when that gap is
		/// shorter than the box's extent along it. For non-parallel ones, minAlongStart =
		/// 2·offset·extent/gap, e.g. offset 10, extent 5 and gap 20 give 5. Coincident points force
		/// alwaysInverted.
		/// </summary>
		private static void CalculateMinTextBoxOffset(Box textBox, ILine startAnchor, ILine endAnchor, double defaultOffset, out double textBoxAlongStart, out double minAlongStart, out bool alwaysInverted)
		{
			Point3D start = startAnchor.Evaluate(defaultOffset).Point;
			Point3D end = endAnchor.Evaluate(defaultOffset).Point;
			Direction offsetsDir = (end - start).Direction;
			if (!offsetsDir.IsZero)
			{
				textBox.GetProjection(offsetsDir, out double min, out double max);
				if (startAnchor.Direction.IsParallelTo(endAnchor.Direction))
				{
					alwaysInverted = Accuracy.LengthIsNegative((start - end).Magnitude - (max - min));
					minAlongStart = 0;
				}
				else
				{
					alwaysInverted = false;
					minAlongStart = defaultOffset*2*(max - min)/(start - end).Magnitude;
				}
			}
			else
			{
				alwaysInverted = true;
				minAlongStart = 0;
			}
			// The text width along the start anchor is computed in every case.
			textBox.GetProjection(startAnchor.Direction, out double min2, out double max2);
			textBoxAlongStart = max2 - min2;
		}

		/// <summary>
		/// Unprojects the rectangle's bottom-left, top-left, top-right and bottom-right corners and
		/// casts each along the screen Z direction onto the plane. Returns Box.Empty, with curves
		/// left as the empty list, when any ray misses the plane or two neighbouring corners
		/// coincide. On success curves is the closed four-segment loop in that corner order.
		/// </summary>
		public static Box GetBoxOnPlane(IGraphics view, Rectangle rectangle, IPlane plane, out IList<ITrimmedCurve> curves)
		{
			Direction screenDirZ = view.ScreenDirZ;
			curves = EmptyList<ITrimmedCurve>.Default;
			Point3D[] corners = new Point3D[4];
			Point3D left = new Point3D(rectangle.Left, rectangle.Bottom, 0);
			view.Unproject(ref left);
			Point3D pt;
			if (!plane.TryGetPointInPlane(new Line(left, screenDirZ), out pt))
				return Box.Empty;
			corners[0] = pt;
			Point3D topLeft = new Point3D(rectangle.Left, rectangle.Top, 0);
			view.Unproject(ref topLeft);
			if (!plane.TryGetPointInPlane(new Line(topLeft, screenDirZ), out pt))
				return Box.Empty;
			corners[1] = pt;
			Point3D topRight = new Point3D(rectangle.Right, rectangle.Top, 0);
			view.Unproject(ref topRight);
			if (!plane.TryGetPointInPlane(new Line(topRight, screenDirZ), out pt))
				return Box.Empty;
			corners[2] = pt;
			Point3D right = new Point3D(rectangle.Right, rectangle.Bottom, 0);
			view.Unproject(ref right);
			if (!plane.TryGetPointInPlane(new Line(right, screenDirZ), out pt))
				return Box.Empty;
			corners[3] = pt;

			if (corners[0] == corners[1] || corners[1] == corners[2] || corners[2] == corners[3] || corners[3] == corners[0])
			{
				return Box.Empty;
			}

			curves = ListHelper.Create<ITrimmedCurve>(
				new LineSegment(corners[0], corners[1]),
				new LineSegment(corners[1], corners[2]),
				new LineSegment(corners[2], corners[3]),
				new LineSegment(corners[3], corners[0])
			);
			return new Box(corners);
		}

		/// <summary>
		/// The set passed in lets anchors that equal an earlier curve reuse that exact object.
		/// Since curves are dictionary keys later, a shared anchor then shares edges and
		/// exclusions.
		/// </summary>
		private void GenerateTrimmedCurves(Box screenBox, Set<ITrimmedCurve> existingTrimmedCurves)
		{
			startTrimmedCurve = GenerateCurve(screenBox, startAnchor, startFull, existingTrimmedCurves);
			endTrimmedCurve = GenerateCurve(screenBox, endAnchor, endFull, existingTrimmedCurves);
		}

		/// <summary>
		/// An existing curve is reused only when its geometry is shared and both interval ends
		/// match within length accuracy; otherwise the new clipped curve is returned.
		/// </summary>
		private static ITrimmedCurve GenerateCurve(Box screenBox, ILine line, Interval interval, IEnumerable<ITrimmedCurve> existingTrimmedCurves)
		{
			ITrimmedCurve trimmedCurve = GetBestCurve(screenBox, line, interval);
			if (trimmedCurve is null)
			{
				return null;
			}
			foreach (ITrimmedCurve existingCurve in existingTrimmedCurves)
			{
				if (trimmedCurve.CompareGeometry(existingCurve) == GeometryComparison.Shared)
				{
					if (Accuracy.EqualLengths(existingCurve.Interval.Start, trimmedCurve.Interval.Start))
					{
						if (Accuracy.EqualLengths(existingCurve.Interval.End, trimmedCurve.Interval.End))
						{
							return existingCurve;
						}
					}
				}
			}
			return trimmedCurve;
		}

		/// <summary>
		/// Candidate faces are those touching any fake edge on either anchor curve. Every face that
		/// passes CheckFaceIsInside is linked both ways: added to insideFaces, and this layout
		/// added to the face's users.
		/// </summary>
		private void FindInsideFaces(IPlane plane, MultiValueDictionary<ITrimmedCurve, FakeEdge> curvesToFakeEdges)
		{
			if (startTrimmedCurve is null || endTrimmedCurve is null)
			{
				return;
			}
			// The acute flag picks the perpendicular-direction test in CheckFaceIsInside instead
			// of the angle-around-corner test.
			var isAcute = Accuracy.AngleIsPositive(Math.PI/2 - angles.Span);
			var possibleFaces = new Set<FakeFace>();
			foreach (var edge in curvesToFakeEdges.GetValues(startTrimmedCurve))
			{
				possibleFaces.AddRange(edge.Faces);
			}
			foreach (var edge in curvesToFakeEdges.GetValues(endTrimmedCurve))
			{
				possibleFaces.AddRange(edge.Faces);
			}

			foreach (var face in possibleFaces)
			{
				if (CheckFaceIsInside(plane, this, face, isAcute))
				{
					insideFaces.Add(face);
					face.UsedByLayouts.Add(this);
				}
			}
		}

		/// <summary>
		/// Returns the start-curve parameter interval the text will occupy, centred on the new
		/// calculatedOffset, or Empty when there are no inside faces or nothing usable remains. It
		/// gathers the start and end parameters of edges bounding the inside faces, cuts away
		/// exclusions and spans mapped from end-side boundary points, then picks the candidate
		/// nearest the default offset.
		/// </summary>
		private Interval CalculateOffset(IPlane plane, MultiValueDictionary<ITrimmedCurve, FakeEdge> curvesToEdges, IntervalSet additionalExclusionsOnStart, bool skipUsedFaces)
		{
			if (insideFaces.Count == 0)
			{
				return Interval.Empty;
			}
			var removeOnStart = new IntervalSet(startTrimmedCurve.Parameterization);
			var removeOnEnd = new IntervalSet(endTrimmedCurve.Parameterization);

			// Despite the name, this ends as the smallest user count among the inside faces, and
			// faces with more users are skipped. Example: counts 3, 1, 2 give 1, so only the face
			// with one user contributes.
			int? mostUsed = -1;
			if (skipUsedFaces)
			{
				foreach (var face in insideFaces)
				{
					if (mostUsed == -1 || face.UsedByLayouts.Count < mostUsed)
					{
						mostUsed = face.UsedByLayouts.Count;
					}
				}
			}

			foreach (var face in insideFaces)
			{
				if (skipUsedFaces && face.UsedByLayouts.Count > mostUsed)
				{
					continue;
				}
				foreach (var fakeEdge in curvesToEdges.GetValues(startTrimmedCurve))
				{
					if (fakeEdge.Faces.Contains(face))
					{
						removeOnStart |= new IntervalSet(startTrimmedCurve.Parameterization, fakeEdge.TrimmedCurve.Interval);
					}
				}
				foreach (var fakeEdge in curvesToEdges.GetValues(endTrimmedCurve))
				{
					if (fakeEdge.Faces.Contains(face))
					{
						removeOnEnd |= new IntervalSet(endTrimmedCurve.Parameterization, fakeEdge.TrimmedCurve.Interval);
					}
				}
			}
			// Only the start side has exclusions removed; the end set is used purely for its
			// boundary points.
			removeOnStart -= additionalExclusionsOnStart;
			removeOnStart = removeOnStart.RemoveOverlaps();
			removeOnEnd = removeOnEnd.RemoveOverlaps();

			// For opposite anchors, end parameters below zero are removed from the end set, and
			// whatever is left of the end set is then cut from the start set.
			if (startTrimmedCurve.CompareGeometry(endTrimmedCurve) == GeometryComparison.Opposite)
			{
				if (Accuracy.LengthIsNegative(removeOnEnd.OverallInterval.Start))
				{
					removeOnEnd -= new IntervalSet(removeOnEnd.Parameterization, Walk.Over(new Interval(removeOnEnd.OverallInterval.Start, 0)));
					removeOnStart -= removeOnEnd;
				}
			}

			if (removeOnStart.IsEmpty)
			{
				return Interval.Empty;
			}
			// Start and end of every end-side interval, sorted, give the boundary points that are
			// walked in order.
			var intersections = new List<double>();
			foreach (var interval in removeOnEnd.Intervals)
			{
				intersections.Add(interval.Start);
				intersections.Add(interval.End);
			}
			intersections.Sort();
			var found = false;
			double? startOnStartNullable = startAnchor.Parameterization.Range.Start; //If there's no sudden stop, then we can shift the whole way to the start
			// Each boundary point that maps onto start toggles the pending parameter. If one is
			// pending, the span from it to the mapped parameter is removed and pending clears;
			// otherwise the mapped parameter becomes pending. Example: pending s0, then mapped p1
			// removes [s0, p1], p2 becomes pending, and p3 removes [p2, p3].
			foreach (var testIntersection in intersections)
			{
				// traverse along boundary, checking only intersections of boundary
				if (TryGetPointOnStart(plane, startTrimmedCurve, baseCurve, endTrimmedCurve.Evaluate(testIntersection).Point, out var startOnStart))
				{
					found = true;
					if (startOnStartNullable is object)
					{
						if (!Accuracy.EqualLengths(startOnStartNullable.Value, startOnStart))
						{
							var removeInterval = new Interval(startOnStartNullable.Value, startOnStart);
							removeOnStart -= new IntervalSet(startTrimmedCurve.Parameterization, removeInterval);
						}
						startOnStartNullable = null;
					}
					else
					{
						startOnStartNullable = startOnStart;
					}
				}
				else
				{
					//There's a sudden stop after we've seen valid intersections, so we won't check any more.
					if (found)
					{
						break;
					}
					//There's a sudden stop at the beginning?, we can shift the remaining interval either way, and then continue along, so we want to continue checking as we go along
					if (startOnStartNullable is object)
					{
						startOnStartNullable = null;
					}
					else
					{
						// Before any point has mapped, each failure toggles the pending value
						// between null and the start curve's own interval start.
						startOnStartNullable = startTrimmedCurve.Interval.Start;
					}
				}
			}
			if (startOnStartNullable is object)
			{
				removeOnStart -= new IntervalSet(startTrimmedCurve.Parameterization, new Interval(startOnStartNullable.Value, startAnchor.Parameterization.Range.End)); //No sudden stop after we saw intersecitons, so we go to the end of the valid interval.
			}
			removeOnStart = removeOnStart.RemoveOverlaps();

			// Each remaining interval wider than 2·minOffset is shrunk by minOffset at both ends,
			// e.g. [2, 20] with minOffset 3 becomes [5, 17]. The candidates are ±defaultOffset
			// where they fit, plus the shrunk ends. Sorting in descending order makes a tie go to
			// the larger size, since only a strictly smaller gap replaces the best.
			var possibleSizes = new List<double>();
			foreach (var interval in removeOnStart.Intervals)
			{
				if (Accuracy.LengthIsPositive(interval.Span - 2*minOffset))
				{
					var inflated = interval.Inflate(-minOffset);
					foreach (var mult in Walk.Over(1, -1))
					{
						if (inflated.Contains(mult*defaultOffset))
						{
							possibleSizes.Add(mult*defaultOffset);
						}
					}
					possibleSizes.Add(inflated.Start);
					possibleSizes.Add(inflated.End);
				}
			}
			possibleSizes.Sort();
			possibleSizes.Reverse();
			// The sign of the exclusions' midpoint. When it is 0 (no exclusions, or a midpoint at
			// zero), sizes are compared by magnitude, so -10 is as close to a default of 10 as 10
			// is.
			var invertOffset = 0;
			if (!additionalExclusionsOnStart.IsEmpty)
			{
				invertOffset = Accuracy.CompareLength(additionalExclusionsOnStart.OverallInterval[.5], 0);
			}
			// With no candidates the default offset stands. Example: default 10 and candidates 17,
			// 10, 5 give gaps 7, 0, 5, so 10 is chosen.
			double bestSize = defaultOffset, gapToBestSize = double.MaxValue;
			foreach (var size in possibleSizes)
			{
				var sizeOffset = Math.Abs((invertOffset == 0 ? Math.Abs(size) : size) - defaultOffset);
				if (Accuracy.LengthIsNegative(sizeOffset - gapToBestSize))
				{
					bestSize = size;
					gapToBestSize = sizeOffset;
				}
			}
			calculatedOffset = bestSize;
			var interval3 = removeOnStart.OverallInterval;
			// The whole text is kept within the start set's overall span: for [0, 30] with
			// half-width 4, the offset is clamped into [4, 26], so 2 becomes 4.
			if (Accuracy.LengthIsPositive(interval3.Span - 2*textBoxDiameter))
			{
				interval3 = interval3.Inflate(-textBoxDiameter);
				if (Accuracy.LengthIsPositive(interval3.Start - calculatedOffset.Value))
				{
					calculatedOffset = interval3.Start;
				}
				else if (Accuracy.LengthIsNegative(interval3.End - calculatedOffset.Value))
				{
					calculatedOffset = interval3.End;
				}
			}
			return new Interval(calculatedOffset.Value - textBoxDiameter, calculatedOffset.Value + textBoxDiameter);
		}

		/// <summary>
		/// Nothing is done for a lone dimension with no handles, or when the view box cannot be
		/// cast onto the plane.
		/// </summary>
		private static void ComputeGroupLayout(IGraphics render, IPlane plane, IEnumerable<UIDimensionLayout> ls, ICollection<Pair<ITrimmedCurve, double>> handlesToAvoid)
		{
			var layouts = new List<UIDimensionLayout>(ls);
			if (layouts.Count == 1 && handlesToAvoid.Count == 0)
			{
				return;
			}
			var curvesToFakeEdges = GenerateFacesAndEdges(layouts, render, plane);
			if (curvesToFakeEdges.KeyCount == 0)
			{
				return;
			}
			foreach (var layout in layouts)
			{
				layout.FindInsideFaces(plane, curvesToFakeEdges);
			}
			var additionalExclusionsOnStart = new Dictionary<ITrimmedCurve, IntervalSet>();
			AddHandlesToExclusionIntervals(layouts, handlesToAvoid, additionalExclusionsOnStart);
			// First phase: passes repeat while any layout gets placed, and only the least-used
			// faces count. A placed layout leaves the remaining list through the modifier rather
			// than the list being enumerated.
			var done = false;
			var remaining = new List<UIDimensionLayout>(layouts);
			while (!done)
			{
				done = true;
				using (var modifier = remaining.GetModifier())
				{
					foreach (var layout in remaining)
					{
						if (layout.startTrimmedCurve is null)
						{
							continue;
						}
						if (!additionalExclusionsOnStart.TryGetValue(layout.startTrimmedCurve, out IntervalSet exclusions))
						{
							exclusions = new IntervalSet(layout.startTrimmedCurve.Parameterization);
						}
						var range = layout.CalculateOffset(plane, curvesToFakeEdges, exclusions, true);
						if (range.IsEmpty)
						{
							continue;
						}
						done = false;
						modifier.Remove(layout);
						// The claimed range joins the exclusions of that start curve, so later
						// layouts on the same curve object keep clear of this text.
						exclusions = exclusions + new IntervalSet(layout.startTrimmedCurve.Parameterization, range);
						exclusions.RemoveOverlaps();
						additionalExclusionsOnStart[layout.startTrimmedCurve] = exclusions;
						// The midpoint of the claimed range is where the text sits; edges not
						// reaching it are released.
						var usedPoint = layout.startTrimmedCurve.Evaluate(range[.5]).Point;
						CleanupUnusedFaces(plane, curvesToFakeEdges, remaining, layout, usedPoint);
					}
				}
			}
			// Second phase: layouts still unplaced get one try each, using every inside face, in
			// list order.
			foreach (var layout in remaining)
			{
				if (layout.startTrimmedCurve is null)
				{
					continue;
				}

				if (!additionalExclusionsOnStart.TryGetValue(layout.startTrimmedCurve, out IntervalSet exclusions))
				{
					exclusions = new IntervalSet(layout.startTrimmedCurve.Parameterization);
				}
				var range = layout.CalculateOffset(plane, curvesToFakeEdges, exclusions, false);
				if (range.IsEmpty)
				{
					continue;
				}
				exclusions = exclusions + new IntervalSet(layout.startTrimmedCurve.Parameterization, range);
				exclusions.RemoveOverlaps();
				additionalExclusionsOnStart[layout.startTrimmedCurve] = exclusions;
				var usedPoint = layout.startTrimmedCurve.Evaluate(range[.5]).Point;
				CleanupUnusedFaces(plane, curvesToFakeEdges, remaining, layout, usedPoint);
			}
		}

		/// <summary>
		/// For every crossing between a layout's start curve and a handle's curve, the excluded
		/// half-width is |tangent × tangent|·handle width + textBoxDiameter. The cross term shrinks
		/// as the curves near parallel. Example: a crossing at 12 with cross term 1 and half-width
		/// 4 excludes [7, 17]. Each layout with a start curve gets an entry, even an empty one.
		/// </summary>
		private static void AddHandlesToExclusionIntervals(IEnumerable<UIDimensionLayout> l, IEnumerable<Pair<ITrimmedCurve, double>> handlesToAvoid, Dictionary<ITrimmedCurve, IntervalSet> additionalExclusionsOnStart)
		{
			foreach (var layout in l)
			{
				var dimension = layout.startTrimmedCurve;
				if (dimension is null)
				{
					continue;
				}
				var parameterization = dimension.Parameterization;
				if (!additionalExclusionsOnStart.TryGetValue(dimension, out var exclusionSet))
				{
					exclusionSet = new IntervalSet(parameterization);
				}

				foreach (var handle in handlesToAvoid)
				{
					var handleCurve = TrimmedCurve.Create(handle.First.Curve);
					foreach (var intersection in TrimHelper.IntersectCurves(dimension, handleCurve))
					{
						var paramOnDimension = intersection.First.Param;
						var paramWidth = Vector.Cross(intersection.First.Tangent, intersection.Second.Tangent).Magnitude*handle.Second;
						var newInterval = new Interval(paramOnDimension - paramWidth - layout.textBoxDiameter, paramOnDimension + paramWidth + layout.textBoxDiameter);
						exclusionSet |= new IntervalSet(parameterization, newInterval);
					}
				}
				additionalExclusionsOnStart[dimension] = exclusionSet;
			}
		}

		/// <summary>
		/// Releases this layout from edges on its start curve that do not contain the placed point,
		/// and from edges on its end curve that the point does not map onto. Released edges with no
		/// remaining user are deleted, and the replacements Delete reports are patched into every
		/// layout's insideFaces and into the curve-to-edge map.
		/// </summary>
		private static void CleanupUnusedFaces(IPlane plane, MultiValueDictionary<ITrimmedCurve, FakeEdge> curvesToFakeEdges, IEnumerable<UIDimensionLayout> layouts, UIDimensionLayout layout, Point3D point)
		{
			var edgesToUnuse = new Set<FakeEdge>();
			foreach (var edge in curvesToFakeEdges.GetValues(layout.startTrimmedCurve))
			{
				if (!edge.TrimmedCurve.ContainsPoint(point))
				{
					edgesToUnuse.Add(edge);
					edge.UsedByLayouts.Remove(layout);
				}
			}
			foreach (var edge in curvesToFakeEdges.GetValues(layout.endTrimmedCurve))
			{
				if (!TryGetPointOnStart(plane, edge.TrimmedCurve, layout.baseCurve, point, out var _))
				{
					edgesToUnuse.Add(edge);
					edge.UsedByLayouts.Remove(layout);
				}
			}
			foreach (var edge in edgesToUnuse)
			{
				if (edge.UsedByLayouts.Count == 0 && edge.Delete(out var faceSurvivors, out var edgeSurvivors))
				{
					foreach (var layout1 in layouts)
					{
						foreach (var pair in faceSurvivors)
						{
							if (layout1.insideFaces.Contains(pair.Key))
							{
								layout1.insideFaces.Remove(pair.Key);
								layout1.insideFaces.Add(pair.Value);
							}
						}
					}
					// A copy is enumerated because the map itself is edited inside the loop.
					foreach (var pair in new MultiValueDictionary<ITrimmedCurve, FakeEdge>(curvesToFakeEdges))
					{
						foreach (var pair2 in edgeSurvivors)
						{
							if (pair.Value.Contains(pair2.Key))
							{
								curvesToFakeEdges.Remove(pair.Key, pair2.Key);
								curvesToFakeEdges.Add(pair.Key, pair2.Value);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The view's client rectangle gives the sheet boundary. Anchors are clipped and collected
		/// without duplicates, and each anchor curve is then mapped to every fake edge with a
		/// coincident form, with the layout marked as a user of that edge. Returns an empty map
		/// when the view box is empty.
		/// </summary>
		private static MultiValueDictionary<ITrimmedCurve, FakeEdge> GenerateFacesAndEdges(IEnumerable<UIDimensionLayout> layouts, IGraphics render, IPlane plane)
		{
			var curvesToFakeEdges = new MultiValueDictionary<ITrimmedCurve, FakeEdge>();
			Box screenBox = GetBoxOnPlane(render, render.ClientRectangle, plane, out IList<ITrimmedCurve> boundaryCurves);
			if (screenBox.IsEmpty)
			{
				return curvesToFakeEdges;
			}
			var interiorCurves = new Set<ITrimmedCurve>();
			foreach (var layout in layouts)
			{
				layout.GenerateTrimmedCurves(screenBox, interiorCurves);
				if (layout.startTrimmedCurve is object)
				{
					interiorCurves.Add(layout.startTrimmedCurve);
				}
				if (layout.endTrimmedCurve is object)
				{
					interiorCurves.Add(layout.endTrimmedCurve);
				}
			}
			var edgesToFakeEdges = FakeEdge.GetFakeEdges(render, plane, interiorCurves, boundaryCurves);
			foreach (var layout in layouts)
			{
				foreach (var curve in Walk.Over<ITrimmedCurve>(layout.startTrimmedCurve, layout.endTrimmedCurve))
				{
					if (curve is null)
					{
						continue;
					}
					var matchingEdges = new List<FakeEdge>();
					foreach (var fakeEdge in edgesToFakeEdges.Values)
					{
						if (GeometryComparisonHelper.CoincidentForms(curve, fakeEdge.TrimmedCurve))
						{
							matchingEdges.Add(fakeEdge);
							fakeEdge.UsedByLayouts.Add(layout);
						}
					}
					curvesToFakeEdges.AddRange(curve, matchingEdges);
				}
			}
			return curvesToFakeEdges;
		}

		/// <summary>
		/// Checks the start point of each edge. In acute mode a face fails when, at any point off
		/// the start anchor, the directions from the feet on both anchors have a positive dot
		/// product. Otherwise a face fails when a point's angle around the corner, clamped to not
		/// below angles.Start, passes angles.End. Without a corner or edges the face passes.
		/// </summary>
		private static bool CheckFaceIsInside(IPlane plane, UIDimensionLayout layout, FakeFace face, bool acute)
		{
			foreach (var edge in face.Edges)
			{
				Point3D point = edge.TrimmedCurve.StartPoint;
				if (acute)
				{
					Direction fromStart = (point - layout.startAnchor.ProjectPoint(point).Point).Direction;
					if (fromStart.IsZero)
					{
						continue;
					}
					Direction fromEnd = (point - layout.endAnchor.ProjectPoint(point).Point).Direction;
					if (Accuracy.LengthIsPositive(Vector.Dot(fromStart, fromEnd)))
					{
						return false;
					}
					continue;
				}
				if (layout.corner.HasValue && layout.corner.Value != point)
				{
					var fromCorner = point - layout.corner.Value;
					double angle = Math.Atan2(Vector.Dot(fromCorner, plane.DirY), Vector.Dot(fromCorner, plane.DirX));
					if (Accuracy.AngleIsNegative(layout.angles.End - AngleHelper.ClampMin(angle, layout.angles.Start)))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Prefers the part of the line inside the box and within the allowed range. Failing that,
		/// it falls back to a segment from the box corner nearest the line to the second nearest,
		/// oriented along the line's direction and parameterised from 0. Returns null when two
		/// distinct corners are not found.
		/// </summary>
		private static ITrimmedCurve GetBestCurve(Box box, ILine line, Interval maxInterval)
		{
			if (box.Intersect(line, out double entry, out double exit))
			{
				Interval inside = Interval.Intersect(Interval.CreatePositive(entry, exit), maxInterval, Accuracy.LengthAccuracy);
				if (!inside.IsEmpty)
				{
					return TrimmedCurve.Create(line, inside);
				}
			}
			Point3D nearest = Point3D.Origin;
			Point3D secondNearest = Point3D.Origin;
			double? nearestDistance = null;
			double? secondDistance = null;
			foreach (Point3D boxCorner in box.WalkCorners)
			{
				double distance = (boxCorner - line.ProjectPoint(boxCorner).Point).Magnitude;
				if (nearestDistance is null || Accuracy.LengthIsNegative(distance - nearestDistance.Value))
				{
					secondNearest = nearest;
					nearest = boxCorner;
					secondDistance = nearestDistance;
					nearestDistance = distance;
				}
				else if (secondDistance is null || Accuracy.LengthIsNegative(distance - secondDistance.Value))
				{
					secondNearest = boxCorner;
					secondDistance = distance;
				}
			}
			if (nearestDistance is null || secondDistance is null || nearest == secondNearest)
			{
				return null;
			}
			Direction direction = (nearest - secondNearest).Direction;
			if (Accuracy.CompareDoubles(Vector.Dot(direction, line.Direction), 0) == -1)
			{
				direction = -direction;
			}
			line = new Line(nearest, direction);
			double end = line.ProjectPoint(secondNearest).Param;
			return TrimmedCurve.Create(line, Interval.CreatePositive(0, end));
		}

		/// <summary>
		/// One region of the imprinted sheet; UsedByLayouts gathers the layouts that found it
		/// inside, and merges when faces are joined.
		/// </summary>
		private sealed class FakeFace
		{
			public readonly Set<FakeEdge> Edges = new Set<FakeEdge>();
			public readonly Set<UIDimensionLayout> UsedByLayouts = new Set<UIDimensionLayout>();
		}

		/// <summary>
		/// One sheet edge. Its curve is writable so that Delete can replace a surviving neighbour's
		/// curve with the combined one.
		/// </summary>
		private sealed class FakeEdge
		{
			private ITrimmedCurve trimmedCurve;
			public readonly Set<UIDimensionLayout> UsedByLayouts = new Set<UIDimensionLayout>();
			private readonly Set<FakeFace> faces = new Set<FakeFace>();

			private FakeEdge(ITrimmedCurve curve)
			{
				trimmedCurve = curve;
			}

			public ICollection<FakeFace> Faces => faces;

			public ITrimmedCurve TrimmedCurve => trimmedCurve;

			/// <summary>
			/// Builds a temporary sheet bounded by the view loop in the Application partition and
			/// imprints each interior curve as a wire. It then wraps every edge and links faces to
			/// edges both ways. Faces survive only through the edges' Faces sets, and the map is
			/// empty when no sheet is created.
			/// </summary>
			public static Dictionary<IEdge, FakeEdge> GetFakeEdges(IGraphics render, IPlane plane, IEnumerable<ITrimmedCurve> interiorCurves, ICollection<ITrimmedCurve> boundaryCurves)
			{
				var newEdgesToFakeEdges = new Dictionary<IEdge, FakeEdge>();
				using (new SetPartition(Partition.Application))
				{
					IModel model = DefaultModeler.Modeler.CreateModel();
					using (ISolidBody tempSheet = model.CreateTrimmedSheet(plane, boundaryCurves, Accuracy.LengthAccuracy))
					{
						if (tempSheet is object)
						{
							foreach (var curve in interiorCurves)
							{
								using (ISolidBody cutter = model.CreateSketch(CollectionHelper.Create(curve)))
								{
									if (cutter is object)
									{
										tempSheet.ImprintWire(cutter);
									}
								}
							}
							foreach (IEdge newEdge in tempSheet.Edges)
							{
								var trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(newEdge.Curve, newEdge.Interval);
								var fakeEdge = new FakeEdge(trimmedCurve);
								newEdgesToFakeEdges.Add(newEdge, fakeEdge);
							}
							foreach (var face in tempSheet.Faces)
							{
								var fakeFace = new FakeFace();
								foreach (var edge in face.Edges)
								{
									var fakeEdge = newEdgesToFakeEdges[edge];
									fakeFace.Edges.Add(fakeEdge);
									fakeEdge.Faces.Add(fakeFace);
								}
							}
						}
					}
				}
				return newEdgesToFakeEdges;
			}

			/// <summary>
			/// Fails when this edge borders fewer than two faces. Otherwise the first face becomes
			/// the base, and each other face is folded into it. Edges already on the base just drop
			/// the folded face, edges CombineCurves can join onto a base edge are merged and
			/// reported, and the rest move to the base. Finally the base keeps only users that
			/// still own one of its edges.
			/// </summary>
			public bool Delete(out ICollection<KeyValuePair<FakeFace, FakeFace>> faceSurvivors, out ICollection<KeyValuePair<FakeEdge, FakeEdge>> edgeSurvivors)
			{
				if (Faces.Count < 2)
				{
					return TryGetHelper.Failed(out faceSurvivors, out edgeSurvivors);
				}
				FakeFace baseFace = null;
				faceSurvivors = new List<KeyValuePair<FakeFace, FakeFace>>(1);
				edgeSurvivors = new List<KeyValuePair<FakeEdge, FakeEdge>>(2);
				foreach (FakeFace face in Faces)
				{
					face.Edges.Remove(this);
					if (baseFace == null)
					{
						baseFace = face;
						continue;
					}
					baseFace.UsedByLayouts.AddRange(face.UsedByLayouts);

					faceSurvivors.Add(new KeyValuePair<FakeFace, FakeFace>(face, baseFace));
					foreach (var edge in face.Edges)
					{
						var merged = false;
						if (baseFace.Edges.Contains(edge))
						{
							edge.Faces.Remove(face);
							continue;
						}
						foreach (var survivor in baseFace.Edges)
						{
							if (TrimHelper.CombineCurves(survivor.TrimmedCurve, edge.TrimmedCurve, out var combinedCurve))
							{
								survivor.trimmedCurve = combinedCurve;
								survivor.UsedByLayouts.AddRange(edge.UsedByLayouts);
								edgeSurvivors.Add(new KeyValuePair<FakeEdge, FakeEdge>(edge, survivor));
								merged = true;
								break;
							}
						}
						if (!merged)
						{
							edge.Faces.Remove(face);
							edge.Faces.Add(baseFace);
							baseFace.Edges.Add(edge);
						}
					}
				}
				if (baseFace == null)
				{
					return true;
				}
				var possibleLayouts = new Set<UIDimensionLayout>();
				foreach (var edge in baseFace.Edges)
				{
					possibleLayouts.AddRange(edge.UsedByLayouts);
				}
				baseFace.UsedByLayouts.RemoveWhere(l => !possibleLayouts.Contains(l));
				return true;
			}
		}

		/// <summary>
		/// Draws the edges of each inside face in black; nothing is drawn before FindInsideFaces
		/// runs.
		/// </summary>
		public void DrawDebugCurves(IGraphics render)
		{
			foreach (var face in insideFaces)
			{
				foreach (var edge in face.Edges)
				{
					render.DrawLine(edge.TrimmedCurve.GetPolyline(), -1, Color.Black, false);
				}
			}
		}
	}
}
