/*
 * Records a revolve command. The whole script is built during GeneratePreScript and stored in
 * _scommand. The text has a selection line, an Axis selection line, the option lines and an
 * Execute call with direction and angle. GenerateScript returns that stored text, ignores its
 * argument and does not check the recording state again. So what it returns depends on the last
 * GeneratePreScript call on the instance.
 */
namespace OblaLio.Api.V16.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Commands.Pull3D;
    using OblaLio.UserInterface;

    public class RevolveScriptGenerator : ScriptGenerator<RevolveFacesCommandScripter>
    {
        public override void GeneratePreScript(RevolveFacesCommandScripter initializer)
        {
            // When recording is off, _scommand keeps its previous value. That value may be null,
            // or it may be text from an earlier command on the same instance; an exception clears it.
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // Plain assignment, so text from an earlier command is replaced before the
                    // other lines are appended.
                    this._scommand = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Selection, null));
                    this._scommand += string.Format("Axis = {0}\n", ScriptingHelper.GenerateSelection(initializer.SecondarySelection, null));
                    // Starts null. When no option test passes it stays null and appends nothing
                    // after the options constructor line.
                    string str = null;
                    if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        str = str + string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                    }
                    if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        str = str + string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                    }
                    if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        str = str + string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                    }
                    // The options object is created before its property lines, so the script sets
                    // properties on an object that already exists.
                    this._scommand = (this._scommand + "options = RevolveFaceOptions()\n") + str;
                    this._scommand += string.Format("result = RevolveFaces.Execute(selection,Axis,{0},{1},options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Direction), ScriptingHelper.GenerateCodeForAngle(initializer.Angle));
                }
                catch
                {
                    // Clearing the field makes GenerateScript return null instead of a half-built
                    // script.
                    this._scommand = null;
                }
            }
        }

        public override string GenerateScript(RevolveFacesCommandScripter initializer)
        {
            // Returns the cached text as it is. That is null if GeneratePreScript never succeeded
            // on this instance.
            return this._scommand;
        }

        /// <summary>
        /// Written only by GeneratePreScript and read by GenerateScript.
        /// </summary>
        private string _scommand;
    }
}
