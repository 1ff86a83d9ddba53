/*
 * Records a thicken-faces command as script text. GeneratePreScript runs the base pre-script step
 * and then puts the selection line from nomFaces into a field. GenerateScript appends the
 * ThickenFaceOptions block and the ThickenFaces.Execute call to that same field, returns the text
 * and clears the field. Because the field is appended to in place, clearing it after each use
 * keeps one recording's text out of the next.
 */
using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class ThickenFacesScriptGenerator : ScriptGenerator<ThickenFacesCommandInitializer>
	{
		/// <summary>
		/// Starts empty, is overwritten by GeneratePreScript, is appended to by GenerateScript, and
		/// is reset to empty once GenerateScript either builds its text or fails.
		/// </summary>
		private string scommand = string.Empty;

		public override void GeneratePreScript(ThickenFacesCommandInitializer initializer)
		{
			base.GeneratePreScript(initializer);
			scommand = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.nomFaces));
		}

		public override string GenerateScript(ThickenFacesCommandInitializer initializer)
		{
			// This early return leaves the field as it is; the next GeneratePreScript overwrites
			// it, but a GenerateScript called without one would start from the stored text.
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				string currenttext = null;
				if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
				}
				if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
				}
				if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
				}
				if (initializer.thickenBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.thickenBothSides));
				}
				if (initializer.extrudeType != ExtrudeType.ForceAdd || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.extrudeType));
				}
				// isDirectionUseDefined is written under the lower-case script name
				// selectDirection.
				if (initializer.isDirectionUseDefined || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.selectDirection = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.isDirectionUseDefined));
				}
				scommand += "options = ThickenFaceOptions()\n";
				scommand += currenttext;
				// Here the direction comes before the length, as in Execute(selection, direction,
				// offset, options), matching the extrude call's order.
				scommand += string.Format("result = ThickenFaces.Execute(selection, {0}, {1}, options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.direction), ScriptingHelper.GenerateCodeForLength(initializer.offset));
				// The text is copied before the field is cleared, so the returned result survives
				// the reset.
				string temp = scommand;
				scommand = string.Empty;
				return temp;
			}
			catch
			{
				scommand = string.Empty;
			}
			// On an exception the field is reset, so its partial text does not lead the next
			// recording.
			return null;
		}
	}
}
