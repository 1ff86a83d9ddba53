/*
 * Builds a beam-creation script: a selection variable is assigned first, and a Beams.Create call
 * then uses it. How the profile is referenced depends on the session's script record selection
 * mode.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using Session = OblaLio.UserInterface.Session;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class CreateBeamScriptGenerator : ScriptGenerator<CreateBeamCommandInitializer>
    {
        /// <summary>
        /// Generates the the CreateBeamScript
        /// </summary>
        public override string GenerateScript(CreateBeamCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            sb.AppendLine("selection = " + initializer.SelectionObject.GenerateSelection());
            // In item mode the profile is referenced directly by its object's name followed by
            // .Item. In any other mode a separate profile variable is assigned from the profile's
            // selection and passed instead.
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.Item)
                sb.AppendLine(string.Format("result = Beams.Create(selection, {0}.Item)",
                    initializer.Profile.ToObject().Name));
            else
            {
                sb.AppendLine(string.Format("profile = {0}", ScriptingHelper.GenerateSelection(initializer.Profile.List())));
                sb.AppendLine("result = Beams.Create(selection, profile)");
            }

            return sb.ToString();
        }
    }
}
