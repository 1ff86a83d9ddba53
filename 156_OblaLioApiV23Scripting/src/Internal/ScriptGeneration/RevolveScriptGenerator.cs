/*
 * Records a revolve of faces whose whole script is built in GeneratePreScript and cached in
 * _scommand. GenerateScript only returns that cached string and ignores its argument. The
 * recording check therefore happens at pre-script time, and an exception while building clears the
 * cache to null. Options follow the same rule as the other face generators: each is written when
 * it differs from its default, or always in verbose mode.
 */
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create a Script for the RevolveFaces (Pull3D)
    /// </summary>
    public class RevolveScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.Pull3D.RevolveFacesCommandScripter>
    {
        /// <summary>
        /// Holds the finished script between GeneratePreScript and GenerateScript.
        /// </summary>
        string _scommand;

        public override void GeneratePreScript(OblaLio.Commands.Pull3D.RevolveFacesCommandScripter initializer)
        {
            // When recording is off, _scommand is not touched and keeps any earlier value.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return;
            try
            {
                _scommand = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Selection));
                // The axis is recorded as a selection built from the secondary selection, not as a
                // literal line.
                _scommand += string.Format("Axis = {0}\n", ScriptingHelper.GenerateSelection(initializer.SecondarySelection));

                // Starts null, so only options that differ from their defaults (KeepMirror true,
                // KeepLayoutSurfaces false, KeepCompositeFaceRelationships true) add lines, unless
                // VerboseRecord is set.
                string optional = null;
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }
                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }
                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }

                _scommand += "options = RevolveFaceOptions()\n" + optional;

                // Direction comes before the angle in this call.
                _scommand += string.Format("result = RevolveFaces.Execute(selection,Axis,{0},{1},options)\n",
                   ScriptingHelper.GenerateCodeForParameter(initializer.Direction),
                   ScriptingHelper.GenerateCodeForAngle(initializer.Angle));
            }
            catch
            { _scommand = null; }
        }

        public override string GenerateScript(OblaLio.Commands.Pull3D.RevolveFacesCommandScripter initializer)
        {
            // Returns whatever the last GeneratePreScript left here.
            return _scommand;
        }

    }
}
