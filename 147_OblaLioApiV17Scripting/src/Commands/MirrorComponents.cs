namespace OblaLio.Api.V17.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using OblaLio.Api.V17.Scripting.Commands.CommandResults;
    using OblaLio.Api.V17.Scripting.Helpers;
    using OblaLio.Api.V17.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    // The components taken from the selection are the program's, as the mirror command takes them.
    using IComponent = OblaLio.IComponent;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    /// <summary>
    /// Provides scripting wrapper methods for interacting with MirrorComponentsCommandInitializer.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorComponentsCommandInitializer))]
    public class MirrorComponents
    {

        private MirrorComponents()
        {
        }

        /// <summary>
        /// Mirrors the specified <paramref name="selection"/> and returns a mirrorComponentCommandResult.
        /// </summary>
        /// <param name="selection">The selection mirror.</param>
        /// <param name="mirrorPlane">The mirror plane.</param>
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorComponentsCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(3)]
        public static MirrorComponentsCommandResult Execute(ISelection selection, ISelection mirrorPlane, ICommandInfo info = null)
        {
            // A null info is replaced with a temporary command info, which is forwarded to the
            // command and stored in the result.
            info = info
                   ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                    as ICommandInfo;

            // Get the components
            ICollection<IComponent> componentSelections = new List<IComponent>();

            // Only components are kept and every other evaluation is skipped, so a selection with
            // no components reaches the command with an empty list.
            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                IComponent component = evaluation as IComponent;

                if (component != null)
                {
                    componentSelections.Add(component);
                }
            }

            // Get the evaluation:
            IEvaluation evaluatedMirrorPlane;
            // Only the first evaluation of the plane selection is used, and an empty selection
            // throws.
            if (mirrorPlane.GetEvaluations().Count > 0)
            {
                evaluatedMirrorPlane = CollectionHelper.GetFirstMember(mirrorPlane.GetEvaluations());
                if (evaluatedMirrorPlane == null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
            {
                throw new ArgumentException("No mirror plane selected");
            }

            // Get the mirror datum from the object:
            IPlane sketchPlane = Api.V17.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // The plane is resolved against the current sketch plane before the command is built.
            // A null result throws before any component is mirrored.
            IPlane myMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(evaluatedMirrorPlane, sketchPlane);
            if (myMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Build the options and execute the command:
            bool commandResult =
                new MirrorComponentsCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    componentSelections,
                    new Collection<IPlane> { myMirrorPlane },
                    evaluatedMirrorPlane, new OblaLio.CommandResults(), info).Execute();

            return new MirrorComponentsCommandResult(commandResult, info);
        }
    }
}
