/*
 * Writes a one-line validation call that pairs the selection with a script object built from the
 * initializer's validation info, and returns null when no script object is obtained.
 */
using System;
using OblaLio.Api.Scripting;
using OblaLio.Commands.ScriptObject;
using OblaLio.Command;
using System.Text;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a selection check used in tests as a call to OblaLioTesting.Validate.
    /// </summary>
    public class ValidateSelectionScriptGenerator : ScriptGenerator<ValidateSelectionCommandInitializer>
    {
        /// <summary>
        /// Unlike the other generators, this method does not check that recording is enabled, and
        /// it uses ScriptingContext without a null check.
        /// </summary>
        public override string GenerateScript(ValidateSelectionCommandInitializer initializer)
        {
            string selection = ScriptingHelper.GenerateSelection(initializer.Selection);

            StringBuilder sb = new StringBuilder();

            IValidationInfo info = ObjectFactory.Instance.CreateValidationInfo(initializer.Info);
            // The validation info is turned into a script object whose name is used as the second
            // argument; a null object stops generation.
            var scriptObject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(info);
            if (scriptObject == null)
                return null;

            // Selection text containing "CreateBy" gets a leading '#', so the call is written as a
            // comment line. Either way the returned line has no trailing newline.
            if (!selection.Contains("CreateBy"))
            {
                sb.AppendFormat("result = OblaLioTesting.Validate({0}, {1})", selection, scriptObject.Name);
            }
            else
            {
                sb.AppendFormat("#result = OblaLioTesting.Validate({0}, {1})", selection, scriptObject.Name);
            }

            
            return sb.ToString();
        }

    }
}
