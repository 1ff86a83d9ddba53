/*
 * Mirrors the selected faces about one plane through a single MirrorFaceCommandInitializer.
 * Execute validates both selections against its own attributes, wraps each face as a
 * SelectionPoint and resolves the single plane object to an IPlane using the current sketch plane.
 * It then passes the merge and relationship options through, and returns the initializer's result
 * with the command info, creating a temporary info when the caller passes none.
 */
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Structure;
using OblaLio.UserInterface;
using OblaLio.Sketch;
using OblaLio.Collections;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    [ScriptGeneratorType(typeof(MirrorFaceCommandInitializer))]
    public class MirrorFaces
    {
        private MirrorFaces()
        {
        }

        [ScriptGeneratorMethodId(2)]
        [SelectionValidation("Mirror", "selection", "Select Faces to mirror",
            SelectionType.Face, 0, ValidationComparer.GreaterThanEqual, "The Mirror command must include a Face selection")]
        [SelectionValidation("Mirror", "mirrorPlane", "Select a DatumPlane or Face to mirror about",
            SelectionType.Face | SelectionType.DatumPlane, 1, ValidationComparer.Equal, "The Mirror command must include a single DatumPlane or Face mirrorPlane selection")]
        public static MirrorFacesCommandResult Execute(ISelection selection, ISelection mirrorPlane, MirrorOptions options, ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validationAttributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<OblaLio.IEvaluation> wrappedSelection = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<OblaLio.IEvaluation> wrappedMirrorPlaneSelection = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Members that are not faces are skipped. If none remain, the initializer still
            // receives an empty list, because no count check follows.
            ICollection<SelectionPoint> selectionPointSelection = new List<SelectionPoint>();
            foreach (OblaLio.IEvaluation potentialSelected in wrappedSelection)
            {
                OblaLio.INominalFace nominalFace = potentialSelected as OblaLio.INominalFace;
                if (nominalFace != null)
                    selectionPointSelection.Add(new SelectionPoint((IEvaluation)nominalFace));
            }

            OblaLio.IEvaluation mirrorPlaneSelection;
            // Only the first member of the plane selection is used, and an empty plane selection
            // throws before any plane is derived.
            if (wrappedMirrorPlaneSelection.Count > 0)
            {
                mirrorPlaneSelection = wrappedMirrorPlaneSelection.GetFirstMember<OblaLio.IEvaluation>();
                if (mirrorPlaneSelection == null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
                throw new ArgumentException("No mirror plane selected");

            // The current sketch plane goes to GetMirrorPlaneFromObject with the chosen object,
            // and a null result is rejected with an ArgumentException.
            IPlane mirrorPlane1 = OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            OblaLio.Geometry.IPlane selMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneSelection, mirrorPlane1);
            if (selMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Every face goes to one initializer in a single call, so its one Execute result
            // becomes the command's success flag.
            return new MirrorFacesCommandResult((new MirrorFaceCommandInitializer(InteractionWindow.ActiveWindow,
                 selectionPointSelection,
                 new Collection<OblaLio.Geometry.IPlane>() { selMirrorPlane },
                 mirrorPlaneSelection,
                 options.MergeObjects,
                 options.CreateRelationships,
                 new OblaLio.CommandResults(),
                 info)).Execute(), info);
        }

    }
}
