using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using GeoDirection = OblaLio.Geometry.Direction;
using GeoPoint = OblaLio.Geometry.Point3D;
using GeoVector = OblaLio.Geometry.Vector;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary> Used to create Scale instances </summary>
    public class Scale
    {
        // do not let anyone create this by any means.
        private Scale() { }

        /// <summary>
        ///   Scales the input selection with given origin ,direction and scale value.
        /// </summary>
        /// <param name="selectObject">Scale input.</param>
        /// <param name="apiOrigin">The origin of scale.</param>
        /// <param name="apiDirection">The direction of scale.</param>
        /// <param name="scale">The scale factor.</param>
        /// <param name="scalePreserveHoles">true to preserve the holes, false otherwise.</param>
        [SelectionValidation("Scale", "selectObject", "Select Bodies to scale", SelectionType.Bodies, Name = "The Scale command must include a Body selection")]
        public static CommandResults.CommandResult Execute(ISelection selectObject, OblaLio.Api.V18.Geometry.Point apiOrigin, OblaLio.Api.V18.Geometry.Direction apiDirection, double scale, bool scalePreserveHoles = false)
        {
            // Each overload reads the SelectionValidation attributes of the method currently
            // running, so the attribute on this overload is the rule applied to selectObject.
            ICollection<OblaLio.IEvaluation> coEvals;
            // Throws when the helper rejects the selection and also when it accepts it but yields
            // nothing, so the command never runs on an empty set.
            if (!PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid(MethodInfo.GetCurrentMethod()
                    .GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject), out coEvals) || !coEvals.Any())
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            GeoPoint origin = Point.Unwrap("point", apiOrigin);
            GeoDirection direction = Direction.Unwrap("direction", apiDirection);

            // The sign of the factor is dropped, so a factor of -2 scales the same as 2 and never
            // mirrors the bodies.
            OblaLio.Commands.ScaleCommand cmd = new OblaLio.Commands.ScaleCommand(UserInterface.InteractionWindow.ActiveWindow, 
                UserInterface.InteractionWindow.ActiveWindow.RootContext, coEvals, origin, Math.Abs(scale), direction, scalePreserveHoles);

            // The command runs through the current session against the active window, so a window
            // must be open when the script calls this.
            return new CommandResults.CommandResult( UserInterface.Session.Current.ExecuteCommand(cmd));
        }

        /// <summary>
        ///   Scales the input selection with given origin and scale value.
        /// </summary>
        /// <param name="selectObject">Scale input.</param>
        /// <param name="apiOrigin">The origin of scale.</param>
        /// <param name="scale">The scale factor.</param>
        /// <param name="scalePreserveHoles">true to preserve the holes, false otherwise.</param>
        [SelectionValidation("Scale", "selectObject", "Select a Bodies to scale", SelectionType.Bodies, Name = "The Scale command must include a Body selection")]
        public static CommandResults.CommandResult Execute(ISelection selectObject, OblaLio.Api.V18.Geometry.Point apiOrigin, double scale, bool scalePreserveHoles = false)
        {
            // Same selection rule as the directional overload; only the attribute on this method
            // is read.
            ICollection<OblaLio.IEvaluation> coEvals;
            if (!PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid(MethodInfo.GetCurrentMethod()
                    .GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject), out coEvals) || !coEvals.Any())
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            GeoPoint origin = Point.Unwrap("point", apiOrigin);

            // A null direction is passed, which makes this the uniform form of the scale; the
            // factor is made positive as in the other overloads.
            OblaLio.Commands.ScaleCommand cmd = new OblaLio.Commands.ScaleCommand(UserInterface.InteractionWindow.ActiveWindow, 
                UserInterface.InteractionWindow.ActiveWindow.RootContext, coEvals, origin, Math.Abs(scale),null, scalePreserveHoles);

            return new CommandResults.CommandResult( UserInterface.Session.Current.ExecuteCommand(cmd));
        }

        /// <summary>
        ///   Scales the input selection along given frame and vector.
        /// </summary>
        /// <param name="selectObject">Scale input.</param>
        /// <param name="frame">The frame of scale.</param>
        /// <param name="scale">The scale vector.</param>
        /// <param name="scalePreserveHoles">true to preserve the holes, false otherwise.</param>
        /// <remarks>The origin of the frame is the center of scale</remarks>
        [SelectionValidation("Scale", "selectObject", "Select Bodies to scale", SelectionType.Bodies, Name = "The Scale command must include a Body selection")]
        public static CommandResults.CommandResult Execute(ISelection selectObject, OblaLio.Api.V18.Geometry.Frame frame, OblaLio.Api.V18.Geometry.Vector scale, bool scalePreserveHoles = false)
        {
            // The frame overload checks the selection the same way before unwrapping any geometry.
            ICollection<OblaLio.IEvaluation> coEvals;
            if (!PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid(MethodInfo.GetCurrentMethod()
                    .GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject), out coEvals) || !coEvals.Any())
            {
                throw new ArgumentException("No valid objects selected for scale");
            }
            
            // The frame origin is the center of the scale and its axes set the directions the
            // vector components apply along.
            OblaLio.Geometry.IFrame oblalioFrame = Frame.Unwrap("frame", frame);
            GeoVector scaleVector = Vector.Unwrap("vector", scale);

            // The vector goes in unchanged as a NonUniformScale, so unlike the scalar overloads no
            // absolute value is taken on its components.
            OblaLio.Commands.ScaleCommand cmd = new OblaLio.Commands.ScaleCommand(UserInterface.InteractionWindow.ActiveWindow, 
                UserInterface.InteractionWindow.ActiveWindow.RootContext, coEvals, new OblaLio.Geometry.NonUniformScale(oblalioFrame, scaleVector), scalePreserveHoles);

            return new CommandResults.CommandResult( UserInterface.Session.Current.ExecuteCommand(cmd));
        }

        /// <summary>
        ///   Scales the input selection with given origin ,direction and scale value.
        /// </summary>
        /// <param name="selectObject">Scale input.</param>
        /// <param name="apiOrgin">The origin of scale.</param>
        /// <param name="apiDirection">The direction of scale.</param>
        /// <param name="scale">The scale factor.</param>
        /// <param name="scalePreserveHoles">true to preserve the holes, false otherwise.</param>
        [SelectionValidation("Scale", "selectObject", "Select Bodies to scale", SelectionType.Bodies, Name = "The Scale command must include a Body selection")]
        public static CommandResults.CommandResult Execute(ISelection selectObject, ISelection apiOrgin, Selection.ISelection apiDirection , double scale, bool scalePreserveHoles = false)
        {
            // Origin and direction here come from selections rather than geometry values, so the
            // bodies are checked first and the anchor after.
            ICollection<OblaLio.IEvaluation> coEvals;
            if (!PullScaleHelper.GetObjectsToScale(SelectionValidation.SelectionValid(MethodInfo.GetCurrentMethod()
                    .GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selectObject), out coEvals) || !coEvals.Any())
            {
                throw new ArgumentException("No valid objects selected for scale");
            }

            // Stays null unless the helper finds a direction, and a null orientation gives a
            // uniform scale as in the origin-only overload.
            GeoDirection? orientation = null;

            // The helper can return a point with no direction, so only the origin is required and
            // a missing direction is not an error.
            GeoPoint? origin = PullScaleHelper.TryGetScaleAnchorPoint(SelectionMethods.GetEvaluations(apiOrgin), SelectionMethods.GetEvaluations(apiDirection), out orientation);
            if (!origin.HasValue)
            {
                throw new ArgumentException("No valid Origin selected for scale");
            }

            // origin.Value is safe to read here because a missing origin has already thrown.
            OblaLio.Commands.ScaleCommand cmd = new OblaLio.Commands.ScaleCommand(UserInterface.InteractionWindow.ActiveWindow,
                UserInterface.InteractionWindow.ActiveWindow.RootContext, coEvals, origin.Value, Math.Abs(scale), orientation, scalePreserveHoles);

            return new CommandResults.CommandResult(UserInterface.Session.Current.ExecuteCommand(cmd));
        }
    }
}
