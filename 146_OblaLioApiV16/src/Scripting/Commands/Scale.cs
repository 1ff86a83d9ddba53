using System;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Geometry;
using SCommands = OblaLio.Commands;
using SUserInterface = OblaLio.UserInterface;
using SGeometry = OblaLio.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Scale is a class with methods to support the Scale command api
    /// </summary>
    public class Scale
    {
        #region Constructors

        /// <summary>
        /// Constructor for Scale class.
        /// </summary>
        private Scale()
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Execution of the Scale command API.
        /// </summary>
        /// <param name="selectObject">selection to be scaled</param>
        /// <param name="apiOrigin">Anchor point of the scale</param>
        /// <param name="apiDirection">direction of the anchor point onto the selection when horizontal vertical scaling is needed</param>
        /// <param name="scale">scale factor to use</param>
        /// <param name="scalePreserveHoles">indicates whether holes and threads should preserve their internal properties</param>
        /// <returns>CommandResult containing the execution result and resulting objects</returns>
        public static CommandResult Execute(ISelection selectObject, Point apiOrigin,
            Direction apiDirection, double scale, bool scalePreserveHoles = false)
        {
            // Throws when the helper rejects the selection or returns nothing to scale.
            if (!SCommands.PullScaleHelper.GetObjectsToScale(SelectionMethods.GetEvaluations(selectObject).ToList(), out var selectedObjects) 
                    || !selectedObjects.Any())
                throw new ArgumentException("No valid objects selected for scale");

            // Both values are unwrapped before the command is built, so an invalid point or
            // direction fails before anything changes.
            var origin = apiOrigin.Unwrap("point");
            var direction = apiDirection.Unwrap("direction");
            var command = new SCommands.ScaleCommand(
                SUserInterface.InteractionWindow.ActiveWindow,
                SUserInterface.InteractionWindow.ActiveWindow.RootContext, selectedObjects, origin, Math.Abs(scale), direction, scalePreserveHoles);
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        /// <summary>
        /// Execution of the Scale command API.
        /// </summary>
        /// <param name="selectObject">selection to be scaled</param>
        /// <param name="apiOrigin">Anchor point of the scale</param>
        /// <param name="scale">scale factor to use</param>
        /// <param name="scalePreserveHoles">indicates whether holes and threads should preserve their internal properties</param>
        /// <returns>CommandResult containing the execution result and resulting objects</returns>
        public static CommandResult Execute(ISelection selectObject, Point apiOrigin,
            double scale, bool scalePreserveHoles = false)
        {
            if (!SCommands.PullScaleHelper.GetObjectsToScale(SelectionMethods.GetEvaluations(selectObject).ToList(), out var selectedObjects)
                    || !selectedObjects.Any())
                throw new ArgumentException("No valid objects selected for scale");

            var origin = apiOrigin.Unwrap("point");

            var command = new SCommands.ScaleCommand(
                SUserInterface.InteractionWindow.ActiveWindow,
                SUserInterface.InteractionWindow.ActiveWindow.RootContext, selectedObjects, origin, Math.Abs(scale), scalePreserveHoles: scalePreserveHoles);
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        /// <summary>
        /// Execution of the Scale command API with Non-Uniform Scaling.
        /// </summary>
        /// <param name="selectObject">selection to be scaled</param>
        /// <param name="frame">define the origin and axes with   frame.Origin, frame.DirX, frame.DirY, frame.DirZ</param>
        /// <param name="scale">Scale vector containing the scale factors for each axis provided in the frame. Scaling will occur relative to the origin</param>
        /// <param name="scalePreserveHoles">indicates whether holes and threads should preserve their internal properties</param>
        /// <returns>CommandResult containing the execution result and resulting objects</returns>
        public static CommandResult Execute(ISelection selectObject, Frame frame, Vector scale, bool scalePreserveHoles = false)
        {
            if (!SCommands.PullScaleHelper.GetObjectsToScale(SelectionMethods.GetEvaluations(selectObject).ToList(), out var selectedObjects)
                    || !selectedObjects.Any())
                throw new ArgumentException("No valid objects selected for scale");

            var frameGeometry = frame.Unwrap("frame");

            var vector = scale.Unwrap("vector");

            var command = new SCommands.ScaleCommand(
                SUserInterface.InteractionWindow.ActiveWindow,
                SUserInterface.InteractionWindow.ActiveWindow.RootContext, selectedObjects, new SGeometry.NonUniformScale(frameGeometry, vector), scalePreserveHoles);
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        /// <summary>
        /// Execution of the Scale command API.
        /// </summary>
        /// <param name="selectObject">selection to be scaled</param>
        /// <param name="apiOrgin">Anchor point of the scale</param>
        /// <param name="apiDirection">direction of the anchor point onto the selection when horizontal vertical scaling is needed</param>
        /// <param name="scale">scale factor to use</param>
        /// <param name="scalePreserveHoles">indicates whether holes and threads should preserve their internal properties</param>
        /// <returns>CommandResult containing the execution result and resulting objects</returns>
        public static CommandResult Execute(ISelection selectObject, ISelection apiOrgin,
            ISelection apiDirection,double scale, bool scalePreserveHoles = false)
        {
            if (!SCommands.PullScaleHelper.GetObjectsToScale(SelectionMethods.GetEvaluations(selectObject).ToList(), out var selectedObjects)
                    || !selectedObjects.Any())
                throw new ArgumentException("No valid objects selected for scale");

             // Stays null when the helper finds no direction in the picks, and the command then
             // gets a null direction.
             SGeometry.Direction? direction = null;
            var origin = SCommands.PullScaleHelper.TryGetScaleAnchorPoint(
                          SelectionMethods.GetEvaluations(apiOrgin),
                          SelectionMethods.GetEvaluations(apiDirection), out direction);
            // A null origin means no anchor point could be resolved from the picks.
            if(origin == null)
                throw new ArgumentException("No valid Origin selected for scale");

            var command = new SCommands.ScaleCommand(
                SUserInterface.InteractionWindow.ActiveWindow,
                SUserInterface.InteractionWindow.ActiveWindow.RootContext, selectedObjects, origin.Value, Math.Abs(scale), direction, scalePreserveHoles);
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        #endregion
    }
}
