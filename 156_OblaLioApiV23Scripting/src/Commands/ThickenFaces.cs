/*
 * Thickens the selected faces by a signed distance, given directly or computed from a target
 * dimension or radius. SetDimension and SetRadius only turn their input into a distance. They then
 * call Execute, or return a failed result with the given info when no distance results. Execute
 * validates the selection and keeps only its nominal faces. It then runs one
 * ThickenFacesCommandInitializer on the active window and its root context, with the script
 * options mapped onto internal command options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Geometry;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class ThickenFaces
    {

        /// <summary>
        /// The private constructor leaves only the static entry points.
        /// </summary>
        private ThickenFaces()
        {
        }
        
        /// <summary>
        /// The selection may hold bodies and faces, with a count of at least zero. The value range
        /// spans the full double range, so any finite distance passes the range check.
        /// </summary>
        [SelectionValidationAttribute2("ThickenFaces", "selectObject", SelectionType.Body | SelectionType.Face, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptBodyFaceSelectionError")]
        [ValueParameterAttribute("value", OblaLio.ScriptValueType.ExtrudeDistance, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptValue", null)]
        [LocalizedParameterAttribute("direction", "ScriptDirection", null)]
        [LocalizedParameterAttribute("options", "ScriptOptions", null)]
        public static ThickenFacesResult Execute(ISelection selectObject, OblaLio.Api.V23.Geometry.Direction direction, double value, OblaLio.Api.V23.Scripting.Commands.CommandOptions.ThickenFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Validation reads the attributes of Execute itself through reflection, so the
            // attribute list above is what constrains the selection.
            OblaLio.Scripting.SelectionValidationAttribute2[] validatorList = ((OblaLio.Scripting.SelectionValidationAttribute2[])(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2), false)));
            System.Collections.Generic.ICollection<OblaLio.IEvaluation> evals = SelectionValidation.SelectionValid(validatorList, selectObject, null);
            // A distance equal to zero within the geometry tolerance counts as success without
            // running the command. That result carries no info, not even a temporary one.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(value, 0))
            {
                return new ThickenFacesResult(true, null);
            }
            // Only evaluations that are INominalFace are thickened. If none remain, an
            // ArgumentException is thrown instead of returning a failed result.
            List<OblaLio.INominalFace> nFaces = OblaLio.Collections.Walk.Filter<OblaLio.INominalFace>(evals).ToList<OblaLio.INominalFace>();
            if (!nFaces.Any())
            {
                throw new ArgumentException("No faces selected");
            }
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The script extrude type is translated to the internal ExtrudeType. The command
            // options take KeepMirror, KeepLayoutSurfaces and KeepCompositeFaceRelationships from
            // the script options, with the third argument fixed to true.
            OblaLio.Commands.ExtrudeType extrudeMethod = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeTypeHelper.GetInternal(options.ExtrudeType); OblaLio.Commands.GeometryCommandOptions opt = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            // This cast requires the active window to implement IHasRootContext. SelectDirection
            // and PullSymmetric come straight from the options, and a new PullResults is passed
            // for the run.
            bool success = new OblaLio.Commands.ThickenFacesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, ((OblaLio.UserInterface.IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext, nFaces, value, OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), options.SelectDirection, options.PullSymmetric, opt, extrudeMethod, new OblaLio.Commands.PullResults(), true, info).Execute();
            return new ThickenFacesResult(success, info);
        }
        
        public static ThickenFacesResult SetDimension(ISelection selectObject, OblaLio.Api.V23.Geometry.Direction direction, ISelection reference, double dimension, OblaLio.Api.V23.Scripting.Commands.CommandOptions.ThickenFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The distance is derived from the selected objects, the first reference evaluation,
            // the wanted dimension and the unwrapped direction, with the command type set to
            // Thicken.
            double? value = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistance(OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject), OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(reference).FirstOrDefault(), dimension, WrapperHelper.RemoveWrapper(direction), OblaLio.Commands.TransformDistanceFromRulerDimension.TransformCommandType.Thicken);
            if (value.HasValue && value.HasValue)
            {
                return ThickenFaces.Execute(selectObject, direction, value.Value, options, info);
            }
            // A null distance gives a failed result with the caller's info, which may be null.
            return new ThickenFacesResult(false, info);
        }
        
        public static ThickenFacesResult SetRadius(ISelection selectObject, double radius, OblaLio.Api.V23.Scripting.Commands.CommandOptions.ThickenFaceOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The radius is turned into a thickening distance from the selected objects alone,
            // without a reference or direction.
            double? value = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistanceFromRadius(OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject), radius);
            if (value.HasValue)
            {
                // Direction.Zero is passed because a radius change supplies no direction of its
                // own.
                return ThickenFaces.Execute(selectObject, OblaLio.Api.V23.Geometry.Direction.Zero, value.Value, options, info);
            }
            return new ThickenFacesResult(false, info);
        }
    }
}
