/*
 * Collects the faces from a script selection, turns the first item of a second selection into a
 * mirror plane, and runs the face mirror command with the caller's merge and relationship options.
 * A null command info is first replaced by a temporary one. Items that are not faces are dropped
 * without error. The plane is derived with the current sketch plane as reference, and its success
 * flag is returned together with the info that was used.
 */
namespace OblaLio.Api.V17.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V17.Scripting.Commands.CommandResults;
    using OblaLio.Api.V17.Scripting.Helpers;
    using OblaLio.Api.V17.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

    /// <summary>
    /// Provides scripting wrapper methods for interacting with MirrorFaceCommandInitializer.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorFaceCommandInitializer))]
    public class MirrorFaces
    {

        /// <summary>
        /// Only static members exist, so the private constructor keeps callers from creating
        /// instances.
        /// </summary>
        private MirrorFaces()
        {
        }

        /// <summary>
        /// Mirrors the specified <paramref name="selection"/> and returns a MirrorFacesCommandResult.
        /// </summary>
        /// <param name="selection">The selection mirror.</param>
        /// <param name="mirrorPlane">The mirror plane.</param>
        /// <param name="options">The options.</param>
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorFacesCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(2)]
        public static MirrorFacesCommandResult Execute(ISelection selection, ISelection mirrorPlane, MirrorOptions options, ICommandInfo info = null)
        {
            // The as cast applies only to the newly created object, so a non-null info from the
            // caller is kept as it is.
            info = info
                   ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                    as ICommandInfo;

            // Get the faces
            ICollection<SelectionPoint> faceSelections = new List<SelectionPoint>();

            foreach (IEvaluation evaluation in selection.GetEvaluations())
            {
                INominalFace face = evaluation as INominalFace;

                // Evaluations that are not faces are skipped, so a selection with no faces still
                // reaches the command with an empty list.
                if (face != null)
                {
                    faceSelections.Add(new SelectionPoint(face));
                }
            }

            // Get the evaluation:
            IEvaluation evaluatedMirrorPlane;
            if (mirrorPlane.GetEvaluations().Count > 0)
            {
                // Only the first evaluation of the plane selection is used, and any further items
                // are ignored.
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
            // A null result means the selected object could not supply a mirror plane, which is
            // rejected below.
            IPlane myMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(evaluatedMirrorPlane, sketchPlane);
            if (myMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Build the options and execute the command:
            bool commandResult =
                new MirrorFaceCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    faceSelections,
                    new Collection<IPlane> { myMirrorPlane },
                    evaluatedMirrorPlane,
                    options.MergeObjects,
                    options.CreateRelationships, new OblaLio.CommandResults(), info).Execute();

            // When the caller passed null, the result carries the temporary info created above.
            return new MirrorFacesCommandResult(commandResult, info);
        }
    }
}
