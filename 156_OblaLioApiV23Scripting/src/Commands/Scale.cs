/*
 * Provides four Execute overloads that script a scale of bodies and curves: three uniform ones,
 * whose origin comes from a point, from a point plus a direction, or from two selections resolved
 * into an anchor point and direction, and one non-uniform one built from a frame and a vector
 * scale factor. Each overload checks its selection against the validation attributes on that same
 * overload, read by reflection, and passes the result to PullScaleHelper to collect the objects to
 * scale. It then unwraps the API geometry into internal geometry, builds a ScaleCommand on the
 * active interaction window and its root context, and runs it through the current session,
 * wrapping the outcome in a CommandResult.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Reflection;
using G = OblaLio.Geometry;
using SG = OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <unsafe/>
    public class Scale
    {
        /// <summary>
        /// Private so the class cannot be instantiated; callers reach its members only through the
        /// static Execute overloads.
        /// </summary>
        private Scale()
        { }
        /// <summary>
        /// Scales bodies and faces uniformly.
        /// </summary>
        /// <param name="selectObject">Objects to Scale.</param>
        /// <param name="apiOrigin">Origin of the scale.</param>
        /// <param name="apiDirection">Direction of the scale.</param>
        /// <param name="scale">Scale factor.</param>
        /// <param name="scalePreserveHoles">Scale sheet metal with bends and holes.</param>
        /// <returns>Returns CommandResult object</returns>
        /// <task>Scale</task>
        [SelectionValidationAttribute2("Scale", "selectObject", SelectionType.Bodies | SelectionType.Curves, 0, ValidationComparer.Equals, "ScriptSelection", null, "ScriptBodyCurveSelectionError")]
        [ValueParameter("scale", ScriptValueType.Double, double.MinValue, double.MaxValue, true, "ScriptScale", null)]
        [LocalizedParameter("apiOrigin", "ScriptApiOrigin", null)]
        [LocalizedParameter("apiDirection", "ScriptApiDirection", null)]
        [LocalizedParameter("scalePreserveHoles", "ScriptScalePreserveHoles", null)]
        public static CommandResult Execute(ISelection selectObject, Point apiOrigin, Direction apiDirection, double scale, bool scalePreserveHoles = false)
        {
            // GetCurrentMethod returns the overload that is running, so only this overload's
            // SelectionValidationAttribute2 entries filter the selection. The check
            // short-circuits, so scaleEvaluations is read only when GetObjectsToScale succeeded.
            // An empty result is rejected the same way as a failed lookup.
            if (
                !PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList(), selectObject), out var scaleEvaluations) || !scaleEvaluations.Any()
            )
            {
                // Thrown before any command is built, so a bad selection never reaches the
                // session.
                throw new ArgumentException("No valid objects selected for scale");
            }

            // The literal "point" and "direction" strings are passed to Unwrap as labels and do
            // not match the parameter names apiOrigin and apiDirection.
            G.Point3D _apiOrigin = Point.Unwrap("point", apiOrigin);
            // The direction is nullable and goes straight to ScaleCommand, which takes null as "no
            // direction", the value the point-only overload always passes.
            G.Direction? direction = Direction.Unwrap("direction", apiDirection);

            // Math.Abs folds the sign away, so factors of -2 and 2 give the same scale. This holds
            // even though the ValueParameter range allows negative input down to double.MinValue.
            ScaleCommand command = new ScaleCommand(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                scaleEvaluations, _apiOrigin, Math.Abs(scale), direction,
                scalePreserveHoles,
                referenceFrame: null);
            // The command runs through Session.Current, and its return value is wrapped unchanged
            // in the CommandResult.
            return new CommandResult(Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Scales bodies and faces uniformly.
        /// </summary>
        /// <param name="selectObject">Objects to Scale.</param>
        /// <param name="apiOrigin">Origin of the scale.</param>
        /// <param name="scale">Scale factor.</param>
        /// <param name="scalePreserveHoles">Scale sheet metal with bends and holes.</param>
        /// <returns>Returns CommandResult object</returns>
        /// <task>Scale</task>
        [SelectionValidationAttribute2("Scale", "selectObject", SelectionType.Bodies | SelectionType.Curves, 0, ValidationComparer.Equals, "ScriptSelection", null, "ScriptBodyCurveSelectionError")]
        [ValueParameter("scale", ScriptValueType.Double, double.MinValue, double.MaxValue, true, "ScriptScale", null)]
        [LocalizedParameter("apiOrigin", "ScriptApiOrigin", null)]
        [LocalizedParameter("scalePreserveHoles", "ScriptScalePreserveHoles", null)]
        public static CommandResult Execute(ISelection selectObject, Point apiOrigin, double scale, bool scalePreserveHoles = false)
        {
            // Same validation as the other overloads, but it uses this overload's attributes,
            // which share the selectObject rule and have no apiDirection entry.
            if (
                !PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList(), selectObject), out var scaleEvaluations) || !scaleEvaluations.Any()
                )
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            // Only the origin is unwrapped here; the direction argument to ScaleCommand is a
            // literal null.
            G.Point3D _apiOrigin = Point.Unwrap("point", apiOrigin);
            // Identical to the directional overload except that null is passed in the direction
            // slot.
            ScaleCommand command = new ScaleCommand(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                scaleEvaluations, _apiOrigin, Math.Abs(scale), null,
                scalePreserveHoles,
                referenceFrame: null);
            return new CommandResult(Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Scales bodies and faces non-uniformly.
        /// </summary>
        /// <param name="selectObject">Objects to Scale.</param>
        /// <param name="frame">Frame for the scale.</param>
        /// <param name="scale">Vector scale factor.</param>
        /// <param name="scalePreserveHoles">Scale sheet metal with bends and holes.</param>
        /// <task>Scale</task>
        /// <returns>Returns CommandResult object</returns>
        [SelectionValidationAttribute2("Scale", "selectObject", SelectionType.Bodies | SelectionType.Curves, 0, ValidationComparer.Equals, "ScriptSelection", null, "ScriptBodyCurveSelectionError")]
        [LocalizedParameter("frame", "ScriptFrame", null)]
        [LocalizedParameter("scale", "ScriptScale", null)]
        [LocalizedParameter("scalePreserveHoles", "ScriptScalePreserveHoles", null)]
        public static CommandResult Execute(ISelection selectObject, Frame frame, Geometry.Vector scale, bool scalePreserveHoles = false)
        {
            // This overload's attributes hold only the selectObject rule, because frame and scale
            // are value parameters and not selections.
            if (
                !PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList(), selectObject), out var scaleEvaluations) || !scaleEvaluations.Any()
                )
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            // The frame and vector are unwrapped separately and then combined into one
            // G.NonUniformScale. That object replaces the origin, factor and direction arguments
            // used by the uniform overloads.
            G.IFrame _referenceFrame = Frame.Unwrap("frame", frame);
            G.Vector _scale = Geometry.Vector.Unwrap("vector", scale);
            // This ScaleCommand overload takes the NonUniformScale directly. The named
            // referenceFrame argument is still passed as null, because the unwrapped frame travels
            // inside the NonUniformScale object.
            ScaleCommand command = new ScaleCommand(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                scaleEvaluations, new G.NonUniformScale(_referenceFrame, _scale), scalePreserveHoles,
                referenceFrame: null);
            // Runs the command through the current session, as the uniform overloads do.
            return new CommandResult(Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// Scales bodies and faces uniformly.
        /// </summary>
        /// <param name="selectObject">Objects to Scale.</param>
        /// <param name="apiOrgin">Selected point for the scale origin.</param>
        /// <param name="apiDirection">Selected face for the scale direction.</param>
        /// <param name="scale">Scale factor.</param>
        /// <param name="scalePreserveHoles">Scale sheet metal with bends and holes.</param>
        /// <returns>Returns CommandResult object</returns>
        /// <task>Scale</task>
        [SelectionValidationAttribute2("Scale", "selectObject", SelectionType.Bodies | SelectionType.Curves, 0, ValidationComparer.Equals, "ScriptSelection", null, "ScriptBodyCurveSelectionError")]
        [SelectionValidationAttribute2("Scale", "apiOrgin", SelectionType.All, 0, ValidationComparer.Equals, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("Scale", "apiDirection", SelectionType.All, 0, ValidationComparer.Equals, "ScriptThirdSelection", null, "ScriptSelectionError")]
        [ValueParameter("scale", ScriptValueType.Double, double.MinValue, double.MaxValue, true, "ScriptScale", null)]
        [LocalizedParameter("scalePreserveHoles", "ScriptScalePreserveHoles", null)]
        public static CommandResult Execute(ISelection selectObject, ISelection apiOrgin, ISelection apiDirection, double scale, bool scalePreserveHoles = false)
        {
            // Only the selectObject attribute can match here, although the method also carries
            // rules for apiOrgin and apiDirection. Those two selections are resolved through
            // GetEvaluations below and are not passed through SelectionValidation.
            if (
                !PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList(), selectObject), out var scaleEvaluations) || !scaleEvaluations.Any()
                )
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            G.Direction? direction = null;
            // TryGetScaleAnchorPoint resolves both selections at once and returns the origin, with
            // the direction as an out value. Because the direction variable is overwritten by the
            // out argument, its earlier null initializer does not decide the final value.
            G.Point3D? scaleOrigin =
                PullScaleHelper.TryGetScaleAnchorPoint(apiOrgin.GetEvaluations(), apiDirection.GetEvaluations(), out direction);
            // A missing origin stops the call with its own message, so it can be told apart from
            // the "No valid objects selected" error for the objects to scale.
            if (!scaleOrigin.HasValue)
            { throw new ArgumentException("No valid Origin selected for scale"); }

            // A null direction from the anchor lookup is forwarded as-is, giving the same command
            // as the point-only overload.
            ScaleCommand command = new ScaleCommand(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                scaleEvaluations, scaleOrigin.Value, Math.Abs(scale), direction,
                scalePreserveHoles,
                referenceFrame: null);
            return new CommandResult(Session.Current.ExecuteCommand(command));
        }


    }
}
