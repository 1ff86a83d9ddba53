using System;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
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
    /// <summary>
    /// Mirrors face.
    /// </summary>
    public class MirrorFaces
    {
        /// <summary>
        /// Private constructor: only the static Execute entry point is meant to be used.
        /// </summary>
        private MirrorFaces() { }

        /// <summary>
        /// Mirrors a face.
        /// Displays an error dialog to the user if it fails.
        /// </summary>
        /// <param name="target">The selection whose faces to mirror</param>
        /// <param name="planeEval">The evaluation of the plane or coordinate system to mirror about.</param>
        /// <param name="options">Operation options.</param>
        /// <param name="commandInfo">Must be null.</param>
        /// <returns>Command results.Can be used to pass succeeded objects to the next command in InstructionBuilder's command sequence, to extend its application.</returns>
        public static CommandResult Execute(ISelection target, ISelection planeEval, MirrorOptions options, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> selectionPointList = new List<SelectionPoint>();

            // Parse the selection
            foreach (var evaluation in target.GetEvaluations())
            {
                var nominalFace = evaluation as INominalFace;
                if (nominalFace != null)
                {
                    selectionPointList.Add(new SelectionPoint(nominalFace));
                }
            }

            // Parse the plane...
            IEvaluation mirrorPlaneObject;
            // Unlike Mirror.Execute, there is no null check on the selections here, so a null
            // target or plane selection fails before the argument checks run.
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
            IPlane mirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneObject, basePlane);

            if (mirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // All collected faces are mirrored about a single plane, with the merge and
            // relationship flags taken from the options.
            var commandInit = new MirrorFaceCommandInitializer
                (InteractionWindow.ActiveWindow,
                 selectionPointList, new Collection<IPlane>() { mirrorPlane }, mirrorPlaneObject,
                 options.MergeObjects,
                 options.CreateRelationships,
                 new OblaLio.CommandResults(), commandInfo);

            return new CommandResult(commandInit.Execute());
        }

    }
}
