using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using IPlane = OblaLio.Geometry.IPlane;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Provides methods to implement the Mirror command.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorCommandInitializer))]
    [ScriptGeneratorType(typeof(RemoveMirrorCommandInitializer))]
    public class Mirror
    {
        /// <summary>
        /// The constructor is private so the class serves only as a holder for static script
        /// commands.
        /// </summary>
        private Mirror()
        { }

        /// <summary>
        /// Executes the Mirror command.
        /// </summary>
        /// <param name="selection">Bodies or Instances or Faces to mirror</param>
        /// <param name="mirrorPlane">Mirror Plane (Face, Datum Plane, or Sketch Plane) used for mirroring.</param>
        /// <param name="options">Mirror options.</param>
        /// <param name="info">An object used to collect information during the execution of the command and to add content to the History (primarily for internal use).</param>
        /// <returns MethodId="1" cref="MirrorCommandResult"/>
        [ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Body, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Mirror", "mirrorPlane", SelectionType.Any, 1, ValidationComparer.Min, "ScriptSecondarySelection", "Select a DatumPlane or Face to mirror about", "The Mirror command must include a single DatumPlane or Face mirrorPlane selection")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static MirrorCommandResult Execute(ISelection selection,
                                                  ISelection mirrorPlane,
                                                  MirrorOptions options,
                                                  ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The validation rules are read from this method's own attributes, so changing an
            // attribute changes what SelectionValid accepts here.
            List<SelectionValidationAttribute2> validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            ICollection<IEvaluation> selected = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<IEvaluation> mirrorEvals = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");
            ICollection<SelectionPoint> selPts = new List<SelectionPoint>();
            // An empty or null validated selection ends the command before any plane is resolved.
            if (selected != null && selected.Count > 0)
                foreach (var item in selected)
                {
                    // The cast is not checked, so an entry that is not a body reaches the
                    // SelectionPoint constructor as null.
                    INominalBody body = item as INominalBody;
                    selPts.Add(new SelectionPoint(body));
                }
            else throw new ArgumentException("No selection");

            // Both checks run before the plane is built so a missing plane is reported as such
            // rather than as an invalid plane.
            if (mirrorEvals != null && mirrorEvals.Count > 0)
            {
                IEvaluation mirrorPln = CollectionHelper.GetFirstMember(mirrorEvals);
                if (mirrorPln == null) throw new ArgumentException("Invalid mirror plane selected");
            }
            else throw new ArgumentException("No mirror plane selected");

            //Get sketch plane for planar faces
            var commandPlane = OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            OblaLio.Geometry.IPlane mirrPlane;
            // An implicit coordinate system axis has no plane of its own, so a datum plane is
            // created from the selection first.
            if (CollectionHelper.GetFirstMember(mirrorEvals) is OblaLio.ImplicitCoordinateSystemAxis)
            {
                var newDatumPlane = DatumPlaneCreator.CreatePlaneFromSelection(mirrorPlane);
                mirrPlane = OblaLio.Api.V23.Geometry.Plane.Unwrap("planeMirror", newDatumPlane);
            }
            else
            {
                mirrPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(OblaLio.Collections.CollectionHelper.GetFirstMember(mirrorEvals), commandPlane);
            }
            // Either branch may yield no plane, and that case is rejected before any body is
            // mirrored.
            if (mirrPlane == null) throw new ArgumentException("Invalid mirror plane selected");
            bool hasLeftOvers = false;

            // Each body runs as its own command; hasLeftOvers is overwritten each time, so the
            // result reflects only the last body.
            foreach (var selPt in selPts)
            {
                // The mirror plane is wrapped in a one-element collection, and the first plane
                // evaluation is passed along as the reference object.
                hasLeftOvers = new MirrorCommandInitializer(InteractionWindow.ActiveWindow.RootContext, selPt, new System.Collections.ObjectModel.Collection<IPlane>() { mirrPlane }, CollectionHelper.GetFirstMember(mirrorEvals), options.MergeObjects, options.CreateRelationships, new OblaLio.CommandResults(), info).Execute();


            }

            return new MirrorCommandResult(hasLeftOvers, info);
        }


        /// <summary>
        /// Removes mirror relationships between the selected faces. If a single face is selected, all its mirror relationships are removed.
        /// </summary>
        /// <param name="selection">Faces to remove the mirror relationships for</param>
        /// <param name="info"> An object used to collect information during the execution of the command and to add content to the History (primarily for internal use).  </param>
        /// <returns MethodId="4" cref="CommandResult"/>
        [ScriptGeneratorMethodId(4)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Any, -1, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult Remove(ISelection selection, ICommandInfo info = null)
        {
            // These stay null and are handed on as-is; the face pair alone identifies the
            // relationship to remove.
            bool executed = false;
            IEvaluation mirrorPlane = null;
            OblaLio.Geometry.IPlane plane = null;

            // Only faces become selection points; other entries are skipped here but still count
            // toward the branch below.
            ICollection<SelectionPoint> selections = new List<SelectionPoint>();
            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach (var sel in selection.GetEvaluations())
                {
                    INominalFace selFace = sel as INominalFace;
                    if (selFace != null) selections.Add(new SelectionPoint(selFace));
                }
            }

            // The count check covers every evaluation, not just faces, so a single non-face lands
            // in the single-selection branch with a null face.
            if (selection == null || selection.GetEvaluations().Count == 0) throw new ArgumentException("No selection given");

            else if (selection.GetEvaluations().Count == 1)
            {
                // With one face selected, every face it is mirror-related to is unlinked from it.
                INominalFace selFace = CollectionHelper.GetFirstMember(selection.GetEvaluations()) as INominalFace;
                Set<INominalFace> foundFaces = new Set<INominalFace>();
                OblaLio.MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selFace, foundFaces);


                foreach (var relatedFace in foundFaces)
                {
                    // executed is true when any pair was unlinked, and stays false when no related
                    // faces are found.
                    RemoveMirrorCommandInitializer rmm = new RemoveMirrorCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, new SelectionPoint(selFace), new SelectionPoint(relatedFace), selections, plane, mirrorPlane, false, info);
                    if (rmm != null)
                        executed |= rmm.Execute();
                }
            }
            else
            {
                IList<IEvaluation> relations = selection.GetEvaluations().ToList();

                // Every unordered pair is tested once; for 3 faces that is (0,1), (0,2), (1,2).
                for (int i = 0; i < relations.Count - 1; i++)
                {
                    for (int j = i + 1; j < relations.Count; j++)
                    {
                        IEvaluation sel1 = relations[i];
                        IEvaluation sel2 = relations[j];
                        var selFace1 = sel1 as INominalFace;
                        var selFace2 = sel2 as INominalFace;

                        Set<INominalFace> foundFaces2 = new Set<INominalFace>();
                        OblaLio.MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selFace1, foundFaces2);
                        // Only pairs already related are removed; unrelated pairs are ignored.
                        if (foundFaces2.Contains(selFace2))
                        {
                            RemoveMirrorCommandInitializer rmm = new RemoveMirrorCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, new SelectionPoint(selFace1), new SelectionPoint(selFace2), selections, plane, mirrorPlane, false, info);
                            if (rmm != null)
                                executed |= rmm.Execute();
                        }
                    }
                }
            }
            return new CommandResult(executed);
        }

        /// <summary>
        /// Sets up new mirror relationships between the selected faces, pairing each face with every selected face it is not yet related to.
        /// </summary>
        /// <param name="selection">Faces to set up the mirror relationships for</param>
        /// <param name="info"> An object used to collect information during the execution of the command and to add content to the History (primarily for internal use).  </param>
        /// <returns MethodId="5" cref="CommandResult"/>
        [ScriptGeneratorMethodId(5)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Any, -1, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult SetupNew(ISelection selection, ICommandInfo info = null)
        {
            // executed stays false if every pair is already related.
            bool executed = false;
            IEvaluation mirrorPlane = null;
            OblaLio.Geometry.IPlane plane = null;

            ICollection<SelectionPoint> selections = new List<SelectionPoint>();
            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach (var sel in selection.GetEvaluations())
                {
                    INominalFace selFace = sel as INominalFace;
                    if (selFace != null) selections.Add(new SelectionPoint(selFace));
                }
            }

            // At least two evaluations are needed to form a pair.
            if (selection == null || selection.GetEvaluations().Count <= 1) throw new ArgumentException("No selection given");

            else
            {
                IList<IEvaluation> relations = selection.GetEvaluations().ToList();

                // Every unordered pair is visited once; for 4 faces that makes 6 pairs.
                for (int i = 0; i < relations.Count - 1; i++)
                {
                    for (int j = i + 1; j < relations.Count; j++)
                    {
                        IEvaluation sel1 = relations[i];
                        IEvaluation sel2 = relations[j];
                        var selFace1 = sel1 as INominalFace;
                        var selFace2 = sel2 as INominalFace;

                        Set<INominalFace> foundFaces2 = new Set<INominalFace>();
                        OblaLio.MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selFace1, foundFaces2);
                        // Only pairs not yet related are linked, so running this again adds
                        // nothing.
                        if (!foundFaces2.Contains(selFace2))
                        {
                            // The same initializer type as removal is used; the true flag makes it
                            // create the relationship instead.
                            RemoveMirrorCommandInitializer rmm = new RemoveMirrorCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, new SelectionPoint(selFace1), new SelectionPoint(selFace2), selections, plane, mirrorPlane, true, info);
                            if (rmm != null)
                                executed |= rmm.Execute();
                        }
                    }
                }
                return new CommandResult(executed);
            }

        }


        /// <summary>
        /// Removes mirror relationships between a face or components and a datum plane. NOTE: both a selection and a mirror plane must be included. If a body is selected, all related faces to the corresponding datum plane will be removed. If faces are selected, all selected faces will be removed from their corresponding mirror relationships to the selected datum plane.
        /// </summary>
        /// <param name="selection">Bodies or Faces to remove the mirror relationships for. Throws an error if a component is selected.</param>
        /// <param name="mirrorPlaneSelection">The Datum plane that the mirror uses for its reference.</param>
        /// <param name="info"> An object used to collect information during the execution of the command and to add content to the History (primarily for internal use).  </param>
        /// <returns MethodId="6" cref="CommandResult"/>
        [ScriptGeneratorMethodId(6)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Body | SelectionType.Face, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptFaceBodySelectionError")]
        [SelectionValidationAttribute2("Mirror", "mirrorPlaneSelection", SelectionType.Face | SelectionType.Datum, 1, ValidationComparer.Min, "ScriptSecondarySelection", "Select a DatumPlane or Face to mirror about", "ScriptFaceDatumSelectionError")]
        public static CommandResult Remove(ISelection selection, ISelection mirrorPlaneSelection, ICommandInfo info = null)
        {
            bool executed = false;
            List<OblaLio.Scripting.SelectionValidationAttribute2> validationAttributes = System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            ICollection<IEvaluation> selected = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<IEvaluation> planeSelection = SelectionValidation.SelectionValid(validationAttributes, mirrorPlaneSelection, "mirrorPlaneSelection");
            // Only the first validated item decides whether the whole selection is treated as a
            // body or as faces.
            bool selIsBody = CollectionHelper.GetFirstMember(selected) is INominalBody;
            bool selIsFace = CollectionHelper.GetFirstMember(selected) is INominalFace;

            if (selIsBody)
            {
                INominalBody body = CollectionHelper.GetFirstMember(selected) as INominalBody;
                IEvaluation plane = CollectionHelper.GetFirstMember(planeSelection);
                OblaLio.Geometry.IPlane mirrPlane = plane as OblaLio.Geometry.IPlane;
                // A datum that is not itself a plane supplies its plane; a face gives its plane
                // as in Execute.
                if (mirrPlane == null && plane is IDatum)
                {
                    mirrPlane = ((plane as IDatum).Plane);
                }
                if (mirrPlane == null)
                    mirrPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(plane, OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                if (mirrPlane == null) throw new ArgumentException("Invalid mirror plane selected");

                // For a body, every relationship to this plane is removed in one command, with the
                // caller's info as in the face branch.
                RemoveMirrorCommandInitializer rmm = new RemoveMirrorCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, new SelectionPoint(body), mirrPlane, plane, false, info);
                if (rmm != null)
                    executed = rmm.Execute();
            }
            else if (selIsFace)
            {
                // Items that are not faces, such as a body after a first face, are skipped.
                foreach (INominalFace face in selected.OfType<INominalFace>())
                {
                    var mirrorPlane = CollectionHelper.GetFirstMember(planeSelection);
                    OblaLio.Geometry.IPlane mirrPlane = mirrorPlane as OblaLio.Geometry.IPlane;
                    if (mirrPlane == null && mirrorPlane is IDatum)
                    {
                        mirrPlane = ((mirrorPlane as IDatum).Plane);
                    }
                    if (mirrPlane == null)
                        mirrPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlane, OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                    if (mirrPlane == null) throw new ArgumentException("Invalid mirror plane selected");
                    // The relationship is looked up per face against the chosen plane, and its
                    // result is used without a null check.
                    var mirrorRelationship = OblaLio.MirrorRelationshipHelper.FindMirrorRelationshipByMirrorPlaneAndFace(mirrPlane, face);
                    INominalFace relatedFace = mirrorRelationship.SecondFace;
                    // The face may be either side of the relationship, so the partner is whichever
                    // side is not this face.
                    if ((object)relatedFace == (object)face) relatedFace = mirrorRelationship.FirstFace;
                    ICollection<SelectionPoint> sels = new List<SelectionPoint>();
                    sels.Add(new SelectionPoint(face));
                    sels.Add(new SelectionPoint(relatedFace));
                    RemoveMirrorCommandInitializer rmm = new RemoveMirrorCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, new SelectionPoint(face), new SelectionPoint(relatedFace), sels, null, null, false, info);
                    if (rmm != null)
                        executed = rmm.Execute();
                }
            }
            else throw new ArgumentException("Expecting either plane or body");

            // executed reflects only the last face processed.
            return new CommandResult(executed);

        }

    }
}
