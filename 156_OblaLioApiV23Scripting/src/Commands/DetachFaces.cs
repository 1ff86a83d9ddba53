/*
 * Detaches faces from a scripted selection. Execute checks the selection against the rule declared
 * on its own attribute, splits what passes into faces and bodies, and hands both, with the command
 * info, to a command initializer. The initializer's outcome is wrapped in a DetachFacesResult.
 */
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class DetachFaces
    {
        /// <summary>
        /// Private, so the class is used only through its static Execute.
        /// </summary>
        private DetachFaces()
        {
        }


        [SelectionValidationAttribute2("DetachFaces", "entitiesToDetach", SelectionType.DesignBodyAndDesignFaces, 0, default(ValidationComparer), displayName: "ScriptSelection", errorMessage: "ScriptBodyFaceSelectionError")]
        public static CommandResult Execute(
            ISelection entitiesToDetach, ICommandInfo info = null)
        {
            // Reflection reads the attribute declared on Execute itself, so editing that attribute
            // changes what this method accepts.
            var validations =
                MethodBase.GetCurrentMethod()
                    .GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()
                    .ToList();
            var vaildatedSelection = SelectionValidation.SelectionValid(validations, entitiesToDetach, "entitiesToDetach");

            // Without caller-supplied command info a temporary one is created, so the initializer
            // and the result always receive one.
            info = (info) ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var bodies = OblaLio.Collections.Walk.Filter<INominalBody>(vaildatedSelection).ToList();

            return new DetachFacesResult(new DetachFacesCommandInitializer(OblaLio.Collections.Walk.Filter<INominalFace>(vaildatedSelection).ToList(),
                bodies, info).Execute(), info);
        }
    }
}
