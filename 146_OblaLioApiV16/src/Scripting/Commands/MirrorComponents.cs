using System;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using IComponent = OblaLio.IComponent;
    /// <summary>
    /// Mirrors part/sub-assembly.
    /// </summary>
    public class MirrorComponents
    {
        /// <summary>
        /// Private constructor: the class only exposes the static Execute command.
        /// </summary>
        private MirrorComponents() { }

        /// <summary>
        /// Mirrors a part/sub-assembly.
        /// Displays an error dialog to the user if it fails.
        /// </summary>
        /// <param name="target">The target evaluations to mirror.</param>
        /// <param name="planeEval">The evaluation of the plane or coordinate system to mirror about.</param>
        /// <param name="commandInfo">Must be null.</param>
        /// <returns>Command results.Can be used to pass succeeded objects to the next command in InstructionBuilder's command sequence, to extend its application.</returns>
        public static CommandResult Execute(ISelection target, ISelection planeEval, ICommandInfo commandInfo = null)
        {
            ICollection<IComponent> toMirrorList = new List<IComponent>();

            // Parse the selection
            foreach (var evaluation in target.GetEvaluations())
            {
                var component = evaluation as IComponent;
                if (component != null)
                {
                    toMirrorList.Add(component);
                }
            }

            // Parse the plane...
            IEvaluation mirrorPlaneObject;
            // The plane selection is not checked for null here, unlike Mirror.Execute; an empty
            // selection raises "No mirror plane selected".
            if (planeEval.GetEvaluations().Count > 0)
            {
                mirrorPlaneObject = planeEval.GetEvaluations().GetFirstMember();

                if (mirrorPlaneObject == null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
            {
                throw new ArgumentException("No mirror plane selected");
            }

            // Default to the current sketch plane...
            IPlane basePlane = OblaLio.Api.V16.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // The sketch plane is the base used when resolving the selected reference into a
            // mirror plane; a null result is reported as an invalid plane.
            IPlane mirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneObject, basePlane);

            if (mirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Components take no merge or relationship options; only the component list, the
            // single plane and the reference object are passed.
            var mirrorComponent = new MirrorComponentsCommandInitializer
                (InteractionWindow.ActiveWindow,
                 toMirrorList, new Collection<IPlane>() { mirrorPlane }, mirrorPlaneObject,
                                         new OblaLio.CommandResults(), commandInfo);
            return new CommandResult(mirrorComponent.Execute());
        }
    }
}
