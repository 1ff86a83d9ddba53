using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Section;

namespace OblaLio.UserInterface
{
	///<summary>A helper class for code that handles and manipulates selections</summary>
	public static class SelectionHelper
	{
		/// <summary>
		/// Returns the curves produced by cutting the nominal face with the current sketch plane.
		/// </summary>
		public static ICollection<ITrimmedCurve> GetCrossSectionCurves(IInteractionContext context, INominalFace face)
		{
			if (!context.ActiveGraphics.ShowCrossSections)
				return EmptyCollection<ITrimmedCurve>.Default;
			IPlane plane = context.SketchingPlane;
			if (plane == null)
				return EmptyCollection<ITrimmedCurve>.Default;
			INominalFace nomFace = face;
			Matrix trans = Matrix.Identity;
			// For an occurrence, the section is cut on the master in master space, with the plane
			// moved by the inverse transform. The results are then moved back into occurrence
			// space.
			if (face is INominalFaceOcc faceOcc)
			{
				nomFace = faceOcc.Master;
				trans = ((ITransformOcc)faceOcc).TransformFromMaster;
			}
			PlanarSection section = SectionManager.DemandPlanarSection(nomFace.Parent, plane.CreateTransformedCopy(trans.Inverse));

			// Curves are only re-created when the occurrence is really transformed. Otherwise the
			// section geometry is returned as it is.
			if (!trans.IsIdentity)
				return ((ICollection<SectionCut>)section.GetCuts(nomFace)).ConvertAll(c => TrimmedCurve.Create(c.Geometry, trans));

			return ((ICollection<SectionCut>)section.GetCuts(nomFace)).ConvertAll(c => c.Geometry);
		}

		/// <summary>
		/// Returns the curves produced by cutting the ISegment with the current sketch plane.
		/// </summary>
		public static ICollection<ITrimmedCurve> GetCrossSectionCurves(IInteractionContext context, ISegment segment)
		{
			IPlane plane = context.SketchingPlane;
			// Without a sketch plane the segment's own curve is returned whole. The cross-section
			// display setting does not apply in that case.
			if (plane == null)
			{
				ITrimmedCurve tc;
				if (segment.TryGetTrimmedCurve(out tc))
					return CollectionHelper.Create<ITrimmedCurve>(tc);

				return EmptyCollection<ITrimmedCurve>.Default;
			}

			// Sketch curves still get sections when cross-section display is off. Other segments
			// do not.
			if (!context.ActiveGraphics.ShowCrossSections && !(segment is ISketchCurve))
				return EmptyCollection<ITrimmedCurve>.Default;

			ISegment master = segment.GetMaster<ISegment>();
			Matrix trans = segment.GetTransformFromMaster();
			IPlane transformedPlane = plane.CreateTransformedCopy(trans.Inverse);

			INominalEdge edge = master as INominalEdge;
			if (edge != null)
			{
				PlanarSection section = SectionManager.DemandPlanarSection(edge.Parent, transformedPlane);
				EdgeCut ec = section.GetEdgeCuts(edge);
				if (ec == null)
					return EmptyCollection<ITrimmedCurve>.Default;

				if (!trans.IsIdentity)
					return CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(ec.TrimmedCurves, t => TrimmedCurve.Create(t, trans));
				return ec.TrimmedCurves;
			}

			ISketchCurve sketchCurve = master as ISketchCurve;
			if (sketchCurve != null)
			{
				// can't use SectionHelper.GetPlane here because it doesn't get PlanarEvaluation
				// off of an ISectionSketch.
				ISketch sketch = sketchCurve.Parent as ISketch;
				if (sketch != null)
				{
					// A sketch lying in the cutting plane gives back the whole curve. A section
					// sketch in any other plane gives nothing.
					if (Plane.Coincident(sketch.Plane, transformedPlane))
						return CollectionHelper.Create<ITrimmedCurve>(trans.IsIdentity ? sketchCurve.TrimmedCurve : TrimmedCurve.Create(sketchCurve.TrimmedCurve, trans));
					if (sketch is ISectionSketch)
						return EmptyCollection<ITrimmedCurve>.Default;
				}

				SectionPlaneInfo info = SectionPlaneInfo.DemandAndUpdateSectionPlaneInfo(sketchCurve.Parent, transformedPlane);
				if (info.IsCurveOnPlaneNoUpdate(sketchCurve))
					return CollectionHelper.Create<ITrimmedCurve>(trans.IsIdentity ? sketchCurve.TrimmedCurve : TrimmedCurve.Create(sketchCurve.TrimmedCurve, trans));

				// A curve that crosses the plane gives one point curve per pierce point, moved
				// into occurrence space.
				return info.GetPiercePointsNoUpdate(sketchCurve).ConvertAll(p => TrimmedCurve.Create(new PointGeometryCurve(trans * p)));
			}

			return EmptyCollection<ITrimmedCurve>.Default;
		}

		/// <summary>
		/// Returns a set of IEvaluations that are the parents/owners of the passed in objects.
		/// </summary>
		/// <typeparam name="TEvaluation">The parent type of object you want</typeparam>
		/// <param name="selection">any IEnumerable of IEvaluation objects that you want the list of ancestors.  Typically you use the IInteractionContext.Selection.</param>
		/// <returns>A list of IEvaluation objects that are owners of the passed in objects</returns>
		public static ICollection<TEvaluation> GetSelectedParents<TEvaluation>(IEnumerable<IEvaluation> selection)
			where TEvaluation : class, IEvaluation
		{
			Argument.IsNotNull("selection", selection);
			Set<TEvaluation> parents = new Set<TEvaluation>();
			foreach (IEvaluation evaluation in selection)
			{
				TEvaluation parent = evaluation.GetParentOrSelf<TEvaluation>();
				if (parent != null)
					parents.Add(parent);
			}
			return parents;
		}

		/// <summary>
		/// For each IEvaluation in selection that is a section sketch object, change it to the nominal equivalent if it exists
		/// </summary>
		/// <param name="selection">an IEnumerable of IEvaluation.  Typically the Selection from the IInteractionContext</param>
		/// <returns>A new selection with section sketch objects replaced by their nominal counterpart</returns>
		public static ICollection<IEvaluation> PromoteSectionObjectsToNominalObjects(ICollection<IEvaluation> selection)
		{
			Argument.IsNotNull(nameof(selection), selection);
			var result = new Set<IEvaluation>();
			foreach (var evaluation in selection)
			{
				var face = SectionHelper.GetFace(evaluation as ISketchCurve);
				if (face != null)
				{
					result.Add(face);
					continue;
				}

				var edge = SectionHelper.GetEdge(evaluation as ICurvePoint);
				if (edge != null)
				{
					result.Add(edge);
					continue;
				}

				result.Add(evaluation);
			}

			return result;
		}

