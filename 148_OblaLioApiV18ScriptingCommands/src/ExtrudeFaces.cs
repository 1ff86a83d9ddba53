#pragma warning disable 162
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

using input = OblaLio.Api.V18.Scripting;
using global::OblaLio.Scripting;
using global::OblaLio.Api.V18.Scripting;
using global::OblaLio.Api.V18.Scripting.Selection;
using global::OblaLio.Api.V18.Scripting.Internal;
using global::OblaLio.Api.V18.Geometry;
using global::OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using global::OblaLio.Api.V18.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// This class holds static entry points only. The private constructor blocks instantiation.
    /// </summary>
    public class ExtrudeFaces
    {
        private ExtrudeFaces()
        {
        }
        /// <summary>
        /// Creates either a surface body or a solid body by extruding the selected faces along the specified direction.
        /// </summary>
        /// <param name = "selection">
        /// The faces to be extruded.
        /// </param>
        /// <param name = "direction">
        /// The direction along which the selected faces will be extruded.
        /// </param>
        /// <param name = "distance">
        /// Determines the distance over which the selected faces will be extruded.
        /// </param>
        /// <param name = "options">
        /// Sets the options for the command execution.
        /// </param>
        /// <param name = "info">
        /// Information on whether the operation succeeded
        /// </param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        [SelectionValidation("ExtrudeFaces", "selection", "Select Faces to extrude", SelectionType.Face, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a Face selection")]
        public static ExtrudeFacesResult Execute(ISelection selection, Direction direction, double distance, ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The validation rules are read by reflection from this method's own attributes.
            // Renaming a parameter means the attribute's parameter name must be updated too.
            List<SelectionValidationAttribute> validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            //Series of checks
            ICollection<global::OblaLio.IEvaluation> selectionEvals = SelectionValidation.SelectionValid(validationAttributes, selection);
            
            // A distance within modelling tolerance of zero is treated as a no-op and reported as
            // success with a null info. It returns before the temporary command info is created,
            // so a caller cannot read details of the result from it.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                // The success result carries null even when the caller passed in its own info.
                return new ExtrudeFacesResult(true, null);
            }
            ICollection<OblaLio.UserInterface.SelectionPoint> facesToExtrude = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> relatedCurves = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> planarDatums = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            // Each evaluation is sorted by its first matching type: face, then edge, then datum.
            // Anything else is silently dropped.
            foreach (var evaluation in selectionEvals)
            {
                global::OblaLio.INominalFace face = evaluation as global::OblaLio.INominalFace;
                if (face != null)
                {
                    facesToExtrude.Add(new OblaLio.UserInterface.SelectionPoint(face));
                    continue;
                }
                global::OblaLio.INominalEdge edge = evaluation as global::OblaLio.INominalEdge;
                if (edge != null)
                {
                    relatedCurves.Add(new OblaLio.UserInterface.SelectionPoint(edge));
                    continue;
                }
                global::OblaLio.IDatum datum = evaluation as global::OblaLio.IDatum;
                if (datum != null)
                {
                    planarDatums.Add(new OblaLio.UserInterface.SelectionPoint(datum));
                    continue;
                }
            }
            // Public option values are converted to their internal forms before they reach the
            // initializer. The boolean passed third to GeometryCommandOptions is always true in
            // every overload.
            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var extrudeOptions = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            // When the caller passed no info, a temporary one is created. The same instance is
            // given to the initializer and to the result, so both report on the same execution.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The null after distance fills an optional slot of the initializer that this overload
            // does not supply.
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, facesToExtrude, relatedCurves, planarDatums, offsetMode, Direction.Unwrap("direction", direction), distance, null, extrudeType, extrudeOptions, options.Copy, options.PullSymmetric,
                                                                              options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Creates either a surface body or a solid body by extruding the selected faces along the direction of the selected secondary selection curve or edge.
        /// </summary>
        /// <param name = "selection">
        /// The faces to be extruded.
        /// </param>
        /// <param name = "distance">
        /// Determines the distance over which the selected faces will be extruded.
        /// </param>
        /// <param name = "secondarySelection">
        /// Sets the direction along which the faces will be extruded. Always uses the shortest straight line between the evaluation ends.
        /// Must select a curve or an edge.
        /// </param>
        /// <param name = "options">
        /// Sets the options for the command execution.
        /// </param>
        /// <param name = "info">
        /// Information on whether the operation succeeded
        /// </param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        [SelectionValidation("ExtrudeFaces", "selection", "Select Faces to extrude", SelectionType.Face, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a Face selection")]
        [SelectionValidation("ExtrudeFaces", "secondarySelection", "Select a Curve or Edge for Direction", SelectionType.Direction, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a Curve or Edge secondarySelection")]
        public static ExtrudeFacesResult Execute(ISelection selection, ISelection secondarySelection, double distance, ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();

            // Here the zero-distance shortcut comes before validation, so a zero distance returns
            // success even for a selection that would fail its checks. The other overloads
            // validate first.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                return new ExtrudeFacesResult(true, null);
            }
            //Series of checks
            ICollection<global::OblaLio.IEvaluation> selectionEvals = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            // The attribute key "secondarySelection" must match the argument name given here, or
            // this selection's rules will not be applied.
            ICollection<global::OblaLio.IEvaluation> secondarySelectionEvals = SelectionValidation.SelectionValid(validationAttributes, secondarySelection, "secondarySelection");

            ICollection<OblaLio.UserInterface.SelectionPoint> facesToExtrude = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> relatedCurves = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> planarDatums = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            foreach (var evaluation in selectionEvals)
            {
                global::OblaLio.INominalFace face = evaluation as global::OblaLio.INominalFace;
                if (face != null)
                {
                    facesToExtrude.Add(new OblaLio.UserInterface.SelectionPoint(face));
                }
            }
            // Edges and datums are read from the unvalidated evaluations of the primary selection,
            // while faces come from the validated ones. Removing either loop changes which
            // elements reach the initializer.
            foreach(var evaluation in SelectionMethods.GetEvaluations(selection))
            {
                global::OblaLio.INominalEdge edge = evaluation as global::OblaLio.INominalEdge;
                if(edge != null)
                {
                    relatedCurves.Add(new OblaLio.UserInterface.SelectionPoint(edge));
                    continue;
                }
                global::OblaLio.IDatum datum = evaluation as global::OblaLio.IDatum;
                if (datum != null)
                {
                    planarDatums.Add(new OblaLio.UserInterface.SelectionPoint(datum));
                    continue;
                }

            }

            // The empty check runs after validation, so an empty secondary selection that passes
            // the zero-minimum rule still fails before any direction lookup.
            if(!secondarySelectionEvals.Any())
            {
                throw new System.ArgumentException("Secondary Selection should not be empty");
            }
            global::OblaLio.Geometry.Direction dir;
            //Get the direction from the item selected.
            global::OblaLio.Geometry.Point3D? point;
            // Only the first secondary evaluation defines the direction, and any others are
            // ignored. The point that comes back through the out parameter is not used.
            global::OblaLio.Geometry.Direction? nullableDir = OblaLio.Commands.TransformHelper.GetDirectionFromObject(secondarySelectionEvals.FirstOrDefault(), out point);
            if (nullableDir.HasValue)
            {
                dir = nullableDir.Value;
            }
            else
            {
                // A secondary item with no derivable direction gives a failure result and not an
                // exception. info may be null at this point, since it is filled in only after this
                // check.
                return new ExtrudeFacesResult(false, info);
            }
            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var extrudeOptions = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, facesToExtrude, relatedCurves, planarDatums, offsetMode, dir, distance, null, extrudeType, extrudeOptions, options.Copy, options.PullSymmetric,
                                                                              options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Creates either a surface body or a solid body by extruding the selected faces along the normal of the first selected face.
        /// </summary>
        /// <param name = "selectObject">
        /// The faces to be extruded.
        /// </param>
        /// <param name = "distance">
        /// Determines the distance over which the selected faces will be extruded.
        /// </param>
        /// <param name = "options">
        /// Sets the options for the command execution.
        /// </param>
        /// <param name = "info">
        /// Information on whether the operation succeeded
        /// </param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        [SelectionValidation("ExtrudeFaces", "selectObject", "Select Faces to extrude", SelectionType.Face, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a Face selection")]
        public static ExtrudeFacesResult Execute(ISelection selectObject, double distance, ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // Only the rules for selectObject are kept, so validation runs against that one
            // parameter's rules no matter what other attributes are present.
            List<SelectionValidationAttribute> selectObjectValidationAttributes =new System.Collections.Generic.List<SelectionValidationAttribute>();
            foreach (SelectionValidationAttribute attr in validationAttributes)
            {
                // This must match the parameter name given in the attribute on this method.
                if (attr.ParameterName == "selectObject")
                {
                    selectObjectValidationAttributes.Add(attr);
                }
            }
            //Series of checks
            ICollection<global::OblaLio.IEvaluation> selectionEvals = SelectionValidation.SelectionValid(selectObjectValidationAttributes, selectObject);
            
            if (OblaLio.Geometry.Accuracy.EqualDoubles(distance, 0.0))
            {
                return new ExtrudeFacesResult(true, null);
            }
            ICollection<OblaLio.UserInterface.SelectionPoint> facesToExtrude = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> relatedCurves = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> planarDatums = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            foreach (var evaluation in selectionEvals)
            {
                global::OblaLio.INominalFace face = evaluation as global::OblaLio.INominalFace;
                if (face != null)
                {
                    facesToExtrude.Add(new OblaLio.UserInterface.SelectionPoint(face));
                    continue;
                }
            }
            // Only the first collected face is used to pick the direction. The cast to IDesignFace
            // has no type check. An empty face list leaves no face, so the fallbacks below pick
            // the direction.
            global::OblaLio.Modeler.IFace biggestFace = facesToExtrude.Any() ? ((global::OblaLio.IDesignFace)(facesToExtrude.First().Target as global::OblaLio.INominalFace)).ModelerFace : null;
            global::OblaLio.Geometry.Direction dir;
            // The face normal is taken only when the face's own midpoint lies on the face. For a
            // face with a hole or a curved outline the midpoint can fall outside, and in that case
            // the normal at that point cannot be relied on.
            if(biggestFace != null && biggestFace.ContainsPoint(global::OblaLio.Modeler.FaceGeometry.MidPoint(biggestFace)))
            {
                dir = global::OblaLio.Modeler.FaceGeometry.Normal(biggestFace);
            }
            else if(global::OblaLio.Commands.OrientationHelper.GetSelectionBox(facesToExtrude.Select(p => p.Target).ToList()) is global::OblaLio.UserInterface.OrientedBox obb)
            {
                dir = obb.Frame.DirZ;
            }
            else
            {
                global::OblaLio.Geometry.Point3D? point;
                // This is the last fallback. It derives the direction from the first raw
                // evaluation of selectObject, not from the filtered face list, so it can reach an
                // element that the face filter skipped.
                global::OblaLio.Geometry.Direction? nullableDir = OblaLio.Commands.TransformHelper.GetDirectionFromObject(OblaLio.Collections.CollectionHelper.GetFirstMember(SelectionMethods.GetEvaluations(selectObject)), out point);
                if (nullableDir.HasValue)
                {
                    dir = nullableDir.Value;
                }
                else
                {
                    // When no direction can be found, a failure result is returned. info may still
                    // be null here, because the temporary command info is only created further
                    // down.
                    return new ExtrudeFacesResult(false, info);
                }
            }
            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var extrudeOptions = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeFacesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, facesToExtrude, relatedCurves, planarDatums, offsetMode, dir, distance, null, extrudeType, extrudeOptions, options.Copy, options.PullSymmetric,
                                                                              options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Label: Up To (Extrude)
        /// </summary>
        /// <param name = "selectObject">
        /// Select the face(s), curve(s), or edge(s) that you want to extrude
        /// </param>
        /// <param name = "direction">
        /// The direction to extrude the face(s), curve(s), or edge(s).  Typically the "Normal" direction of the face(s), curve(s), or edge(s) selected for extrusion is chosen for this argument, but the user can also specify his own direction. If upToSelection lies in the extrusion direction, it will use that instead.
        /// </param>
        /// <param name = "upToSelectionObject">
        /// Select a datum, edge, face, curve, or point to use as the end point for the extrusion.  The extrusion extends in the provided ‘direction’ until it meets the target, if upToSelection lies along the extrusion direction, then it will extrude in that direction instead.
        /// </param>
        /// <param name = "seedPoint">
        /// The point at which to terminate the extrusion.  Only used if the nearest result is not sufficient.
        /// </param>
        /// <param name = "options">
        /// Options to modify the ExtrudeFaces command execution.
        /// </param>
        /// <param name = "info">
        /// Information on whether the operation succeeded
        /// </param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        [SelectionValidation("ExtrudeFaces", "selectObject", "Select Faces to extrude", SelectionType.Face, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a Face selection")]
        [SelectionValidation("ExtrudeFaces", "upToSelection", "Select a single Datum, Face, Edge, Curve or Point at which to terminate the extrusion", SelectionType.Anything, 0, ValidationComparer.EqualOrMore, "The ExtrudeFaces command must include a single Datum, Face, Edge, Curve or Point upToSelection")]
        public static ExtrudeFacesResult UpTo(ISelection selectObject, Direction direction, ISelection upToSelectionObject, Point seedPoint, ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();

            //Series of checks
            ICollection<global::OblaLio.IEvaluation> selectionEvals = SelectionValidation.SelectionValid(validationAttributes, selectObject, "selectObject");
            // The rule key "upToSelection" differs from the parameter name upToSelectionObject.
            // The string passed here, not the parameter name, selects which attribute applies.
            ICollection<global::OblaLio.IEvaluation> upToSelectionEvals = SelectionValidation.SelectionValid(validationAttributes, upToSelectionObject, "upToSelection");
            
            ICollection<OblaLio.UserInterface.SelectionPoint> facesToExtrude = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> relatedCurves = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            ICollection<OblaLio.UserInterface.SelectionPoint> planarDatums = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            foreach (var evaluation in selectionEvals)
            {
                global::OblaLio.INominalFace face = evaluation as global::OblaLio.INominalFace;
                if (face != null)
                {
                    facesToExtrude.Add(new OblaLio.UserInterface.SelectionPoint(face));
                    continue;
                }
                global::OblaLio.INominalEdge edge = evaluation as global::OblaLio.INominalEdge;
                if (edge != null)
                {
                    relatedCurves.Add(new OblaLio.UserInterface.SelectionPoint(edge));
                    continue;
                }
                global::OblaLio.IDatum datum = evaluation as global::OblaLio.IDatum;
                if (datum != null)
                {
                    planarDatums.Add(new OblaLio.UserInterface.SelectionPoint(datum));
                    continue;
                }
            }
            
            var offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var extrudeOptions = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            ICollection<OblaLio.UserInterface.SelectionPoint> seedEvaluations = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            // Each target is paired with the same seed point, which helps pick the stopping place
            // when a target could be met at more than one spot.
            foreach(var evaluation in upToSelectionEvals)
            {
                seedEvaluations.Add(new OblaLio.UserInterface.SelectionPoint(evaluation, WrapperHelper.RemoveWrapper(seedPoint)));
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // No zero-distance check applies here, because the length comes from the target. The
            // false argument is a fixed flag of the up-to initializer, and the ForceDoAsExtrude
            // option is not passed on.
            return new ExtrudeFacesResult(new OblaLio.Commands.ExtrudeUpToBodyCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, facesToExtrude, seedEvaluations, planarDatums, Direction.Unwrap("direction", direction), false, extrudeType, extrudeOptions, relatedCurves, options.Copy, options.PullSymmetric, info).Execute(), info);
        }
    }
}
