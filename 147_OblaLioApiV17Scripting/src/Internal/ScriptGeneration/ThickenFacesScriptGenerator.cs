/*
 * Records a thicken-faces command. GeneratePreScript runs the base pre-script and then resets
 * scommand to the selection assignment for the nominal faces. While recording is on,
 * GenerateScript appends a ThickenFaceOptions block and the Execute call, returns the result and
 * clears scommand for the next command.
 */
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Collections;
using OblaLio.UserInterface;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ThickenFacesScriptGenerator : ScriptGenerator<ThickenFacesCommandInitializer>
    {
		/// <summary>
		/// Script under construction; it is empty between commands and overwritten by each
		/// GeneratePreScript.
		/// </summary>
		string scommand = string.Empty;

        /// <summary>
        /// Called once before the thickenFaces action is executed.
        /// </summary>
        /// <param name="initializer">Command initializer used for thickenFaces.</param>
        public override void GeneratePreScript(ThickenFacesCommandInitializer initializer)
        {
            base.GeneratePreScript(initializer);

			// This is an assignment rather than an append, so any text left from an earlier run is
			// discarded here.
			scommand = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.nomFaces));
        }

        /// <summary>
        /// Called to generate a script for the thickenFaces action.
        /// </summary>
        /// <param name="initializer">Command initializer used for thickenFaces.</param>
        /// <returns>The script to execute after thickenFaces is run.</returns>
        public override string GenerateScript(ThickenFacesCommandInitializer initializer)
        {
            // Returning here leaves scommand holding the selection line until the next
            // GeneratePreScript replaces it.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                string options = null;

                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));

                // Both-sides thickening is recorded as PullSymmetric, written when true or under
                // verbose recording.
                if (initializer.thickenBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.thickenBothSides));

                // ExtrudeType is written for any value other than ForceIndependent.
                if (initializer.extrudeType != ExtrudeType.ForceIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.extrudeType));

                // isDirectionUseDefined is recorded as SelectDirection, written when true or under
                // verbose recording.
                if (initializer.isDirectionUseDefined || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.SelectDirection = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.isDirectionUseDefined));

                scommand += "options = ThickenFaceOptions()\n" + options;

                // The offset is formatted with GenerateCodeForLength and the direction with
                // GenerateCodeForParameter.
                scommand += string.Format("result = ThickenFaces.Execute(selection, {0}, {1}, options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.direction), ScriptingHelper.GenerateCodeForLength(initializer.offset));
				
				// Copied before the reset, so the finished script is returned while the field
				// starts empty for the next command.
				string retval = scommand;
                scommand = string.Empty;

                return retval;
            }
            catch
            {
            }

            // After a swallowed exception null is returned. If the exception came after the
            // options were appended, scommand keeps that text until GeneratePreScript overwrites
            // it.
            return null;
        }


    }
}
