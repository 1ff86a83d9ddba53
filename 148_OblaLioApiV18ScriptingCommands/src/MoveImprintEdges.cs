/*
 * Scripting entry points for moving imprint edges. Three Execute overloads differ only in how they
 * get the reference point and direction; GetImprintDirection reports the direction that the
 * face-based overload would use. The direction-only overload picks a point on the first selected
 * edge and forwards to the point-and-direction overload, which builds and runs a
 * MoveImprintEdgesCommandInitializer in the active window. The face-based overload resolves a face
 * under the first edge, derives the direction from it, and builds the same initializer itself.
 * Each Execute returns success at once when the distance is zero within Accuracy tolerance, and
 * otherwise throws ArgumentException when the selection holds no edges.
 */
namespace OblaLio.Api.V18.Scripting.Commands
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Sketch;

using Point = OblaLio.Api.V18.Geometry.Point;
using Direction = OblaLio.Api.V18.Geometry.Direction;
using ModificationOptions = OblaLio.ModificationOptions;
using IDesignEdge = OblaLio.IDesignEdge;

    /// <summary>
    /// Holds only static members, and the private constructor keeps it from being instantiated.
    /// </summary>
    public class MoveImprintEdges
    {
        private MoveImprintEdges()
        {
        }
        
        /// <summary>
        /// Moves edges so that imprint faces tangent to each target face are defined.
        /// </summary>
        /// <param name="selectObject">Edges to imprint.</param>
        /// <param name="location">A point on the interface where the imprint faces should be created.</param>
        /// <param name="direction">The direction to offset along.</param>
        /// <param name="distance">The distance to offset.</param>
        /// <param name="options">The options.</param>
        /// <param name="info">Specifies a command info to use. If not specified, a new command info is created.</param>
        /// <returns>A CommandResult object indicating whether the command completed.</returns>
        [SelectionValidation("ImprintEdges", "selectObject", "Select Edges to imprint", SelectionType.Face | SelectionType.Edge | SelectionType.Curve, 0, ValidationComparer.GreaterThanOrEqualTo, "The ImprintEdges command must include an Edge selection")]
        public static ImprintEdgesResult Execute(ISelection selectObject, Point location, Direction direction, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // Reads the SelectionValidation attributes from this exact overload by its parameter
            // types, so the type array must stay in step with the signature. If they drift apart,
            // GetMethod returns null and the chained call throws NullReferenceException.
            var selectObjectAttributes = typeof(MoveImprintEdges).GetMethod("Execute", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(ISelection), typeof(Point), typeof(Direction), typeof(double), typeof(MoveImprintEdgeOptions), typeof(ICommandInfo) }, null).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // A distance of zero within Accuracy tolerance counts as success before the selection
            // is validated or a command info is created, so that result carries no info.
            if (Accuracy.EqualDoubles(distance, 0))
                return new ImprintEdgesResult(true);
            // A caller-supplied info is kept; otherwise a temporary one comes from the current
            // session's script object manager. The same instance goes to the initializer and to
            // the returned result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Validates the selection against the attribute read above, which admits faces, edges
            // and curves; only edges survive the filter on the next line.
            var selectObjectEvals = SelectionValidation.SelectionValid(selectObjectAttributes, selectObject, null);
            // Faces and curves that passed validation are dropped here, so a selection of faces
            // alone reaches the "No edges selected" exception.
            var localSelectObject = selectObjectEvals.Filter<INominalEdge>().ToList();

            if (!localSelectObject.Any())
                throw new ArgumentException("No edges selected");

            // Public option enums are mapped to the internal mode and extrude type the initializer
            // expects.
            var modeInternal = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
            var extrudeTypeInternal = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // The first selected edge is the reference edge, and the distance is passed negated,
            // so 2.5 becomes -2.5. The options get an empty face-to-point dictionary, and the
            // Maintain flags go into ModificationOptions in the order mirror, connectivity,
            // offset.
            CommandInitializer initialize = new MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, localSelectObject, Point.Unwrap("point", location), localSelectObject.First(), Direction.Unwrap("direction", direction), -distance, modeInternal, new MoveImprintEdgesOptions(new Dictionary<INominalFace, Point3D>(), options.SkipMinimumThresholdCheck, new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true)), options.PullSymmetric, extrudeTypeInternal, options.Copy, options.RemoveOriginEdges, info);

            // Running the initializer performs the command; its outcome and the info used form the
            // result.
            return new ImprintEdgesResult(initialize.Execute(), info);
        }

        /// <summary>
        /// Moves edges so that imprint faces tangent to each target face are defined.
        /// </summary>
        /// <param name="selectObject">Edges to imprint.</param>
        /// <param name="direction">The direction to offset along.</param>
        /// <param name="distance">The distance to offset.</param>
        /// <param name="options">The options.</param>
        /// <param name="info">Specifies a command info to use. If not specified, a new command info is created.</param>
        /// <returns>A CommandResult object indicating whether the command completed.</returns>
        [SelectionValidation("ImprintEdges", "selectObject", "Select Edges to imprint", SelectionType.Face | SelectionType.Edge | SelectionType.Curve, 0, ValidationComparer.GreaterThanOrEqualTo, "The ImprintEdges command must include an Edge selection")]
        public static ImprintEdgesResult Execute(ISelection selectObject, Direction direction, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // Same attribute lookup as the other overloads, keyed on this overload's five
            // parameter types.
            var selectObjectAttributes = typeof(MoveImprintEdges).GetMethod("Execute", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(ISelection), typeof(Direction), typeof(double), typeof(MoveImprintEdgeOptions), typeof(ICommandInfo) }, null).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // Unlike the point overload, this one validates the selection before the zero-distance
            // shortcut.
            var selectObjectEvals = SelectionValidation.SelectionValid(selectObjectAttributes, selectObject, null);

            if (Accuracy.EqualDoubles(distance, 0))
                return new ImprintEdgesResult(true);
            var selectObjectList = selectObjectEvals.Filter<INominalEdge>().ToList();

            if (!selectObjectList.Any())
                throw new ArgumentException("No edges selected");

            // The point on the interface is taken from the first edge's modeler edge at parameter
            // 0.5.
            var first = selectObjectList.First() as IDesignEdge;
            var point = first.ModelerEdge.Point(0.5);

            // The original selection is forwarded, so the point overload validates and filters it
            // again and creates the command info when info is null.
            return MoveImprintEdges.Execute(selectObject, Point.Wrap(point), direction, distance, options, info);
        }



        /// <summary>
        /// Moves edges so that imprint faces tangent to each target face are defined.
        /// </summary>
        /// <param name="selection">Edges to imprint.</param>
        /// <param name="secondarySelection">A face that determines the imprint direction.</param>
        /// <param name="distance">The distance to offset.</param>
        /// <param name="options">The options.</param>
        /// <param name="info">Specifies a command info to use. If not specified, a new command info is created.</param>
        /// <returns>A CommandResult object indicating whether the command completed.</returns>
        [SelectionValidation("ImprintEdges", "selection", "Select Edges to imprint", SelectionType.Face | SelectionType.Edge | SelectionType.Curve, 0, ValidationComparer.GreaterThanOrEqualTo, "The ImprintEdges command must include an Edge selection")]
        [SelectionValidation("ImprintEdges", "secondarySelection", "Select a single Face to imprint upon", SelectionType.Face, 1, ValidationComparer.EqualTo, "The ImprintEdges command must include a single Face secondarySelection")]
        public static ImprintEdgesResult Execute(ISelection selection, ISelection secondarySelection, double distance, MoveImprintEdgeOptions options, ICommandInfo info = null)
        {
            // Both selections are checked against one attribute list holding both
            // SelectionValidation entries.
            var selectionAttributes = typeof(MoveImprintEdges).GetMethod("Execute", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(ISelection), typeof(ISelection), typeof(double), typeof(MoveImprintEdgeOptions), typeof(ICommandInfo) }, null).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // The parameter name picks which attribute applies: this one allows faces, edges or
            // curves, and the next call requires exactly one face.
            var selectionEvals = SelectionValidation.SelectionValid(selectionAttributes, selection, "selection");
            var secondarySelectionEvals = SelectionValidation.SelectionValid(selectionAttributes, secondarySelection, "secondarySelection");

            if (Accuracy.EqualDoubles(distance, 0))
                    return new ImprintEdgesResult(true);
            // Created only after the zero-distance shortcut, so a zero distance leaves no
            // temporary command info behind.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var localSelection = selectionEvals.Filter<INominalEdge>().ToList();

            if (!localSelection.Any())
                throw new ArgumentException("No edges selected");

            var localSecondarySelection = secondarySelectionEvals.Filter<INominalFace>().ToList();

            if (!localSecondarySelection.Any() && localSecondarySelection.Count != 1)
                throw new ArgumentException("Single face not selected");

            // The chosen face and the first edge drive the direction and the point; the other
            // selected edges are only moved.
            INominalFace selectedFace = localSecondarySelection.FirstOrDefault();
            INominalEdge refEdge = localSelection.FirstOrDefault();

            // The block is entered when the reference edge is missing, has no faces, or does not
            // border the selected face.
            if (refEdge == null || refEdge.Faces == null || !refEdge.Faces.Any() || !refEdge.Faces.Contains(selectedFace))
            {
                // Only an edge that has faces but not the selected one gets a substitute face; a
                // missing edge or an edge without faces is rejected at once.
                if (refEdge != null && refEdge.Faces != null && refEdge.Faces.Any() && !refEdge.Faces.Contains(selectedFace))
                {
                    // The scoring criteria come from the master smart variable behind the selected
                    // face's script variable, so each face of the edge is scored by how well it
                    // resembles that face.
                    var refineCharacteristics = ((ISmartVariable)OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(selectedFace).OccurrenceSmartVariable.Master).RefineCharacteristics;
                    // Starting at zero means a face is adopted only with a strictly positive
                    // score; if no face scores, selectedFace stays null and the selection is rejected.
                    var currentMatchWeight = 0.0;
                    // Cleared so that, if no face scores, the null check after the loop throws.
                    selectedFace = null;
                    foreach (var edgeFace in refEdge.Faces)
                    {
                        var faceOccurrence = edgeFace as IOccurrence;
                        // Occurrence faces are scored through their master face, matching the
                        // master-level criteria read above.
                        var faceMaster = faceOccurrence == null ? edgeFace : faceOccurrence.Master as INominalFace;

                        var tempMatchWeight = 0.0;
                        // Criteria that are not face criteria are skipped; each face criterion
                        // adds its match weight to the face's total.
                        foreach(var refineCharacteristic in refineCharacteristics)
                        {
                            var refineCharac = refineCharacteristic as IRefineCharacteristic<INominalFace>;
                            if (refineCharac != null)
                            {
                                var match = refineCharac.GetMatch(faceMaster);
                                tempMatchWeight += match.Weight;
                            }
                        }

                        // Strictly greater keeps the earlier face on a tie. For weights 0.4, 0.7
                        // and 0.7, the second face is chosen.
                        if (tempMatchWeight > currentMatchWeight)
                        {
                            selectedFace = edgeFace;
                            currentMatchWeight = tempMatchWeight;
                        }
                    }

                    if (selectedFace == null)
                        throw new ArgumentException("First provided edge does not reside on provided face");
                }
                else
                    throw new ArgumentException("First provided edge does not reside on provided face");
            }

            // The direction is the negated EdgeHelper.OutwardNormal of the face at the edge's
            // parameter 0.5. GetImprintDirection computes the same value when reversed is false.
            var modelerDirection = -EdgeHelper.OutwardNormal((selectedFace as IDesignFace).ModelerFace, (refEdge as IDesignEdge).ModelerEdge, 0.5);
            // Same parameter 0.5 as the direction, so point and direction refer to one spot on the
            // reference edge.
            var point = (refEdge as IDesignEdge).ModelerEdge.Point(0.5);

            var modeInternal = MoveImprintEdgeModeHelper.GetInternal(options.Mode);
            var extrudeTypeInternal = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // Modeler point and direction are passed as they are, with no Unwrap step; the
            // distance is negated as in the point overload.
            CommandInitializer initialize = new MoveImprintEdgesCommandInitializer(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, localSelection, point, refEdge, modelerDirection, -distance, modeInternal, new MoveImprintEdgesOptions(new Dictionary<INominalFace, Point3D>(), options.SkipMinimumThresholdCheck, new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true)), options.PullSymmetric, extrudeTypeInternal, options.Copy, options.RemoveOriginEdges, info);

            return new ImprintEdgesResult(initialize.Execute(), info);
        }



        /// <summary>
        /// Calculates the direction to move imprint edges. This function provides the direction as would be calculated when the imprint dialog box is open
        /// </summary>
        /// <param name="selection">Edges to imprint.</param>
        /// <param name="secondarySelection">Face to optionally pull edges onto.</param>
        /// <param name="reversed">Reverses the direction.</param>
        /// <returns> A Direction object indicating the calculated move direction.</returns>
        [ReplayCreateMethodAttribute]
        public static Direction GetImprintDirection(ISelection selection, ISelection secondarySelection, bool reversed)
        {
            // Uses the selection's evaluations directly, with no SelectionValidation attribute
            // check and no zero-distance shortcut.
            var localSelection = SelectionMethods.GetEvaluations(selection).Filter<INominalEdge>().ToList();

            if (!localSelection.Any())
                throw new ArgumentException("No edges selected");

            var localSecondarySelection = SelectionMethods.GetEvaluations(secondarySelection).Filter<INominalFace>().ToList();

            // The face list must hold exactly one face.
            if (!localSecondarySelection.Any() || localSecondarySelection.Count != 1)
                throw new ArgumentException("Single face not selected");

            // From here on, the face resolution repeats the face-based Execute overload step for
            // step, so the direction returned matches what that overload would imprint along.
            INominalFace selectedFace = localSecondarySelection.FirstOrDefault();
            INominalEdge refEdge = localSelection.FirstOrDefault();

            // An edge that lacks the selected face gets the best-scoring face among its own faces;
            // a missing edge or an edge without faces throws.
            if (refEdge == null || refEdge.Faces == null || !refEdge.Faces.Any() || !refEdge.Faces.Contains(selectedFace))
            {
                if (refEdge != null && refEdge.Faces != null && refEdge.Faces.Any() && !refEdge.Faces.Contains(selectedFace))
                {
                    var refineCharacteristics = ((ISmartVariable)OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(selectedFace).OccurrenceSmartVariable.Master).RefineCharacteristics;
                    var currentMatchWeight = 0.0;
                    selectedFace = null;
                    foreach (var edgeFace in refEdge.Faces)
                    {
                        var faceOccurrence = edgeFace as IOccurrence;
                        var faceMaster = faceOccurrence == null ? edgeFace : faceOccurrence.Master as INominalFace;

                        var tempMatchWeight = 0.0;
                        foreach(var refineCharacteristic in refineCharacteristics)
                        {
                            var refineCharac = refineCharacteristic as IRefineCharacteristic<INominalFace>;
                            if (refineCharac != null)
                            {
                                var match = refineCharac.GetMatch(faceMaster);
                                tempMatchWeight += match.Weight;
                            }
                        }

                        // Ties keep the earlier face; a face is adopted only with a positive total
                        // weight.
                        if (tempMatchWeight > currentMatchWeight)
                        {
                            selectedFace = edgeFace;
                            currentMatchWeight = tempMatchWeight;
                        }
                    }

                    if (selectedFace == null)
                        throw new ArgumentException("First provided edge does not reside on provided face");
                }
                else
                    throw new ArgumentException("First provided edge does not reside on provided face");
            }

            // Negated outward normal of the face at the edge's parameter 0.5, the same value the
            // face-based Execute passes to its initializer.
            var modelerDirection = -EdgeHelper.OutwardNormal((selectedFace as IDesignFace).ModelerFace, (refEdge as IDesignEdge).ModelerEdge, 0.5);
            // Reversing flips the sign once more, which yields the un-negated outward normal.
            if(reversed)
                modelerDirection = -modelerDirection;
            return Direction.Wrap(modelerDirection);
        }
    }
}
