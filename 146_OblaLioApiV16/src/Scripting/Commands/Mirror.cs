using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Mirrors a body, face or component.
    /// </summary>
    public class Mirror
    {
        /// <summary>
        /// Private constructor: the class is only a holder for static command entry points and is
        /// never instantiated.
        /// </summary>
        private Mirror() { }

        /// <summary>
        /// Mirrors a body, face or component.
        /// Displays an error dialog to the user if it fails.
        /// </summary>
        /// <param name="target">The evaluatin(s) to mirror.</param>
        /// <param name = "planeEval" > The evaluation of the plane or coordinate system to mirror about.</param>
        /// <param name="options">Operation options.</param>
        /// <param name="commandInfo">Must be null.</param>
        /// <returns>Command results.Can be used to pass succeeded objects to the next command in InstructionBuilder's command sequence, to extend its application.</returns>
        public static CommandResult Execute(ISelection target, ISelection planeEval, MirrorOptions options, ICommandInfo commandInfo = null)
        {
            // Parse the Body...
            INominalBody nominalBody = null;
            // A null selection and an empty one are both rejected here with "No target selected";
            // only the first evaluation is used, any further ones are ignored.
            if (target != null && target.GetEvaluations().Count > 0)
            {
                nominalBody =
                    target.GetEvaluations().GetFirstMember() as INominalBody;
                // The first evaluation must be a body; a face or component as the first member
                // raises "Invalid target selected" rather than being skipped.
                if (nominalBody == null)
                {
                    throw new ArgumentException("Invalid target selected");
                }

            }
            else
            {
                throw new ArgumentException("No target selected");
            }

            // Parse the plane...
            IEvaluation mirrorPlaneObject;
            if (planeEval != null && planeEval.GetEvaluations().Count > 0)
            {
                // Only the first evaluation is taken as the mirror reference; the null check below
                // covers a selection whose first member resolves to nothing.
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
            // A null result means the selected object could not be turned into a plane, for
            // example a non-planar reference; it is reported as an invalid plane.
            IPlane mirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneObject, basePlane);

            if (mirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Both the resolved plane and the original selected object are passed on; the plane is
            // wrapped in a one-item collection, since this command mirrors about a single plane.
            var commandInitializer = new MirrorCommandInitializer
                (InteractionWindow.ActiveWindow.RootContext,
                 new SelectionPoint(nominalBody), new Collection<IPlane>() { mirrorPlane }, mirrorPlaneObject,
                 options.MergeObjects,
                 options.CreateRelationships,
                 new OblaLio.CommandResults(), commandInfo);

            // The boolean from the initializer becomes the result; argument errors are thrown
            // before this point, so a false here comes from the command itself.
            return new CommandResult (commandInitializer.Execute());
        }

        /// <summary>
        /// Toggles whether a body or bodies are mirrored.
        /// Displays an error dialog to the user if it fails.
        /// </summary>
        /// <param name="targetSel">The body selection whose mirrored status to toggle.</param>
        /// <param name="planeEval">The evaluation of the plane or coordinate system to mirror about.</param>
        /// <param name="isAddMode">True to add the mirror; false to remove it.</param>
        /// <param name="commandInfo">Must be null.</param>
        /// <returns>Command results.Can be used to pass succeeded objects to the next command in InstructionBuilder's command sequence, to extend its application.</returns>
        public static CommandResult SetUpOrRemove(ISelection targetSel, ISelection planeEval, bool isAddMode, ICommandInfo commandInfo = null)
        {
            // Stays false when no initializer is built, so the method reports failure instead of
            // throwing in that case.
            var succeed = false;

            // Parse the target into a body...
            INominalBody nominalBody = null;
            // Only filled when the first evaluation is not a body; then every face in the
            // selection is collected, and non-face members are silently dropped.
            ICollection<SelectionPoint> namedBodies = new List<SelectionPoint>();

            if (targetSel != null && targetSel.GetEvaluations().Count > 0)
            {
                nominalBody = targetSel.GetEvaluations().GetFirstMember() as INominalBody;
                if (nominalBody == null)
                {
                    foreach (var evaluation in targetSel.GetEvaluations())
                    {
                        var body = evaluation as INominalFace;
                        if (body != null)
                        {
                            namedBodies.Add(new SelectionPoint(body));
                        }
                    }
                }
            }

            // Throws only when neither a body nor any face was found, which also covers a null or
            // empty selection.
            if (nominalBody == null)
            {
                if (namedBodies == null || namedBodies.Count == 0)
                {
                    throw new ArgumentException("No valid target selected");
                }
            }

            // Parse the face or plane...
            IEvaluation mirroPlanerObject = null;
            // Unlike Execute, a missing plane selection does not throw here; the plane object
            // stays null and is handed on as is.
            if (planeEval != null && planeEval.GetEvaluations().Count > 0)
            {
                mirroPlanerObject = planeEval.GetEvaluations().GetFirstMember();
            }
            IPlane chosenPlane = null;

            // Check if any of the evaluated objects is an INominalFace
            INominalFace face = mirroPlanerObject as INominalFace;

            // Check if this is the root/master of the Occurrence
            // If it's not resolve it to the face or datum in question
            face = face.GetMaster<INominalFace>();
            // A face reference takes precedence over a datum; the face is first resolved to its
            // master so the plane is read from the root of the occurrence.
            if (face != null)
            {
                mirroPlanerObject = face;
                // The plane comes from the face's modeler surface; a non-planar face gives a null
                // plane, which is still passed on.
                chosenPlane = (face.ModelerFace as IHasSurface).GetSurface<IPlane>();
            }
            else
            {
                IDatum datum = mirroPlanerObject as IDatum;
                datum = datum.GetMaster<IDatum>();
                if (datum != null)
                {
                    mirroPlanerObject = datum;
                    IPlanarEvaluation planarDatum = datum as IPlanarEvaluation;
                    if (planarDatum == null)
                    {
                        throw new ArgumentException("Invalid mirror plane selected");
                    }
                    chosenPlane = planarDatum.Plane;
                }
            }

            RemoveMirrorCommandInitializer removeMirror = null;

            // A single body takes precedence over the collected faces; the face list is only used
            // when the first evaluation was not a body.
            if (nominalBody != null)
            {
                removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                                        new SelectionPoint(nominalBody), chosenPlane, mirroPlanerObject, isAddMode, commandInfo);
            }
            else if (namedBodies.Count > 0)
            {
                removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                                        namedBodies, chosenPlane, mirroPlanerObject, isAddMode, commandInfo);
            }

            if (removeMirror != null)
            {
                succeed = removeMirror.Execute();
            }
            return new CommandResult(succeed);
        }

        /// <summary>
        /// Toggles whether bodies are mirrored about another body's face.
        /// Displays an error dialog to the user if it fails.
        /// </summary>
        /// <param name="faceSel1">The first body's face selection.</param>
        /// <param name="faceSel2">The second body's face selection.</param>
        /// <param name="targetSel">The targeted bodies' selection.</param>
        /// <param name="planeEval">The evaluation of the plane or coordinate system to mirror about.</param>
        /// <param name="isAddMode">True to add the mirror; false to remove it.</param>
        /// <param name="commandInfo">Must be null.</param>
        /// <returns>Command results.Can be used to pass succeeded objects to the next command in InstructionBuilder's command sequence, to extend its application.</returns>
        public static CommandResult SetUpOrRemove(ISelection faceSel1,
                                                 ISelection faceSel2,
                                                 ISelection targetSel,
                                                 ISelection planeEval, bool isAddMode, ICommandInfo commandInfo = null)
        {
            // Parse the Face...
            INominalFace face1 = null;
            if (faceSel1 != null && faceSel1.GetEvaluations().Count > 0)
            {
                face1 = faceSel1.GetEvaluations().GetFirstMember() as INominalFace;
            }

            INominalFace face2 = null;
            if (faceSel2 != null && faceSel2.GetEvaluations().Count > 0)
            {
                face2 = faceSel2.GetEvaluations().GetFirstMember() as INominalFace;
            }

            ICollection<SelectionPoint> namedBodies = new List<SelectionPoint>();

            if (targetSel != null && targetSel.GetEvaluations().Count > 0)
            {
                foreach (var evaluation in targetSel.GetEvaluations())
                {
                    var body = evaluation as INominalFace;
                    if (body != null)
                    {
                        namedBodies.Add(new SelectionPoint(body));
                    }
                }
            }

            // When either face selection is missing, at least one targeted face must be present;
            // if both faces are given, an empty target list is accepted.
            if (face1 == null || face2 == null)
            {
                if (namedBodies == null || namedBodies.Count == 0)
                {
                    throw new ArgumentException("No valid target selected");
                }
            }

            // Parse the face or plane...
            IEvaluation mirrorPlaneObject = null;
            if (planeEval != null && planeEval.GetEvaluations().Count > 0)
            {
                mirrorPlaneObject = planeEval.GetEvaluations().GetFirstMember();
            }
            IPlane chosenPlane = null;

            // Check if any of the evaluated objects is an INominalFace
            INominalFace face = mirrorPlaneObject as INominalFace;

            // Check if this is the root/master of the Occurrence
            // If it's not resolve it to the face or datum in question
            face = face.GetMaster<INominalFace>();
            // The master face or master datum replaces the selected object, so the plane and
            // reference passed on belong to the root occurrence.
            if (face != null)
            {
                mirrorPlaneObject = face;
                chosenPlane = (face.ModelerFace as IHasSurface).GetSurface<IPlane>();
            }
            else
            {
                IDatum datum = mirrorPlaneObject as IDatum;
                datum = datum.GetMaster<IDatum>();
                if (datum != null)
                {
                    mirrorPlaneObject = datum;
                    IPlanarEvaluation planarDatum = datum as IPlanarEvaluation;
                    if (planarDatum == null)
                    {
                        throw new ArgumentException("Invalid mirror plane selected");
                    }
                    chosenPlane = planarDatum.Plane;
                }
            }

            // Both face selection points are built even when a face is null, so this initializer
            // receives the pair as given, whether or not each was resolved.
            var removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                                        new SelectionPoint(face1), new SelectionPoint(face2), namedBodies, chosenPlane, mirrorPlaneObject, isAddMode, commandInfo);
             return new CommandResult(removeMirror.Execute());
        }
    }
}