		/// <summary>
		/// For each IEvaluation in selection that is a section sketch object, change it to the nominal equivalent if it exists
		/// </summary>
		/// <param name="selection">an IEnumerable of IEvaluation.  Typically the Selection from the IInteractionContext</param>
		/// <returns>A new selection with section sketch objects replaced by their nominal counterpart</returns>
		public static ICollection<SelectionPoint> PromoteSectionPointObjectsToNominalObjects(ICollection<SelectionPoint> selection)
		{
			Argument.IsNotNull(nameof(selection), selection);
			var result = new Set<SelectionPoint>();
			foreach (var selectionPoint in selection)
			{
				var sketchCurve = selectionPoint.Target as ISketchCurve;
				var face = SectionHelper.GetFace(sketchCurve);
				if (face != null)
				{
					result.Add(new SelectionPoint(face, selectionPoint.SelectionInfo));
					continue;
				}
				var curvePoint = selectionPoint.Target as ICurvePoint;
				var edge = SectionHelper.GetEdge(curvePoint);
				if (edge != null)
				{
					result.Add(new SelectionPoint(edge, selectionPoint.SelectionInfo));
					continue;
				}

				result.Add(selectionPoint);
			}

			return result;
		}

		/// <summary>
		/// Compresses a selection by converting all of the selected faces that
		/// represent an entire solid to the body itself.  
		/// </summary>
		/// <param name="selection">a user selection</param>
		/// <returns>a compressed version of the user selection</returns>
		public static ICollection<IEvaluation> CompressSelection(this ICollection<IEvaluation> selection)
		{
			Argument.IsNotNull("selection", selection);

			// If there is nothing in the selection return it as is
			if (selection.Count == 0)
				return selection;

			INominalBody currentBody = null;
			List<INominalFace> currentFaces = null;
			List<IEvaluation> result = new List<IEvaluation>(selection.Count);

			Dictionary<INominalBody, List<INominalFace>> candidates = new Dictionary<INominalBody, List<INominalFace>>();

			foreach (IEvaluation item in selection)
			{
				INominalFace face = item as INominalFace;
				// Deleted faces are passed through as they are and never count toward a body.
				if (face == null || face.IsDeleted)
					result.Add(item);
				else
				{
					INominalBody body = face.Parent;

					// The dictionary is only looked up when the body changes from the previous
					// item, so runs of faces from one body cost a single lookup.
					if (currentBody != body)
					{
						currentBody = body;
						if (!candidates.TryGetValue(body, out currentFaces))
							candidates.Add(body, currentFaces = new List<INominalFace>());
					}
					currentFaces.Add(face);
				}
			}

			if (candidates.Count > 0)
			{
				foreach (KeyValuePair<INominalBody, List<INominalFace>> kvp in candidates)
				{
					// If every face of a body was selected, the body replaces them. Otherwise its
					// faces are kept. Face entries end up after all non-face items, grouped by
					// body.
					if (kvp.Key.Faces.Count == kvp.Value.Count)
						result.Add(kvp.Key);
					else
						result.AddRange(kvp.Value);
				}
			}

			return result;
		}

		/// <summary>
		/// Compresses a selection by converting all of the selected faces that
		/// represent an entire solid to the body itself.  
		/// </summary>
		/// <param name="selection">a user selection</param>
		/// <returns>a compressed version of the user selection</returns>
		public static ICollection<SelectionPoint> CompressSelection(ICollection<SelectionPoint> selection)
		{
			Argument.IsNotNull("selection", selection);

			// If there is nothing in the selection return it as is
			if (selection.Count == 0)
				return selection;

			// Selection points are keyed by their input position, so the result keeps the original
			// order. A fully selected body takes the slot of its first face.
			var data = new SortedDictionary<int, SelectionPoint>();
			var candidates = new Dictionary<INominalBody, List<int>>();
			int count = 0;

			foreach (SelectionPoint item in selection)
			{
				data.Add(count, item);

				var face = item.Target as INominalFace;
				if (face != null)
				{
					var body = face.Parent;

					if (candidates.TryGetValue(body, out var faceKeys))
						faceKeys.Add(count);
					else
						candidates[body] = new List<int>() { count };
				}

				++count;
			}

			foreach (var pair in candidates)
			{
				if (pair.Key.Faces.Count == pair.Value.Count)
				{
					// The body point gets no selection info, because it replaces several face
					// points that each had their own.
					data[pair.Value[0]] = new SelectionPoint(pair.Key, null);
					foreach (var key in pair.Value.Skip(1))
						data.Remove(key);
				}
			}

			return data.Values;
		}

		public static ICollection<IEvaluation> ExpandSelection(ICollection<IEvaluation> selection)
		{
			return SelectionPoint.Evaluations( ExpandSelection(SelectionPoint.CreateCollection(selection)) );
		}

		/// <summary>
		/// Expand selected bodies to be their faces
		/// </summary>
		/// <param name="selection">a user selection</param>
		/// <returns>a expanded version of the user selection</returns>
		public static ICollection<SelectionPoint> ExpandSelection(ICollection<SelectionPoint> selection)
		{
			Argument.IsNotNull("selection", selection);

			// If there is nothing in the selection return it as is
			if (selection.Count == 0)
				return selection;

			Set<SelectionPoint> result = new Set<SelectionPoint>();
			foreach (SelectionPoint point in selection)
			{
				INominalBody body = point.Target as INominalBody;
				if (body != null)
					result.AddRange(SelectionPoint.CreateCollection(new CollectionConverter<INominalFace, IEvaluation>(body.Faces)));
				else
					result.Add(point);
			}

			return result;
		}


		public static void ConvertSectionSelectionToThreeDSelection(IHasSelection context)
		{
			var selectionPoints = new List<SelectionPoint>(context.SelectionPoints);
			bool changed = false;

			for (int i = 0; i < selectionPoints.Count; i++)
			{
				var point = selectionPoints[i];
				var sectionCurve = point.Target as ISectionCurve;
				if (sectionCurve != null)
				{
					point = new SelectionPoint(point, sectionCurve.Face);
					selectionPoints[i] = point;
					changed = true;
				}
			}

			if (changed)
				context.SelectionPoints = selectionPoints;
		}

		public static ICollection<SelectionPoint> IncrementSelection(
			ICollection<SelectionPoint> selection, bool incrementSelection, out bool isReplace, params IEvaluation[] increment)
		{
			return IncrementSelection(selection, incrementSelection, SelectionPoint.CreateCollection(increment), out isReplace);
		}

		public static ICollection<SelectionPoint> IncrementSelection(
			ICollection<SelectionPoint> selection, bool incrementSelection, ICollection<IEvaluation> increment, out bool isReplace)
		{
			return IncrementSelection(selection, incrementSelection, SelectionPoint.CreateCollection(increment), out isReplace);
		}

		public static ICollection<SelectionPoint> IncrementSelection(
			ICollection<SelectionPoint> selection, bool incrementSelection, out bool isReplace, params SelectionPoint[] increment)
		{
			return IncrementSelection(selection, incrementSelection, increment, out isReplace);
		}

