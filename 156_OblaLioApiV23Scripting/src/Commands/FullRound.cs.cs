/*
 * Runs a full round fillet on the faces of a script selection and reports whether it succeeded,
 * along with the command info. The selection is checked against this method's own selection
 * attribute, and a temporary command info is made when the caller passes none. Argument errors
 * reach the caller, including ones wrapped as inner exceptions, while other failures leave the
 * result unsuccessful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;

using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;


namespace OblaLio.Api.V23.Scripting.Commands
{
    public class FullRound
    {
        private FullRound()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FullRound"/> class with the corresponding parameter.
        /// </summary>
        /// <param name="selFaces">The face on which to apply a full round fillet type.</param>
        /// <returns>The <see cref="FullRoundResult">result.</see>.</returns>
        [SelectionValidationAttribute2("FullRound", "selFaces", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
        public static FullRoundResult Execute(ISelection selFaces, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Reading the attributes of the running method means validation follows whatever
            // selection attribute is declared on Execute.
            List<SelectionValidationAttribute2> validAttribs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            bool success = false;
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            var selectObject = Internal.SelectionValidation.SelectionValid(validAttribs, selFaces, null);
            try
            {
                // An empty validated selection throws here, and the first catch lets it through
                // unchanged.
                if (!selectObject.Any())
                {
                    throw new ArgumentException("No faces selected");
                }
                var commandInitializer = new OblaLio.Commands.FullFilletCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectObject.Cast<OblaLio.IEvaluation>().ToList(), info);
                success = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other exception without an inner ArgumentException is swallowed, so success
                // stays false and an unsuccessful result is returned instead.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }
            return new FullRoundResult(success, info);
        }
    }
}
