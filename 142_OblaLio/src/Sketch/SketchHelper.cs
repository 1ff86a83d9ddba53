/*
 * Static helpers for sketch work: they find, create and filter the sketch containers of a part or
 * datum, gather their curves, and edit curve geometry by trimming, simplifying, splitting and
 * building shapes. Lookups go one way: a datum's sketch comes from GetSketch, which falls back to
 * GetActiveDCMSketch, and that feeds GetLayoutSketch, GetActivePartSketches, GetCurveFolders and
 * the part walkers. Several answers depend on shared global state, namely
 * License.Instance.IsSuperSketcherEnabled and Session.ApplicationContext.SuperSketchContext, so
 * the same arguments can give different results under different license or session states. Editing
 * helpers report their changes through a ModifiedCurveTable or through out and ref collections
 * rather than changing curves directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Validation;

namespace OblaLio.Sketch
{
	/// <summary>
	/// Holds no state of its own; every member is static and reads the document model, the license
	/// or the session context on each call.
	/// </summary>
	public static class SketchHelper
	{
		/// <summary>
		/// Includes generated (section) curves; the same as calling the three-argument overload
		/// with true.
		/// </summary>
		public static Box GetBoundingBox(ISketchCurveContainer sketch, Matrix trans)
		{
			return GetBoundingBox(sketch, trans, true);
		}

		public static Box GetBoundingBox(IEnumerable<ISketchCurve> sketchCurves, Matrix trans)
		{
			return GetBoundingBox(sketchCurves, trans, true);
		}

		/// <summary>
		/// Argument.IsNotNull checks the container before its SketchCurves are read.
		/// </summary>
		public static Box GetBoundingBox(ISketchCurveContainer sketch, Matrix trans, bool includeSectionCurves)
		{
			Argument.IsNotNull("sketch", sketch);
			return GetBoundingBox(sketch.SketchCurves, trans, includeSectionCurves);
		}

		/// <summary>
		/// Adds up the box of each curve's trimmed geometry under trans. Curves with no
		/// TrimmedCurve are skipped. When includeSectionCurves is false, generated curves are
		/// skipped as well. With no curves that qualify, the result is a freshly constructed Box.
		/// </summary>
		public static Box GetBoundingBox(IEnumerable<ISketchCurve> sketchCurves, Matrix trans, bool includeSectionCurves)
		{
			Argument.IsNotNull("sketchCurves", sketchCurves);
			Box box = new Box();
			foreach (ISketchCurve sketchCurve in sketchCurves)
			{
				if (sketchCurve.TrimmedCurve != null && (includeSectionCurves || !sketchCurve.IsGeneratedCurve))
				{
					box += sketchCurve.TrimmedCurve.GetBoundingBox(trans);
				}
			}
			return box;
		}

		/// <summary>
		/// Removes the piece of sketchCurve that pointOnCurve selects, using allCurves as the
		/// trimming boundaries, and maps the snapped neighbour indices back to sketch curves.
		/// </summary>
		public static bool RemoveCurveSegment(ISketchCurve sketchCurve, Point3D pointOnCurve, ICollection<ISketchCurve> allCurves, out IList<ITrimmedCurve> remainingCurves, out ITrimmedCurve removedCurve, out ICollection<ISketchCurve> startCurves, out ICollection<ISketchCurve> endCurves)
		{
			// The copy fixes the order of the curves, so the indices that TrimHelper returns stay
			// valid for curveList even if allCurves changes afterwards.
			List<ISketchCurve> curveList = new List<ISketchCurve>(allCurves);
			// A converting view exposes the trimmed geometry of each sketch curve in the same
			// positions, so an index into this list is also an index into curveList.
			IList<ITrimmedCurve> list = new ConvertingList<ISketchCurve, ITrimmedCurve>((ISketchCurve c) => c.TrimmedCurve, null, curveList);
			if (!TrimHelper.RemoveCurveSegment(sketchCurve.TrimmedCurve, pointOnCurve, list, License.Instance.IsSuperSketcherEnabled, out remainingCurves, out removedCurve, out ICollection<int> snappedIndicesFromStart, out ICollection<int> snappedIndicesFromEnd))
			{
				// The non-short-circuit | makes every call run, so all four out parameters are
				// assigned on this path, which C# requires before returning.
				return TryGetHelper.Failed(out removedCurve) | TryGetHelper.FailedList(out remainingCurves) | TryGetHelper.FailedCollection(out startCurves) | TryGetHelper.FailedCollection(out endCurves);
			}
			startCurves = new List<ISketchCurve>();
			// An index of -1 stands for the curve being trimmed; any other value is a position in
			// curveList. For example, indices {-1, 3} give startCurves = {sketchCurve,
			// curveList[3]}.
			foreach (int index in snappedIndicesFromStart)
			{
				if (index == -1)
				{
					startCurves.Add(sketchCurve);
				}
				else
				{
					startCurves.Add(curveList[index]);
				}
			}
			endCurves = new List<ISketchCurve>();
			foreach (int endIndex in snappedIndicesFromEnd)
			{
				if (endIndex == -1)
				{
					endCurves.Add(sketchCurve);
				}
				else
				{
					endCurves.Add(curveList[endIndex]);
				}
			}
			return true;
		}

		/// <summary>
		/// Joins two curves at a corner and records the result in table. Returns false without
		/// touching table if either curve is deleted or no join is found.
		/// </summary>
		public static bool TrimCorner(ISketchCurve curve1, ISketchCurve curve2, Point3D point1, Point3D point2, bool allowNonIntersecting, ModifiedCurveTable table)
		{
			if (curve1.IsDeleted || curve2.IsDeleted)
			{
				return false;
			}
			// The picked points are projected onto each curve, so ReconnectBoth or
			// ReconnectBothOrUpToClosest knows which end of each curve to keep.
			double param = curve1.TrimmedCurve.ProjectPoint(point1).Param;
			double param2 = curve2.TrimmedCurve.ProjectPoint(point2).Param;
			ParamPoint paramPoint = new ParamPoint(curve1.TrimmedCurve, param);
			ParamPoint paramPoint2 = new ParamPoint(curve2.TrimmedCurve, param2);
			// Curves that share the same form are merged, not trimmed. If CombineCurves fails
			// here, the else-if means no reconnection is tried and the method returns false.
			if (GeometryComparisonHelper.CoincidentForms(curve1.TrimmedCurve, curve2.TrimmedCurve))
			{
				if (TrimHelper.CombineCurves(curve1.TrimmedCurve, curve2.TrimmedCurve, out ITrimmedCurve combinedCurve))
				{
					// curve2 takes the merged geometry and curve1 maps to null. The order matters,
					// because the second Add is the entry that takes curve1 out of the result.
					table.Add(curve2, combinedCurve);
					table.Add(curve1, null);
					return true;
				}
			}
			else if (allowNonIntersecting ? TrimCurveUpToHelper.ReconnectBothOrUpToClosest(ref paramPoint, ref paramPoint2, null, null) : TrimCurveUpToHelper.ReconnectBoth(ref paramPoint, ref paramPoint2, null, null))
			{
				if (paramPoint.TrimmedCurveOwner != null)
				{
					table.Add(curve1, paramPoint.TrimmedCurveOwner);
				}
				if (paramPoint2.TrimmedCurveOwner != null)
				{
					table.Add(curve2, paramPoint2.TrimmedCurveOwner);
				}
				// Each curve is linked to the other in both directions so later steps can find the
				// shared corner from either side.
				table.StartCurves.Add(curve1, curve2);
				table.StartCurves.Add(curve2, curve1);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Looks only at curves that are neither generated nor point curves. canBeConstruction is
		/// true if any such curve exists, and the result is true if any of them is already
		/// construction. An empty or all-generated selection leaves both false.
		/// </summary>
		public static bool IsConstructionLine(ICollection<ISketchCurve> selectedCurves, out bool canBeConstruction)
		{
			canBeConstruction = false;
			bool result = false;
			foreach (ISketchCurve selectedCurve in selectedCurves)
			{
				if (!selectedCurve.IsGeneratedCurve && !selectedCurve.TrimmedCurve.IsGeometry<IPointCurve>())
				{
					canBeConstruction = true;
					result |= selectedCurve.IsConstruction;
				}
			}
			return result;
		}

		public static bool IsCompositeCurve(ICollection<ISketchCurve> selectedCurves)
		{
			// Only a TestAll result equal to true counts, so the test passes only when every
			// curve's geometry is a composite curve.
			return CollectionHelper.TestAll(selectedCurves, (ISketchCurve curve) => curve.TrimmedCurve.GetCurve<ICompositeCurve>() != null) == true;
		}

		public static bool IsSketchPoint(ISketchCurve sketchCurve)
		{
			if (sketchCurve == null)
			{
				return false;
			}
			// The master occurrence is tested, so an instance of a point curve is also reported as
			// a sketch point.
			sketchCurve = Occurrence.GetMaster(sketchCurve);
			return sketchCurve.TrimmedCurve.IsGeometry<IPointCurve>();
		}

		/// <summary>
		/// An empty or null collection gives false, not the vacuous true that All would return.
		/// </summary>
		public static bool AreDCubed(ICollection<IEvaluation> sketchEvals)
		{
			if (!CollectionHelper.IsEmpty(sketchEvals))
			{
				return sketchEvals.All(IsDCubed);
			}
			return false;
		}

		/// <summary>
		/// Decides whether an evaluation belongs to a DCubed sketch, trying three sources in order:
		/// a live check, the parent container of a sketch curve, and the active super-sketch
		/// container.
		/// </summary>
		public static bool IsDCubed(this IEvaluation sketchEval)
		{
			if (!NominalHelper.IsAlive(sketchEval))
			{
				return false;
			}
			// For sketch curves, or objects inside one, the parent container's own type decides.
			// This holds only when such a container parent exists; without one the checks below
			// still run.
			if (Occurrence.GetMaster(sketchEval)?.GetParentOrSelf<SketchCurve>() != null)
			{
				ISketchCurveContainer parent = sketchEval.GetParent<ISketchCurveContainer>();
				if (parent != null)
				{
					return parent is IDCMSketchCurveContainer;
				}
			}
			// A segment point is judged by its parent segment. Anything that doesn't expose a
			// curve proxy is not DCubed.
			ISegmentPoint segmentPoint = sketchEval as ISegmentPoint;
			if ((segmentPoint != null ? segmentPoint.Parent as IHasCurveProxy : sketchEval as IHasCurveProxy) == null)
			{
				return false;
			}
			// The answer comes from the session's active sketch container, not from the evaluation
			// itself, so it depends on which sketch is active at the time of the call.
			ISketchCurveContainer activeContainer = Session.ApplicationContext.SuperSketchContext?.GetActiveSketchContainer(null) as ISketchCurveContainer;
			if (activeContainer != null)
			{
				return activeContainer.IsDCubedSketch;
			}
			return false;
		}

		public static bool IsSketchingInComponent()
		{
			return License.Instance.IsSuperSketcherEnabled;
		}

		public static bool IsSketchOnPlane(ISketch sketch, IPlane plane)
		{
			return Plane.Coincident(sketch.Plane, plane);
		}

		public static bool IsSketchOnPlane(ISketch sketch, Matrix transSketchToPlane, IPlane plane)
		{
			return Plane.Coincident(sketch.Plane, transSketchToPlane, plane);
		}

		/// <summary>
		/// Returns the first sketch of the part on plane that has exactly sketchType, and creates
		/// one only when none matches. A null plane matches every sketch.
		/// </summary>
		public static ISketchCurveContainer DemandSketch(this IPart part, IPlane plane, SketchCurveContainerType sketchType)
		{
			foreach (ISketchCurveContainer sketch in GetSketches(part, plane))
			{
				if (sketch.GetSketchType == sketchType)
				{
					return sketch;
				}
			}
			// Under the legacy check, a non-drafting request with a plane creates a plane sketch
			// instead of a part sketch container.
			if (LegacyBehavior.IsLegacy(1.2) && plane != null && sketchType != SketchCurveContainerType.Drafting)
			{
				return Sketch.Create(part, plane);
			}
			// The DCubed flag is dropped and Normal is used, so this path never creates a DCubed
			// container.
			if (sketchType.HasFlag(SketchCurveContainerType.DCubed))
			{
				sketchType = SketchCurveContainerType.Normal;
			}
			return PartSketchCurveContainer.Create(part, sketchType);
		}

		public static IEnumerable<ISketchCurveContainer> GetSketches(IPart part, IPlane plane)
		{
			return FilterSketchesByPlane(part.GetChildren<ISketchCurveContainer>(), plane);
		}

		/// <summary>
		/// ISketch containers must lie on plane, unless plane is null. Part sketch containers are
		/// yielded whatever the plane is. A container that implements both interfaces and lies on
		/// the plane is yielded twice.
		/// </summary>
		private static IEnumerable<ISketchCurveContainer> FilterSketchesByPlane(IEnumerable<ISketchCurveContainer> sketches, IPlane plane)
		{
			foreach (ISketchCurveContainer container in sketches)
			{
				if (container is ISketch sketch && (plane == null || IsSketchOnPlane(sketch, plane)))
				{
					yield return sketch;
				}
				if (container is IPartSketchCurveContainer partSketch)
				{
					yield return partSketch;
				}
			}
		}

		/// <summary>
		/// Returns null for deleted datums and for datum types other than 0, DesignPerimeter and
		/// DesignFull. When the datum doesn't have a single child sketch, it falls back to the
		/// active DCM sketch.
		/// </summary>
		public static ISketch GetSketch(this IDatum datum)
		{
			if (datum.IsDeleted)
			{
				return null;
			}
			if (datum.Type != 0 && datum.Type != DatumType.DesignPerimeter && datum.Type != DatumType.DesignFull)
			{
				return null;
			}
			if (datum.GetChildren<ISketch>().TryGetSingleMember(out ISketch member))
			{
				return member;
			}
			return GetActiveDCMSketch(datum);
		}

		/// <summary>
		/// Uses the same datum-type filter as GetSketch. Unlike GetSketch, it doesn't check
		/// IsDeleted.
		/// </summary>
		public static IList<ISketch> GetSketches(IDatum datum)
		{
			if (datum.Type != 0 && datum.Type != DatumType.DesignPerimeter && datum.Type != DatumType.DesignFull)
			{
				return null;
			}
			return datum.GetChildren<ISketch>();
		}

		/// <summary>
		/// Gives a result only with the super-sketcher license. Returns the first child whose
		/// master is a DCM container marked as the active sketch, or null if there is none.
		/// </summary>
		public static ISketch GetActiveDCMSketch(IDatum datum)
		{
			if (datum.Type != 0 && datum.Type != DatumType.DesignPerimeter && datum.Type != DatumType.DesignFull)
			{
				return null;
			}
			if (!License.Instance.IsSuperSketcherEnabled)
			{
				return null;
			}
			IDCMSketchCurveContainer activeSketch = null;
			foreach (ISketch child in datum.GetChildren<ISketch>())
			{
				if (Occurrence.GetMaster(child) is IDCMSketchCurveContainer master && master.Definition.ActiveSketch)
				{
					// The child occurrence is returned, not its master, so callers get the
					// instance that is in context.
					activeSketch = (child as IDCMSketchCurveContainer);
					break;
				}
			}
			return activeSketch;
		}

		/// <summary>
		/// Returns the active datum's sketch only when it lies on plane. While super sketching,
		/// only a DCubed sketch qualifies. Both activeDatum and plane must be non-null.
		/// </summary>
		public static ISketch GetLayoutSketch(IPart part, IDatum activeDatum, IPlane plane)
		{
			if (activeDatum != null && plane != null)
			{
				ISketch sketch = GetSketch(activeDatum);
				if (sketch != null && IsSketchOnPlane(sketch, plane))
				{
					if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null))
					{
						if (!sketch.IsDCubedSketch)
						{
							return null;
						}
						return sketch;
					}
					return sketch;
				}
			}
			return null;
		}

		/// <summary>
		/// A sketch counts as a layout datum sketch when its parent is a datum. Containers that are
		/// not ISketch fail through TryGetHelper.
		/// </summary>
		public static bool IsLayoutDatumSketch(ISketchCurveContainer container, out IDatum datum)
		{
			if (!(container is ISketch sketch))
			{
				return TryGetHelper.Failed(out datum);
			}
			datum = (sketch.Parent as IDatum);
			return datum != null;
		}

		/// <summary>
		/// Builds the list of sketches that sketching should act on. Licensed DCM children of the
		/// datum win outright. Otherwise it uses the datum's own sketch or, failing that, every
		/// part sketch on the plane, and then adds the section sketches that belong to the part.
		/// </summary>
		public static ICollection<ISketchCurveContainer> GetActivePartSketches(IPart part, IDatum activeDatum, IPlane plane, IEnumerable<ISectionSketch> sectionSketches)
		{
			// Without a plane, section sketches are ignored.
			if (plane == null)
			{
				sectionSketches = EmptyCollection<ISectionSketch>.Default;
			}
			ISketchCurveContainer item = null;
			if (activeDatum != null)
			{
				List<ISketchCurveContainer> list = activeDatum.GetChildren<IDCMSketchCurveContainer>().Select((IDCMSketchCurveContainer p) => (ISketchCurveContainer)p).ToList();
				if (License.Instance.IsSuperSketcherEnabled && list.Any())
				{
					// These DCM containers are returned as they are, with no plane filter and no
					// section sketches.
					return list;
				}
				ISketch sketch = GetSketch(activeDatum);
				if (sketch != null && (plane == null || IsSketchOnPlane(sketch, plane)))
				{
					item = sketch;
				}
			}
			LazyList<ISketchCurveContainer> result = default(LazyList<ISketchCurveContainer>);
			if (item != null)
			{
				result.Add(item);
			}
			else
			{
				result.AddRange(GetSketches(part, plane));
			}
			// Section sketches are added only when part is given, and never alongside a datum
			// sketch that is a drafting sketch. The filter keeps those whose parent part is part
			// itself or lies within it.
			if (part != null && (item == null || !item.IsDraftingSketch))
			{
				result.AddRange(sectionSketches.Where((ISectionSketch s) => Part.IsChildOfPart(part, s.GetParent<IPart>())));
			}
			return result.List;
		}

		/// <summary>
		/// Collects the visible curves of each sketch, limited to curves on sketchingPlane when it
		/// is given. Curves of every section sketch go into one shared list placed last. A single
		/// list is returned directly; any other count is wrapped in a CompoundList, so the result
		/// is a live view over these lists, not a flat copy.
		/// </summary>
		public static IList<ISketchCurve> GetCurvesInActiveSketches(IEnumerable<ISketchCurveContainer> sketches, IPlane sketchingPlane)
		{
			List<IList<ISketchCurve>> curveLists = new List<IList<ISketchCurve>>();
			List<ISketchCurve> sectionCurves = new List<ISketchCurve>();
			foreach (ISketchCurveContainer sketch in sketches)
			{
				IList<ISketchCurve> curves = (sketchingPlane != null) ? SectionPlaneInfo.GetCurvesOnPlane(sketch, sketchingPlane) : sketch.SketchCurves;
				if (curves.Count == 0)
				{
					continue;
				}
				IList<ISketchCurve> visibleCurves = new List<ISketchCurve>();
				foreach (ISketchCurve item in curves)
				{
					if (item.Layer.IsVisible)
					{
						visibleCurves.Add(item);
					}
				}
				if (visibleCurves.Count != 0)
				{
					if (sketch is ISectionSketch)
					{
						sectionCurves.AddRange(visibleCurves);
					}
					else
					{
						curveLists.Add(visibleCurves);
					}
				}
			}
			if (sectionCurves.Count > 0)
			{
				curveLists.Add(sectionCurves);
			}
			if (curveLists.Count == 1)
			{
				return curveLists[0];
			}
			return CompoundList<ISketchCurve>.Create(curveLists.ToArray());
		}

		/// <summary>
		/// Prefers the active layout sketch; otherwise finds or creates a part sketch of
		/// sketchType.
		/// </summary>
		public static ISketchCurveContainer DemandSketchCurveContainer(IPart part, IDatum activeDatum, SketchCurveContainerType sketchType, IPlane plane)
		{
			if (GetLayoutSketch(part, activeDatum, plane) is ISketchCurveContainer result)
			{
				return result;
			}
			return DemandSketch(part, plane, sketchType);
		}

		/// <summary>
		/// Lines and splines use only their own box, and curvePoints is then null. Other curves
		/// widen the box with every child curve point whose IsOnTrimCurve is nonzero, and return
		/// all their child points through curvePoints.
		/// </summary>
		public static Box GetExtendedBoundingBox(ISketchCurve curve, out ICollection<ICurvePoint> curvePoints)
		{
			Box result = curve.GetBoundingBox(Matrix.Identity);
			if (curve.IsGeometry<ILine>() || curve.IsGeometry<ISpline>())
			{
				curvePoints = null;
			}
			else
			{
				curvePoints = curve.GetChildren<ICurvePoint>();
				foreach (ICurvePoint curvePoint in curvePoints)
				{
					if (curvePoint.IsOnTrimCurve != 0)
					{
						result = result.Include(curvePoint.Point);
					}
				}
			}
			return result;
		}

		public static IDatumSectionSketch DemandMasterDatumSectionSketch(INominalBody body, IDatum datum, IList<IInstance> pathBelowDatum)
		{
			return DatumSectionSketch.DemandMasterSketch(body, datum, pathBelowDatum);
		}

		public static ISectionSketch DemandMasterPlanarSectionSketch(INominalBody body, IPlane plane)
		{
			return PlanarSectionSketch.DemandMasterSketch(body, plane);
		}

		/// <summary>
		/// Both master-sketch caches are compacted, planar ones first.
		/// </summary>
		public static void CompactSectionSketches()
		{
			PlanarSectionSketch.CompactMasterSketches();
			DatumSectionSketch.CompactMasterSketches();
		}

		public static IUVCurveSketch DemandUVCurveSketch(INominalFace face)
		{
			return UVCurveSketch.GetSketch(face);
		}

		/// <summary>
		/// Makes two passes. The first splits splines that cover their whole parameter range into
		/// analytic pieces. The second repairs, and then simplifies where possible, each curve the
		/// first pass left alone. Unchanged curves get no entry.
		/// </summary>
		public static ModifiedCurveTable SimplifyCurves(IEnumerable<ISketchCurve> sketchCurves)
		{
			ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
			foreach (ISketchCurve sketchCurve in sketchCurves)
			{
				ITrimmedCurve curve = sketchCurve.TrimmedCurve;
				ISpline spline = curve.GetGeometry<ISpline>();
				// Full range means the trimmed interval meets both ends of the parameterization
				// within tolerance. A spline trimmed to a sub-range is left to the second pass.
				bool coversFullRange = Accuracy.EqualDoubles(curve.Interval.Low, curve.Parameterization.Range.Low) && Accuracy.EqualDoubles(curve.Interval.High, curve.Parameterization.Range.High);
				if (spline != null && coversFullRange && CurveSimplifyHelper.SplitAndSimplifySplineToAnalyticCurves(spline, out ICollection<ITrimmedCurve> splitSegments))
				{
					modifiedCurveTable.AddRange(sketchCurve, splitSegments);
				}
			}
			foreach (ISketchCurve item in sketchCurves)
			{
				// Curves already split in the first pass are skipped, so no curve gets two sets of
				// entries.
				if (modifiedCurveTable.ContainsKey(item))
				{
					continue;
				}
				ITrimmedCurve trimmedCurve = item.TrimmedCurve;
				bool repaired = CurveSimplifyHelper.RepairSpline(trimmedCurve, out ITrimmedCurve repairedCurve);
				if (!repaired)
				{
					repairedCurve = trimmedCurve;
				}
				bool simplified = false;
				// Simplification runs on the repaired curve if there is one, and on the original
				// otherwise, and only when that curve implements ISpline.
				if (repairedCurve is ISpline && CurveSimplifyHelper.TrySimplifyGeometry(repairedCurve, out ITrimmedCurve simplifiedGeometry, out CurveType _))
				{
					repairedCurve = simplifiedGeometry;
					simplified = true;
				}
				if (repaired || simplified)
				{
					modifiedCurveTable.Add(item, repairedCurve);
				}
			}
			return modifiedCurveTable;
		}

		/// <summary>
		/// Uses the plane of the common parent sketch when every curve shares one. Otherwise it
		/// tests whether the trimmed curves lie in one plane. Null means neither case applies.
		/// </summary>
		public static IPlane GetCurvePlane(ICollection<ISketchCurve> curves)
		{
			CollectionHelper.TryGetCommonNonNullValue(curves, (ISketchCurve c) => c.Parent as ISketch, out ISketch sketch);
			if (sketch != null)
			{
				return sketch.Plane;
			}
			if (TrimmedCurve.IsPlanarSet(Walk.Convert(curves, (ISketchCurve c) => c.TrimmedCurve), out IPlane plane))
			{
				return plane;
			}
			return null;
		}

		/// <summary>
		/// Picks a plane in priority order: the section plane; with no second point, a plane built
		/// from firstEval (or its enclosing segment); otherwise the common plane of both points'
		/// curves, or null if they aren't coplanar.
		/// </summary>
		public static IPlane GetPlane(IPlane sectionPlane, IEvaluation firstEval, ParamPoint first, ParamPoint second)
		{
			if (sectionPlane != null)
			{
				return sectionPlane;
			}
			if (second == null)
			{
				if (firstEval == null)
				{
					return null;
				}
				ISegment parentOrSelf = firstEval.GetParentOrSelf<ISegment>();
				if (parentOrSelf != null)
				{
					firstEval = parentOrSelf;
				}
				return PlaneFactory.CreatePlaneFromObjects(CollectionHelper.Create(new IEvaluation[1] { firstEval }));
			}
			if (!TrimmedCurve.IsPlanarSet(Walk.Over(first.TrimmedCurveOwner, second.TrimmedCurveOwner), out IPlane plane))
			{
				return null;
			}
			return plane;
		}

		public static IFrame GetFrameForControlPoints(IEnumerable<ICurveControlPoint> controlPoints)
		{
			return Frame.World;
		}

		/// <summary>
		/// For a part, returns every datum that has a sketch and then the part itself, always last.
		/// For a sketch, returns only that sketch. Any other space gives null.
		/// </summary>
		public static ICollection<IEvaluation> GetCurveFolders(IEvalSpace space)
		{
			if (!(space is IPart part))
			{
				if (space is ISketch sketch)
				{
					return CollectionHelper.Create(new IEvaluation[1] { sketch });
				}
				return null;
			}
			List<IEvaluation> list = new List<IEvaluation>();
			foreach (IDatum child in part.GetChildren<IDatum>())
			{
				if (GetSketch(child) != null)
				{
					list.Add((IEvaluation)child);
				}
			}
			list.Add(part);
			return list;
		}

		/// <summary>
		/// Quick emptiness test that doesn't load curves: null counts as empty, and so does a
		/// definition with no child ids. A sketch without a definition is not treated as empty.
		/// </summary>
		public static bool IsEmptyQuickReject(ISketchCurveContainer sketch)
		{
			if (sketch == null)
			{
				return true;
			}
			ISketchCurveContainerDef definition = sketch.Definition;
			if (definition != null && definition.ChildIds.Count == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Yields lazily: the part's own containers first, then, if requested, each datum sketch
		/// that GetSketch finds. A null part yields nothing.
		/// </summary>
		public static IEnumerable<ISketchCurveContainer> WalkPartSketches(IPart part, bool includeDatumSketches)
		{
			if (part == null)
			{
				yield break;
			}
			foreach (ISketchCurveContainer child in part.GetChildren<ISketchCurveContainer>())
			{
				yield return child;
			}
			if (!includeDatumSketches)
			{
				yield break;
			}
			foreach (IDatum datum in part.Datums)
			{
				ISketch sketch = GetSketch(datum);
				if (sketch != null)
				{
					yield return sketch;
				}
			}
		}

		/// <summary>
		/// Same traversal as WalkPartSketches, but flattened to the curves of each container.
		/// </summary>
		public static IEnumerable<ISketchCurve> WalkPartSketchCurves(this IPart part, bool includeDatumSketches)
		{
			if (part == null)
			{
				yield break;
			}
			foreach (ISketchCurveContainer sketchContainer in part.GetChildren<ISketchCurveContainer>())
			{
				foreach (ISketchCurve containerCurve in sketchContainer.SketchCurves)
				{
					yield return containerCurve;
				}
			}
			if (!includeDatumSketches)
			{
				yield break;
			}
			foreach (IDatum datum in part.Datums)
			{
				ISketch sketch = GetSketch(datum);
				if (sketch != null)
				{
					foreach (ISketchCurve sketchCurve in sketch.SketchCurves)
					{
						yield return sketchCurve;
					}
				}
			}
		}

		public static bool IsSketchChamfer(ISketchCurve sketchCurve)
		{
			if (sketchCurve == null || sketchCurve.IsDeleted)
			{
				return false;
			}
			return false;
		}

		public static bool SetSketchChamferInfo(ISketchCurve sketchCurve)
		{
			if (sketchCurve == null || sketchCurve.IsDeleted)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Returns the end points of sketchCurve that match neither end of trimmedCurve. A null
		/// argument gives an empty list, not null.
		/// </summary>
		public static IList<ICurvePoint> GetNonConfirmalEndsWithATrimmedCurve(ISketchCurve sketchCurve, ITrimmedCurve trimmedCurve)
		{
			IList<ICurvePoint> list = new List<ICurvePoint>();
			if (sketchCurve == null || trimmedCurve == null)
			{
				return list;
			}
			foreach (ICurvePoint endPoint in sketchCurve.GetEndPoints())
			{
				if (endPoint.Point != trimmedCurve.StartPoint && endPoint.Point != trimmedCurve.EndPoint)
				{
					list.Add(endPoint);
				}
			}
			return list;
		}

		/// <summary>
		/// Ranks each candidate by the smallest of the four squared distances between end points.
		/// For example, ends 1 and 4 units apart give 1, so the closer pair decides. Ties keep the
		/// earlier curve, and an empty collection returns null.
		/// </summary>
		public static ISketchCurve GetClosestCurveByComparingEnds(ISketchCurve candidateCurve, ICollection<ISketchCurve> otherSketchCurves)
		{
			ISketchCurve result = null;
			double minDistance = double.MaxValue;
			foreach (ISketchCurve otherSketchCurve in otherSketchCurves)
			{
				double distance = Math.Min(Point3D.GetDistanceSquaredOfTwoPoints(candidateCurve.StartPoint, otherSketchCurve.StartPoint), Math.Min(Point3D.GetDistanceSquaredOfTwoPoints(candidateCurve.StartPoint, otherSketchCurve.EndPoint), Math.Min(Point3D.GetDistanceSquaredOfTwoPoints(candidateCurve.EndPoint, otherSketchCurve.StartPoint), Point3D.GetDistanceSquaredOfTwoPoints(candidateCurve.EndPoint, otherSketchCurve.EndPoint))));
				if (distance < minDistance)
				{
					result = otherSketchCurve;
					minDistance = distance;
				}
			}
			return result;
		}

		/// <summary>
		/// Repeatedly takes the first remaining curve, finds all curves connected to it, splits
		/// them into offset chains, and moves each matched curve out of allCurves into a new chain.
		/// allCurves is emptied as it goes.
		/// </summary>
		public static void FindSketchChains(IList<ISketchCurve> allCurves, ref ICollection<IList<ISketchCurve>> sketchChains)
		{
			while (sketchChains != null && !CollectionHelper.IsEmpty(allCurves))
			{
				ICollection<CurveChain> chainsForOffset = OffsetHelper.GetChainsForOffset(SketchLoopHelper.GetAllConnectedCurves(CollectionHelper.GetFirstMember(allCurves), allCurves).Select((ISketchCurve sketchCurve) => sketchCurve.TrimmedCurve).ToList());
				// Clearing allCurves ends the loop when no chains come back, which prevents an
				// endless loop.
				if (CollectionHelper.IsEmpty(chainsForOffset))
				{
					allCurves.Clear();
				}
				foreach (CurveChain chain in chainsForOffset)
				{
					IList<ISketchCurve> list = new List<ISketchCurve>();
					using (IEnumerator<ITrimmedCurve> enumerator = chain.Segments.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ITrimmedCurve chainCurve = enumerator.Current;
							// A chain segment is matched back to a sketch curve only by identical
							// geometry. Removing the match stops it from being claimed twice.
							if (allCurves.FirstOrDefault((ISketchCurve sk) => sk.TrimmedCurve.CompareGeometry(chainCurve) == GeometryComparison.Identical) is ISketchCurve matchingCurve && !matchingCurve.Equals(null))
							{
								list.Add(matchingCurve);
								allCurves.Remove(matchingCurve);
							}
						}
					}
					// A chain that matched no curves clears allCurves so the loop stops. Its empty
					// list is still added to sketchChains.
					if (CollectionHelper.IsEmpty(list))
					{
						allCurves.Clear();
					}
					sketchChains.Add(list);
				}
			}
		}

		public static string GetConstraintName(ConstraintType conType)
		{
			return DCMConstraintHelper.GetConstraintName(conType);
		}

		/// <summary>
		/// For each curve to split, records the parameters where it meets the selected curve.
		/// Entries are added only for curves that have hits, and they replace any entry already
		/// stored for that curve. Returns false only when the selection yields no curve at all.
		/// </summary>
		public static bool TrySetSplitPointsFromCurve(ICollection<ISketchCurve> curvesToSplit, IGeometric selection, ref Dictionary<ISketchCurve, List<ICurveEvaluation>> splitPoints)
		{
			ITrimmedCurve trimmedCurve = null;
			if (selection is IBoundedGeometric boundedGeometric && boundedGeometric.TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry))
			{
				trimmedCurve = (boundedGeometry as ITrimmedCurve);
			}
			// Falls back to the selection's own curve geometry, wrapped in a trimmed curve, when
			// no bounded geometry is available.
			if (trimmedCurve == null)
			{
				ICurve geometry = selection.GetGeometry<ICurve>();
				if (geometry != null)
				{
					trimmedCurve = TrimmedCurve.Create(geometry);
				}
				else
				{
					return false;
				}
			}
			foreach (ISketchCurve item in curvesToSplit)
			{
				List<ICurveEvaluation> list = new List<ICurveEvaluation>();
				foreach (ICurveCurveIntPoint item2 in TrimHelper.IntersectCurves(item.TrimmedCurve, trimmedCurve))
				{
					// Hits must lie within both trimmed ranges. First is the evaluation on the
					// sketch curve.
					if (item.TrimmedCurve.ContainsPoint(item2.Point) && trimmedCurve.ContainsPoint(item2.Point))
					{
						list.Add(item2.First);
					}
				}
				if (list.Count > 0)
				{
					splitPoints[item] = list;
				}
			}
			return true;
		}

		/// <summary>
		/// Like the curve version, but the hits must lie on both the sketch curve and the trimmed
		/// surface, and Second holds the evaluation on the curve. The selection must itself be an
		/// ITrimmedSurface.
		/// </summary>
		public static bool TrySetSplitPointsFromTrimmedSurface(ICollection<ISketchCurve> curvesToSplit, IGeometric selection, ref Dictionary<ISketchCurve, List<ICurveEvaluation>> splitPoints)
		{
			ITrimmedSurface trimmedSurface = null;
			if (selection is IBoundedGeometric boundedGeometric)
			{
				trimmedSurface = (boundedGeometric as ITrimmedSurface);
			}
			if (trimmedSurface == null)
			{
				return false;
			}
			foreach (ISketchCurve item in curvesToSplit)
			{
				List<ICurveEvaluation> list = new List<ICurveEvaluation>();
				foreach (ISurfaceCurveIntPoint item2 in trimmedSurface.IntersectCurve(item.TrimmedCurve))
				{
					if (item.TrimmedCurve.ContainsPoint(item2.Point) && trimmedSurface.ContainsPoint(item2.Point))
					{
						list.Add(item2.Second);
					}
				}
				if (list.Count > 0)
				{
					splitPoints[item] = list;
				}
			}
			return true;
		}

		/// <summary>
		/// Uses the untrimmed surface, so only the sketch curve's range limits the hits.
		/// </summary>
		public static bool TrySetSplitPointsFromSurface(ICollection<ISketchCurve> curvesToSplit, IGeometric selection, ref Dictionary<ISketchCurve, List<ICurveEvaluation>> splitPoints)
		{
			ISurface geometry = selection.GetGeometry<ISurface>();
			if (geometry == null)
			{
				return false;
			}
			foreach (ISketchCurve item in curvesToSplit)
			{
				List<ICurveEvaluation> list = new List<ICurveEvaluation>();
				foreach (ISurfaceCurveIntPoint item2 in DefaultModeler.Modeler.Intersect(geometry, item.TrimmedCurve))
				{
					if (item.TrimmedCurve.ContainsPoint(item2.Point))
					{
						list.Add(item2.Second);
					}
				}
				if (list.Count > 0)
				{
					splitPoints[item] = list;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds curves from two half-axes centered at startVertex. For example, major 3 and minor
		/// 5, perpendicular, give an ellipse along the minor direction with radii 5 and 3. Equal
		/// lengths give a circle of their mean radius. Axes that are not perpendicular give an
		/// empty list.
		/// </summary>
		public static IList<ITrimmedCurve> GetEllipseCurves(Vector majorAxis, Vector minorAxis, Point3D startVertex)
		{
			if (Accuracy.LengthIsZero(minorAxis.Magnitude) && Accuracy.LengthIsZero(majorAxis.Magnitude))
			{
				return EmptyList<ITrimmedCurve>.Default;
			}
			// A zero axis collapses the shape to a segment through startVertex, twice the other
			// axis long.
			if (Accuracy.LengthIsZero(minorAxis.Magnitude))
			{
				return new ITrimmedCurve[1]
				{
					new LineSegment(startVertex - majorAxis, startVertex + majorAxis)
				};
			}
			if (Accuracy.LengthIsZero(majorAxis.Magnitude))
			{
				return new ITrimmedCurve[1]
				{
					new LineSegment(startVertex - minorAxis, startVertex + minorAxis)
				};
			}
			if (majorAxis.Direction.IsPerpendicularTo(minorAxis.Direction))
			{
				ICurve curve;
				if (Accuracy.LengthIsZero(majorAxis.Magnitude - minorAxis.Magnitude))
				{
					curve = new Circle(startVertex, majorAxis.Direction, minorAxis.Direction, (majorAxis.Magnitude + minorAxis.Magnitude) / 2.0);
				}
				else if (majorAxis.Magnitude > minorAxis.Magnitude)
				{
					curve = new Ellipse(startVertex, majorAxis.Direction, minorAxis.Direction, majorAxis.Magnitude, minorAxis.Magnitude);
				}
				else
				{
					curve = new Ellipse(startVertex, minorAxis.Direction, majorAxis.Direction, minorAxis.Magnitude, majorAxis.Magnitude);
				}
				return new ITrimmedCurve[1]
				{
					TrimmedCurve.Create(curve)
				};
			}
			return EmptyList<ITrimmedCurve>.Default;
		}

		/// <summary>
		/// Gives a curve only for two distinct picked points; otherwise it returns null. For
		/// example, with 6 sides and a distance of 10, true turns the vertex direction by π/6 and
		/// keeps radius 10, while false keeps the drag direction and uses 10·cos(π/6) ≈ 8.66.
		/// </summary>
		public static ITrimmedCurve GetPolygonCurve(Point3D startVertex, Point3D endVertex, bool useInternalRadius, int nVertices, int polygonSides, Direction dirZ)
		{
			ITrimmedCurve trimmedCurve = null;
			if (nVertices == 2 && endVertex != startVertex)
			{
				Direction direction = (endVertex - startVertex).Direction;
				Direction sideDirection = Vector.Cross(dirZ, direction).Direction;
				Direction vertexDirection;
				double radius;
				if (useInternalRadius)
				{
					vertexDirection = (Math.Cos(Math.PI / (double)polygonSides) * direction + Math.Sin(Math.PI / (double)polygonSides) * sideDirection).Direction;
					radius = (endVertex - startVertex).Magnitude;
				}
				else
				{
					vertexDirection = direction;
					radius = (endVertex - startVertex).Magnitude * Math.Cos(Math.PI / (double)polygonSides);
				}
				// The frame's second axis is perpendicular to both dirZ and the chosen vertex
				// direction.
				Direction newZ = Vector.Cross(dirZ, vertexDirection).Direction;
				trimmedCurve = TrimmedCurve.Create(new Polygon(startVertex, vertexDirection, newZ, radius, polygonSides));
			}
			return trimmedCurve;
		}

		/// <summary>
		/// Splits the polygon into one trimmed curve per side. With no polygon it returns an empty
		/// list, not null.
		/// </summary>
		public static IList<ITrimmedCurve> GetPolygonCurves(Point3D startVertex, Point3D endVertex, bool useInternalRadius, int nVertices, int polygonSides, Direction dirZ)
		{
			List<ITrimmedCurve> list = new List<ITrimmedCurve>();
			ITrimmedCurve polygonCurve = GetPolygonCurve(startVertex, endVertex, useInternalRadius, nVertices, polygonSides, dirZ);
			if (polygonCurve != null)
			{
				foreach (ITrimmedCurve subCurve in polygonCurve.SubCurves)
				{
					list.Add(TrimmedCurve.Create(subCurve, Matrix.Identity));
				}
			}
			return list;
		}

		public static bool RemoveInteriorsEnabled()
		{
			return Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit;
		}

		/// <summary>
		/// True only for an ISketch that isn't DCubed. Other container kinds give false.
		/// </summary>
		public static bool IsNonDCMLayoutContainer(ISketchCurveContainer curveContainer)
		{
			if (curveContainer is ISketch sketch)
			{
				return !sketch.IsDCubedSketch;
			}
			return false;
		}

		/// <summary>
		/// Finds the center curves of circular-pattern constraints whose patterned curves are all
		/// in inputCurves, and returns those centers that are live and not already in the input. If
		/// any input isn't a live sketch curve, the result is empty.
		/// </summary>
		public static ICollection<ICenterSketchCurve> GetCenterSketchCurvesIfNotIncluded(ICollection<IEvaluation> inputCurves)
		{
			if (inputCurves == null || CollectionHelper.IsEmpty(inputCurves))
			{
				return EmptyList<ICenterSketchCurve>.Default;
			}
			List<IEvaluation> inputCurvesCopy = inputCurves.Where((IEvaluation evaluation) => evaluation is ISketchCurve && !evaluation.IsDeleted).ToList();
			if (!inputCurves.Count.Equals(inputCurvesCopy.Count))
			{
				return EmptyList<ICenterSketchCurve>.Default;
			}
			IList<ICenterSketchCurve> list = new List<ICenterSketchCurve>();
			foreach (IEvaluation inputCurve in inputCurves)
			{
				// Only non-center sketch curves inside a DCM container are examined. A curve
				// already taken by an earlier pattern has left inputCurvesCopy and is skipped.
				if (!(inputCurve?.Parent is IDCMSketchCurveContainer dcmContainer) || !inputCurvesCopy.Contains(inputCurve) || inputCurve is ICenterSketchCurve)
				{
					continue;
				}
				// Assumes the DCM container's parent is a datum; otherwise the cast throws.
				foreach (ISketchConstraintProxy item in DCMConstraintHelper.GetSketchConstraints((IDatum)dcmContainer.Parent, inputCurve))
				{
					ISketchConstraintProxy sketchConstraintProxy = item;
					if (inputCurve is ITransformOcc transformOcc)
					{
						// For an occurrence, the constraint is mapped to the same occurrence, so
						// its center and selections are in the same context as the input.
						sketchConstraintProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence(sketchConstraintProxy);
					}
					if (!(sketchConstraintProxy is ICircularPatternConstraintProxy circularPatternConstraintProxy))
					{
						continue;
					}
					// Count runs Remove on every selected curve, consuming them from
					// inputCurvesCopy. The pattern qualifies only if every selection was removed,
					// that is, every one was present and not yet used.
					if (sketchConstraintProxy.DimensionSelections.Select((SketchSelection constraintSelection) => constraintSelection.CurveEval as ISketchCurve).Count((ISketchCurve polygonCurve) => inputCurvesCopy.Remove(polygonCurve)) != sketchConstraintProxy.DimensionSelections.Count || !(circularPatternConstraintProxy.Center is ICenterSketchCurve centerSketchCurve))
					{
						continue;
					}
					if (!centerSketchCurve.IsDeleted)
					{
						if (!inputCurves.Contains(centerSketchCurve))
						{
							list.Add(centerSketchCurve);
						}
					}
				}
			}
			return list;
		}
	}
}