		public static ICollection<SelectionPoint> IncrementSelection(
			ICollection<SelectionPoint> selection, bool incrementSelection, ICollection<SelectionPoint> increment, out bool isReplace)
		{
			isReplace = false;

			Argument.IsNotNull("selection", selection);

			// A plain click replaces the selection with the increment. The first group proxy that
			// expands on selection is turned into its items, and any later proxies are ignored.
			if (!incrementSelection)
			{
				isReplace = true;
				foreach (var point in increment)
				{
					var proxy = point.Target as ISelectionGroupProxy;
					if (proxy != null && proxy.ExpandOnSelection)
					{
						var points = new List<SelectionPoint>(proxy.Items.Count);
						foreach (var evaluation in proxy.Items)
						{
							points.Add(new SelectionPoint(evaluation, point.SelectionInfo));
						}

						increment = points;
						break;
					}
				}

				return increment;
			}

			// common case
			if (increment.Count == 0)
				return selection;

			// Discard any selection points that point to evaluations that have been deleted
			SelectionPointSet result = new SelectionPointSet();
			foreach (SelectionPoint point in selection)
			{
				IEvaluation evaluation = point.Target;
				if (evaluation == null || evaluation.IsDeleted)
					continue;

				result.Add(point);
			}

			foreach (SelectionPoint point in increment)
			{
				var proxy = point.Target as ISelectionGroupProxy;
				if (proxy != null && proxy.ExpandOnSelection)
				{
					// A group proxy toggles each of its items on or off. Only the first such proxy
					// is handled, and any increment points after it are dropped.
					isReplace = false;
					foreach (var evaluation in proxy.Items)
					{
						var selectionPoint = new SelectionPoint(evaluation, point.SelectionInfo);
						if (result.Contains(selectionPoint))
							result.Remove(selectionPoint);
						else
							result.Add(selectionPoint);
					}

					break;
				}
				else
				{
					// Other points toggle. isReplace ends up reflecting only the last point: true
					// if that point was added, false if it was removed.
					isReplace = !result.Remove(point);
					if (isReplace)
						result.Add(point);
				}
			}

			return result;
		}

		public static ICollection<SelectionPoint> DecrementSelection(ICollection<SelectionPoint> selection, ICollection<SelectionPoint> decrement)
		{
			Argument.IsNotNull("selection", selection);

			if (decrement.Count == 0)
				return selection;

			// Discard any selection points that point to evaluations that have been deleted
			SelectionPointSet result = new SelectionPointSet();
			foreach (SelectionPoint point in selection)
			{
				IEvaluation evaluation = point.Target;
				if (evaluation == null || evaluation.IsDeleted)
					continue;

				// This adds the point itself, so the result keeps the original selection info.
				result.Add(point);
			}

			// The kept points hold their own saved points, so the decrement is removed by target.
			foreach (SelectionPoint point in decrement)
				result.Remove(point.Target);

			return result;
		}

		/// <summary>
		/// Shift-Click.
		/// </summary>
		/// <param name="selectionPoints">previously selected points</param>
		/// <param name="pointsToAdd">points to add</param>
		/// <returns>new set of points</returns>
		public static ICollection<SelectionPoint> AddToSelection(ICollection<SelectionPoint> selectionPoints, ICollection<SelectionPoint> pointsToAdd)
		{
			Argument.IsNotNull("selectionPoints", selectionPoints);
			Argument.IsNotNull("pointsToAdd", pointsToAdd);

			Set<SelectionPoint> result = new Set<SelectionPoint>();
			result.AddRange(selectionPoints);
			result.AddRange(pointsToAdd);

			return result;
		}

		/// <summary>
		/// Shift-Click.
		/// </summary>
		/// <param name="selectionPoints">previously selected points</param>
		/// <param name="evalsToAdd">points to add</param>
		/// <returns>new set of points</returns>
		public static ICollection<SelectionPoint> AddToSelection(ICollection<SelectionPoint> selectionPoints, ICollection<IEvaluation> evalsToAdd)
		{
			Argument.IsNotNull("selectionPoints", selectionPoints);
			Argument.IsNotNull("evalsToAdd", evalsToAdd);

			Set<SelectionPoint> result = new Set<SelectionPoint>();
			result.AddRange(selectionPoints);
			result.AddRange(SelectionPoint.CreateCollection(evalsToAdd));

			return result;
		}

		/// <summary>
		/// This function is used when clicking to incrementally add an IEvaluation to a selection		
		/// This can be used with shift-click, click, or any other gesture that needs to add an IEvaluation.
		/// </summary>
		/// <param name="selection">the current selection</param>
		/// <param name="obj">Usually the IEvaluation that's been prepicked or is part of a SelectionPoint object </param>
		/// <param name="checkVisibility">whether or not to limit the selection to visible objects.  True for single click and shift-clicks.  False for box selects.</param>
		public static void AddToSelection(ICollection<IEvaluation> selection, IEvaluation obj, bool checkVisibility)
		{
			Argument.IsNotNull("obj", obj);

			// This repeats the null check for obj. Deleted objects are dropped quietly.
			if (obj == null || obj.IsDeleted)
				return;

			IHasVisibility hasVisibility = obj as INominalBody;
			// The visibility check uses the object itself if it is a body, otherwise its owning
			// body. Objects with no body are always added.
			if (hasVisibility != null || (hasVisibility = obj.GetParent<INominalBody>()) != null)
			{
				IHasVisualOverride visualOverride = obj as IHasVisualOverride;
				if (checkVisibility && !AppearanceHelper.IsVisible(hasVisibility, visualOverride))
					return;
			}
			selection.Add(obj);
		}

		/// <summary>
		/// Adds an new point to a selection collection, honoring visibility and other rules
		/// </summary>
		/// <param name="selection">the current selection</param>
		/// <param name="obj">the SelectionPoint to be added</param>
		/// <param name="checkVisibility">whether to filter based on visibility or not</param>
		public static void AddToSelectionPoints(ICollection<SelectionPoint> selection, SelectionPoint obj, bool checkVisibility)
		{
			List<IEvaluation> highlight = new List<IEvaluation>();
			AddToSelectionPoints(selection, highlight, obj, checkVisibility);
		}


		/// <summary>
		/// This function is used when clicking to incrementally add an IEvaluation to a SelectionPoint collection		
		/// This can be used with shift-click, click, or any other gesture that needs to add an IEvaluation.
		/// </summary>
		/// <param name="selection">the current selection</param>
		/// <param name="point">the SelectionPoint to be added</param>
		/// <param name="checkVisibility">whether to filter based on visibility or not</param>
		public static void AddToSelectionPoints(ICollection<SelectionPoint> selection, ICollection<IEvaluation> highlight, SelectionPoint point, bool checkVisibility)
		{
			Argument.IsNotNull("obj", point);
			IEvaluation evaluation = point.Target;

			if (evaluation == null || evaluation.IsDeleted)
				return;

			IHasVisibility hasVisibility = evaluation as INominalBody;
			if (hasVisibility != null || (hasVisibility = evaluation.GetParent<INominalBody>()) != null)
			{
				IHasVisualOverride visualOverride = evaluation as IHasVisualOverride;
				if (checkVisibility && !AppearanceHelper.IsVisible(hasVisibility, visualOverride))
					return;
			}

			// A mating condition also queues its parts for highlighting. The symmetry plane uses
			// only component A, cyclic uses both components, and every other type uses both
			// geometric references.
			if (evaluation is IMatingCondition mc)
			{
				if (mc.Type == MatingConditionType.SymmetryPlane)
				{
					highlight.Add(mc.ComponentA);
				}
				else if (mc.Type == MatingConditionType.Cyclic)
				{
					highlight.Add(mc.ComponentA);
					highlight.Add(mc.ComponentB);
				}
				else
				{
					highlight.Add(mc.GeometricA);
					highlight.Add(mc.GeometricB);
				}
			}
			selection.Add(point);
		}

