/*
 * Replaces target faces using a second selection. Execute validates the two selections against the
 * two rules declared on its own attributes, reduces the targets to faces, and runs a
 * face-replacement command initializer in the active root context.
 */
using System;
using System.Linq;
using System.Reflection;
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
    [ScriptGeneratorType(typeof (ReplaceFacesCommandInitializer))]
    public class ReplaceFace
    {
        /// <summary>
        /// Private, so the class is reached only through Execute.
        /// </summary>
        private ReplaceFace()
        {
        }

        [SelectionValidationAttribute2("Replace", "TargetSelection", SelectionType.DesignFaces, 0, default(ValidationComparer), displayName: "ScriptSelection", hint: "ScriptReplaceSelection", errorMessage: "ScriptReplaceErrorSelection")]
        [SelectionValidationAttribute2("Replace", "ReplacementSelection", SelectionType.AnyObject, 0, default(ValidationComparer), displayName: "ScriptSecondarySelection", errorMessage: "ScriptReplaceErrorSelection")]
        public static ReplaceFaceResult Execute(ISelection TargetSelection, ISelection ReplacementSelection, ICommandInfo info = null)
        {
           
            var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            // Each validation call names its parameter, which picks the matching attribute. Target
            // items are cast to INominalFace, and the cast throws if a passed item is not one.
            var selection = SelectionValidation.SelectionValid(validations, TargetSelection, "TargetSelection").Cast<INominalFace>().ToList();
            var selection2 = SelectionValidation.SelectionValid(validations, ReplacementSelection, "ReplacementSelection");

            try
            {
                info = (info) ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
                var fillCommand = new ReplaceFacesCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IRootContext>(), selection, selection2, info);
                fillCommand.Execute();
            }
            catch (ArgumentException)
            {
                // An ArgumentException propagates unchanged. One that arrives as the inner
                // exception of another exception is rethrown on its own, so callers see the
                // argument error directly.
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }

            return new ReplaceFaceResult(true, info);
        }
    }
}
