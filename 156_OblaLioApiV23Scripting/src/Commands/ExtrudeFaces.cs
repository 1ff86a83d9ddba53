/*
 * Script-facing entry points that extrude faces of a design. Each Execute or UpTo overload
 * validates its selections against the selection attributes declared on itself, sorts the
 * validated evaluations into faces, edges and datums, and hands them with a direction and a
 * distance or targets to a command initializer whose result is wrapped in an ExtrudeFacesResult.
 * The Execute overloads differ mainly in where the direction comes from: an explicit direction,
 * the first object of a secondary selection, or a direction derived from the first selected face.
 * Each SetDimension turns a dimension measured against a reference object into a distance and then
 * calls the matching Execute overload, so validation and the zero-distance shortcut happen there.
 * Every path runs against the active window's root context and, when no command info is given, a
 * temporary one from the current session's script object manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.UserInterface;
using Accuracy = OblaLio.Geometry.Accuracy;
using ExtrudeType = OblaLio.Commands.ExtrudeType;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IDesignFace = OblaLio.IDesignFace;

    /// <summary>
    /// Stateless holder of static script commands; nothing is kept between calls, so each call
    /// reads the active window and session afresh.
    /// </summary>
    public class ExtrudeFaces
    {
        /// <summary>
        /// The private constructor stops instances being created, since every member is static.
        /// </summary>
        private ExtrudeFaces() { }

        #region Faces

        /// <summary>
        /// The parameter names in these attributes match the method parameters; the selection
        /// attribute declares a face selection, and the value attribute admits any signed length
        /// from -double.MaxValue to double.MaxValue, so negative distances reach the initializer.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeFaces", "selection", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("direction", "ScriptDirection", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static ExtrudeFacesResult Execute(ISelection selection, OblaLio.Api.V23.Geometry.Direction direction, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // GetCurrentMethod yields this overload, so only the attributes declared above it are
            // read; here validation runs before the zero check, so the selection is validated even
            // when nothing will be extruded.
            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                                                                                selection);

            // if the distance is 0, we do nothing and return
            if (Accuracy.EqualDoubles(distance, 0))
            {
                // A distance within Accuracy tolerance of 0 counts as success with no command run,
                // and the result carries null info even if the caller passed one.
                return new ExtrudeFacesResult(true, null);
            }

            // All three lists are filled from the same validated evaluations and go to the
            // initializer together.
            ICollection<UserInterface.SelectionPoint> faces = new List<UserInterface.SelectionPoint>(), edges = new List<UserInterface.SelectionPoint>(), datums = new List<UserInterface.SelectionPoint>();

            foreach (IEvaluation eval in evals)
            {
                // Faces are gathered in a pass of their own so that a selection without any face
                // is rejected before edges and datums are collected.
                if (eval is INominalFace face)
                {
                    faces.Add(new UserInterface.SelectionPoint(face));
                }
            }

            if (!faces.Any())
            {
                throw new ArgumentException("Selection expects at least a face");
            }

            // A second pass over the same evaluations adds edges and, failing that, datums; faces
            // and any other kind of evaluation are not added here.
            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalEdge edge)
                {
                    edges.Add(new UserInterface.SelectionPoint(edge));
                }
                else if (eval is IDatum datum)
                {
                    datums.Add(new UserInterface.SelectionPoint(datum));
                }
            }

            // The public option enums are mapped to the internal modeler types before they reach
            // the initializer.
            OffsetMode offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // The third flag is a literal true, so every call asks for a snapback surface whatever
            // the options say.
            GeometryCommandOptions geoOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true /*Create Snapback surface*/,
                options.KeepCompositeFaceRelationships);

            // When no command info is supplied a temporary one is created; the as cast leaves info
            // null if the created object is not an ICommandInfo.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The public direction is unwrapped to the internal type here, and the initializer's
            // Execute result is wrapped together with the same info object.
            return new ExtrudeFacesResult(new ExtrudeFacesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, faces, edges, datums, offsetMode, OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), distance, null,
                extrudeType, geoOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Sets the dimension from a reference object
        /// </summary>
        /// <param name="selectObject">Selection to extrude</param>
        /// <param name="direction">The Direction to project the reference dimension onto</param>
        /// <param name="referenceObject">The object from which the dimension should be extracted.</param>
        public static ExtrudeFacesResult SetDimension(ISelection selectObject, OblaLio.Api.V23.Geometry.Direction direction, ISelection referenceObject, double dimension, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // extruding face(s)
            double? distance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations(),
                referenceObject.GetEvaluations().FirstOrDefault(),
                dimension,
                direction.RemoveWrapper(), TransformDistanceFromRulerDimension.TransformCommandType.Extrude);

            // GetDistance receives the raw, unvalidated evaluations of the selection and only the
            // first reference evaluation; a null distance ends the call with a failure result that
            // keeps the caller's info.
            if (!distance.HasValue)
            {
                return new ExtrudeFacesResult(false, info);
            }

            // Delegating to Execute applies validation, the zero check and the face requirement to
            // the computed distance; for example, a computed distance of 0 gives success without
            // running a command.
            return Execute(selectObject,
                direction,
                distance.Value,
                options,
                info);
        }

        #endregion

        #region Edges

        /// <summary>
        /// One selection attribute is declared per selection parameter, and each SelectionValid
        /// call below is given the name of the parameter it validates.
        /// </summary>
        [SelectionValidationAttribute2("ExtrudeFaces", "selection", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidationAttribute2("ExtrudeFaces", "secondarySelection", SelectionType.Edge | SelectionType.Datum| SelectionType.Curve, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptFaceEdgeCurveSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static ExtrudeFacesResult Execute(ISelection selection, ISelection secondarySelection, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // The attributes are read first, but validation waits until after the zero check, so a
            // zero distance returns success without validating either selection.
            List<SelectionValidationAttribute2> atts = System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            // if the distance is 0, we do nothing and return
            if (Accuracy.EqualDoubles(distance, 0))
            {
                return new ExtrudeFacesResult(true, null);
            }

            ICollection<UserInterface.SelectionPoint> faces = new List<UserInterface.SelectionPoint>(), edges = new List<UserInterface.SelectionPoint>(), datums = new List<UserInterface.SelectionPoint>();

            ICollection<IEvaluation> evals        = SelectionValidation.SelectionValid(atts, selection, "selection");
            ICollection<IEvaluation> secEvals     = SelectionValidation.SelectionValid(atts, secondarySelection, "secondarySelection");

            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalFace face)
                {
                    faces.Add(new UserInterface.SelectionPoint(face));
                }
            }

            if (!faces.Any())
            {
                throw new ArgumentException("Selection expects at least a face");
            }

            // Edges and datums come from the primary selection only; the secondary selection
            // serves solely to supply the direction.
            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalEdge edge)
                {
                    edges.Add(new UserInterface.SelectionPoint(edge));
                }
                else if (eval is IDatum datum)
                {
                    datums.Add(new UserInterface.SelectionPoint(datum));
                }
            }

            // An empty secondary selection throws, while a non-empty one whose first object yields
            // no direction returns a failure result.
            if (!secEvals.Any())
            {
                throw new ArgumentException("Secondary Selection should not be empty");
            }

            OblaLio.Geometry.Direction direction;
            // Only the first secondary evaluation is used, any others are ignored, and the out
            // value is discarded.
            OblaLio.Geometry.Direction?   directionNull = TransformHelper.GetDirectionFromObject(secEvals.FirstOrDefault(), out _);
            if (directionNull.HasValue)
            {
                direction = directionNull.Value;
            }
            else
            {
                return new ExtrudeFacesResult(false, info);
            }

            OffsetMode offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            GeometryCommandOptions geoOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true /*Create Snapback surface*/,
                options.KeepCompositeFaceRelationships);

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The direction here is already the internal type, so no unwrapping is needed before
            // building the initializer.
            return new ExtrudeFacesResult(new ExtrudeFacesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, faces, edges, datums, offsetMode, direction, distance, null,
                extrudeType, geoOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Sets the dimension from a reference object
        /// </summary>
        /// <param name="selectObject">Selection to extrude</param>
        /// <param name="directionSelection">The Direction to project the reference dimension onto</param>
        /// <param name="referenceObject">The object from which the dimension should be extracted.</param>
        public static ExtrudeFacesResult SetDimension(ISelection selectObject, ISelection directionSelection, ISelection referenceObject, double dimension, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // extruding face(s)
            double? distance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations(),
                                                                               directionSelection.GetEvaluations(),
                                                                               referenceObject.GetEvaluations().FirstOrDefault(),
                                                                               dimension, TransformDistanceFromRulerDimension.TransformCommandType.Extrude);

            // Here the direction selection's evaluations go to GetDistance in place of a direction
            // value, and the same selection is passed on to Execute, which derives the extrude
            // direction from its first member.
            if (!distance.HasValue)
            {
                return new ExtrudeFacesResult(false, info);
            }

            return Execute(selectObject,
                directionSelection,
                distance.Value,
                options,
                info);
        }

        #endregion

        #region Auto Detect Direction

        //////////////////////////////////////////////////////////////////////////
        // Auto detect direction
        // Direction is calculated based on face/edge/curve/plane direction
        //////////////////////////////////////////////////////////////////////////
        [SelectionValidationAttribute2("ExtrudeFaces", "selectObject", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static ExtrudeFacesResult Execute(ISelection selectObject, double distance, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // Only attributes for selectObject are kept, and SelectionValid is then called without
            // a parameter name; with a single attribute declared the filter leaves the list
            // unchanged.
            List<SelectionValidationAttribute2> atts = System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            List<SelectionValidationAttribute2> selAtts = new List<SelectionValidationAttribute2>();

            foreach (SelectionValidationAttribute2 att in atts)
            {
                if (att.ParameterName == "selectObject")
                {
                    selAtts.Add(att);
                }
            }

            // As in the explicit-direction overload, validation runs before the zero check.
            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(selAtts, selectObject);

            // if the distance is 0, we do nothing and return
            if (Accuracy.EqualDoubles(distance, 0))
            {
                return new ExtrudeFacesResult(true, null);
            }

            ICollection<UserInterface.SelectionPoint> faces = new List<UserInterface.SelectionPoint>(), edges = new List<UserInterface.SelectionPoint>(), datums = new List<UserInterface.SelectionPoint>();

            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalFace face)
                {
                    faces.Add(new UserInterface.SelectionPoint(face));
                }
            }

            if (!faces.Any())
            {
                throw new ArgumentException("Selection expects at least a face");
            }

            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalEdge edge)
                {
                    edges.Add(new UserInterface.SelectionPoint(edge));
                }
                else if (eval is IDatum datum)
                {
                    datums.Add(new UserInterface.SelectionPoint(datum));
                }
            }

            // The direction is derived from the first collected face; the explicit cast to
            // IDesignFace throws InvalidCastException if that face is not one.
            IFace modelerFace = ((IDesignFace)(faces.FirstOrDefault().Target as INominalFace)).ModelerFace;

            OblaLio.Geometry.Direction direction;
            // The face normal is used only when the computed midpoint lies on the face; otherwise
            // the code falls back to an oriented box around all selected faces, then to the
            // direction of the first selection member, and finally returns failure.
            if (modelerFace.ContainsPoint(FaceGeometry.MidPoint(modelerFace)))
            {
                direction = FaceGeometry.Normal(modelerFace);
            }
            else
            {
                OrientedBox box = OrientationHelper.GetSelectionBox(faces.Select((p) => { return p.Target; }).ToList());
                if (box != null)
                {
                    // The Z axis of the box frame is taken as the extrude direction.
                    direction = box.Frame.DirZ;
                }
                else
                {
                    // This reads the unvalidated evaluations of selectObject, so its first member
                    // may differ from the first collected face.
                    OblaLio.Geometry.Direction? dirNull = TransformHelper.GetDirectionFromObject(selectObject.GetEvaluations().GetFirstMember(), out _);

                    if (dirNull.HasValue)
                    {
                        direction = dirNull.Value;
                    }
                    else
                    {
                        return new ExtrudeFacesResult(false, info);
                    }
                }
            }


            OffsetMode offsetMode = OffsetTypeHelper.GetInternal(options.OffsetMode);

            ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            GeometryCommandOptions geoOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true /*Create Snapback surface*/,
                options.KeepCompositeFaceRelationships);

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            return new ExtrudeFacesResult(new ExtrudeFacesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, faces, edges, datums, offsetMode, direction, distance, null,
                    extrudeType, geoOptions, options.Copy, options.PullSymmetric, options.ForceDoAsExtrude, info).Execute(), info);
        }

        /// <summary>
        /// Sets the dimension from a reference object
        /// </summary>
        /// <param name="selectObject">Selection to extrude</param>
        /// <param name="reference">The object from which the dimension should be extracted.</param>
        public static ExtrudeFacesResult SetDimension(ISelection selectObject, ISelection reference, double dimension, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // extruding face(s)
            double? distance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations(),
                                                                               reference.GetEvaluations().FirstOrDefault(),
                                                                               dimension, TransformDistanceFromRulerDimension.TransformCommandType.Extrude);

            // With no direction argument, GetDistance works from the selection and the first
            // reference evaluation only, and Execute then detects the extrude direction as above.
            if (!distance.HasValue)
            {
                return new ExtrudeFacesResult(false, info);
            }

            return Execute(selectObject,
                distance.Value,
                options,
                info);
        }

        #endregion

        /////////////
        // UP TO //
        ///////////
        [SelectionValidationAttribute2("ExtrudeFaces", "selectObject", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidationAttribute2("ExtrudeFaces", "upToSelection", SelectionType.All, 0, default(ValidationComparer), "ScriptecondarySelection", null, "ScriptSelectionError")]
        [ValueParameter("distance", ScriptValueType.Length, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static ExtrudeFacesResult UpTo(ISelection selectObject, OblaLio.Api.V23.Geometry.Direction direction, ISelection upToSelectionObject, OblaLio.Api.V23.Geometry.Point seedPoint, ExtrudeFaceOptions options, ICommandInfo info = null)
        {
            // Both selections are validated up front; there is no zero-distance check because this
            // method takes no distance.
            List<SelectionValidationAttribute2> atts = System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(atts, selectObject, "selectObject");
            // The up-to attribute declares SelectionType.All, so any kind of object is accepted as
            // a target.
            ICollection<IEvaluation> upToEvals = SelectionValidation.SelectionValid(atts, upToSelectionObject, "upToSelection");


            ICollection<UserInterface.SelectionPoint> faces = new List<UserInterface.SelectionPoint>(), edges = new List<UserInterface.SelectionPoint>(), datums = new List<UserInterface.SelectionPoint>();

            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalFace face)
                {
                    faces.Add(new UserInterface.SelectionPoint(face));
                }
            }

            if (!faces.Any())
            {
                throw new ArgumentException("Selection expects at least a face");
            }

            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalEdge edge)
                {
                    edges.Add(new UserInterface.SelectionPoint(edge));
                }
                else if (eval is IDatum datum)
                {
                    datums.Add(new UserInterface.SelectionPoint(datum));
                }
            }

            // GetInternal is called here as an extension on the option values rather than through
            // the helper classes.
            OffsetMode offsetMode = options.OffsetMode.GetInternal();

            ExtrudeType extrudeType = options.ExtrudeType.GetInternal();

            GeometryCommandOptions geoOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true /*Create Snapback surface*/,
                options.KeepCompositeFaceRelationships);

            ICollection<UserInterface.SelectionPoint> upToTargets = new List<UserInterface.SelectionPoint>();

            // Every target is paired with a pick point: a datum gets the seed point projected onto
            // its plane, and any other target gets the seed point unchanged.
            foreach (IEvaluation eval in upToEvals)
            {
                // The seed is unwrapped inside the loop, so each target starts from the original
                // seed rather than from a previous projection.
                Point3D point = seedPoint.RemoveWrapper();
                if (eval is IDatum datum)
                {
                    point = datum.Plane.ProjectPoint(point).Point;
                }

                upToTargets.Add(new UserInterface.SelectionPoint(eval, point));
            }

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This initializer takes faces, targets and datums first and edges later in its
            // argument order, unlike ExtrudeFacesCommandInitializer, and is given the unwrapped
            // explicit direction.
            return new ExtrudeFacesResult(new ExtrudeUpToBodyCommandInitializer(InteractionWindow.ActiveWindow.RootContext, faces, upToTargets, datums, OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), false, extrudeType, geoOptions,
                    edges, options.Copy, options.PullSymmetric, info).Execute(), info);
        }
    }
}