		public static List<IHasLayer> GetSelectedLayeredItems(IEnumerable<IEvaluation> selection)
		{
			List<IHasLayer> layeredItems = new List<IHasLayer>();
			foreach (IEvaluation item in selection)
			{
				IOccurrence occ = item as IOccurrence;
				IEvaluation master = item;
				// Follows the occurrence chain down to the last original, so the layer found is
				// the master's.
				while (occ != null)
				{
					master = occ.Original;
					occ = master as IOccurrence;
				}

				if (master != null)
				{
					IHasLayer layered = master.GetParentOrSelf<IHasLayer>();
					if (layered != null && layered.Layer != null)
						layeredItems.Add(layered);
				}
			}

			return layeredItems;
		}

		/// <summary>
		/// Go find all the edges that can be followed from seedEdge
		/// </summary>
		/// <param name="seedEdge">edge to start the search from</param>
		/// <returns>connected edges</returns>
		public static ICollection<INominalEdge> GetTangentEdges(INominalEdge seedEdge)
		{
			return ConnectivityHelper.GetTangentChain(seedEdge);
		}

		/// <summary>
		/// Go find all the faces that can be followed from seedFace
		/// </summary>
		/// <param name="seedFace">face to start the search from</param>
		/// <returns>connected faces</returns>
		public static ICollection<INominalFace> GetTangentFaces(INominalFace seedFace)
		{
			return ConnectivityHelper.GetTangentChain(seedFace);
		}

		/// <summary>
		/// Tries to get the next selection loop of a selection of nominal edges
		/// </summary>
		/// <param name="nomEdge">The selected edge, always from the current loop of the selection</param>
		/// <param name="preferredPlane">Optional preferred plane to use to guide the selection</param>
		/// <param name="preferredFace">Optional preferred face to use to guide the selection</param>
		/// <param name="selectionState">The instance that tracks the selection loops.  Passed in BY REF and this WILL be updated by the function!</param>
		/// <param name="selection">Takes the new or not changed selection, if there is one</param>
		/// <returns>True if the selection was updated, False otherwise</returns>
		public static bool TryGetLoopEdges(INominalEdge nomEdge, IPlane preferredPlane, INominalFace preferredFace, LoopSelectionState selectionState, out ICollection<IEvaluation> selection)
		{
			ICollection<INominalEdge> loop = EmptyCollection<INominalEdge>.Default;

			// With a preferred plane, and the state sitting on SideTwo, the side whose loop lies
			// wholly in that plane is taken first. This skips the normal cycling order.
			if (preferredPlane != null && selectionState.CurrentSelectionLoop == SelectionLoop.SideTwo)
			{
				ICollection<INominalEdge> selectionOne = ConnectivityHelper.GetLoopEdges(nomEdge, (int)SelectionLoop.SideOne);
				if (ConnectivityHelper.AreAllEdgesInPlane(selectionOne, preferredPlane))
				{
					selectionState.CurrentSelectionLoop = SelectionLoop.SideOne;
					selection = new CollectionConverter<INominalEdge, IEvaluation>(selectionOne);
					return true;
				}

				ICollection<INominalEdge> selectionTwo = ConnectivityHelper.GetLoopEdges(nomEdge, (int)SelectionLoop.SideTwo);
				if (ConnectivityHelper.AreAllEdgesInPlane(selectionTwo, preferredPlane))
				{
					selectionState.CurrentSelectionLoop = SelectionLoop.SideTwo;
					selection = new CollectionConverter<INominalEdge, IEvaluation>(selectionTwo);
					return true;
				}
			}

			// A single preferred face that contains the edge decides the loop directly, and the
			// state is set to the loop index it reports.
			if ((preferredFace != null) && (ConnectivityHelper.GetLoopEdges(nomEdge, preferredFace, out loop, out int preferredFaceLoop)))
			{
				selection = new CollectionConverter<INominalEdge, IEvaluation>(loop);
				selectionState.CurrentSelectionLoop = (SelectionLoop)preferredFaceLoop;
				return true;
			}

			SelectionLoop initialLoop = selectionState.CurrentSelectionLoop;
			bool foundEdgeRow = false;

			do
			{
				SelectionLoop currentLoop = selectionState.CurrentSelectionLoop;
				// Linear edges use a different advance order, so their loops can be offered before
				// the tangent chain.
				LoopSelectionState.AdvanceOrder advanceOrder = (nomEdge.ModelerEdge.Type == EdgeType.Linear) ? LoopSelectionState.AdvanceOrder.LinearEdgesFirst : LoopSelectionState.AdvanceOrder.Normal;
				selectionState.AdvanceCurrentSelectionLoop(advanceOrder);

				// Only entered when the previous loop was SideTwo and a planar loop is stored. It
				// walks neighbouring planar loops, skipping the side one and side two loops of the
				// seed edge, until it finds one that differs from those already picked.
				if (selectionState.SelectedLoopedPlanarEdges != null && currentLoop == SelectionLoop.SideTwo)
				{
					ICollection<INominalEdge> sideOneEdgeLoop = ConnectivityHelper.GetLoopEdges(nomEdge, (int)SelectionLoop.SideOne);
					ICollection<INominalEdge> sideTwoEdgeLoop = ConnectivityHelper.GetLoopEdges(nomEdge, (int)SelectionLoop.SideTwo);

					ICollection<IEvaluation> selectionPoint = selectionState.SelectedLoopedPlanarEdges;
					bool rejected = false;
					// Each pass moves the probe loop outward. It stops when a loop matches neither
					// side loop, or rejects the result when the loop is empty or already seen.
					// Seen means it equals the probe, the stored loop or the first planar loop.
					do
					{
						loop = ConnectivityHelper.TryGetLoopedPlanarEdges(nomEdge, selectionPoint, false);

						// The lines below should reject any edge  loop that is already selected (on either side).
						ICollection<IEvaluation> selectionLoop = CollectionHelper.ConvertAll<INominalEdge, IEvaluation>(loop);

						if (loop.IsEmpty() || CollectionHelper.Equals<IEvaluation>(selectionLoop, selectionPoint) ||
							CollectionHelper.Equals<IEvaluation>(selectionLoop, selectionState.SelectedLoopedPlanarEdges) ||
							(selectionState.FirstSelectedPlanarEdgeLoop != null) && CollectionHelper.Equals<INominalEdge>(loop, selectionState.FirstSelectedPlanarEdgeLoop))
						{
							loop.Clear();
							rejected = true;
							break;
						}

						// The lines below should reject any possible side one or side two edge loop.
						if (CollectionHelper.Equals<INominalEdge>(loop, sideOneEdgeLoop) || CollectionHelper.Equals<INominalEdge>(loop, sideTwoEdgeLoop))
						{
							// The first planar loop found is kept, so later passes can tell when
							// the walk has come back to where it began.
							if (selectionState.FirstSelectedPlanarEdgeLoop == null)
								selectionState.FirstSelectedPlanarEdgeLoop = loop;

							selectionPoint = CollectionHelper.ConvertAll<INominalEdge, IEvaluation>(loop);
						}
						else
							break;
					}
					while (true);

					if (!rejected)
					{
						foundEdgeRow = true;
						selectionState.CurrentSelectionLoop = SelectionLoop.SideTwo;
						if (selectionState.FirstSelectedPlanarEdgeLoop == null)
							selectionState.FirstSelectedPlanarEdgeLoop = loop;
					}
					else if (selectionState.CurrentSelectionLoop == SelectionLoop.TangentChain)
						loop = ConnectivityHelper.GetTangentChain(nomEdge);
				}
				else if (selectionState.CurrentSelectionLoop == SelectionLoop.SideOne || selectionState.CurrentSelectionLoop == SelectionLoop.SideTwo)
					loop = ConnectivityHelper.GetLoopEdges(nomEdge, (int)selectionState.CurrentSelectionLoop);
				else if (selectionState.CurrentSelectionLoop == SelectionLoop.TangentChain)
				{
					loop = ConnectivityHelper.GetTangentChain(nomEdge);

					// With the option on, a linear seed whose tangent chain holds any non-linear
					// edge falls back to its SideOne loop instead.
					if (IncubatorOptions.SelectLaminarEdgeLoopsFirst &&
						nomEdge.ModelerEdge.Type == EdgeType.Linear)
					{
						bool linear = true;
						foreach (var item in loop)
						{
							if (item.ModelerEdge.Type != EdgeType.Linear)
							{
								linear = false;
								break;
							}
						}

						if (!linear)
						{
							selectionState.CurrentSelectionLoop = SelectionLoop.SideOne;
							loop = ConnectivityHelper.GetLoopEdges(nomEdge, (int)selectionState.CurrentSelectionLoop);
						}
					}
				}

				// The first planar loop only survives while a planar row is being followed. Any
				// other result starts the next row search fresh.
				if (!foundEdgeRow)
				{
					selectionState.FirstSelectedPlanarEdgeLoop = null;
				}

				if (!loop.IsEmpty())
					selectionState.SelectedLoopedPlanarEdges = new CollectionConverter<INominalEdge, IEvaluation>(loop);
			}
			while ((loop.Count == 0) && (initialLoop != selectionState.CurrentSelectionLoop || foundEdgeRow));

			if (loop.Count > 0)
			{
				selection = new CollectionConverter<INominalEdge, IEvaluation>(loop);
				return true;
			}
			selection = EmptyCollection<IEvaluation>.Default;
			return false;
		}

