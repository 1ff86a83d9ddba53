/*
 * Exposes edge extrusion to scripts through static overloads. Each Execute overload validates its
 * selections against the SelectionValidationAttribute2 attributes on that overload. It sorts the
 * resulting evaluations into nominal edges, sketch curves and, in the up-to overload, edge points,
 * then works out a location and direction. Everything then goes to a command initializer, and the
 * initializer's Execute result is wrapped in an ExtrudeEdgesResult. The SetDimension overloads
 * turn a ruler dimension into a distance with TransformDistanceFromRulerDimension and forward it
 * to the matching Execute overload. When no ICommandInfo is passed, a temporary one comes from the
 * current session's script object manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Point = OblaLio.Api.V23.Geometry.Point;
using ExtrudeType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IDesignEdge = OblaLio.IDesignEdge;
    using IDesignFace = OblaLio.IDesignFace;
    using Session = OblaLio.UserInterface.Session;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    using Accuracy = OblaLio.Geometry.Accuracy;
    /// <summary>
    /// Holds only static entry points, so the selection lists and directions are built fresh on
    /// every call.
    /// </summary>
    public class ExtrudeEdges
    {
        /// <summary>
        /// Private so the class cannot be instantiated; every member is reached statically.
        /// </summary>
        private ExtrudeEdges() { }


        /// <summary>
        /// These attributes are data for the method body as well as for the scripting layer: they
        /// are read back by reflection below, so changing them changes which selections pass
        /// validation.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeEdges", "selectObject", SelectionType.Edge, 0,
           ValidationComparer.None, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("location", "ScriptLocation")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ExtrudeEdgesResult Execute(ISelection selectObject, Point location, Direction direction, double distance,
           ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            // GetCurrentMethod returns this overload, so only the attributes declared directly
            // above it are used; each overload reads its own set.
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).
                Cast<SelectionValidationAttribute2>().
                ToList();

            // Zero is tested with Accuracy tolerance and checked before the selection is
            // validated, so a zero distance returns success with a null info whatever was
            // selected.
            if (Accuracy.EqualDoubles(distance, 0.0))
            {
                // nothing to extrude
                return new ExtrudeEdgesResult(true, null);
            }

            // check for things that will work and return the evaluations
            var evaluations = SelectionValidation.SelectionValid(attributes, selectObject, null);

            // convert the general IEvaluations into the specific types required by the command
            var selectEdgePoints = new List<SelectionPoint>();
            // Two lists keep model edges and sketch curves apart because the initializer takes
            // them as separate arguments.
            var sketchCurvePoints = new List<SelectionPoint>();
            // An evaluation that is neither an INominalEdge nor an ISketchCurve is skipped
            // silently; an edge is never also added as a sketch curve because of the else.
            foreach (var evaluation in evaluations)
            {
                var edge = evaluation as INominalEdge;
                if (edge != null)
                    selectEdgePoints.Add(new SelectionPoint(edge));
                else
                {
                    var sketchCurve = evaluation as ISketchCurve;
                    if (sketchCurve != null)
                        sketchCurvePoints.Add(new SelectionPoint(sketchCurve));
                }
            }

            // now we can run the command
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            // The caller's location and direction are unwrapped from the V23 API types into
            // internal geometry before they reach the initializer; the same info is handed to the
            // initializer and stored in the result.
            return new ExtrudeEdgesResult(
               new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, Point.Unwrap("point", location), Direction.Unwrap("direction", direction),
                  selectEdgePoints, sketchCurvePoints, distance, options.PullSymmetric, options.Copy, options.NaturalExtension,
                  extrudeType, info).
                  Execute(), info);
        }


        /// <summary>
        /// Distance variant driven by a ruler dimension measured from the first evaluation of
        /// reference, along the given direction.
        /// </summary>
        public static ExtrudeEdgesResult SetDimension(ISelection selectObject, Point location, Direction direction, 
            ISelection reference, double dimension,
            ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            // Only the first reference evaluation is used; the direction is unwrapped so the
            // conversion works in internal geometry.
            var convertedDimension = TransformDistanceFromRulerDimension.GetDistance(
                SelectionMethods.GetEvaluations(selectObject),
                SelectionMethods.GetEvaluations(reference).FirstOrDefault(),
                dimension,
                WrapperHelper.RemoveWrapper(direction),
                TransformDistanceFromRulerDimension.TransformCommandType.ExtrudeEdgeCommand);

            // No distance could be derived from the dimension, so a failed result is returned
            // carrying the caller's info, which may be null.
            if (!convertedDimension.HasValue)
            {
                return new ExtrudeEdgesResult(false, info);
            }

            // Forwards to the located overload, which validates the selection again and treats a
            // converted distance of zero as success.
            return ExtrudeEdges.Execute(selectObject, location, direction, 
                convertedDimension.Value, options, info);
        }

        /// <summary>
        /// Second selection accepts datum axes, faces and edges; it supplies the extrusion
        /// direction instead of an explicit Direction argument.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeEdges", "selectObject", SelectionType.Edge, 0,
           ValidationComparer.None, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
        [SelectionValidationAttribute2("ExtrudeEdges", "secondarySelection", SelectionType.DatumAxis | SelectionType.Face | SelectionType.Edge, 0,
           ValidationComparer.None, "ScriptSecondarySelection", null, "ScriptDatumAxisFaceEdgeCurveSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ExtrudeEdgesResult Execute(ISelection selectObject, ISelection secondarySelection,
           double distance, ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            // Unlike the first overload, both selections are validated before the zero-distance
            // check, each under its own parameter name.
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).
                Cast<SelectionValidationAttribute2>().
                ToList();

            var evaluations = SelectionValidation.SelectionValid(attributes, selectObject, "selectObject");
            var secondaryEvaluations = SelectionValidation.SelectionValid(attributes, secondarySelection, "secondarySelection");

            // Returns success with a null info, as in the other overloads, rather than the info
            // that would be created below.
            if (Accuracy.EqualDoubles(distance, 0.0))
            {
                // nothing to extrude
                return new ExtrudeEdgesResult(true, null);
            }
            // now we can run the command
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Same classification as the first overload: an edge goes only to the edge list, and
            // anything else that is a sketch curve goes to the curve list.
            var selectEdgePoints = new List<SelectionPoint>();
            var sketchCurvePoints = new List<SelectionPoint>();
            // Zero marks "no direction yet"; the check after the loop relies on it staying Zero
            // when no secondary item yields one.
            OblaLio.Geometry.Direction dir = OblaLio.Geometry.Direction.Zero;

            foreach (var item in evaluations)
            {
                var edge = item as INominalEdge;
                if (edge != null)
                    selectEdgePoints.Add(new SelectionPoint(edge));
                else
                {
                    var sketchCurve = item as ISketchCurve;
                    if (sketchCurve != null)
                        sketchCurvePoints.Add(new SelectionPoint(sketchCurve));
                }
            }

            // Items are visited in order, and a break leaves the loop with the direction found so
            // far.
            foreach (var item in secondaryEvaluations)
            {
                // A face gets special handling only when it can give a direction on its own terms;
                // otherwise it falls through to the generic lookup below.
                var face = item as INominalFace;
                if (face != null)
                {
                    // When edges were selected, only the first one is compared with the face.
                    if (selectEdgePoints.Any())
                    {
                        var line = selectEdgePoints.FirstOrDefault().Target as INominalEdge;
                        // The face must be adjacent to that first edge; otherwise no direction is
                        // set here and the generic lookup below runs for this face.
                        if (line != null && line.Faces.Any() && line.Faces.Contains(face))
                        {
                            // Tangent at parameter proportion 0.5, the edge midpoint, matching
                            // where the location is taken later.
                            var edgeDir = EdgeHelper.Tangent((line as IDesignEdge).ModelerEdge, 0.5);
                            // Outward normal of the face along the same edge at the same
                            // proportion, so both vectors belong to one point.
                            var faceDir = EdgeHelper.OutwardNormal((face as IDesignFace).ModelerFace, (line as IDesignEdge).ModelerEdge, 0.5);
                            // Tangent crossed with outward normal lies in the face's tangent
                            // plane, perpendicular to the edge, so the edge is pushed across the
                            // face.
                            dir =  OblaLio.Geometry.Direction.Cross(edgeDir, faceDir);
                            break;
                        }
                        
                    }
                    else
                    {
                        // With no edges selected, the face normal at proportion (0.5, 0.5) of its
                        // parameter range is used and the loop ends.
                        dir = (face as IDesignFace).ModelerFace.EvalProportion(0.5, 0.5).Normal;
                        break;
                    }
                }
                // Any item that did not break out, including a non-adjacent face, is asked for a
                // direction; a non-null result overwrites dir, so the last such item wins.
                OblaLio.Geometry.Direction? tempdir = TransformHelper.GetDirectionFromObject(item as object, out var _);
                if (tempdir != null)
                {
                    // Replaces any earlier value, including one from a previous item.
                    dir = tempdir.Value;
                }
                else
                {
                    // couldn't find a direcion
                    return new ExtrudeEdgesResult(false, info);
                }
                    
            }

            // Reached with Zero when the secondary selection was empty.
            if (dir == OblaLio.Geometry.Direction.Zero)
            {
                // couldn't find a direcion
                return new ExtrudeEdgesResult(false, info);
            }

            // The location comes from the first selected item: an edge's midpoint at proportion
            // 0.5 takes precedence over a sketch curve's trimmed midpoint.
            Point3D location;
            if(selectEdgePoints.Any())
                location = EdgeHelper.Point((CollectionHelper.GetFirstMember(selectEdgePoints).Target as INominalEdge as IDesignEdge).ModelerEdge, 0.5);
            else if (sketchCurvePoints.Any())
                location = (CollectionHelper.GetFirstMember(sketchCurvePoints).Target as ISketchCurve).TrimmedCurve.MidPoint;
            else
            {
                // nothing to extrude
                return new ExtrudeEdgesResult(false, info);
            }


            // Options are mapped to the internal extrude type only after the direction and
            // location are settled.
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            return new ExtrudeEdgesResult(
               new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, location, dir,
                  selectEdgePoints, sketchCurvePoints, distance, options.PullSymmetric, options.Copy, options.NaturalExtension,
                  extrudeType, info).
                  Execute(), info);

        }

        /// <summary>
        /// Both selections take part in the conversion; no direction is passed because Execute
        /// derives it from the secondary selection.
        /// </summary>
        public static ExtrudeEdgesResult SetDimension(ISelection selectObject, ISelection secondarySelection, ISelection referenceObject, 
            double dimension,
            ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            // The dimension is measured to the first evaluation of referenceObject only.
            double? convertedDimension = TransformDistanceFromRulerDimension.GetDistance(
                SelectionMethods.GetEvaluations(selectObject),
                SelectionMethods.GetEvaluations(secondarySelection),
                SelectionMethods.GetEvaluations(referenceObject).FirstOrDefault(),                
                dimension,
                TransformDistanceFromRulerDimension.TransformCommandType.ExtrudeEdgeCommand);

            // A failed conversion returns before any validation of the selections.
            if (!convertedDimension.HasValue)
            {
                return new ExtrudeEdgesResult(false, info);
            }

            // Re-validates both selections in the secondary-selection overload.
            return ExtrudeEdges.Execute(selectObject, secondarySelection, convertedDimension.Value,
                options, info);
        }


        /// <summary>
        /// Direction is not supplied here; it comes from a plane fitted through the selected
        /// curves.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeEdges", "selectObject", SelectionType.Edge, 0,
           ValidationComparer.None, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ExtrudeEdgesResult Execute(ISelection selection, double distance,
           ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            // Reads this overload's single validation attribute.
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).
                Cast<SelectionValidationAttribute2>().
                ToList();

            // check for things that will work and return the evaluations
            var evaluations = SelectionValidation.SelectionValid(attributes, selection, null);


            // Zero distance returns success after validation, with a null info.
            if (Accuracy.EqualDoubles(distance, 0.0))
            {
                // nothing to extrude
                return new ExtrudeEdgesResult(true, null);
            }

            // now we can run the command
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // convert the general IEvaluations into the specific types required by the command
            var selectEdgePoints = new List<SelectionPoint>();
            // Sketch curves are collected separately from edges for the initializer.
            var sketchCurvePoints = new List<SelectionPoint>();
            // There is no else between the two tests, so an evaluation that is both an
            // INominalEdge and an ISketchCurve lands in both lists.
            foreach (var evaluation in evaluations)
            {
                var edge = evaluation as INominalEdge;
                if (edge != null)
                    selectEdgePoints.Add(new SelectionPoint(edge));
                var sketchCurve = evaluation as ISketchCurve;
                if (sketchCurve != null)
                    sketchCurvePoints.Add(new SelectionPoint(sketchCurve));
            }

            // firstSelection is used as the last fallback for fitting a plane, and point is the
            // location handed to the initializer.
            IEvaluation firstSelection;
            Point3D point;
            // An empty edge list shows up as a null Target here, which moves the choice to the
            // sketch curves.
            if (selectEdgePoints.FirstOrDefault().Target != null)
            {
                firstSelection = selectEdgePoints.FirstOrDefault().Target;
                point = EdgeHelper.Point((firstSelection as INominalEdge as IDesignEdge).ModelerEdge, 0.5);
            }
            else 
            {
                // Edges take precedence: a sketch curve is used only when no edge was found.
                if (sketchCurvePoints.FirstOrDefault().Target != null)
                {
                    firstSelection = sketchCurvePoints.FirstOrDefault().Target;
                    point = (firstSelection as ISketchCurve).TrimmedCurve.MidPoint;
                }
                else 
                {
                    // Thrown instead of returning a failed result, unlike the other overloads.
                    throw new ArgumentException("selection did not contain an IDesignEdge or SketchCurve");
                }
            }


            // Default only; it reaches the initializer only if a plane sets it, because the code
            // throws otherwise.
            OblaLio.Geometry.Direction direction = OblaLio.Geometry.Direction.DirZ;
            var foundDir = false;
            // Fallback order: a plane through all edges, then one through all sketch curves, then
            // one through the first selection alone.
            if (!foundDir)
            {
                // All edge targets are passed together, so edges that do not share a plane can
                // yield no plane here and move the search on.
                var plane = PlaneFactory.CreatePlaneFromObjects(selectEdgePoints.Select(p => p.Target).ToList());
                if (plane != null)
                {
                    direction = plane.Direction;
                    foundDir = true;
                }
            }
            if (!foundDir)
            {
                // Runs only when the edges gave no plane, for example when none were selected.
                var plane = PlaneFactory.CreatePlaneFromObjects(sketchCurvePoints.Select(p => p.Target).ToList());
                if (plane != null)
                {
                    direction = plane.Direction;
                    foundDir = true;
                }
            }
            if (!foundDir)
            {
                // Last attempt with just the first item, so one planar edge still gives a
                // direction even when the whole set does not.
                var plane = PlaneFactory.CreatePlaneFromObjects(CollectionHelper.Collection(firstSelection));
                if (plane != null)
                {
                    direction = plane.Direction;
                    foundDir = true;
                }
            }

            if (!foundDir)
            {
                // All three plane attempts returned null.
                throw new ArgumentException("selection did not yield a direction (must be a planar edge or planar sketch curve)");
            }

            // The plane's normal direction and the midpoint go to the same initializer the other
            // overloads use.
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            return new ExtrudeEdgesResult(
               new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, point, direction,
                  selectEdgePoints, sketchCurvePoints, distance, options.PullSymmetric, options.Copy, options.NaturalExtension,
                  extrudeType, info).
                  Execute(), info);
        }


        /// <summary>
        /// Dimension variant of the plane-based overload; the reference's first evaluation is the
        /// measuring target.
        /// </summary>
        public static ExtrudeEdgesResult SetDimension(ISelection selectObject, ISelection reference, double dimension,
            ExtrudeEdgeOptions options, ICommandInfo info = null)
        {
            var convertedDimension = TransformDistanceFromRulerDimension.GetDistance(
                SelectionMethods.GetEvaluations(selectObject),
                SelectionMethods.GetEvaluations(reference).FirstOrDefault(),
                dimension,
                TransformDistanceFromRulerDimension.TransformCommandType.ExtrudeEdgeCommand);

            if (!convertedDimension.HasValue)
            {
                return new ExtrudeEdgesResult(false, info);
            }

            // Validation, the zero check and the plane search all run again in the forwarded call.
            return ExtrudeEdges.Execute(selectObject, convertedDimension.Value, options, info);
        }

        /// <summary>
        /// Up-to overload: the second attribute accepts any selection type as the target the edges
        /// extrude to.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeEdges", "selectObject", SelectionType.Edge, 0,
           ValidationComparer.None, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
        [SelectionValidationAttribute2("ExtrudeEdges", "upToSelection", SelectionType.Any, 0,
           ValidationComparer.None, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("seedPoint", "ScriptSeedPoint")]
        [LocalizedParameter("extrudeType", "ScriptExtrudeType")]
        public static ExtrudeEdgesResult Execute(
           ISelection selectObject,
           Direction direction,
           ISelection upToSelectionObject,
           Point seedPoint,
           ExtrudeType extrudeType,
           ICommandInfo info = null)
        {
            // Reads both validation attributes, which are matched to the selections by parameter
            // name below.
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).
                Cast<SelectionValidationAttribute2>().
                ToList();

            // check for things that will work and return the evaluations
            var evaluations = SelectionValidation.SelectionValid(attributes, selectObject, "selectObject");
            // Validated under the name "upToSelection", which matches the attribute even though
            // the parameter is named upToSelectionObject.
            var upToEvaluations = SelectionValidation.SelectionValid(attributes, upToSelectionObject, "upToSelection");

            // convert the general IEvaluations into the specific types required by the command
            var selectEdgePoints = new List<SelectionPoint>();
            // Unlike the other overloads, this one also keeps edge points, in a third list.
            var sketchCurvePoints = new List<SelectionPoint>();
            // Edge points are collected only when an evaluation is neither an edge nor a sketch
            // curve.
            var edgePoints = new List<SelectionPoint>();
            foreach (var evaluation in evaluations)
            {
                var edge = evaluation as INominalEdge;
                if (edge != null)
                    selectEdgePoints.Add(new SelectionPoint(edge));
                else
                {
                    var sketchCurve = evaluation as ISketchCurve;
                    if (sketchCurve != null)
                        sketchCurvePoints.Add(new SelectionPoint(sketchCurve));
                    else
                    {
                        // Checked last, so the edge and sketch-curve tests take precedence.
                        var edgePoint = evaluation as IEdgePoint;
                        if (edgePoint != null)
                            edgePoints.Add(new SelectionPoint(edgePoint));
                    }
                }
            }

            // now we can run the command
            var internalExtrudeType = ExtrudeTypeHelper.GetInternal(extrudeType);
            // No distance or location is used here; the extent comes from these target points.
            var selectUpToObjectPoints = new List<SelectionPoint>();
            // Every up-to evaluation is paired with the same unwrapped seed point, with no
            // filtering by type beyond validation.
            foreach (var upToEvaluation in upToEvaluations)
            {
                // WrapperHelper removes the API wrapper from the seed point before it is stored.
                selectUpToObjectPoints.Add(new SelectionPoint(upToEvaluation, WrapperHelper.RemoveWrapper(seedPoint)));
            }
            // Created after validation and sorting, so a validation failure never creates a
            // temporary info here.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Uses the up-to-body initializer, which takes the direction and the three source
            // lists plus the target points but no location or distance.
            return new ExtrudeEdgesResult(
               new ExtrudeEdgesUpToBodyCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
               Direction.Unwrap("direction", direction), internalExtrudeType, selectEdgePoints, sketchCurvePoints,
               edgePoints, selectUpToObjectPoints, info).
               Execute(), info);
        }

    }
}
