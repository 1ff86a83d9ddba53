/*
 * Runs the four Icepak simplify levels from a script. Each method turns the selection into
 * selection points for its nominal bodies. It passes them, with the active interaction window and
 * that level's settings, to the matching command initializer, executes it and wraps the outcome in
 * a CommandResult. The levels differ only in which settings reach the initializer: none for level
 * zero, the level-one options for levels one and two, the level-two options as well for level two,
 * and a facet quality for level three.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Executes the Icepak simplify tools at their various levels.
    /// </summary>
    public class IcepakSimplify
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so its members are
        /// reached only through the static methods.
        /// </summary>
        private IcepakSimplify() { }

        /// <summary>
        /// Executes the Icepak simplify level 0 tool.
        /// </summary>
        public static CommandResult ExecuteLevelZero(ISelection targetSel, ICommandInfo commandInfo = null)
        {
            // A null selection, or one with no evaluations, leaves this list empty, and the
            // command is still created and executed with no points.
            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
            if (targetSel != null && OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel).Count > 0)
            {
                foreach (var eval in OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel))
                {
                    // Only evaluations that are nominal bodies become selection points; any other
                    // evaluated object is skipped without error.
                    var body = eval as OblaLio.INominalBody;
                    if (body != null)
                    {
                        selectionPoints.Add(new SelectionPoint(body, null));
                    }
                }
            }
            // The command runs against whichever interaction window is active when the method is
            // called.
            var CI = new OblaLio.Commands.IcepakSimplifyLevelZeroCommandInitializer 
                (OblaLio.UserInterface.InteractionWindow.ActiveWindow, 
                    selectionPoints, false, commandInfo);
            var result = CI.Execute();
            return new CommandResult(result);
        }

        /// <summary>
        /// Executes the Icepak simplify level 1 tool.
        /// </summary>
        public static CommandResult ExecuteLevelOne(
            ISelection targetSel,
            IcepakSimplifyLevelOneOptions options, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
            // The selection-to-points steps are repeated in every level, so a change to which
            // objects are accepted has to be made in all four methods.
            if (targetSel != null && OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel).Count > 0)
            {
                foreach (var eval in OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel))
                {
                    var body = eval as OblaLio.INominalBody;
                    if (body != null)
                    {
                        selectionPoints.Add(new SelectionPoint(body, null));
                    }
                }
            }
            // options is dereferenced here, so it must not be null; its CleanUp, Split and
            // RandomizeColors values go straight to the initializer.
            var CI = new OblaLio.Commands.IcepakSimplifyLevelOneCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, 
                selectionPoints, options.CleanUp, options.Split, options.RandomizeColors, false, commandInfo);
            var result = CI.Execute();
            return new CommandResult(result);
        }

        /// <summary>
        /// Executes the Icepak simplify level 2 tool.
        /// </summary>
        public static CommandResult ExecuteLevelTwo(
            ISelection targetSel,
            IcepakSimplifyLevelOneOptions options, IcepakSimplifyLevelTwoOptions levelTwoOptions, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
            if (targetSel != null && OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel).Count > 0)
            {
                foreach (var eval in OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel))
                {
                    var body = eval as OblaLio.INominalBody;
                    if (body != null)
                    {
                        selectionPoints.Add(new SelectionPoint(body, null));
                    }
                }
            }
            // Both option objects must be non-null. EnforceAxis is cast to int, so the initializer
            // receives the enum's underlying number rather than the enum itself.
            var CI = new OblaLio.Commands.IcepakSimplifyLevelTwoCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectionPoints,
                    options.CleanUp, options.Split, options.RandomizeColors, (int)levelTwoOptions.EnforceAxis,
                    levelTwoOptions.PointsOnArc, levelTwoOptions.LengthThreshold, false, commandInfo);
            var result = CI.Execute();
            return new CommandResult(result);
        }

        /// <summary>
        /// Executes the Icepak simplify level 3 tool.
        /// </summary>
        public static CommandResult ExecuteLevelThree(ISelection targetSel,FacetQuality facetQuality, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
            if (targetSel != null && OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel).Count > 0)
            {
                foreach (var eval in OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(targetSel))
                {
                    var body = eval as OblaLio.INominalBody;
                    if (body != null)
                    {
                        selectionPoints.Add(new SelectionPoint(body, null));
                    }
                }
            }
            // facetQuality is passed as its integer value; unlike the other levels, this
            // initializer takes no boolean argument before commandInfo.
            var CI = new OblaLio.Commands.IcepakSimplifyLevelThreeCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectionPoints,
                (int)facetQuality, commandInfo);
            var result = CI.Execute();
            return new CommandResult(result);
        }
    }
}