		/// <summary>
		/// Tries to get the next selection loop of a selection of block edges
		/// </summary>
		/// <param name="blockEdge">The selected edge, always from the current loop of the selection</param>
		/// <param name="preferredBlockFace">Optional preferred face to use to guide the selection</param>
		/// <param name="selectionState">The instance that tracks the selection loops.  Passed in BY REF and this WILL be updated by the function!</param>
		/// <param name="selection">Stores the new or not changed selection, if there is one</param>
		/// <returns>True if the selection was updated, False otherwise</returns>
		public static bool TryGetLoopBlockEdges(IBlockEdge blockEdge, IBlockFace preferredBlockFace, LoopSelectionState selectionState, out ICollection<IEvaluation> selection)
		{
			ICollection<IBlockEdge> loop = EmptyCollection<IBlockEdge>.Default;

			if ((preferredBlockFace != null) &&
				(loop = ConnectivityHelper.GetLoopBlockEdges(blockEdge, preferredBlockFace, out int preferredBlockFaceLoop)).Count > 0)
			{
				selection = new CollectionConverter<IBlockEdge, IEvaluation>(loop);
				selectionState.CurrentSelectionLoop = (SelectionLoop)preferredBlockFaceLoop;
				return true;
			}
			SelectionLoop initialLoop = selectionState.CurrentSelectionLoop;

			// Same cycling as for nominal edges, but there is no planar-row walk, so the loop ends
			// after one full cycle.
			do
			{
				selectionState.AdvanceCurrentSelectionLoop(LoopSelectionState.AdvanceOrder.Normal);
				// Maps the loop state onto the block face loop index, modulo 3. Whatever the enum
				// values are, the result is always 0, 1 or 2.
				int blockFaceLoop = ((int)selectionState.CurrentSelectionLoop + 1) % 3;

				if (selectionState.CurrentSelectionLoop == SelectionLoop.SideOne ||
					selectionState.CurrentSelectionLoop == SelectionLoop.SideTwo ||
					selectionState.CurrentSelectionLoop == SelectionLoop.TangentChain)
					loop = ConnectivityHelper.GetLoopBlockEdges(blockEdge, blockFaceLoop);

				if (!loop.IsEmpty())
					selectionState.SelectedLoopedPlanarEdges = new CollectionConverter<IBlockEdge, IEvaluation>(loop);
			}
			while ((loop.Count == 0) && (initialLoop != selectionState.CurrentSelectionLoop));

			if (loop.Count > 0)
			{
				selection = new CollectionConverter<IBlockEdge, IEvaluation>(loop);
				return true;
			}
			selection = EmptyCollection<IEvaluation>.Default;
			return false;
		}

		public static bool TryGetCommonBlockVolumes(
			ICollection<IBlockVertex> primaryBlkVertices, IBlockVertex blockVertex, out ICollection<IEvaluation> selection)
		{
			ICollection<IBlockVolume> volumes = ConnectivityHelper.GetCommonBlockVolume(new List<IBlockVertex>(primaryBlkVertices) { blockVertex });
			if (volumes.Count > 0)
			{
				selection = new CollectionConverter<IBlockVolume, IEvaluation>(volumes);
				return true;
			}
			selection = EmptyCollection<IEvaluation>.Default;
			return false;
		}

		public static bool TryGetAlignedBlockFaces(IBlockFace blockFace, double angle, out ICollection<IEvaluation> selection)
		{
			selection = ConnectivityHelper.GetAlignedBlockFaces(blockFace, angle);

			if (selection.Count > 0)
				return true;

			return false;
		}

		public static ICollection<SelectionPoint> HandleSketchLoopSelection(LoopSelectionState selectionState,
		ICollection<SelectionPoint> selection,
		SelectionPoint preselectionPoint,
		SelectMode selectMode,
		IList<ISketchCurve> allCurvesInPlane,
		ISelectionInfo selectionInfo)
		{
			var curve = preselectionPoint.Target as ISketchCurve;
			if (curve == null)
				return selection;

			SelectionPointSet curveSet = new SelectionPointSet();

			if (selectMode == SelectMode.Toggle)
			{
				// In toggle mode, the last single-click set is restamped with the current
				// selection info before being checked for the clicked curve.
				curveSet.AddRange(selectionState.CurrentSingleClickSelection.Select(sp => { sp.SelectionInfo = selectionInfo; return sp; }));
				if (curveSet.Contains(curve))
				{
					// If the curve that was preclicked on was already
					// in the selelction then we need to remove it.

					int loopCount; // we don't care how many loops are in the tangent
					// Clicking a curve that is already selected removes its whole tangent chain,
					// or just the curve if the chain is empty. The loop state then resets so that
					// the next click starts at the tangent chain.
					ICollection<ISketchCurve> blackList = SketchLoopHelper.GetTangentChain(curve, allCurvesInPlane, out loopCount);

					if (blackList.Count > 0)
					{
						curveSet.RemoveRange(blackList);
						selectionState.CurrentLoopStart = curve;

						// Reset the loop starting point
						selectionState.CurrentSelectionLoop = SelectionLoop.SideTwo;
					}
					else
						curveSet.Remove(curve);
					return curveSet;
				}
			}

			//Advance the selection state the normal way
			if (selectionState.CurrentSelectionLoop == SelectionLoop.TangentChain)
				selectionState.CurrentSelectionLoop = SelectionLoop.SideTwo;
			else
				selectionState.CurrentSelectionLoop = SelectionLoop.TangentChain;

			ICollection<ISketchCurve> singleClickSelection;
			if (selectionState.CurrentSelectionLoop == SelectionLoop.TangentChain)
			{
				//Could be a circle, so see if we have one of those and if so, if it was a single loop
				//if so, use that anyway to make sure we get a full circle
				int loopCount;
				ICollection<ISketchCurve> connectedCurves = SketchLoopHelper.GetTangentChain(curve, allCurvesInPlane, out loopCount);

				// For a single tangent loop, such as a circle, the simple path is used unless it
				// holds fewer curves than the chain. This makes sure a closed loop is selected
				// whole.
				if (loopCount == 1)
				{
					bool canGoBackwards;
					singleClickSelection = SketchConnectivityHelper.GetSimplePath(curve,
																					allCurvesInPlane,
																					out canGoBackwards);
					if (singleClickSelection.Count < connectedCurves.Count)
						singleClickSelection = connectedCurves;
				}
				else
					singleClickSelection = connectedCurves;
			}
			else
			{
				bool loop; // don't care about loop state finding path
				singleClickSelection = SketchConnectivityHelper.GetSimplePath(curve, allCurvesInPlane, out loop);
			}

			selectionState.CurrentLoopStart = curve;

			foreach (ISketchCurve t in singleClickSelection)
			{
				// The clicked curve keeps its own selection point, with its hit data, and only
				// takes the new selection info.
				if (t == curve)
					curveSet.Add(new SelectionPoint(preselectionPoint, selectionInfo));
				else
					curveSet.Add(new SelectionPoint(t, selectionInfo));
			}

			return curveSet;
		}

