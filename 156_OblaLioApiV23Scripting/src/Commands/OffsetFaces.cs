/*
 * Offsets selected faces by a signed length, with or without a direction. Each Execute checks the
 * selection against its own attributes and returns success at once for a zero offset. It then
 * keeps only the faces, maps the offset mode and extrude type from the options to internal values,
 * and runs the offset-faces command initializer against the active window and its root context.
 * The SetDimension overloads derive the distance from a ruler dimension, SetRadius derives it from
 * a target radius, and each then calls the matching Execute. When no distance can be derived, the
 * result reports failure and no command runs.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using System.Linq;
using System.Reflection;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using ExtrudeType = OblaLio.Commands.ExtrudeType;


namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Class containing extensions for OffsetFaces command methods
    /// </summary>
    public class OffsetFaces
    {
        private OffsetFaces() { }        

        /// <summary>
        /// This overload takes an explicit direction. Options must be non-null, because its members
        /// are read directly.
        /// </summary>
        [SelectionValidationAttribute2("OffsetFaces", "selectObject", SelectionType.Face, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodyFaceSelectionError")]
        [ValueParameter("offset", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptOffset")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static OffsetFacesResult Execute(ISelection selectObject, double offset, Geometry.Direction direction, OffsetFaceOptions options, ICommandInfo info = null)
        {
            // Validation uses only the attributes on this overload, found through
            // GetCurrentMethod.
            var editValid = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject);

            //If offset is 0, tell command to do nothing
            if (Accuracy.EqualDoubles(offset, 0))
            {
                // This returns before the face check, so a zero offset succeeds even with no faces
                // selected and carries no command info.
                return new OffsetFacesResult(true);
            }

            List<INominalFace> selection = Walk.Filter<INominalFace>(editValid).ToList();

            if (!selection.Any())
            {
                throw new ArgumentException("No faces selected");
            }
            // A temporary command info is made only when none is given. The as cast leaves info
            // null if the created object is not an ICommandInfo.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;           

            // OffsetMode and ExtrudeType from the options are mapped from their scripting types to
            // the internal command enums.
            OffsetMode modeEnum = OffsetTypeHelper.GetInternal(options.OffsetMode);
            ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // Direction.Unwrap gets the parameter name along with the wrapped direction. The
            // result then goes to the initializer together with the selected faces and
            // options.Copy.
            return new OffsetFacesResult(new OffsetFacesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, offset, Geometry.Direction.Unwrap("direction", direction), modeEnum, selection, options.Copy, extrudeType, true, info).Execute(), info);
        }

        public static OffsetFacesResult SetDimension(ISelection selectObject, double dimension, Geometry.Direction direction, ISelection reference, OffsetFaceOptions options, ICommandInfo info = null)
        {
            // GetDistance gets the direction without its wrapper, along with all selection
            // evaluations and the first evaluation of the reference, which is null if the
            // reference is empty. Execute later receives the still-wrapped direction and unwraps
            // it itself.
            double? transformedDistance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations().ToList(),
                                                                                            reference.GetEvaluations().FirstOrDefault(),
                                                                                            dimension,
                                                                                            WrapperHelper.RemoveWrapper(direction),
                                                                                            TransformDistanceFromRulerDimension.TransformCommandType.OffsetFaces);
            if (transformedDistance.HasValue)
            {
                // A derived distance of zero still ends as a success that does nothing, inside
                // Execute.
                return Execute(selectObject, transformedDistance.Value, direction, options, info);
            }

            return new OffsetFacesResult(false, info);
        }

        [SelectionValidationAttribute2("OffsetFaces", "selectObject", SelectionType.Face, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodyFaceSelectionError")]
        [ValueParameter("offset", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptOffset")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static OffsetFacesResult Execute(ISelection selectObject, double offset, OffsetFaceOptions options, ICommandInfo info = null)
        {
            var editValid = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject);

            //If offset is 0, tell command to do nothing
            if (Accuracy.EqualDoubles(offset, 0))
            {
                return new OffsetFacesResult(true);
            }

            List<INominalFace> selection = Walk.Filter<INominalFace>(editValid).ToList();

            if (!selection.Any())
            {
                throw new ArgumentException("No faces selected");
            }
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            OffsetMode modeEnum = OffsetTypeHelper.GetInternal(options.OffsetMode);
            ExtrudeType extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);

            // Passing null for the direction is the only difference from the call in the
            // directional overload.
            return new OffsetFacesResult(new OffsetFacesCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext, offset, null, modeEnum, selection, options.Copy, extrudeType, true, info).Execute(), info);
        }

        /// <summary>
        /// Script method to set the offset dimension on a ruler dimension created by Offset Faces.
        /// </summary>
        /// <param name="selectObject">The faces to Offset</param>
        /// <param name="reference">The ruler dimension to change</param>
        /// <param name="dimension">New value for the dimension</param>
        public static OffsetFacesResult SetDimension(ISelection selectObject, double dimension, ISelection reference, OffsetFaceOptions options, ICommandInfo info = null)
        {
            // Same derivation as the directional SetDimension, but no direction is passed to
            // GetDistance.
            double? transformedDistance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations().ToList(),
                                                                                            reference.GetEvaluations().FirstOrDefault(),
                                                                                            dimension,
                                                                                            TransformDistanceFromRulerDimension.TransformCommandType.OffsetFaces);
            if (transformedDistance.HasValue)
            {
                // Calls the overload without a direction and passes options through unchanged.
                return Execute(selectObject, transformedDistance.Value, options, info);
            }

            return new OffsetFacesResult(false, info);
        }

        /// <summary>
        /// Script method to offset faces so that they reach a new radius.
        /// </summary>
        /// <param name="selectObject">The faces to Offset</param>
        /// <param name="radius">The new value for the radius</param>
        public static OffsetFacesResult SetRadius(ISelection selectObject, double radius, OffsetFaceOptions options, ICommandInfo info = null)
        {
            // GetDistanceFromRadius derives the offset from every evaluation of the selection and
            // the requested radius. A null means no distance could be derived, so a failed result
            // is returned.
            double? transformedDistance = TransformDistanceFromRulerDimension.GetDistanceFromRadius(selectObject.GetEvaluations().ToList(), radius);

            if (!transformedDistance.HasValue)
            {
                return new OffsetFacesResult(false, info);
            }

            // The derived distance goes to the overload without a direction, so a zero distance
            // also succeeds without running the command.
            return Execute(selectObject, transformedDistance.Value, options, info);
        }

    }
}
