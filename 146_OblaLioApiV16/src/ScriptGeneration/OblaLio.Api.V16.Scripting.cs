/*
 * Turns the parameters of interactive commands into lines of script text that replay them.
 * TransformScriptGenerator covers the move commands (translate, rotate, radial move, along a
 * trajectory, up to, orient to, move to coordinate). Each of its methods writes assignments for
 * the selection, often a local frame, an options block and sometimes a move type, then ends with
 * one `result = Move...` call that uses those variable names. ValidateSelectionScriptGenerator
 * writes one validation call that refers to a recorded script object.
 * IcepakSimplifyLevelZeroScriptGenerator captures the body selection in its pre-script step and
 * uses it when the main script is generated.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Command;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Frame = OblaLio.Api.V16.Geometry.Frame;
using Move = OblaLio.Api.V16.Scripting.Commands.Move;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Stateless static helpers that return script text. Most public methods return null when no
    /// scripting context exists or recording is off, so a caller can treat null as "nothing to
    /// record".
    /// </summary>
    public class TransformScriptGenerator
    {
        /// <summary>
        /// Builds the `options = MoveOptions()` block line by line. It reads
        /// Session.Current.ScriptingContext without a null check, so that context must exist when
        /// it is called. When verbose recording is on, every one of the seven option lines is
        /// written. Otherwise CreatePatterns, DetachFirst, MaintainOrientation and Copy are written
        /// only when true, and the three Maintain*Relationships/Connectivity lines only when false.
        /// For example, with Copy false, MaintainConnectivity false and verbose off, the only extra
        /// line is `options.MaintainConnectivity = ...` with the false value.
        /// </summary>
        private static string GenerateOptions(OblaLio.TransformCommandOptions transformOptions, bool maintainOrientation)
        {
            string text = "options = MoveOptions()\n";
            if (transformOptions.PatternOptions.CopyAsPattern || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.CreatePatterns = {ScriptingHelper.GenerateCodeForParameter(transformOptions.PatternOptions.CopyAsPattern)}\n";
            }
            if (transformOptions.MoveProtrusionExperiment || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.DetachFirst = {ScriptingHelper.GenerateCodeForParameter(transformOptions.MoveProtrusionExperiment)}\n";
            }
            if (maintainOrientation || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.MaintainOrientation = {ScriptingHelper.GenerateCodeForParameter(maintainOrientation)}\n";
            }
            // These three flags use the opposite test to the ones above: a line appears when the
            // flag is false.
            if (!transformOptions.ModificationOptions.MaintainMirrorRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.MaintainMirrorRelationships = {ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainMirrorRelationships)}\n";
            }
            if (!transformOptions.ModificationOptions.MaintainConnectivity || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.MaintainConnectivity = {ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainConnectivity)}\n";
            }
            if (!transformOptions.ModificationOptions.MaintainOffsetRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.MaintainOffsetRelationships = {ScriptingHelper.GenerateCodeForParameter(transformOptions.ModificationOptions.MaintainOffsetRelationships)}\n";
            }
            if (transformOptions.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                text += $"options.Copy = {ScriptingHelper.GenerateCodeForParameter(transformOptions.Copy)}\n";
            }
            return text;
        }

        /// <summary>
        /// Records a translation within one plane of the frame, given as a vector. Unlike the other
        /// public generators, it builds the script without checking whether a scripting context
        /// exists or recording is enabled, and it also does not test for an empty selection.
        /// </summary>
        public static string GenerateOnPlane(ICollection<IEvaluation> selection, IFrame frame, int typeInt, Vector value, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            // The frame is written from its origin, X direction and Y direction only, so the
            // script's Frame.Create rebuilds it from those three values.
            script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
            script += GenerateOptions(transformOptions, maintainOrientation);
            // Maps 0, 1 and 2 to the YZ, XZ and XY translation types. Any other value writes no
            // moveType line, yet the final call still refers to moveType.
            if (typeInt == 0)
            {
                script += $"moveType = {ScriptingHelper.GenerateCodeForParameter(TransformType.TranslateYZ)}\n";
            }
            if (typeInt == 1)
            {
                script += $"moveType = {ScriptingHelper.GenerateCodeForParameter(TransformType.TranslateXZ)}\n";
            }
            if (typeInt == 2)
            {
                script += $"moveType = {ScriptingHelper.GenerateCodeForParameter(TransformType.TranslateXY)}\n";
            }
            script += $"moveVector = {ScriptingHelper.GenerateCodeForParameter(value)}\n";
            return script + "result = Move.Execute(selection, localSystem, moveType, moveVector, options)\n";
        }

        /// <summary>
        /// Records a single-axis move whose amount is a scalar. typeInt is cast straight to
        /// TransformType, so its numbering must match that enum.
        /// </summary>
        public static string Generate(ICollection<IEvaluation> selection, IFrame frame, int typeInt, double value, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            TransformType transformType = (TransformType)typeInt;
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            // An empty selection produces null, just as when recording is off.
            if (selection.Any())
            {
                string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
                script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
                script += GenerateOptions(transformOptions, maintainOrientation);
                script += $"moveType = {ScriptingHelper.GenerateCodeForParameter(transformType)}\n";
                // For the three rotation types the amount is formatted as an angle. Every other
                // type formats it as a length, so a rotation of 0.5 and a translation of 0.5 come
                // out in different script units.
                if (transformType == TransformType.RotateX || transformType == TransformType.RotateY || transformType == TransformType.RotateZ)
                {
                    return script + $"result = Move.Execute(selection, localSystem, moveType, {ScriptingHelper.GenerateCodeForAngle(value)}, options)\n";
                }
                return script + $"result = Move.Execute(selection, localSystem, moveType, {ScriptingHelper.GenerateCodeForLength(value)}, options)\n";
            }
            return null;
        }

        /// <summary>
        /// Same flow as Generate, with an extra radialMoveAxis selection that is passed to
        /// Move.RadiallyAboutAxis before the frame.
        /// </summary>
        public static string GenerateForRadialMove(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, IFrame frame, int typeInt, double value, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            TransformType transformType = (TransformType)typeInt;
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            if (selection.Any())
            {
                string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
                script += $"radialMoveAxis = {ScriptingHelper.GenerateSelection(secondarySelection)}\n";
                script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
                script += GenerateOptions(transformOptions, maintainOrientation);
                script += $"moveType = {ScriptingHelper.GenerateCodeForParameter(transformType)}\n";
                if (transformType == TransformType.RotateX || transformType == TransformType.RotateY || transformType == TransformType.RotateZ)
                {
                    return script + $"result = Move.RadiallyAboutAxis(selection, radialMoveAxis, localSystem, moveType, {ScriptingHelper.GenerateCodeForAngle(value)}, options)\n";
                }
                return script + $"result = Move.RadiallyAboutAxis(selection, radialMoveAxis, localSystem, moveType, {ScriptingHelper.GenerateCodeForLength(value)}, options)\n";
            }
            return null;
        }

        /// <summary>
        /// Records a move along a trajectory that stops at a point, written as the fraction of the
        /// trajectory's length at which the point projects.
        /// </summary>
        public static string GenerateForTransformAlongTrajectory(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, IFrame frame, Point3D param, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            script += $"trajectory = {ScriptingHelper.GenerateSelection(secondarySelection)}\n";
            // Rebuilds the frame that Move.CreateFrame would give for this selection and
            // trajectory. The localSystem variable is emitted only when the interactive frame
            // differs from it, which keeps the script shorter in the usual case.
            Frame derivedFrame = Move.CreateFrame(new OblaLio.Api.V16.Scripting.Selection.Selection(DocObjectGeneral.Wrap(selection)), new OblaLio.Api.V16.Scripting.Selection.Selection(DocObjectGeneral.Wrap(secondarySelection)));
            bool useLocalSystem = false;
            IFrame iFrame = Frame.Unwrap("frame", derivedFrame);
            // Frames count as the same when origin and Z direction match. X and Y directions are
            // not compared.
            if (((IHasOrigin)iFrame).Origin != ((IHasOrigin)frame).Origin || ((IHasFrame)iFrame).DirZ != ((IHasFrame)frame).DirZ)
            {
                script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
                useLocalSystem = true;
            }
            script += GenerateOptions(transformOptions, maintainOrientation);
            // Finds the trajectory curve in the active window's root part context. The last two
            // arguments are the inverse of maintainOrientation and the constant 2. The result is
            // dereferenced without a null check.
            CurvedPatternGenerator curvedPatternGenerator = CurvedPatternGenerator.TryCreate(((IEvaluation)InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart).Context, secondarySelection, !maintainOrientation, 2);
            ICurveEvaluation curveEvaluation = ((IHasCurve)curvedPatternGenerator.FullCurve).ProjectPoint(param);
            // The fraction is the projected curve parameter divided by the full curve length. For
            // example, a projection at 25 on a curve of length 100 gives 0.25. It is formatted
            // with the invariant culture so the decimal separator is always a dot. localSystem is
            // appended as a trailing argument only when it was emitted.
            return script + $"result = Move.AlongTrajectory(selection, trajectory, {(curveEvaluation.Param / curvedPatternGenerator.FullCurve.Length).ToString(CultureInfo.InvariantCulture)}, options{(useLocalSystem ? ", localSystem" : string.Empty)})\n";
        }

        /// <summary>
        /// Overload that records a move along a trajectory up to a target object instead of to a
        /// fraction.
        /// </summary>
        public static string GenerateForTransformAlongTrajectory(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, IEvaluation upto, IFrame frame, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            script += $"trajectory = {ScriptingHelper.GenerateSelection(secondarySelection)}\n";
            // GenerateSelection takes a collection, so the single target is wrapped in a
            // one-element list.
            List<IEvaluation> upToSelection = new List<IEvaluation>
            {
                upto
            };
            script += $"upTo = {ScriptingHelper.GenerateSelection(upToSelection)}\n";
            Frame derivedFrame = Move.CreateFrame(new OblaLio.Api.V16.Scripting.Selection.Selection(DocObjectGeneral.Wrap(selection)), new OblaLio.Api.V16.Scripting.Selection.Selection(DocObjectGeneral.Wrap(secondarySelection)));
            bool useLocalSystem = false;
            // Unlike the point overload, this compares the two frames with != as whole objects
            // rather than by origin and Z direction.
            if (Frame.Unwrap("frame", derivedFrame) != frame)
            {
                script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
                useLocalSystem = true;
            }
            script += GenerateOptions(transformOptions, maintainOrientation);
            return script + $"result = Move.AlongTrajectory(selection, trajectory, upTo, options{(useLocalSystem ? ", localSystem" : string.Empty)})\n";
        }

        /// <summary>
        /// Records a move of the selection up to one target object, in the given frame.
        /// </summary>
        public static string GenerateForMoveUpto(ICollection<IEvaluation> selection, IEvaluation secondarySelection, IFrame frame, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            List<IEvaluation> selection2 = new List<IEvaluation>
            {
                secondarySelection
            };
            script += $"upToSelection = {ScriptingHelper.GenerateSelection(selection2)}\n";
            script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
            script += GenerateOptions(transformOptions, maintainOrientation);
            return script + "result = Move.Upto(selection, upToSelection, localSystem, options)\n";
        }

        /// <summary>
        /// Overload that also records which handle axis drives the move. handleAxisInt is cast
        /// directly to HandleAxis and written as the axis variable passed to Move.Upto.
        /// </summary>
        public static string GenerateForMoveUpto(ICollection<IEvaluation> selection, IEvaluation secondarySelection, IFrame frame, int handleAxisInt, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            HandleAxis handleAxis = (HandleAxis)handleAxisInt;
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            List<IEvaluation> selection2 = new List<IEvaluation>
            {
                secondarySelection
            };
            script += $"upToSelection = {ScriptingHelper.GenerateSelection(selection2)}\n";
            script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
            script += $"axis = {ScriptingHelper.GenerateCodeForParameter(handleAxis)}\n";
            script += GenerateOptions(transformOptions, maintainOrientation);
            return script + "result = Move.Upto(selection, upToSelection, localSystem, axis, options)\n";
        }

        /// <summary>
        /// Records orienting the selection to a second object along a handle axis. It writes the
        /// same variables as the axis overload of GenerateForMoveUpto, but the target variable is
        /// named secondarySelection.
        /// </summary>
        public static string GenerateForOrientTo(ICollection<IEvaluation> selection, IEvaluation secondarySelection, IFrame frame, int handleAxisInt, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            HandleAxis handleAxis = (HandleAxis)handleAxisInt;
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n";
            List<IEvaluation> selection2 = new List<IEvaluation>
            {
                secondarySelection
            };
            // The variable name written here must match the second argument of the Move.OrientTo
            // line below.
            script += $"secondarySelection = {ScriptingHelper.GenerateSelection(selection2)}\n";
            script += $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)},{ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
            script += $"axis = {ScriptingHelper.GenerateCodeForParameter(handleAxis)}\n";
            script += GenerateOptions(transformOptions, maintainOrientation);
            return script + "result = Move.OrientTo(selection, secondarySelection, localSystem, axis, options)\n";
        }

        /// <summary>
        /// Records moving the selection to absolute coordinates x, y and z in the given frame. Each
        /// coordinate is formatted as a length.
        /// </summary>
        public static string GenerateForMoveToCoordinate(ICollection<IEvaluation> selection, double x, double y, double z, IFrame frame, bool maintainOrientation, OblaLio.TransformCommandOptions transformOptions)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            // The selection and frame lines are joined into one string. Here the Frame.Create
            // arguments are separated by ", ", whereas the other generators use a bare comma.
            string script = $"selection = {ScriptingHelper.GenerateSelection(selection)}\n" + $"localSystem = Frame.Create({ScriptingHelper.GenerateCodeForParameter(((IHasOrigin)frame).Origin)}, {ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirX)}, {ScriptingHelper.GenerateCodeForParameter(((IHasFrame)frame).DirY)})\n";
            script += GenerateOptions(transformOptions, maintainOrientation);
            return script + $"result = Move.MoveToCoordinate(selection, {ScriptingHelper.GenerateCodeForLength(x)}, {ScriptingHelper.GenerateCodeForLength(y)}, {ScriptingHelper.GenerateCodeForLength(z)}, localSystem, options)\n";
        }
    }
}

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Writes a single validation call that checks a selection against a validation object the
    /// recorder already knows. The returned line has no trailing newline.
    /// </summary>
    public class ValidateSelectionScriptGenerator : ScriptGenerator<ValidateSelectionCommandInitializer>
    {
        public override string GenerateScript(ValidateSelectionCommandInitializer initializer)
        {
            string text = ScriptingHelper.GenerateSelection(initializer.Selection);
            StringBuilder stringBuilder = new StringBuilder();
            IValidationInfo obj = ObjectFactory.Instance.CreateValidationInfo(initializer.Info);
            // The validation object must already have been recorded as a script object, because
            // its script variable name is what the call refers to. If none is found, no script is
            // produced.
            OblaLio.IScriptObject createScriptObject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(obj);
            if (createScriptObject == null)
            {
                return null;
            }
            // When the selection text contains "CreateBy", the same call is written with a leading
            // # so it appears in the script but does not run.
            if (!text.Contains("CreateBy"))
            {
                stringBuilder.AppendFormat("result = OblaLioTesting.Validate({0}, {1})", text, createScriptObject.Name);
            }
            else
            {
                stringBuilder.AppendFormat("#result = OblaLioTesting.Validate({0}, {1})", text, createScriptObject.Name);
            }
            return stringBuilder.ToString();
        }
    }
}

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Two-phase generator. The body selection is captured when the pre-script is generated and
    /// reused when the main script is generated.
    /// </summary>
    public class IcepakSimplifyLevelZeroScriptGenerator : ScriptGenerator<IcepakSimplifyLevelZeroCommandInitializer>
    {
        /// <summary>
        /// Written only by GeneratePreScript. GenerateScript must run afterwards on the same
        /// instance, or the bodySelection line is missing or belongs to an earlier command.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Casts each entry of SelPointBodies to ISelectionPoint and stores the resulting
        /// `bodySelection = ...` line for later.
        /// </summary>
        public override void GeneratePreScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            selectionString = $"bodySelection = {ScriptingHelper.GenerateSelection((from ISelectionPoint x in initializer.SelPointBodies
                select x).ToList(), null, true)}\n";
        }

        public override string GenerateScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            // When the initializer carries command info, its script name is appended as a second
            // argument. When the command info is null, the call gets only bodySelection.
            stringBuilder.AppendFormat("result = IcepakSimplify.ExecuteLevelZero(bodySelection{0})\n", (commandInfo == null) ? string.Empty : $", {((IScriptObject)commandInfo).Name}");
            return stringBuilder.ToString();
        }
    }
}