		public static ICollection<SelectionPoint> SelectAllConnectedSketchCurves(
		ICollection<SelectionPoint> selection,
		SelectionPoint preselectionPoint,
		IList<ISketchCurve> allCurvesInPlane,
		ISelectionInfo selectionInfo)
		{
			var curve = preselectionPoint.Target as ISketchCurve;
			// Return the original selection on failure
			if (curve == null)
				return selection;

			SelectionPointSet result = new SelectionPointSet(selection);
			foreach (ISketchCurve t in SketchLoopHelper.GetAllConnectedCurves(curve, allCurvesInPlane))
			{
				if (t == curve)
					result.Add(new SelectionPoint(preselectionPoint, selectionInfo));
				else
					result.Add(new SelectionPoint(t, selectionInfo));
			}

			return result;
		}

		public static bool TryGetRangeSelection(
			ICollection<SelectionPoint> existingSelection,
			IList<ISketchCurve> allCurvesInPlane,
			SelectionPoint rangeStart,
			SelectionPoint rangeEnd,
			out ICollection<SelectionPoint> selection)
		{
			selection = EmptyCollection<SelectionPoint>.Default;
			// Fails on an empty or deleted end, or when both ends hit the same object. Mixed
			// target types fail too.
			if (rangeStart.IsEmpty || rangeEnd.IsEmpty || rangeStart.IsDeleted || rangeEnd.IsDeleted)
				return false;

			//Early out if we don't have a valid range
			if (rangeStart.Target == rangeEnd.Target)
				return false;

			if (rangeStart.Target is ISketchCurve &&
				rangeEnd.Target is ISketchCurve)
			{
				selection = HandleSketchCurveRangeSelection(existingSelection, allCurvesInPlane, rangeStart, rangeEnd);
				return true;
			}

			if (rangeStart.Target is INominalEdge &&
				rangeEnd.Target is INominalEdge)
			{
				selection = HandleTangentRangeSelection(existingSelection, rangeStart, rangeEnd);
				return true;
			}
			return false;
		}

		public static ICollection<SelectionPoint> HandleSketchCurveRangeSelection(
			ICollection<SelectionPoint> selection,
			IList<ISketchCurve> allCurvesInPlane,
			SelectionPoint rangeStart,
			SelectionPoint rangeEnd)
		{
			var start = rangeStart.Target as ISketchCurve;
			var end = rangeEnd.Target as ISketchCurve;

			ICollection<ISketchCurve> singleClickSelection = SketchConnectivityHelper.GetShortestRoute(start, end, allCurvesInPlane);
			if (singleClickSelection.Count > 0)
			{
				// If the route came back running end to start, it is reversed so that it runs from
				// rangeStart to rangeEnd.
				if (singleClickSelection.Count > 1 &&
					(object)singleClickSelection.First() == rangeEnd.Target &&
					(object)singleClickSelection.Last() == rangeStart.Target)
					singleClickSelection = singleClickSelection.Reverse().ToList();

				var result = new List<SelectionPoint>(selection);
				SelectionPoint.TestAddToList(result, singleClickSelection, rangeEnd);
				return result;
			}

			return selection;
		}

		public static ICollection<SelectionPoint> HandleTangentRangeSelection(ICollection<SelectionPoint> selection,
			SelectionPoint rangeStart,
			SelectionPoint rangeEnd)
		{
			var start = rangeStart.Target as INominalEdge;
			var end = rangeEnd.Target as INominalEdge;

			// Get all the edges between the start of the drag operation and the current highlighted object
			ICollection<INominalEdge> rangeCurves = ConnectivityHelper.GetEdgeChainSegment(start, end);

			if (rangeCurves.Count > 0)
			{
				var result = new List<SelectionPoint>(selection);

				SelectionPoint.TestAddToList(result, rangeCurves, rangeEnd);
				return result;
			}

			return selection;
		}

		public static ICollection<SelectionPoint> HandleBodySelection(
			ICollection<SelectionPoint> selection,
			SelectionPoint preselectionPoint,
			ISelectionInfo selectionInfo)
		{
			SelectionPointSet result = new SelectionPointSet();
			// Holding Control keeps the existing selection. Otherwise the result starts empty.
			if (ModifierKeyHelper.IsPressed(Keys.Control))
			{
				result.AddRange(selection);
			}

			var body = preselectionPoint.Target as INominalBody;
			if (body != null)
			{
				result.Add(new SelectionPoint(body, preselectionPoint.ApproximatePoint, selectionInfo));
				// Picking a body removes its faces from the selection, so no face appears
				// alongside its own body.
				result.RemoveRange(body.Faces);
				return result;
			}

			var face = preselectionPoint.Target as INominalFace;
			if (face == null)
				return result;

			body = face.Parent;
			result.Add(new SelectionPoint(body, preselectionPoint.ApproximatePoint, selectionInfo));
			result.RemoveRange(body.Faces);
			return result;
		}

		public static ICollection<SelectionPoint> HandleMeshSelection(
			ICollection<SelectionPoint> selection,
			SelectionPoint preselectionPoint,
			ISelectionInfo selectionInfo)
		{
			SelectionPointSet result = new SelectionPointSet();
			if (ModifierKeyHelper.IsPressed(Keys.Control))
			{
				result.AddRange(selection);
			}

			var meshPoint = preselectionPoint.Target as IMeshPoint;
			if (meshPoint == null)
				return result;

			var mesh = meshPoint.Parent;
			result.Add(new SelectionPoint(mesh, preselectionPoint.ApproximatePoint, selectionInfo));

			// The loop removes through a modifier because it enumerates result while it runs.
			using (var mod = result.GetModifier())
			{
				foreach (var selPoint in result)
				{
					if ((selPoint.Target is IMeshPoint) && ((selPoint.Target as IMeshPoint).Parent == mesh))
						mod.Remove(selPoint);
				}
			}

			return result;

		}

