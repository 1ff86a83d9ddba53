/*
 * Mirrors the selected components about one plane through a single
 * MirrorComponentsCommandInitializer. Execute checks both selections against its own attributes,
 * keeps only the members that are components, and resolves the single plane object to an IPlane
 * using the current sketch plane. It returns the initializer's result together with the command
 * info, which is created temporarily when the caller passes none.
 */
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

namespace OblaLio.Api.V18.Scripting.Commands
{
    [ScriptGeneratorType(typeof(MirrorComponentsCommandInitializer))]
    public class MirrorComponents
    {
        private MirrorComponents()
        {
        }

        [ScriptGeneratorMethodId(3)]
        [SelectionValidation("Mirror", "selection", "Select Components to mirror",
            SelectionType.Component, 0, ValidationComparer.GreaterThanEqual, "The Mirror command must include a Component selection")]
        [SelectionValidation("Mirror", "mirrorPlane", "Select a DatumPlane or Face to mirror about",
            SelectionType.Face | SelectionType.DatumPlane, 1, ValidationComparer.Equal, "The Mirror command must include a single DatumPlane or Face mirrorPlane selection")]
        public static MirrorComponentsCommandResult Execute(ISelection selection, ISelection mirrorPlane, ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validationAttributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<OblaLio.IEvaluation> wrappedSelection = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<OblaLio.IEvaluation> wrappedMirrorPlaneSelection = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Non-component members are skipped without error, and the list is passed on even if
            // it ends up empty, since no count check follows.
            ICollection<OblaLio.IComponent> selComponent = new List<OblaLio.IComponent>();
            foreach (OblaLio.IEvaluation potentialSelected in wrappedSelection)
            {
                OblaLio.IComponent component = potentialSelected as OblaLio.IComponent;
                if (component != null)
                    selComponent.Add(component);
            }

            OblaLio.IEvaluation mirrorPlaneSelection;
            // Only the first plane member is used, and an empty plane selection throws before any
            // plane is derived.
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

            IPlane mirrorPlane1 = OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // The helper combines the chosen object with the current sketch plane, and a null
            // result ends the command with an ArgumentException.
            IPlane selMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneSelection, mirrorPlane1);
            if (selMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }
            // All components go to one initializer at once, unlike Mirror.Execute, which runs one
            // per body. That single Execute result is the command's success.
            return new MirrorComponentsCommandResult((new MirrorComponentsCommandInitializer(InteractionWindow.ActiveWindow,
                 selComponent,
                 new Collection<IPlane>() { selMirrorPlane },
                 mirrorPlaneSelection,
                 new OblaLio.CommandResults(),
                 info)).Execute(), info);
        }

    }
}
