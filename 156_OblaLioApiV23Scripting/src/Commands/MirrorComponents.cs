/*
 * Validates a component selection and a mirror-plane selection against the rules declared on
 * Execute, then resolves the first plane selection to a geometric plane. The selected components
 * and that plane go to a MirrorComponentsCommandInitializer. Its Execute return value and the
 * command info are wrapped in a MirrorComponentsCommandResult. The class has only static members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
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
using System.Collections;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IComponent = OblaLio.IComponent;
    /// <summary>
    /// Provides methods to implment the Mirror Components command.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorComponentsCommandInitializer))]
    public class MirrorComponents
    {
        /// <summary>
        /// The private constructor stops instances from being created, so callers use the static
        /// Execute.
        /// </summary>
        private MirrorComponents()
        { }

        /// <summary>
        /// Executes the Mirror Components command.
        /// </summary>
        /// <param name="selection">Components to mirror</param>
        /// <param name="mirrorPlane">Mirror Plane (Face, Datum Plane, or Sketch Plane) used for mirroring.</param>
        /// <param name="info"> An object used to collect information during the execution of the command and to add content to the History (primarily for internal use). </param>
        /// <returns MethodId="3" cref= "MirrorComponentsCommandResult"/>
        [ScriptGeneratorMethodId(3)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Component, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptFaceBodySelectionError")]
        [SelectionValidationAttribute2("Mirror", "mirrorPlane", SelectionType.Face | SelectionType.Datum, 1, ValidationComparer.Min, "ScriptSecondarySelection", "Select a DatumPlane or Face to mirror about", "ScriptFaceDatumSelectionError")]
        public static MirrorComponentsCommandResult Execute(ISelection selection,
                                                            ISelection mirrorPlane,
                                                            ICommandInfo info = null)
        {
            // Reflection reads the SelectionValidationAttribute2 attributes of the running method.
            // The rules checked are therefore exactly those declared on Execute, and moving this
            // line into a helper would make it read the helper's attributes instead.
            var validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            ICollection<IEvaluation> selected = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<IEvaluation> mirrorEvals = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");
            // A null info is replaced by a temporary command info from the current session, so the
            // initializer and the result share one object.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            ICollection<IComponent> selPts = new List<IComponent>();
            // Items that are not IComponent are skipped, so selPts may end up empty; an empty list
            // is passed on as it is.
            foreach (var item in selected)
            {
                IComponent component = item as IComponent;
                if (component != null)
                    selPts.Add(component);
            }



            // Only the first plane evaluation is used; any further ones are ignored.
            if (mirrorEvals.Count > 0)
            {
                IEvaluation mirrorPln = CollectionHelper.GetFirstMember(mirrorEvals);
                if (mirrorPln == null) throw new ArgumentException("Invalid mirror plane selected");
            }
            else throw new ArgumentException("No mirror plane selected");

            //Get sketch plane for planar faces
            var commandPlane = OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // The face or datum becomes a plane, with the current sketch plane passed as context
            // for planar faces; a null result means no plane could be derived.
            OblaLio.Geometry.IPlane mirrPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(OblaLio.Collections.CollectionHelper.GetFirstMember(mirrorEvals), commandPlane);
            if (mirrPlane == null) throw new ArgumentException("Invalid mirror plane selected");

            // The first plane evaluation is passed again, next to the derived plane, as the
            // reference object. The plane is wrapped in a one-item collection.
            return new MirrorComponentsCommandResult(
                new MirrorComponentsCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selPts, new System.Collections.ObjectModel.Collection<OblaLio.Geometry.IPlane>() { mirrPlane }, CollectionHelper.GetFirstMember(mirrorEvals), new OblaLio.CommandResults(), info).Execute(),
                info);
        }
    }
}