		public static ICollection<SelectionPoint> HandleTripleClickBlockSelection(
			ICollection<SelectionPoint> selection,
			SelectionPoint preselectionPoint,
			ISelectionInfo selectionInfo)
		{
			SelectionPointSet result = new SelectionPointSet();
			if (ModifierKeyHelper.IsPressed(Keys.Control))
			{
				result.AddRange(selection);
			}

			var blkFace = preselectionPoint.Target as IBlockFace;
			if (blkFace == null)
				return result;

			// All faces of every adjacent volume are removed before the volumes are added, so no
			// face stays beside its own volume.
			foreach (IBlockVolume volume in blkFace.BlockVolumes)
			{
				result.RemoveRange(volume.BlockFaces);
			}

			foreach (IBlockVolume volume in blkFace.BlockVolumes)
			{
				result.Add(new SelectionPoint(volume, preselectionPoint.ApproximatePoint, selectionInfo));
			}

			return result;
		}

		public static bool TryHandleStoredSelection(
			IHasVisualOverride visualOverrider,
			LoopSelectionState selectionState,
			SelectionPoint preselectionPoint,
			IHasSelection selection)
		{
			// Global toggle
			if (!UserSettings.Default.ShowStoredSelection)
			{
				// Under the legacy behaviour, true is returned even when the feature is disabled.
				// This may wipe the current selection.
				if (LegacyBehavior.IsLegacy(1.133))
					// Traditionally, when the setting was off we returned true too.
					return true;
				else
					// Fixed behavior, always return false if the feature is disabled
					return false;
			}

			if (preselectionPoint.IsEmpty || preselectionPoint.IsDeleted)
				return false;

			if (!(preselectionPoint.Target is INominalEdge) &&
				!(preselectionPoint.Target is INominalFace))
				return false;

			if (selectionState.TryGetStoredSelection(visualOverrider, preselectionPoint.Target, true, out var selections))
			{
				var bucketList = new List<SelectionBucket>();
				foreach (var kvp in selections)
				{
					bucketList.Add(kvp.Key);

					// Replace the rollover sp with a new point using the hit point
					var sp = SelectionPoint.CreateCollection(kvp.Value);
					// When the pick saved a hit point, the stored points are rebuilt around that
					// point.
					if (preselectionPoint.HasSavedPoint)
						sp = SelectionPoint.CreateReplacementCollection(sp, preselectionPoint);

					selection.BucketSelectionPoints[kvp.Key] = sp;
				}

				// Empty out any buckets that aren't stored selection doesn't hadle
				foreach (var bucket in SelectionBucket.SelectionBuckets)
				{
					if (!bucketList.Contains(bucket) && selection.SelectionBuckets.Contains(bucket))
						selection.BucketSelectionPoints[bucket] = EmptyCollection<SelectionPoint>.Default;
				}

				return true;
			}
			else
			{
				// Under the legacy behaviour, finding no stored selection still returns true.
				if (LegacyBehavior.IsLegacy(1.133))
					// Traditionally, when stored selection was enabled but we didn't select anything?  return true to cause a big wipe out of existing selection.
					return true;
				else
					// Fixed behavior, return false when no stored selection was found
					return false;
			}
		}

		public static ICollection<SelectionPoint> HandleEdgeLoopSelection(
			LoopSelectionState selectionState,
			IEnumerable<SelectionPoint> primarySelection,
			IPlane preferredPlane,
			SelectMode selectMode,
			IEvaluation preselection,
			ISelectionInfo selectionInfo)
		{
			var edge = preselection as INominalEdge;
			SelectionPointSet loopSet = new SelectionPointSet();

			if (selectMode == SelectMode.Toggle)
			{
				loopSet.AddRange(selectionState.CurrentSingleClickSelection);
				// In toggle mode, clicking an edge that is already selected removes its tangent
				// chain, or just the edge if the chain is empty. The loop state resets, and no new
				// loop is computed.
				if (loopSet.Contains(preselection))
				{
					// If the edge that was preclicked on was already
					// in the selelction then we need to remove it.

					ICollection<INominalEdge> blackList = ConnectivityHelper.GetTangentChain(edge);
					if (blackList.Count > 0)
					{
						loopSet.RemoveRange(blackList);
						selectionState.CurrentLoopStart = edge;

						// Reset the loop starting point
						selectionState.CurrentSelectionLoop = SelectionLoop.SideTwo;
					}
					else
						loopSet.Remove(preselection);
					return loopSet;
				}
			}

			INominalFace preferredFace = GetPreferredNomFace(edge, primarySelection);
			ICollection<IEvaluation> singleClickSelection;

			if (TryGetLoopEdges(edge, preferredPlane, preferredFace, selectionState, out singleClickSelection))
			{
				selectionState.CurrentLoopStart = edge;
				loopSet.AddRange(singleClickSelection.Select(edge1 => new SelectionPoint(edge1, selectionInfo)));
			}
			return loopSet;
		}

		/// <summary>
		/// Returns a face only when exactly one selected face belongs to the edge's body, and that
		/// face also bounds the edge. Zero faces, two or more, or one face that does not touch the
		/// edge all give null.
		/// </summary>
		private static INominalFace GetPreferredNomFace(INominalEdge nomEdge, IEnumerable<SelectionPoint> selection)
		{
			INominalBody body = nomEdge.Parent;
			INominalFace preferredFace = null;
			int count = 0;

			foreach (INominalFace face in SelectionPoint.WalkEvaluations(selection).Filter<INominalFace>())
			{
				if (body.Faces.Contains(face))
				{
					if (face.Edges.Contains(nomEdge))
						preferredFace = face;
					++count;
				}
				// A second matching face already rules out a preferred face, so the scan stops
				// early.
				if (count > 1)
					break;
			}

			if (count != 1)
				return null;

			return preferredFace;
		}

		public static ICollection<SelectionPoint> HandleBlockEdgeLoopSelection(
			LoopSelectionState selectionState,
			IEnumerable<SelectionPoint> primarySelection,
			SelectMode selectMode,
			IEvaluation preselection,
			ISelectionInfo selectionInfo)
		{
			var edge = preselection as IBlockEdge;
			SelectionPointSet loopSet = new SelectionPointSet();

			// Toggle mode for block edges only adds to the last set. It never removes.
			if (selectMode == SelectMode.Toggle)
				loopSet.AddRange(selectionState.CurrentSingleClickSelection);

			IBlockFace preferredBlockFace = GetPreferredBlockFace(edge, primarySelection);
			ICollection<IEvaluation> singleClickSelection;

			if (TryGetLoopBlockEdges(edge, preferredBlockFace, selectionState, out singleClickSelection))
			{
				selectionState.CurrentLoopStart = edge;

				loopSet.AddRange(singleClickSelection.Select(edge1 => new SelectionPoint(edge1, selectionInfo)));
			}
			return loopSet;
		}

