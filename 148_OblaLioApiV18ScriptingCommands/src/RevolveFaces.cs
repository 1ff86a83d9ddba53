/*
 * Static scripting entry points that turn script selections into revolve operations on faces: a
 * plain revolve about an axis, a rotate split by the axis and a secondary selection, a revolve up
 * to a target, and a helical revolve. Execute, UpTo and ByHelix each check their selection against
 * the SelectionValidation attributes on themselves, read by reflection, and create a temporary
 * command info when the caller passes none. Each then unwraps the API Line and Direction types to
 * internal geometry and builds a command initializer; the bool it returns is paired with the info
 * in a RevolveCommandResult. Faces are grouped against the axis by PullHelper.SeparateByAxis, and
 * reversed faces are appended with a true flag so each flag list stays index-aligned with its face
 * list. All paths read InteractionWindow.ActiveWindow, so an active window must exist.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands
{
    public class RevolveFaces
    {
        /// <summary>
        /// The class holds only static members; the private constructor stops it being
        /// instantiated.
        /// </summary>
        private RevolveFaces() { }

        /// <summary>
        ///   Derive cylindrical axis from faces and Select Near value.
        /// </summary>
        /// <param name = "faces">Nominal cylindrical faces.</param>
        /// <param name = "axis">Centerline selection.</param>
        /// <returns>Axis of the cylinder swept by the faces.</returns>
        public static OblaLio.Api.V18.Geometry.Line GetAxisFromSelection(ISelection faces, ISelection axis)
        {
            // Both selections are reduced to evaluations before the axis is derived; the second
            // one carries the centerline hint.
            var nomFaces = SelectionMethods.GetEvaluations(faces);
            var axisSelection = SelectionMethods.GetEvaluations(axis);

            // GetAxis gives null when the selection has no nominal face, and that null is returned
            // as is instead of being wrapped.
            var result = GetAxis(nomFaces, axisSelection);
            if (result == null)
                return null;
            return OblaLio.Api.V18.Geometry.Line.Wrap(result);
        }

        /// <summary>
        /// Gets the axis from the normal of the first nominal face plus the axis selection,
        /// resolved in the active context of the active window, and returns the line geometry of
        /// the resulting wrapper.
        /// </summary>
        internal static ILine GetAxis(
          ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> axisSelection)
        {
            // Only the first face supplies the normal, so reordering the faces can change the axis
            // found.
            var firstFace = CommandHelper.GetFirstNominalFace(nomFaces);
            // Can't revolve nothing...
            if (firstFace == null)
                return null;
            //Let's get a normal of this revolve. Order makes a difference
            var facenormal = firstFace.ModelerFace.Normal();

            Point3D startPoint;
            var revolveWrapper = CommandHelper.GetRevolveAxis(
              InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), nomFaces, 
              axisSelection, facenormal, out startPoint);

            return revolveWrapper.GetGeometry<ILine>();
        }

        /// <summary>Revolve Faces</summary>
        [SelectionValidation(
            "RevolveFaces", "selectObject", "Select Faces to revolve",
            SelectionType.Face | SelectionType.CompoundFace | SelectionType.Curve, 
            0, ValidationComparer.GreaterThanOrEqualTo,
            "The RevolveFaces command must include a Face selection"
            )]
        public static RevolveCommandResult Execute(
            ISelection selectObject,
            OblaLio.Api.V18.Geometry.Line axis,
            double angle,
            RevolveFaceOptions options,
            ICommandInfo info = null)
        {
            // GetCurrentMethod yields this overload, so only its own attribute is used; the null
            // name applies it without naming a parameter. The rule allows zero or more items, so
            // an empty selection is rejected by the explicit check below.
            var selection = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject, null);

            // The "as" cast yields null if the temporary object is not an ICommandInfo.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Evaluations are read from the raw selection, not the validated one, so edges and
            // datum curves are still seen here.
            var evals = SelectionMethods.GetEvaluations(selectObject).ToList();

            var faces = selection;
            if (!faces.Any())
                throw new ArgumentException("No faces selected");

            // Selected edges and datum curves go to the initializer next to the faces.
            var selEdges = Walk.Filter<INominalEdge>(evals).Cast<IEvaluation>().ToList();
            var selDatumCurves = evals.Where(eval => eval is IDatum).ToList();

            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            // The third flag is always true here, whatever the options say; the other three come
            // from the options.
            var commandOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            ICollection<INominalFace> nomFaces;
            ICollection<INominalFace> facesOrig;
            ICollection<INominalFace> facesReversed;
            // The "line" string is the name handed to Unwrap alongside the wrapped axis.
            ILine line = OblaLio.Api.V18.Geometry.Line.Unwrap("line", axis);
            // The nominal faces of the validated selection are split into three groups by how they
            // lie relative to the axis.
            PullHelper.SeparateByAxis(line,
                Walk.Filter<INominalFace>(faces).ToList(), out nomFaces, out facesOrig, out facesReversed);

            IList<bool> flags = new List<bool>(faces.Count);
            // One false flag is added for each face in nomFaces, so the flags match that list by
            // index.
            flags = new List<bool>(nomFaces.Count);
            for (int i = 0; i < nomFaces.Count; i++)
                flags.Add(false);
            // Reversed faces are appended after the others, each with a true flag. For example 3
            // faces and 2 reversed faces give 5 faces with flags false, false, false, true, true.
            if (facesReversed.Count > 0)
            {
                foreach (var face in facesReversed)
                {
                    nomFaces.Add(face);
                    flags.Add(true);
                }
            }

            // The flagged constructor is used only when nomFaces has faces and facesOrig is empty.
            // Otherwise, such as 2 faces in nomFaces and 1 in facesOrig, the unsplit validated
            // selection goes in without flags.
            var commandInitializer = nomFaces.Count > 0 && facesOrig.Count == 0
                ? new RevolveFacesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, nomFaces.Cast<IEvaluation>().ToList(), flags, selEdges, selDatumCurves, line, angle, extrudeType, commandOptions, options.PullSymmetric, options.Copy, new PullResults(), null, null, info, true)
                : new RevolveFacesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, faces, selEdges, selDatumCurves, line, angle, extrudeType, commandOptions, options.PullSymmetric, options.Copy, new PullResults(), null, null, info, true);

            // The initializer's Execute result is what the returned RevolveCommandResult carries.
            return new RevolveCommandResult(commandInitializer.Execute(), info);
        }

        /// <summary>Revolve Faces</summary>
        [SelectionValidation(
            "RevolveFaces", "selectObject", "Select Faces to revolve",
            SelectionType.Face | SelectionType.CompoundFace | SelectionType.Curve, 
            0, ValidationComparer.GreaterThanOrEqualTo,
            "The RevolveFaces command must include a Face selection"
            )]
        public static RevolveCommandResult Execute(
            ISelection selectObject,
            ISelection secondarySelection,
            OblaLio.Api.V18.Geometry.Direction direction,
            double angle,
            RevolveFaceOptions options,
            ICommandInfo info = null)
        {
            // Same validation and info setup as the axis overload; here the secondary selection,
            // not an explicit line, sets the axis.
            var selection = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject, null);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            ICollection<INominalFace> nomFaces;
            ICollection<INominalEdge> splitEdges;
            ILine axis;
            ICollection<INominalFace> faces1;
            ICollection<INominalFace> faces2;
            IList<bool> flags1;
            IList<bool> flags2;
            // Gets the faces, split edges, axis and both flagged face groups in one call; the axis
            // may come back reversed.
            GetFacesWithFlags(selection.ToList(), SelectionMethods.GetEvaluations(secondarySelection).ToList(), out nomFaces, out splitEdges, out axis, out faces1, out faces2, out flags1, out flags2);

            // The empty check runs after GetFacesWithFlags, so axis derivation has already been
            // attempted on an empty face set.
            if (!nomFaces.Any())
                throw new ArgumentException("No faces selected");

            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var commandOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // Both face groups go with their own flag lists, plus the split edges and the
            // unwrapped direction.
            var initializer = new RotateFacesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext,
                faces1.Cast<IEvaluation>().ToList(),
                faces2.Cast<IEvaluation>().ToList(),
                flags1, flags2, splitEdges.Cast<IEvaluation>().ToList(), axis,
                OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction),
                angle, commandOptions, new PullResults(), info, true);
            return new RevolveCommandResult(initializer.Execute(), info);
        }

        /// <summary>
        /// Filters faces and edges from the primary evaluations, derives the axis from them and the
        /// secondary selection, groups the faces by the axis and builds a flag list for each group.
        /// The axis may end up reversed, based on the snap plane.
        /// </summary>
        private static void GetFacesWithFlags(
            ICollection<IEvaluation> evals,
            ICollection<IEvaluation> secondarySelection,
            out ICollection<INominalFace> nomFaces, out ICollection<INominalEdge> splitEdges,
            out ILine axis,
            out ICollection<INominalFace> faces1, out ICollection<INominalFace> faces2,
            out IList<bool> flags1, out IList<bool> flags2)
        {
            // The root context is used here, while GetAxis uses the active context.
            var interactionContext = InteractionWindow.ActiveWindow.RootContext;
            nomFaces = Walk.Filter<INominalFace>(evals).ToList();
            splitEdges = Walk.Filter<INominalEdge>(evals).ToList();
            Point3D startPoint;
            // This overload takes no face normal, and its start point is projected onto the axis
            // further down.
            var revolveAxis = CommandHelper.GetRevolveAxis(interactionContext, evals, secondarySelection, out startPoint);
            axis = revolveAxis.GetGeometry<ILine>();
            ICollection<INominalFace> nomFacesReversed;
            // faces1 and faces2 receive the first two groups; reversed faces are later merged into
            // faces1.
            PullHelper.SeparateByAxis(axis, nomFaces, out faces1, out faces2, out nomFacesReversed);

            // Flags start false, one per face in faces1.
            flags1 = new List<bool>(faces1.Count);
            for (int i = 0; i < faces1.Count; i++)
                flags1.Add(false);
            // Each reversed face joins faces1 with a true flag, after the existing entries.
            if (nomFacesReversed.Count > 0)
            {
                foreach (var face in nomFacesReversed)
                {
                    faces1.Add(face);
                    flags1.Add(true);
                }
            }

            // faces2 has no reversed entries, so each of its flags is false.
            flags2 = new List<bool>(faces2.Count);
            for (int i = 0; i < faces2.Count; i++)
                flags2.Add(false);

            // faces1 is read after the merge, so if SeparateByAxis gave it no faces, the first
            // reversed face becomes the reference.
            var refFace = faces1.GetFirstMember();
            var splitEdge = splitEdges.FirstOrDefault();
            var pointAlongAxis = axis.ProjectPoint(startPoint);
            // A snap plane is tried from the axis curve and the first split edge first; the face
            // is tried only when that gives null.
            var plane = CommandHelper.GetSnapPlaneFromCurve(revolveAxis, splitEdge, pointAlongAxis);
            if (plane == null)
            {
                bool faceReversed;
                plane = CommandHelper.GetSnapPlaneFromFace(refFace, pointAlongAxis, out faceReversed);
                // Reversing the out parameter passes the flipped axis back to the caller, and with
                // it the rotation sense.
                if (faceReversed)
                    axis = axis.Reverse;
            }
        }

        /// <summary>Revove Faces</summary>
        [SelectionValidation(
          "RevolveFaces", "selectObject", "Select Faces to revolve",
          SelectionType.Face | SelectionType.CompoundFace | SelectionType.Curve,
          0, ValidationComparer.GreaterThanOrEqualTo,
          "The RevolvFaces command must include at least one Face selection"
              )]
        [SelectionValidation(
          "RevolveFaces", "upToSelectionObject", "Select a single Datum, Face, Edge, Curve or Point at which to terminate the revolution",
          SelectionType.All,
          0, ValidationComparer.GreaterThanOrEqualTo,
          "The RevolveFaces command must include a single Datum, Face, Edge, Curve or Point upToSelection")]
        public static RevolveCommandResult UpTo(
          ISelection selectObject,
          OblaLio.Api.V18.Geometry.Direction direction,
          ISelection upToSelectionObject,
          OblaLio.Api.V18.Geometry.Line revolveAxis,
          CommandOptions.ExtrudeType extrudeType,
          RevolveFaceOptions options,
          ICommandInfo info = null)
        {
            // Both attributes are read; each SelectionValid call passes its parameter name, while
            // the single-attribute methods pass null.
            var selectionValidations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();

            var evals = SelectionValidation.SelectionValid(selectionValidations, selectObject, "selectObject");
            var upToEvals = SelectionValidation.SelectionValid(selectionValidations, upToSelectionObject, "upToSelectionObject");

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var nomFaces = new List<OblaLio.UserInterface.SelectionPoint>();
            var edges = new List<OblaLio.UserInterface.SelectionPoint>();
            var datumCurves = new List<OblaLio.UserInterface.SelectionPoint>();

            // Every validated face is wrapped with an "as INominalFace" cast. An item of any other
            // type is skipped here.
            foreach (var eval in evals.OfType<INominalFace>())
                nomFaces.Add(new OblaLio.UserInterface.SelectionPoint(eval as INominalFace));

            // Edges and datums come from the raw selection. An item that is an edge is not also
            // added as a datum curve.
            foreach (var eval in SelectionMethods.GetEvaluations(selectObject))
            {
                if (eval is INominalEdge)
                    edges.Add(new OblaLio.UserInterface.SelectionPoint(eval as INominalEdge));
                else if (eval is IDatum)
                {
                    datumCurves.Add(new OblaLio.UserInterface.SelectionPoint(eval as IDatum));
                }
            }

            // The internal extrude type comes from options.ExtrudeType.
            var extrudeType1 = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var commandOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            var targets = new List<OblaLio.UserInterface.SelectionPoint>();

            // Each validated target is wrapped as a selection point; the "as" cast yields null for
            // an item that is not an IEvaluation.
            foreach (var target in upToEvals)
                targets.Add(new OblaLio.UserInterface.SelectionPoint(target as IEvaluation));

            // The axis and direction are unwrapped here, so a bad wrapper is reported only after
            // the selection lists are built.
            var initializer = new RotateUpToBodyCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
              nomFaces, targets, OblaLio.Api.V18.Geometry.Line.Unwrap("line", revolveAxis), extrudeType1, commandOptions,
              edges, datumCurves, OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction), info);

            return new RevolveCommandResult(initializer.Execute(), info);
        }

        [SelectionValidation(
          "RevolveFaces", "selTargets", "Select Faces to revolve",
          SelectionType.Face | SelectionType.CompoundFace | SelectionType.Curve,
          0, ValidationComparer.GreaterThanOrEqualTo,
          "The RevolveFaces command must include a Face selection"
          )]
        /// <summary>Revolve Faces by Helix path</summary>
        public static RevolveCommandResult ByHelix(ISelection selTargets,
          OblaLio.Api.V18.Geometry.Line revolveAxis,
          OblaLio.Api.V18.Geometry.Direction direction,
          double height,
          double pitch,
          double taperAngle,
          bool rightHanded,
          bool bothSides,
          RevolveFaceOptions options,
          ICommandInfo info = null)
        {
            // Validation is applied to selTargets, the single parameter its attribute names.
            var selection = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selTargets, null);

            // success stays false unless Execute returns, which is also the result when a
            // non-argument exception is absorbed below.
            var success = false;
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            try
            {
                // Faces come from the validated selection and edges from the raw one. Either kind
                // alone is enough; only having neither throws.
                var nomTargetFaces = Walk.Filter<INominalFace>(selection).ToList();
                var nomTargetEdges = Walk.Filter<INominalEdge>(SelectionMethods.GetEvaluations(selTargets)).ToList();
                if (!nomTargetFaces.Any() && !nomTargetEdges.Any()) throw new ArgumentException("No target selected");

                // Passengers are every selected evaluation except the target faces and edges.
                // AddUnique skips duplicates, so a face picked twice is added once and removed
                // once.
                ICollection<IEvaluation> selPassengers = new Collection<IEvaluation>();
                selPassengers.AddUnique(SelectionMethods.GetEvaluations(selTargets)); //Put everything in
                nomTargetFaces.ForEach(selFace => selPassengers.Remove(selFace)); //Remove selected faces
                nomTargetEdges.ForEach(selEdge => selPassengers.Remove(selEdge)); //Remove selected edges

                var extrudeType1 = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
                var commandOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

                // The helix initializer gets the targets, passengers, unwrapped axis and
                // direction, the helix sizes, handedness, both-sides flag, extrude type and
                // geometry options.
                success = new OblaLio.Commands.RevolveHelixFacesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, 
                  nomTargetFaces.Cast<IEvaluation>().ToList(), nomTargetEdges.Cast<IEvaluation>().ToList(), 
                  selPassengers, 
                  OblaLio.Api.V18.Geometry.Line.Unwrap("line", revolveAxis), OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction), height, pitch, taperAngle, rightHanded, 
                  bothSides, 
                  extrudeType1, commandOptions,
                  info).Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors, including "No target selected", reach the caller unchanged.
                throw;
            }
            catch (Exception x)
            {
                // An argument error wrapped as an inner exception is rethrown on its own, so its
                // stack trace starts here. Any other exception is absorbed and the result reports
                // failure.
                if (x.InnerException is ArgumentException)
                    throw x.InnerException;
            }

            // The result pairs the success flag with the info used, whether it was passed in or
            // created above.
            return new RevolveCommandResult(success, info);
        }
    }
}
