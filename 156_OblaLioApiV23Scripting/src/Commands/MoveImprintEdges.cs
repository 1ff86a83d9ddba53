using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V23.Geometry.Point;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Accuracy = OblaLio.Geometry.Accuracy;
namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// Static script command class. Each overload either moves edges by a distance or first
	/// converts a target dimension into a distance and then moves them. GetImprintDirection reports
	/// the move direction without changing the model.
	/// </summary>
	public class MoveImprintEdges
	{
		/// <summary>
		/// The private constructor prevents instances, because every entry point is static.
		/// </summary>
		private MoveImprintEdges() { }

		/// <summary>
		/// Moves imprint edges of a face or faces a specified distance and direction.
		/// </summary>
		/// <param name="selectObject"><see cref="Selection.ISelection"/> that contains all edges to move.</param>
		/// <param name="location">The <see cref="Point"/> at which to raycast via the <paramref name="direction"/> to identify the face on which the imprint edges reside.</param>
		/// <param name="direction">The <see cref="Direction"/> to use to raycast with the <paramref name="location"/> to identify the face on which the imprint edges reside.</param>
		/// <param name="distance">The distance of which to move the selected edges.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <param name="info">The <see cref="ICommandInfo"/>.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		[ValueParameter("distance", ScriptValueType.Distance)]
		[LocalizedParameter("location")]
		[LocalizedParameter("direction")]
		[LocalizedParameter("options")]
		[SelectionValidationAttribute2("ImprintEdges", "selectObject", SelectionType.Edge | SelectionType.Curve | SelectionType.Face)]
		public static ImprintEdgesResult Execute(
			ISelection selectObject,
			Point location,
			Direction direction,
			double distance,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// The validation rules come from the attributes on this overload, read by reflection.
			// Changing those attributes changes which selection types are accepted.
			List<SelectionValidationAttribute2> ValidationAttributes = ((IEnumerable)MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2))).Cast<SelectionValidationAttribute2>().ToList();
			// A distance within modeler tolerance of zero returns success straight away. In that
			// case the selection is not validated, no command info is created and the model is not
			// touched.
			if (Accuracy.EqualDoubles(distance, 0))
				return new ImprintEdgesResult(true);
			// A temporary command info is created when the caller passes none, so the result
			// always carries one.
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			// Only nominal edges survive the filter; faces and curves that pass validation are
			// dropped here.
			List<OblaLio.INominalEdge> EdgeList = System.Linq.Enumerable.ToList(SelectionValidation.SelectionValid(ValidationAttributes, selectObject).Filter<OblaLio.INominalEdge>());
			if (!EdgeList.Any())
				throw new ArgumentException("No edges selected");
			// The script-level mode and extrude type are mapped to their internal counterparts
			// before being handed to the command.
			OblaLio.Commands.MoveImprintEdgesCommand.Mode Mode = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
			OblaLio.Commands.ExtrudeType ExtrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
			// The last flag is always true here; only the three relationship flags come from the
			// options.
			OblaLio.ModificationOptions modification = new OblaLio.ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
			// The distance is negated before it reaches the command. For example, distance 5 is
			// passed as -5. The first edge serves as the reference edge for location and
			// direction, and the per-face point map starts empty.
			return new ImprintEdgesResult(new MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, EdgeList, Point.Unwrap("point", location), EdgeList.First(), Direction.Unwrap("direction", direction), -distance, Mode, new MoveImprintEdgesOptions(new Dictionary<OblaLio.INominalFace, OblaLio.Geometry.Point3D>(), options.SkipMinimumThresholdCheck, modification), options.PullSymmetric, ExtrudeType, options.Copy, options.RemoveOriginEdges, info).Execute(), info);
		}

		/// <summary>
		/// Moves imprint edges of a face or faces so that a given dimension (point to point) is equal to user specified value.
		/// </summary>
		/// <param name="selectObject"><see cref="Selection.ISelection"/> that contains all edges to move.</param>
		/// <param name="location">The <see cref="Point"/> at which to raycast via the <paramref name="direction"/> to identify the face on which the imprint edges reside.</param>
		/// <param name="direction">The <see cref="Direction"/> to use to raycast with the <paramref name="location"/> to identify the face on which the imprint edges reside.</param>
		/// <param name="reference"><see cref="ISelection"/> containing the dimension to be used to determine the distance to move imprint edges. Usually this is an instance of <see cref="IRulerDimension"/>, but could also reference a graphical dimension or 3d line selection.</param>
		/// <param name="dimension">Double value of the length to set the dimension equal to.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <param name="info">The <see cref="ICommandInfo"/>.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		public static ImprintEdgesResult SetDimension(
			ISelection selectObject,
			Point location,
			Direction direction,
			ISelection reference,
			double dimension,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{

			// The wrapped direction is stripped so the ruler-dimension computation works on the
			// internal direction together with the edges and the first reference evaluation.
			double? NewDistance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations(), reference.GetEvaluations().FirstOrDefault(), dimension, direction.RemoveWrapper(), TransformDistanceFromRulerDimension.TransformCommandType.MoveEdgeImprintEdges);
			// If no distance can be derived from the dimension, a failed result is returned and
			// nothing is moved.
			if (!NewDistance.HasValue || NewDistance == null)
				return new ImprintEdgesResult(false, info);

			// The derived distance goes through the normal Execute path, so a zero result still
			// short-circuits as a success.
			return Execute(selectObject, location, direction, NewDistance.Value, options, info);

		}


		/// <summary>
		/// Moves imprint edges of a face or faces a specified distance and direction.
		/// </summary>
		/// <param name="selectObject"><see cref="Selection.ISelection"/> that contains all edges to move.</param>
		/// <param name="direction">The <see cref="Direction"/> to use to move the imprint edges.</param>
		/// <param name="distance">The distance of which to move the selected edges.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <param name="info">The <see cref="ICommandInfo"/>.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		[ValueParameter("distance", ScriptValueType.Distance)]
		[LocalizedParameter("direction")]
		[LocalizedParameter("options")]
		[SelectionValidationAttribute2("ImprintEdges", "selectObject", SelectionType.Edge | SelectionType.Curve | SelectionType.Face)]
		public static ImprintEdgesResult Execute(
			ISelection selectObject,
			Direction direction,
			double distance,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// Unlike the overload with a location, this one validates before the zero-distance
			// check. An invalid selection therefore throws even when the distance is zero.
			ICollection<IEvaluation> validSelection = SelectionValidation.SelectionValid(((IEnumerable)MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2))).Cast<SelectionValidationAttribute2>().ToList(), selectObject);
			if (Accuracy.EqualDoubles(distance, 0))
				return new ImprintEdgesResult(true);
			List<OblaLio.INominalEdge> edgeList = System.Linq.Enumerable.ToList(validSelection.Filter<OblaLio.INominalEdge>());
			if (!edgeList.Any()) throw new ArgumentException("No edges selected");
			// The raycast location is taken at parameter 0.5 of the first edge, the middle of its
			// parameter range. The call then delegates to the overload that takes a location.
			Point3D point = OblaLio.Modeler.EdgeHelper.Point(edgeList.First().ModelerEdge, 0.5d);
			return Execute(selectObject, Point.Wrap(point), direction, distance, options, info);
		}

		/// <summary>
		/// Moves imprint edges of a face or faces so that a given dimension (point to point) is equal to user specified value.
		/// </summary>
		/// <param name="selectObject"><see cref="Selection.ISelection"/> that contains all edges to move.</param>
		/// <param name="direction">The <see cref="Direction"/> to use to move the imprint edges.</param>
		/// <param name="reference"><see cref="ISelection"/> containing the dimension to be used to determine the distance to move imprint edges. Usually this is an instance of <see cref="IRulerDimension"/>, but could also reference a graphical dimension or 3d line selection.</param>
		/// <param name="dimension">Double value of the length to set the dimension equal to.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <param name="info">The <see cref="ICommandInfo"/>.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		public static ImprintEdgesResult SetDimension(
			ISelection selectObject,
			Direction direction,
			ISelection reference,
			double dimension,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{

			// This matches the location-based SetDimension, but the derived distance is applied
			// through the overload that computes its own location.
			double? NewDistance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations(), reference.GetEvaluations().FirstOrDefault(), dimension, direction.RemoveWrapper(), TransformDistanceFromRulerDimension.TransformCommandType.MoveEdgeImprintEdges);
			if (!NewDistance.HasValue || NewDistance == null)
				return new ImprintEdgesResult(false, info);

			return Execute(selectObject, direction, NewDistance.Value, options, info);

		}



		/// <summary>
		/// Moves imprint edges of a face a distance. The secondary selection determines which of potentially many matching imprint edges that can be moved due to geometry.
		/// </summary>
		/// <param name="selection"><see cref="Selection.ISelection"/> that contains all imprint edges to move.</param>
		/// <param name="secondarySelection"><see cref="Selection.ISelection"/> that identifies the face from which to move the imprint edges (through raycasting). This also identifies the imprint edge -> direction to move the imprint edges along.</param>
		/// <param name="distance">The distance of which to move the selected edges.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <param name="info">The <see cref="ICommandInfo"/>.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		[ValueParameter("distance", ScriptValueType.Distance)]
		[LocalizedParameter("options")]
		[SelectionValidationAttribute2("ImprintEdges", "selection", SelectionType.Edge | SelectionType.Curve | SelectionType.Face)]
		[SelectionValidationAttribute2("ImprintEdges", "secondarySelection", SelectionType.Face, 1, ValidationComparer.GreaterThanOrEqualTo, "ScriptSecondarySelection")]
		public static ImprintEdgesResult Execute(
			ISelection selection,
			ISelection secondarySelection,
			double distance,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// Both selections are checked against the attribute whose parameter name matches. The
			// secondary selection must hold at least one face.
			List<SelectionValidationAttribute2> selectionValidationAttribute2List = ((IEnumerable)MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2))).Cast<SelectionValidationAttribute2>().ToList();
			ICollection<IEvaluation> validSelection1 = SelectionValidation.SelectionValid(selectionValidationAttribute2List, selection, "selection");
			ICollection<IEvaluation> validSelection2 = SelectionValidation.SelectionValid(selectionValidationAttribute2List, secondarySelection, "secondarySelection");
			// Validation of both selections has already run, so invalid input throws before a zero
			// distance returns success.
			if (Accuracy.EqualDoubles(distance, 0))
				return new ImprintEdgesResult(true);
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			List<OblaLio.INominalEdge> nominalEdgeList = System.Linq.Enumerable.ToList(validSelection1.Filter<OblaLio.INominalEdge>());
			if (!nominalEdgeList.Any())
				throw new ArgumentException("No edges selected");
			List<OblaLio.INominalFace> nominalFaceList = System.Linq.Enumerable.ToList(validSelection2.Filter<OblaLio.INominalFace>());
			// Only the first face is used when several are supplied.
			if (!nominalFaceList.Any() && nominalFaceList.Count != 1)
				throw new ArgumentException("Single face not selected");
			OblaLio.INominalFace Face = nominalFaceList.FirstOrDefault();
			OblaLio.INominalEdge Edge = nominalEdgeList.FirstOrDefault();
			// The first edge must lie on the chosen face. If it does not, a face of that edge is
			// substituted below.
			if (Edge == null || Edge.Faces == null || !Edge.Faces.Any() || !Edge.Faces.Contains(Face))
			{
				// When the edge has faces but none of them is the selected one, each face of the
				// edge is scored against the refine characteristics of the selected face's master.
				// This lets a face from another occurrence stand in for the matching face.
				if (Edge != null && Edge.Faces != null && Edge.Faces.Any() && !Edge.Faces.Contains(Face))
				{
					IList<IRefineCharacteristicIntellisense> refineCharacteristics = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(Face).OccurrenceSmartVariable.Master.RefineCharacteristics;
					double bestScore = 0.0;
					foreach (OblaLio.INominalFace nf in Edge.Faces)
					{
						OblaLio.IOccurrence iOccurrence = nf as OblaLio.IOccurrence;
						// Occurrence faces are compared through their master, because the
						// characteristics belong to a master.
						OblaLio.INominalFace master = iOccurrence == null ? nf : iOccurrence.Master as OblaLio.INominalFace;
						double score =  0.0;
						foreach (IRefineCharacteristicIntellisense characteristicIntellisense in (IEnumerable<IRefineCharacteristicIntellisense>)refineCharacteristics )
						{
							IRefineCharacteristic<OblaLio.INominalFace> refineCharacteristic = characteristicIntellisense as IRefineCharacteristic<OblaLio.INominalFace>;
							if (refineCharacteristic != null)
								score += (refineCharacteristic.GetMatch(master).Weight);
						}
						// Because the comparison is strict, ties keep the earlier face. If no face
						// scores above zero, an argument error is raised below.
						if (score > bestScore)
						{
							Face = nf;
							bestScore = score;
						}
					}
					if (Face == null || !Edge.Faces.Contains(Face))
						throw new ArgumentException("First provided edge does not reside on provided face");
				}
				else
					throw new ArgumentException("First provided edge does not reside on provided face");
			}
			// The outward normal of the face at the edge midpoint is negated, so the move
			// direction points into the face rather than away from it.
			OblaLio.Geometry.Direction faceNormal = -OblaLio.Modeler.EdgeHelper.OutwardNormal(Face.ModelerFace, Edge.ModelerEdge, 0.5);
			// The location passed to the command is the midpoint by parameter of the first edge,
			// not a raycast point.
			OblaLio.Geometry.Point3D location = OblaLio.Modeler.EdgeHelper.Point(Edge.ModelerEdge, 0.5);
			OblaLio.Commands.MoveImprintEdgesCommand.Mode Mode = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
			OblaLio.Commands.ExtrudeType ExtrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
			OblaLio.ModificationOptions modification = new OblaLio.ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
			// As in the location overload, the distance is negated and the first edge serves as
			// the reference edge.
			return new ImprintEdgesResult(new MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, nominalEdgeList, location, Edge, faceNormal, -distance, Mode, new MoveImprintEdgesOptions(new Dictionary<OblaLio.INominalFace, OblaLio.Geometry.Point3D>(), options.SkipMinimumThresholdCheck, modification), options.PullSymmetric, ExtrudeType, options.Copy, options.RemoveOriginEdges, info).Execute(), info);
		}



		/// <summary>
		/// Moves imprint edges of a face so that a specified dimension (point to point) is equal to user specified value. The secondary selection determines which of potentially many matching imprint edges that can be moved due to geometry.
		/// </summary>
		/// <param name="selection"><see cref="Selection.ISelection"/> that contains all imprint edges to move.</param>
		/// <param name="secondarySelection"><see cref="Selection.ISelection"/> that identifies the face from which to move the imprint edges (through raycasting). This also identifies the imprint edge -> direction to move the imprint edges along.</param>
		/// <param name="reference"><see cref="ISelection"/> containing the dimension to be used to determine the distance to move imprint edges. Usually this is an instance of <see cref="IRulerDimension"/>, but could also reference a graphical dimension or 3d line selection.</param>
		/// <param name="dimension">Double value of the length to set the dimension equal to.</param>
		/// <param name="options"><see cref="MoveImprintEdgeOptions"/> to use when editing face geometry.</param>
		/// <returns><see cref="ImprintEdgesResult"/></returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		public static ImprintEdgesResult SetDimension(
			ISelection selection,
			ISelection secondarySelection,
			ISelection reference,
			double dimension,
			MoveImprintEdgeOptions options,
			OblaLio.Commands.Script.ICommandInfo info = null)
		{

			// This overload passes the face evaluations, not a direction, to the distance
			// computation, so the face defines the measurement direction.
			double? NewDistance = TransformDistanceFromRulerDimension.GetDistance(selection.GetEvaluations(), secondarySelection.GetEvaluations(), reference.GetEvaluations().FirstOrDefault(), dimension, TransformDistanceFromRulerDimension.TransformCommandType.MoveEdgeImprintEdges);
			if (!NewDistance.HasValue || NewDistance == null)
				return new ImprintEdgesResult(false, info);

			// The derived distance is applied through the secondary-selection Execute, which
			// resolves the same face again.
			return Execute(selection, secondarySelection, NewDistance.Value, options, info);

		}

		/// <summary>
		/// Gets the imprint direction associated with the secondarySelection face.
		/// </summary>
		/// <param name="selection"><see cref="Selection.ISelection"/> that contains all imprint edges to move.</param>
		/// <param name="secondarySelection"><see cref="Selection.ISelection"/> that identifies the face from which to move the imprint edges (through raycasting). This also identifies the imprint edge -> direction to move the imprint edges along.</param>
		/// <param name="reversed"><see cref="Boolean"/> which represents if the imprint direction is reversed relative to the face normal.</param>
		/// <returns><see cref="Direction"/> of the imprint edges</returns>
		/// <exception cref="ArgumentException">Thrown when no edges are selected, when too many faces or face instances are selected, or when no imprint edges are found.</exception>
		[ReplayCreateMethod]
		[SelectionValidationAttribute2("ImprintEdges", "selection", SelectionType.Edge)]
		[SelectionValidationAttribute2("ImprintEdges", "secondarySelection", SelectionType.Face, 1, ValidationComparer.GreaterThanOrEqualTo, "ScriptSecondarySelection")]
		[LocalizedParameter("Reversed")]
		public static Direction GetImprintDirection(
			ISelection selection,
			ISelection secondarySelection,
			bool reversed)
		{

			// This method does not call SelectionValid; it filters the raw evaluations directly,
			// so the attributes here serve replay and documentation only.
			List<OblaLio.INominalEdge> EdgeList = System.Linq.Enumerable.ToList(selection.GetEvaluations().Filter<OblaLio.INominalEdge>());
			if (!EdgeList.Any())
				throw new ArgumentException("No edges selected");
			List<OblaLio.INominalFace> FaceList = System.Linq.Enumerable.ToList(secondarySelection.GetEvaluations().Filter<OblaLio.INominalFace>());
			if (!FaceList.Any() || FaceList.Count != 1)
				throw new ArgumentException("Single face not selected");
			OblaLio.INominalFace Face = FaceList.FirstOrDefault();
			OblaLio.INominalEdge Edge = EdgeList.FirstOrDefault();
			// The face resolution mirrors the secondary-selection Execute, so both report and move
			// along the same face.
			if (Edge == null || Edge.Faces == null || !Edge.Faces.Any() || !Edge.Faces.Contains(Face))
			{
				if (Edge != null && Edge.Faces != null && Edge.Faces.Any() && !Edge.Faces.Contains(Face))
				{
					IList<IRefineCharacteristicIntellisense> RefineCharacteristics = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(Face).OccurrenceSmartVariable.Master.RefineCharacteristics;
					double bestScore = 0;
					foreach (OblaLio.INominalFace nf in Edge.Faces)
					{
						OblaLio.IOccurrence iOcc = nf as OblaLio.IOccurrence;
						OblaLio.INominalFace master = iOcc == null ? nf : iOcc.Master as OblaLio.INominalFace;
						double score = 0;
						foreach (IRefineCharacteristicIntellisense refine in (IEnumerable<IRefineCharacteristicIntellisense>)RefineCharacteristics)
						{
							IRefineCharacteristic<OblaLio.INominalFace> refineChar = refine as IRefineCharacteristic<OblaLio.INominalFace>;
							if (refineChar != null)
								score += (refineChar.GetMatch(master).Weight);
						}
						if (score > bestScore)
						{
							Face = nf;
							bestScore = score;
						}
					}
					if (Face == null || !Edge.Faces.Contains(Face))
						throw new ArgumentException("First provided edge does not reside on provided face");
				}
				else
					throw new ArgumentException("First provided edge does not reside on provided face");
			}

			// By default this is the same inward direction that the secondary-selection Execute
			// hands to the command.
			OblaLio.Geometry.Direction faceNormal = -OblaLio.Modeler.EdgeHelper.OutwardNormal(Face.ModelerFace, Edge.ModelerEdge, 0.5);
			// The location is computed but does not affect the returned direction.
			OblaLio.Geometry.Point3D location = OblaLio.Modeler.EdgeHelper.Point(Edge.ModelerEdge, 0.5);
			// Reversed flips the direction to the face's outward normal.
			if (reversed)
			{
				faceNormal = -faceNormal;
			}

			return Direction.Wrap(faceNormal);
		}

	}
}