		/// <summary>
		/// Same rule as GetPreferredNomFace, but it checks against the first block volume of the
		/// edge. An edge with no volumes makes blockVol null.
		/// </summary>
		private static IBlockFace GetPreferredBlockFace(IBlockEdge blockEdge, IEnumerable<SelectionPoint> selection)
		{
			IBlockVolume blockVol = blockEdge.BlockVolumes.FirstOrDefault();
			if (blockVol == null)
				return null;
			IBlockFace preferredFace = null;
			int count = 0;

			foreach (IBlockFace face in SelectionPoint.WalkEvaluations(selection).Filter<IBlockFace>())
			{
				if (blockVol.BlockFaces.Contains(face))
				{
					if (face.BlockEdges.Contains(blockEdge))
						preferredFace = face;
					++count;
				}
				if (count > 1)
					break;
			}

			if (count != 1)
				return null;

			return preferredFace;
		}

		public static ICollection<SelectionPoint> HandleBlockVolumeByVertexSelection(
			LoopSelectionState selectionState,
			IEnumerable<SelectionPoint> primarySelection,
			IEvaluation preselection,
			ISelectionInfo selectionInfo)
		{
			var edge = preselection as IBlockVertex;
			SelectionPointSet blkVolSet = new SelectionPointSet();
			ICollection<IEvaluation> singleClickSelection;

			if (TryGetCommonBlockVolumes(SelectionPoint.WalkEvaluations(primarySelection).Filter<IBlockVertex>().ToList(), edge, out singleClickSelection))
			{
				blkVolSet.AddRange(singleClickSelection.Select(block => new SelectionPoint(block, selectionInfo)));
			}
			return blkVolSet;
		}

		public static ICollection<SelectionPoint> FindAlignedBlockFaces(IBlockFace blkFace, double angle, ISelectionInfo selectionInfo)
		{
			SelectionPointSet blkFaceSet = new SelectionPointSet();
			ICollection<IEvaluation> singleClickSelection;

			if (TryGetAlignedBlockFaces(blkFace, angle, out singleClickSelection))
			{
				blkFaceSet.AddRange(singleClickSelection.Select(block => new SelectionPoint(block, selectionInfo)));
			}
			return blkFaceSet;
		}

		public static ICollection<IEvaluation> InvertSelection<TObject, TContainer>(ICollection<IEvaluation> selection)
			where TObject : class, IEvaluation
			where TContainer : class, IEvaluation
		{
			Set<IEvaluation> result = new Set<IEvaluation>();
			Set<TObject> objects = new Set<TObject>(selection.Filter<TObject>());
			Set<TContainer> containers = new Set<TContainer>();

			// Every container of a selected object is gathered. The inverse is then each
			// container's child of that type that was not selected.
			foreach (TObject obj in objects)
				containers.Add((obj as IEvaluation).GetParent<TContainer>());

			foreach (TContainer container in containers)
			{
				foreach (TObject obj in container.GetChildren<TObject>())
				{
					if (!objects.Contains(obj))
						result.Add(obj);
				}
			}

			return result;
		}

		public static void RefilterSelection(ISelectionPostFilter filter, ICollection<IEvaluation> selection)
		{
			if (filter == null)
				return;

			if (selection.Count == 0)
				return;

			// Invalid items are removed through a modifier, because the selection itself is being
			// enumerated.
			using (CollectionModifier<IEvaluation> modifier = CollectionHelper.GetModifier(selection))
			{
				foreach (IEvaluation evaluation in selection)
				{
					if (!filter.IsValid(evaluation, false))
						modifier.Remove(evaluation);
				}
			}
		}

		/// <summary>
		/// Returns all the INominalBodies in <paramref name="selection"/>, including those of selected parts and components
		/// </summary>
		/// <param name="selection">the selected objects</param>
		/// <returns>the bodies found in the selection</returns>
		public static ICollection<INominalBody> GetAllBodies(IEnumerable<IEvaluation> selection)
		{
			Set<INominalBody> bodies = new Set<INominalBody>();
			foreach (IEvaluation eval in selection)
			{
				// A component stands for all bodies of its source occurrence. Components without a
				// source add nothing.
				IComponent occ = eval as IComponent;

				if (occ != null)
				{
					IPartOcc masterOcc = occ.SourceOccurrence;
					if (masterOcc != null)
					{
						foreach (INominalBody body in masterOcc.WalkAllBodies)
							bodies.Add(body);
					}
				}
				else
				{
					INominalBody nomBody = eval as INominalBody;
					if (nomBody != null)
					{
						bodies.Add(nomBody);
						continue;
					}

					IPart nomOcc = eval as IPart;
					if (nomOcc != null)
					{
						foreach (INominalBody body in nomOcc.WalkAllBodies)
							bodies.Add(body);
					}
				}
			}
			return bodies;
		}

		/// <summary>
		/// Given any selection will return a collection of all meshes in the selection set.
		/// </summary>
		/// <param name="selection">the selected objects</param>
		/// <returns>all meshes in the collection</returns>
		public static ICollection<IMesh> GetAllMeshes(IEnumerable<IEvaluation> selection)
		{
			Set<IMesh> meshes = new Set<IMesh>();
			foreach (IEvaluation eval in selection)
			{
				IComponent occ = eval as IComponent;

				if (occ != null)
				{
					IPartOcc masterOcc = occ.SourceOccurrence;
					if (masterOcc != null)
					{
						foreach (IMesh mesh in masterOcc.WalkChildren<IMesh>(null))
							meshes.Add(mesh);
					}
				}
				else
				{
					IMesh mesh = eval as IMesh;
					if (mesh != null)
					{
						meshes.Add(mesh);
						continue;
					}

					IPart part = eval as IPart;
					if (part != null)
					{
						foreach (IMesh myMesh in part.WalkChildren<IMesh>(null))
							meshes.Add(myMesh);
					}
				}
			}
			return meshes;
		}

		/// <summary>
		/// The object of the active window's document that a script id names; null when none is
		/// found or it is deleted. A script id is the object's master id, then the ids of the
		/// instances on its path out to the root ("1:0/2:0/374:5"), the reverse of the order of
		/// <see cref="NominalPathHelper.ToIdPath"/>.
		/// </summary>
		public static IEvaluation GetFromId(string id)
		{
			IEvaluation eval = GetFromIdEvenDeleted(id);
			return eval == null || eval.IsDeleted ? null : eval;
		}

		/// <summary>
		/// The objects a script id names (see <see cref="GetFromId"/>): the object itself while it
		/// lives, else the objects that survived it (the pieces of a split face...); null when the
		/// id names nothing.
		/// </summary>
		public static ICollection<IEvaluation> GetFromIdWithSurvivors(string id)
		{
			IEvaluation eval = GetFromIdEvenDeleted(id);
			if (eval == null)
				return null;
			if (!eval.IsDeleted)
				return new List<IEvaluation> { eval };
			return eval.Moniker.ResolveSurvivors(DocManager.Instance.GetContext(InteractionWindow.ActiveWindow.Document));
		}

		private static IEvaluation GetFromIdEvenDeleted(string id)
		{
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (window == null || string.IsNullOrEmpty(id))
				return null;
			string path = string.Join("/", Enumerable.Reverse(id.Split('/')));
			try
			{
				return NominalPathHelper.FromIdPath(DocManager.Instance.GetContext(window.Document), path);
			}
			catch (FormatException)
			{
				// an id part that is not "number:number" names nothing
				return null;
			}
		}
	}
}
