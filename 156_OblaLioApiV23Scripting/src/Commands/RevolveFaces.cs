namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using OblaLio.Geometry;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Commands;
    using OblaLio.Collections;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using ClaimGeometry = OblaLio.Geometry;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;

    /// <summary>
    /// Script entry points that revolve faces by an angle, up to a target, or along a helix. Each
    /// one validates its selection, builds a command initializer, runs it and wraps the outcome.
    /// </summary>
    public class RevolveFaces
    {
        /// <summary>
        /// The private constructor leaves only the static entry points as a way to use this class.
        /// </summary>
        private RevolveFaces()
        {
        }

        public static OblaLio.Api.V23.Geometry.Line GetAxisFromSelection(ISelection faces, ISelection axis)
        {
            // The axis is worked out from the evaluations of both selections and wrapped into the
            // API line type. The result is null when no axis can be found.
            var line = GetAxis(faces.GetEvaluations(), axis.GetEvaluations());
            if (line != null)
                return OblaLio.Api.V23.Geometry.Line.Wrap(line);
            return null;
        }

        internal static ClaimGeometry.ILine GetAxis(
            ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> axisSelection)
        {
            // Only the first nominal face is used, and only to give the face normal that helps
            // resolve the axis. With no nominal face there is no axis, and null is returned.
            var nomFace = CommandHelper.GetFirstNominalFace(nomFaces);
            if (nomFace is null)
                return null;
            var faceNormal = global::OblaLio.Modeler.FaceGeometry.Normal(nomFace.ModelerFace);
            return
                CommandHelper.GetRevolveAxis(
                    InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), nomFaces, axisSelection,
                    faceNormal, out var axisPosition).GetGeometry<ClaimGeometry.ILine>();
        }

        /// <summary>
        /// Revolve faces around a given axis.
        /// </summary>
        /// <param name="selectObject">Faces to revolve.</param>
        /// <param name="axis">Axis around which to revolve.</param>
        /// <param name="angle">Angle around which to revolve.</param>
        /// <param name="options">
        /// Miscellaneous revolve options (e.g. copy, symmetric,
        /// etc.)</param>
        /// <param name="info">
        /// Track data about scripting calls that resulted in command
        /// execution.
        /// </param>
        /// <returns>Result of the command execution.</returns>
        [SelectionValidationAttribute2("RevolveFaces", "selectObject", SelectionType.Face, 0, ValidationComparer.GreaterThan,
            "ScriptSelection", null, "ScriptFaceSelectionError")]
        [ValueParameter("angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle", null)]
        [LocalizedParameter("axis", "ScriptAxis", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static RevolveCommandResult Execute(
            ISelection selectObject, global::OblaLio.Api.V23.Geometry.Line axis, double angle, RevolveFaceOptions options,
            ICommandInfo info = null
        )
        {
            // Selection rules come from the SelectionValidation2 attributes on this overload, read
            // through reflection, so changing those attributes changes what passes here.
            var validSelection = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
                    SelectionValidationAttribute2>().ToList(), selectObject, null);
            // When no info object is given, a temporary one is created so the result always has
            // command info to report.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                as ICommandInfo;
            var selFaces = selectObject.GetEvaluations().ToList();
            var evals = validSelection;
            // The check is on the validated selection. selFaces is the raw selection, and it is
            // only used to pick out edges and datums.
            if (!evals.Any())
                throw new ArgumentException("No faces selected");

            var nomEdges = selFaces
                .Filter<INominalEdge>()
                .Cast<IEvaluation>()
                .ToList();
            // Datums in the selection go to the command as secondary inputs, apart from the faces.
            var secondaryEval = selFaces
                .Where(eval => eval is IDatum)
                .ToList();
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var geomOpts = new GeometryCommandOptions(options.KeepMirror,
                options.KeepLayoutSurfaces,
                true, options.KeepCompositeFaceRelationships);

            var ax = global::OblaLio.Api.V23.Geometry.Line.Unwrap("line", axis);
            // Every validated evaluation is cast to INominalFace here; the face selection
            // validation above is what lets this cast hold.
            PullHelper.SeparateByAxis(ax,
                evals.Cast<INominalFace>().ToList(),
                out var faces, out var matFaces, out var symFaces);
            // This capacity-sized list is replaced on the next line before anything is added to
            // it.
            var symFlags = new List<bool>(evals.Count);

            // symFlags has one entry per face that will be passed to the initializer. Plain faces
            // come first with false, then symmetric faces with true, so index i of symFlags
            // matches index i of faces.
            symFlags = new List<bool>(faces.Count);
            for (var i = 0; i < faces.Count; i++)
                symFlags.Add(false);

            if (symFaces.Count > 0)
                foreach (var symFace in symFaces)
                {
                    faces.Add(symFace);
                    symFlags.Add(true);
                }


            RevolveFacesCommandInitializer initializer = null;
            // The constructor that takes symmetric flags is only used when the axis leaves no
            // faces in matFaces. It receives the reordered faces list that symFlags lines up with;
            // otherwise the overload without flags runs on the full validated selection.
            if (faces.Count > 0 && matFaces.Count == 0)
                initializer = new RevolveFacesCommandInitializer(InteractionWindow.ActiveWindow,
                    ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                    faces.Cast<IEvaluation>().ToList(), symFlags, nomEdges, secondaryEval, ax, angle, extrudeType, geomOpts, options.PullSymmetric,
                    options.Copy, new PullResults(), null, null, info, true);
            else
                initializer = new RevolveFacesCommandInitializer(InteractionWindow.ActiveWindow,
                    ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                    evals, nomEdges, secondaryEval, ax, angle, extrudeType, geomOpts, options.PullSymmetric, options.Copy,
                    new PullResults(), null, null, info, true);

            var result = initializer.Execute();
            return new RevolveCommandResult(result, info);
        }

        /// <summary>
        /// Revolve faces around a given axis.
        /// </summary>
        /// <param name="selectObject">Faces to revolve.</param>
        /// <param name="secondarySelection">
        /// Secondary selection information for
        /// the revolution (e.g. line/edge/datum plane to determine the
        /// revolution axis).
        /// </param>
        /// <param name="direction">
        /// Direction of the revolve - if
        /// <paramref name="secondarySelection"/> is given as a direction (line, edge,
        /// or datum) then this direction is overridden by the one provided in
        /// <paramref name="secondarySelection"/>.
        /// </param>
        /// <param name="angle">Angle around the revolve axis.</param>
        /// <param name="options">
        /// Miscellaneous options for the
        /// revolve (e.g. cut with material, symmetric, etc.).
        /// </param>
        /// <param name="info">
        /// Track data about scripting calls that resulted in command
        /// execution.
        /// </param>
        /// <returns>Result of the command execution.</returns>
        [SelectionValidationAttribute2("RevolveFaces", "selectObject", SelectionType.Face, 0, ValidationComparer.GreaterThan,
            "ScriptSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidationAttribute2("RevolveFaces", "secondarySelection", SelectionType.Face, 0, ValidationComparer.GreaterThan,
            "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [ValueParameter("angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle", null)]
        [LocalizedParameter("direction", "ScriptDirection", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static RevolveCommandResult Execute(
            ISelection selectObject, ISelection secondarySelection, global::OblaLio.Api.V23.Geometry.Direction direction,
            double angle, RevolveFaceOptions options,
            ICommandInfo info = null
        )
        {
            var validSelection = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
                    SelectionValidationAttribute2>().ToList(), selectObject, null);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                as ICommandInfo;
            // Only selectObject passes the attribute validation here. The secondary selection is
            // handed over raw and used only to find the axis.
            GetFacesWithFlags(validSelection.ToList(),
                secondarySelection.GetEvaluations().ToList(), out var nomFaces, out var splitEdges,
                out var axis, out var faces1, out var faces2,
                out var flags1, out var flags2);

            if (!nomFaces.Any())
                throw new ArgumentException("No faces selected");
            var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var geomOpts = new GeometryCommandOptions(options.KeepMirror,
                options.KeepLayoutSurfaces,
                true, options.KeepCompositeFaceRelationships);
            // Forward and reverse faces go in as separate lists, each with its own symmetric
            // flags. The axis used is the one GetFacesWithFlags may have reversed.
            var init =
                new RotateFacesCommandInitializer(InteractionWindow.ActiveWindow,
                    ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                    faces1.Cast<IEvaluation>().ToList(), faces2.Cast<IEvaluation>().ToList(), flags1, flags2,
                    splitEdges.Cast<IEvaluation>().ToList(), axis,
                    global::OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction),
                    angle,
                    geomOpts,
                    new PullResults(),
                    info, true);
            var result = init.Execute();
            return new RevolveCommandResult(result, info);
        }

        /// <summary>
        /// Provide data for revolve execution.
        /// </summary>
        /// <param name="evals">
        /// Input selection containing nominal faces and
        /// splitting edges.
        /// </param>
        /// <param name="secondarySelection">
        /// Secondary input selection for revolve
        /// axis.
        /// </param>
        /// <param name="nomFaces">Identified nominal faces.</param>
        /// <param name="splitEdges">Identified splitting edges.</param>
        /// <param name="axis">Identified revolve axis.</param>
        /// <param name="faces1">Forward facing faces for revolve.</param>
        /// <param name="faces2">Reverse facing faces for revolve.</param>
        /// <param name="flags1">Symmetric flags for corresponding forward faces.</param>
        /// <param name="flags2">Symmetric flags for corresponding reverse faces.</param>
        private static void GetFacesWithFlags(
            ICollection<IEvaluation> evals, ICollection<IEvaluation> secondarySelection,
            out ICollection<INominalFace> nomFaces, out ICollection<INominalEdge> splitEdges, out ILine axis,
            out ICollection<INominalFace> faces1, out ICollection<INominalFace> faces2, out IList<bool> flags1,
            out IList<bool> flags2)
        {
            nomFaces = evals.Filter<INominalFace>().ToList();
            splitEdges = evals.Filter<INominalEdge>().ToList();
            var context = ((IHasRootContext) InteractionWindow.ActiveWindow).RootContext;
            // The axis comes from the primary and secondary selections together; tangentPoint is
            // used further down to choose the snap plane.
            var curve = CommandHelper.GetRevolveAxis(context, evals, secondarySelection,
                out var tangentPoint);
            axis = curve.GetGeometry<ILine>();
            // The nominal faces are split by the axis into forward faces, reverse faces and faces
            // the axis splits symmetrically.
            PullHelper.SeparateByAxis(axis, nomFaces, out faces1, out faces2, out var symFaces);

            flags1 = new List<bool>(faces1.Count);
            for (var i = 0; i < faces1.Count; i++)
                flags1.Add(false);

            // Faces the axis splits symmetrically go at the end of faces1 with a true flag, so
            // faces1 and flags1 stay the same length and index-aligned. Example: 3 forward faces
            // and 2 symmetric faces give flags1 = false, false, false, true, true.
            if (symFaces.Count > 0)
                foreach (var symFace in symFaces)
                {
                    faces1.Add(symFace);
                    flags1.Add(true);
                }


            // faces2 never receives symmetric faces, so every entry in flags2 is false.
            flags2 = new List<bool>(faces2.Count);
            for (var i = 0; i < faces2.Count; i++)
                flags2.Add(false);

            var firstFace = faces1.GetFirstMember();
            var splitEdge = splitEdges.FirstOrDefault();
            // The tangent point from the axis lookup is projected onto the axis. The snap plane is
            // built from that projected point.
            var p = axis.ProjectPoint(tangentPoint);
            var dirPlane = CommandHelper.GetSnapPlaneFromCurve(curve, splitEdge, p);
            // When the axis curve and split edge give no snap plane, the first face decides the
            // sense of the axis, and the axis may be reversed. Any reversal assigns to the out
            // parameter, so the caller sees the reversed line.
            if (dirPlane is null)
            {
                CommandHelper.GetSnapPlaneFromFace(firstFace, p, out var reverse);
                if (reverse)
                    axis = axis.Reverse;
            }
        }

        /// <summary>
        /// Revolve faces around an axis up to a given face.
        /// </summary>
        /// <param name="selectObject">
        /// Faces to revolve - must also contain an
        /// edge whose direction is used for the revolve direction.
        /// </param>
        /// <param name="direction">
        /// Direction of revolve - overridden by
        /// direction from the selection if found.
        /// </param>
        /// <param name="upToSelectionObject">
        /// Face to which the faces are revolved (up
        /// to).
        /// </param>
        /// <param name="revolveAxis">Axis around which to revolve faces.</param>
        /// <param name="extrudeType">Type of extrusion to perform.</param>
        /// <param name="options">Miscellaneous options for the revolve.</param>
        /// <param name="info">
        /// Track data about scripting calls that resulted in command
        /// execution.
        /// </param>
        /// <returns>Result of the command execution.</returns>
        [SelectionValidationAttribute2("RevolveFaces", "selectObject", SelectionType.Face, 0, ValidationComparer.GreaterThan,
            "ScriptFaceSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidationAttribute2("RevolveFaces", "upToSelectionObject", SelectionType.Any, 0, ValidationComparer.GreaterThan,
            "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [ValueParameter("angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle", null)]
        [LocalizedParameter("direction", "ScriptDirection", null)]
        [LocalizedParameter("revolveAxis", "ScriptRevolveAxis", null)]
        [LocalizedParameter("ExtrudeType", "ScriptExtrudeType", null)]
        public static RevolveCommandResult UpTo(
            ISelection selectObject, global::OblaLio.Api.V23.Geometry.Direction direction,
            ISelection upToSelectionObject, global::OblaLio.Api.V23.Geometry.Line revolveAxis, CommandOptions.ExtrudeType extrudeType,
            RevolveFaceOptions options,
            ICommandInfo info = null
        )
        {
            // Both selections are validated against the same attribute list. The parameter name
            // passed to each call picks out which rule applies.
            var selectionValidations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
                SelectionValidationAttribute2>().ToList();
            var validSelect = SelectionValidation.SelectionValid(selectionValidations, selectObject,
                nameof(selectObject));
            var validSelect2 = SelectionValidation.SelectionValid(selectionValidations, upToSelectionObject, nameof(upToSelectionObject));
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                as ICommandInfo;
            var selFaces = new List<SelectionPoint>();
            var selAxes = new List<SelectionPoint>();
            var selDatums = new List<SelectionPoint>();
            // Each validated evaluation is cast with "as", so an evaluation that is not a nominal
            // face reaches the command as a SelectionPoint with a null face.
            foreach (var eval in validSelect)
                selFaces.Add(new SelectionPoint(eval as INominalFace, null));
            // Edges and datums are read from the raw selection. An edge is added only to the axis
            // list, since the continue skips the datum check.
            foreach (var eval in selectObject.GetEvaluations())
            {
                if (eval is INominalEdge edge)
                {
                    selAxes.Add(new SelectionPoint(edge, null));
                    continue;
                }

                if (eval is IDatum datum)
                {
                    selDatums.Add(new SelectionPoint(datum, null));
                }
            }

            var extrType = ExtrudeTypeHelper.GetInternal(extrudeType);
            var geomOpts = new GeometryCommandOptions(options.KeepMirror,
                options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            var selTargets = new List<SelectionPoint>();
            foreach (var eval in validSelect2)
                selTargets.Add(new SelectionPoint(eval, null));
            var init = new RotateUpToBodyCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                selFaces,
                selTargets,
                global::OblaLio.Api.V23.Geometry.Line.Unwrap("line", revolveAxis), extrType, geomOpts, selAxes, selDatums,
                global::OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), info);
            var result = init.Execute();
            return new RevolveCommandResult(result, info);
        }

        /// <summary>
        /// Revolve with a helical profile around the specified axis.
        /// </summary>
        /// <param name="selTargets">Faces to revolve.</param>
        /// <param name="revolveAxis">Axis around which to revolve.</param>
        /// <param name="direction">
        /// Direction of the revolve (implied from a
        /// line/edge/datum if passed).
        /// </param>
        /// <param name="height">Overall height of the revolve.</param>
        /// <param name="pitch">Heigh of each revolution.</param>
        /// <param name="taperAngle">Angle around which the revolve does a taper.</param>
        /// <param name="rightHanded">
        /// Determines direction of approach.
        /// </param>
        /// <param name="bothSides">Revolves in both directions at once if true.</param>
        /// <param name="options">Miscellaneous options for revolve.</param>
        /// <param name="info">
        /// Track data about scripting calls that resulted in command
        /// execution.
        /// </param>
        /// <returns>Result of the command execution.</returns>
        [SelectionValidationAttribute2("RevolveFaces", "selTargets", SelectionType.Face, 0, ValidationComparer.GreaterThan,
            "ScriptFaceSelection", null, "ScriptFaceSelectionError")]
        [ValueParameter("height", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHeight", null)]
        [ValueParameter("pitch", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptPitch", null)]
        [ValueParameter("taperAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptTaperAngle", null)]
        [LocalizedParameter("direction", "ScriptDirection", null)]
        [LocalizedParameter("revolveAxis", "ScriptRevolveAxis", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        [LocalizedParameter("bothSides", "ScriptBothSides", null)]
        [LocalizedParameter("rightHanded", "ScriptRightHanded", null)]
        public static RevolveCommandResult ByHelix(
            ISelection selTargets, global::OblaLio.Api.V23.Geometry.Line revolveAxis,
            global::OblaLio.Api.V23.Geometry.Direction direction, double height, double pitch, double taperAngle, bool rightHanded,
            bool bothSides, RevolveFaceOptions options,
            ICommandInfo info = null
        )
        {
            var validSelect = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
                    SelectionValidationAttribute2>().ToList(), selTargets, null);
            var executed = false;
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                as ICommandInfo;
            try
            {
                var selFaces = System.Linq.Enumerable.ToList(validSelect.Filter<INominalFace>());
                // Edges are read from the raw selection, not from the validated one, so a
                // selection made only of edges can still pass the check below.
                var selEdges = System.Linq.Enumerable.ToList(selTargets.GetEvaluations().Filter<INominalEdge>());
                if (!selFaces.Any() && !selEdges.Any())
                    throw new ArgumentException("No target selected");
                ICollection<IEvaluation> selPassengers = new Collection<IEvaluation>();
                selPassengers.AddUnique(selTargets.GetEvaluations());
                // Passengers are whatever the selection holds besides the target faces and edges.
                // AddUnique keeps a repeated evaluation in the list only once, so one Remove per
                // target takes it out.
                selFaces.ForEach(selFace => selPassengers.Remove(selFace));
                selEdges.ForEach(selEdge => selPassengers.Remove(selEdge));

                var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
                var geomOpts = new GeometryCommandOptions(options.KeepMirror,
                    options.KeepLayoutSurfaces,
                    true, options.KeepCompositeFaceRelationships);
                var initializer =
                    new RevolveHelixFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                        selFaces.Cast<IEvaluation>().ToList(), selEdges.Cast<IEvaluation>().ToList(), selPassengers,
                        global::OblaLio.Api.V23.Geometry.Line.Unwrap("line", revolveAxis),
                        global::OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), height, pitch, taperAngle, rightHanded, bothSides,
                        extrudeType, geomOpts, info);
                executed = initializer.Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors, including the "No target selected" check above, reach the
                // script caller unchanged instead of falling into the general handler below.
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is swallowed unless it wraps an ArgumentException, which is
                // rethrown unwrapped; in every other case the call returns a result with executed
                // still false.
                if (e.InnerException is ArgumentException)
                    throw e.InnerException;
            }

            return new RevolveCommandResult(executed, info);
        }
    }
}
