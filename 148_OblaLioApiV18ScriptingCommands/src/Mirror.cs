/*
 * Provides static script commands that mirror bodies about a plane and that remove or set up
 * mirror relationships between faces. Execute and the two-selection Remove first check their
 * ISelection arguments against the SelectionValidation attributes on the method itself; the other
 * commands read the evaluations directly. Each command turns the evaluations into SelectionPoint
 * values and passes them, with a resolved IPlane where one is needed, to MirrorCommandInitializer
 * or RemoveMirrorCommandInitializer, whose Execute does the work. The face-pair commands use
 * MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces to decide which pairs to act on. The success
 * flag each command returns is the value from the last initializer that ran, or false if none ran.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Structure;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    [ScriptGeneratorType(typeof(MirrorCommandInitializer))]
    [ScriptGeneratorType(typeof(RemoveMirrorCommandInitializer))]
    public class Mirror
    {
        /// <summary>
        /// Only static commands are declared here, and the private constructor prevents instances.
        /// </summary>
        private Mirror()
        {
        }

        //----------------------Start of Commands----------------------------

        [ScriptGeneratorMethodId(1)]
        [SelectionValidation("Mirror", "selection", "Select Bodies to mirror",
            SelectionType.Body, 0, ValidationComparer.GreaterThanEqual, "The Mirror command must include a Body selection")]
        [SelectionValidation("Mirror", "mirrorPlane", "Select a DatumPlane or Face to mirror about",
            SelectionType.All, 1, ValidationComparer.Equal, "The Mirror command must include a single DatumPlane or Face mirrorPlane selection")]
        public static MirrorCommandResult Execute(ISelection selection, ISelection mirrorPlane, MirrorOptions options, ICommandInfo info = null)
        {
            // When the caller passes no command info, a temporary one is made from the current
            // session's script object manager, so the initializers and the returned result share
            // one info object.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Reads this method's own SelectionValidation attributes by reflection, so the rules
            // checked at run time are the ones declared above it. The name passed to each
            // SelectionValid call matches the parameter name given in the attributes.
            List<SelectionValidationAttribute> validationAttributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<OblaLio.IEvaluation> wrappedSelection = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<OblaLio.IEvaluation> wrappedMirrorPlaneSelection = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");

            ICollection<SelectionPoint> selectionPointSelection = new List<SelectionPoint>();
            if (wrappedSelection != null && wrappedSelection.Count > 0)
            {
                foreach (OblaLio.IEvaluation potentialSelected in wrappedSelection)
                {
                    // Each evaluation is cast to a body and wrapped in a SelectionPoint. The
                    // validation above limits this selection to bodies.
                    OblaLio.INominalBody nominalBody = potentialSelected as OblaLio.INominalBody;
                    selectionPointSelection.Add(new SelectionPoint(nominalBody));
                }
            }
            else
                throw new ArgumentException("No selection");

            OblaLio.IEvaluation mirrorPlaneSelection;
            if (wrappedMirrorPlaneSelection != null && wrappedMirrorPlaneSelection.Count > 0)
            {
                // Only the first member of the plane selection is used, since the attribute
                // requires exactly one.
                mirrorPlaneSelection = wrappedMirrorPlaneSelection.GetFirstMember<OblaLio.IEvaluation>();
                if(mirrorPlaneSelection == null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
                throw new ArgumentException("No mirror plane selected");

            // The current sketch plane is passed to GetMirrorPlaneFromObject together with the
            // chosen object. A null result from the helper is rejected below.
            OblaLio.Geometry.IPlane mirrorPlane1 = OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            OblaLio.Geometry.IPlane selMirrorPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneSelection, mirrorPlane1);
            if (selMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            bool success = false;
            // One MirrorCommandInitializer runs per selected body, each with the same single-plane
            // collection, reference object, options and info. Because success is overwritten on
            // each pass, with bodies A and B the result reports only B's outcome.
            foreach (SelectionPoint sp in selectionPointSelection)
            {
                // The active window is cast to IHasRootContext to supply its root context, whereas
                // the remove initializers in this class take the window itself.
                success =  (new MirrorCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                     sp,
                     new Collection<OblaLio.Geometry.IPlane>() { selMirrorPlane },
                     mirrorPlaneSelection,
                     options.MergeObjects,
                     options.CreateRelationships,
                     new OblaLio.CommandResults(),
                     info)).Execute();
            }

            return new MirrorCommandResult(success, info);
        }

        /// <summary>
        /// With one selected face, this removes each mirror relationship found for that face. With
        /// several faces, it removes a relationship only between selected pairs that are already
        /// related.
        /// </summary>
        [ScriptGeneratorMethodId(4)]
        public static CommandResult Remove(ISelection selection, ICommandInfo info = null)
        {
            bool success = false;
            // The plane and its evaluation are never assigned, so the initializer identifies each
            // relationship by faces alone.
            OblaLio.IEvaluation mirrorPlaneEvaluation = null;
            OblaLio.Geometry.IPlane mirrorPlane = null;
            // Collects every selected face as a SelectionPoint. Non-face evaluations are dropped
            // here but still count toward the branch choice below, which uses the raw evaluation
            // count.
            ICollection<SelectionPoint> selection1 = new List<SelectionPoint>();

            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach (OblaLio.IEvaluation potentialSelected in selection.GetEvaluations())
                {
                    OblaLio.INominalFace nominalFace = potentialSelected as OblaLio.INominalFace;
                    if (nominalFace != null)
                        selection1.Add(new SelectionPoint(nominalFace));
                }
            }

            if (selection == null || selection.GetEvaluations().Count == 0)
                throw new ArgumentException("No selection given");
            else if (selection.GetEvaluations().Count == 1)
            {
                // The single evaluation is taken as the face, and FindOnlyRelatedMirrorFaces fills
                // the set with the faces related to it. One removal then runs per related face,
                // pairing the selected face with it.
                OblaLio.INominalFace selectionFace = selection.GetEvaluations().GetFirstMember<OblaLio.IEvaluation>() as OblaLio.INominalFace;
                Collections.Set<OblaLio.INominalFace> mirrorRelationshipCollection = new Collections.Set<OblaLio.INominalFace>();
                MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selectionFace, mirrorRelationshipCollection);
                foreach (OblaLio.INominalFace nominalFace in mirrorRelationshipCollection)
                {
                    RemoveMirrorCommandInitializer removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                        new SelectionPoint(selectionFace),
                        new SelectionPoint(nominalFace),
                        selection1,
                        mirrorPlane,
                        mirrorPlaneEvaluation,
                        false,
                        info);

                    if (removeMirror != null)
                    {
                        success = removeMirror.Execute();
                    }
                }
            }
            else
            {
                IList<OblaLio.IEvaluation> faceSelection = selection.GetEvaluations().ToList();
                // Visits every unordered pair exactly once; with three faces the pairs are (0,1),
                // (0,2) and (1,2).
                for (int i = 0; i < faceSelection.Count - 1; i++)
                {
                    for (int j = i + 1; j < faceSelection.Count; j++)
                    {
                        OblaLio.IEvaluation selection1Evaluation = faceSelection[i];
                        OblaLio.IEvaluation selection2Evaluation = faceSelection[j];
                        OblaLio.INominalFace selectionFaceOne = selection1Evaluation as OblaLio.INominalFace;
                        OblaLio.INominalFace selectionFaceTwo = selection2Evaluation as OblaLio.INominalFace;

                        // The related set is rebuilt for face i on each inner pass. A removal runs
                        // only when face j is in that set, and it passes false where SetupNew
                        // passes true.
                        Collections.Set<OblaLio.INominalFace> mirrorRelationshipCollection = new Collections.Set<OblaLio.INominalFace>();
                        MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selectionFaceOne, mirrorRelationshipCollection);
                        if (mirrorRelationshipCollection.Contains(selectionFaceTwo))
                        {
                            RemoveMirrorCommandInitializer removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                                new SelectionPoint(selectionFaceOne),
                                new SelectionPoint(selectionFaceTwo),
                                selection1,
                                mirrorPlane,
                                mirrorPlaneEvaluation,
                                false,
                                info);

                            if (removeMirror != null)
                            {
                                success = removeMirror.Execute();
                            }
                        }
                    }
                }
            }
            return new CommandResult(success);
        }

        /// <summary>
        /// Walks the same pairs as the multi-face Remove but acts only on pairs that are not yet
        /// related, passing true as the initializer's flag.
        /// </summary>
        [ScriptGeneratorMethodId(5)]
        public static CommandResult SetupNew(ISelection selection, ICommandInfo info = null)
        {
            bool success = false;
            OblaLio.IEvaluation mirrorPlaneEvaluation = null;
            OblaLio.Geometry.IPlane mirrorPlane = null;
            ICollection<SelectionPoint> selection1 = new List<SelectionPoint>();

            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach (OblaLio.IEvaluation potentialSelected in selection.GetEvaluations())
                {
                    OblaLio.INominalFace nominalFace = potentialSelected as OblaLio.INominalFace;
                    if (nominalFace != null)
                        selection1.Add(new SelectionPoint(nominalFace));
                }
            }

            // A single evaluation is rejected as well as none, because forming a pair needs at
            // least two.
            if (selection == null || selection.GetEvaluations().Count <= 1)
                throw new ArgumentException("No selection given");
            else
            {
                IList<OblaLio.IEvaluation> faceSelection = selection.GetEvaluations().ToList();
                for (int i = 0; i < faceSelection.Count - 1; i++)
                {
                    for (int j = i + 1; j < faceSelection.Count; j++)
                    {
                        OblaLio.IEvaluation selection1Evaluation = faceSelection[i];
                        OblaLio.IEvaluation selection2Evaluation = faceSelection[j];
                        OblaLio.INominalFace selectionFaceOne = selection1Evaluation as OblaLio.INominalFace;
                        OblaLio.INominalFace selectionFaceTwo = selection2Evaluation as OblaLio.INominalFace;

                        Collections.Set<OblaLio.INominalFace> mirrorRelationshipCollection = new Collections.Set<OblaLio.INominalFace>();
                        MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selectionFaceOne, mirrorRelationshipCollection);
                        if (!mirrorRelationshipCollection.Contains(selectionFaceTwo))
                        {
                            RemoveMirrorCommandInitializer removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow,
                                new SelectionPoint(selectionFaceOne),
                                new SelectionPoint(selectionFaceTwo),
                                selection1,
                                mirrorPlane,
                                mirrorPlaneEvaluation,
                                true,
                                info);

                            if (removeMirror != null)
                            {
                                success = removeMirror.Execute();
                            }
                        }
                    }
                }
                return new CommandResult(success);
            }
        }

        /// <summary>
        /// The type of the first selected item chooses between a body branch and a face branch. Any
        /// other type throws.
        /// </summary>
        [ScriptGeneratorMethodId(6)]
        [SelectionValidation("Mirror", "selection", "Select Bodies or Faces to mirror",
            SelectionType.Body | SelectionType.Face, 0, ValidationComparer.GreaterThanEqual, "The Mirror command must include a Body or Face selection")]
        [SelectionValidation("Mirror", "mirrorPlaneSelection", "Select a DatumPlane or Face to mirror about",
            SelectionType.Face | SelectionType.DatumPlane, 1, ValidationComparer.Equal, "The Mirror command must include a single DatumPlane or Face mirrorPlane selection")]
        public static CommandResult Remove(ISelection selection, ISelection mirrorPlaneSelection, ICommandInfo info = null)
        {
            bool success = false;
            List<SelectionValidationAttribute> validationAttributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<OblaLio.IEvaluation> wrappedSelection = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<OblaLio.IEvaluation> wrappedMirrorPlaneSelection = SelectionValidation.SelectionValid(validationAttributes, mirrorPlaneSelection, "mirrorPlaneSelection");
            // Both flags test only the first member, so a mixed selection follows whichever kind
            // comes first.
            bool selectionIsBody = wrappedSelection.GetFirstMember<OblaLio.IEvaluation>() is OblaLio.INominalBody;
            bool selectionIsFace = wrappedSelection.GetFirstMember<OblaLio.IEvaluation>() is OblaLio.INominalFace;

            if (selectionIsBody)
            {
                OblaLio.INominalBody nominalBodySelection = wrappedSelection.GetFirstMember<OblaLio.IEvaluation>() as OblaLio.INominalBody;
                OblaLio.IEvaluation mirrorPlaneSelection2 = wrappedMirrorPlaneSelection.GetFirstMember<OblaLio.IEvaluation>();
                // The plane is resolved in three steps. The object itself is used if it is an
                // IPlane, then a datum's Plane, then GetMirrorPlaneFromObject with the current
                // sketch plane. If all three give null, the command throws.
                OblaLio.Geometry.IPlane mirrorPlane = mirrorPlaneSelection2 as OblaLio.Geometry.IPlane;
                if (mirrorPlane == null && mirrorPlaneSelection2 is OblaLio.IDatum)
                    mirrorPlane = (mirrorPlaneSelection2 as OblaLio.IDatum).Plane;
                if (mirrorPlane == null)
                    mirrorPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneSelection2, OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                if (mirrorPlane == null)
                    throw new ArgumentException("Invalid mirror plane selected");

                // Only the first body is processed.
                RemoveMirrorCommandInitializer removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow, new SelectionPoint(nominalBodySelection), mirrorPlane, mirrorPlaneSelection2, false, info);
                if (removeMirror != null)
                {
                    success = removeMirror.Execute();
                }
            }
            else if (selectionIsFace)
            {
                // Each selected face gets its own removal, and the plane is resolved again on
                // every pass in the same way as in the body branch.
                foreach (OblaLio.INominalFace faceToRemove in wrappedSelection)
                {
                    OblaLio.IEvaluation mirrorPlaneSelection2 = wrappedMirrorPlaneSelection.GetFirstMember<OblaLio.IEvaluation>();
                    OblaLio.Geometry.IPlane mirrorPlane = mirrorPlaneSelection2 as OblaLio.Geometry.IPlane;
                    if (mirrorPlane == null && mirrorPlaneSelection2 is OblaLio.IDatum)
                        mirrorPlane = (mirrorPlaneSelection2 as OblaLio.IDatum).Plane;
                    if (mirrorPlane == null)
                        mirrorPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneSelection2, OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                    if (mirrorPlane == null)
                        throw new ArgumentException("Invalid mirror plane selected");

                    // The relationship found for this plane and face holds two faces, and
                    // whichever one is not the selected face becomes its partner. For a pair (F1,
                    // F2), selecting F2 yields F1.
                    IMirrorRelationship mirrorRelationship = MirrorRelationshipHelper.FindMirrorRelationshipByMirrorPlaneAndFace(mirrorPlane, faceToRemove);
                    OblaLio.INominalFace otherFace = mirrorRelationship.SecondFace;
                    if (otherFace == faceToRemove)
                        otherFace = mirrorRelationship.FirstFace;

                    ICollection<SelectionPoint> selectedPoints = new List<SelectionPoint>();
                    selectedPoints.Add(new SelectionPoint(faceToRemove));
                    selectedPoints.Add(new SelectionPoint(otherFace));

                    // The plane arguments are passed as null here, because the pair of faces and
                    // the selected points identify what to remove.
                    RemoveMirrorCommandInitializer removeMirror = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow, new SelectionPoint(faceToRemove), new SelectionPoint(otherFace), selectedPoints, null, null, false, info);

                    if (removeMirror != null)
                    {
                        success = removeMirror.Execute();
                    }
                }
            }
            else
            {
                throw new ArgumentException("Expecting either plane or body");
            }
            return new CommandResult(success);
        }
        //----------------------End of Commands----------------------------
    }
}
