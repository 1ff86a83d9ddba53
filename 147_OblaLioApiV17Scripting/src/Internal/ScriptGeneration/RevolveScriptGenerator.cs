/*
 * Records a revolve-faces command whose whole script is built before the edit runs. While
 * recording is enabled, GeneratePreScript formats into _scommand the selection, the axis
 * selection, a RevolveFaceOptions block and the Execute call with direction and angle.
 * GenerateScript just returns that cached text.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Commands.Pull3D;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RevolveScriptGenerator : ScriptGenerator<RevolveFacesCommandScripter>
    {
        /// <summary>
        /// Full script from the last GeneratePreScript; it is left unchanged when recording is off
        /// at that time.
        /// </summary>
        private string _scommand;

        public override void GeneratePreScript(RevolveFacesCommandScripter initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return;

            try
            {
                _scommand = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Selection));
                // The axis comes from the secondary selection and is written as a selection
                // expression, not as parameter code.
                _scommand += string.Format("Axis = {0}\n", ScriptingHelper.GenerateSelection(initializer.SecondarySelection));

                string options = null;

                // KeepMirror and KeepCompositeFaceRelationships are written when false, and
                // KeepLayoutSurfaces when true; verbose recording writes all three.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));

                _scommand += "options = RevolveFaceOptions()\n" + options;

                _scommand += string.Format("result = RevolveFaces.Execute(selection,Axis,{0},{1},options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Direction), ScriptingHelper.GenerateCodeForAngle(initializer.Angle));

            }
            catch
            {
                // A failure anywhere above discards the partial script, so GenerateScript returns
                // null.
                _scommand = null;
            }
        }

        public override string GenerateScript(RevolveFacesCommandScripter initializer)
        {
            return _scommand;
        }
    }
}
