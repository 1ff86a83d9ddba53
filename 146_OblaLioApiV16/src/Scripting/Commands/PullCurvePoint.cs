using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    /// <summary>
    /// This method corresponds to the pull curve point operation.  The first parameter is a selection containing a CurvePoint. 
    /// </summary>
    public class PullCurvePoint
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private PullCurvePoint()
        {
        }

        /// <summary>
        /// This method corresponds to the pull curve point operation.  The first parameter is a selection containing a SelectionCurvePoint.
        /// </summary>
        /// <param name="selectObject">Selection object containing the CurvePoint.</param>
        /// <param name="distance">The pull distance.</param>
        /// <param name="options">Additional options.</param>
        /// <param name="commandInfo"></param>  
        public static CommandResult Execute(ISelection selectObject, double distance, PullCurvePointOptions options, ICommandInfo commandInfo = null)
        {
            List<ICurvePoint> curvePointList = new List<ICurvePoint>();
            foreach (var eval in selectObject.GetEvaluations())
            {
                // Evaluations that are not curve points are added as null entries rather than
                // skipped, so the list keeps the same length as the selection.
                ICurvePoint curvePoint = eval as ICurvePoint;
                curvePointList.Add(curvePoint);
            }

            // Linear and Reversed come from options, so options must not be null. commandInfo is
            // not passed on.
            ICommand command = new PullCurvePointCommandInitializer(curvePointList, distance, options.Linear, options.Reversed, InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).GetCommand();

            return new CommandResult(Session.Current.ExecuteCommand(command));
        }

        /// <summary>
        /// This method corresponds to the pull curve point operation.  The first parameter is a selection containing a CurvePoint. 
        /// </summary>
        /// <param name="selectObject">Selection object containing the CurvePoint.</param>
        /// <param name="pullUpTo">Selection object containing the end of the pull geometry.</param> 
        /// <param name="commandInfo"></param>  
        public static CommandResult UpTo(ISelection selectObject, ISelection pullUpTo, ICommandInfo commandInfo = null)
        {
            List<ICurvePoint> curvePointList = new List<ICurvePoint>();
            foreach (var eval in selectObject.GetEvaluations())
            {
                ICurvePoint curvePoint = eval as ICurvePoint;
                curvePointList.Add(curvePoint);
            }

            // Only the first up-to evaluation is used; an empty up-to selection gives a failed
            // result. commandInfo is not passed on.
            if (!pullUpTo.GetEvaluations().Any())
            {
                return new CommandResult(false);
            }
            ICommand command = new PullCurvePointCommandInitializer(curvePointList, pullUpTo.GetEvaluations().First(), InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).GetCommand();

            return new CommandResult(Session.Current.ExecuteCommand(command));
        }
    }
}
