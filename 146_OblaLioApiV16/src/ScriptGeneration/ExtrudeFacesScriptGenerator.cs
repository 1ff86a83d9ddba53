/*
 * Turns the settings of an extrude-faces command into script text that recreates it: a selection
 * assignment, an ExtrudeFaceOptions block and one ExtrudeFaces.Execute call. Nothing is produced
 * unless the current session has a scripting context with recording enabled. Each option line is
 * written only when its value differs from a fixed baseline value or verbose recording is on, so
 * quiet recordings stay short. Ready-made selection and direction text in the initializer's
 * parameter overrides takes precedence over generated code.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.Api.V16;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class ExtrudeFacesScriptGenerator : ScriptGenerator<ExtrudeFacesCommandInitializer>
	{
		public override string GenerateScript(ExtrudeFacesCommandInitializer initializer)
		{
			// Returning null here and in the catch gives callers the same result for "not
			// recording" and "generation failed".
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				string selectionString;
				// An entry under "Selection" in ParameterOverrides is used verbatim; only when
				// that key is absent is selection code generated from the initializer's selection.
				if (!initializer.ParameterOverrides.TryGetValue("Selection", out selectionString))
				{
					selectionString = initializer.Selection.GenerateSelection(false);
				}
				string start = string.Format("selection = {0}\n", selectionString);
				// Starts as null; string concatenation treats null as empty, so if no option line
				// qualifies, nothing follows the options constructor line.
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
				if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
				}
				OffsetMode? offsetMode = initializer.OffsetMode;
				OffsetMode offsetMode2 = OffsetMode.FullRadii;
				// Written unless OffsetMode holds exactly FullRadii: a null mode has HasValue
				// false and so is recorded too; null or any other mode gives a line, and FullRadii
				// alone is skipped when not verbose.
				if (!((offsetMode.GetValueOrDefault() == offsetMode2) & offsetMode.HasValue) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.OffsetMode = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.OffsetMode));
				}
				if (initializer.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Copy));
				}
				if (initializer.ForceDoAsExtrude || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.ForceDoAsExtrude = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ForceDoAsExtrude));
				}
				if (initializer.Op != ExtrudeType.ForceAdd || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
				}
				// The constructor line is placed before the collected assignments so the options
				// object exists before its properties are set.
				start += "options = ExtrudeFaceOptions()\n";
				start += currenttext;
				IScriptObject commandInfo = initializer.CommandInfo;
				string direction;
				if (!initializer.ParameterOverrides.TryGetValue("Direction", out direction))
				{
					direction = ScriptingHelper.GenerateCodeForParameter(initializer.Direction);
				}
				// When command info is present its name becomes a fifth argument, as in
				// "ExtrudeFaces.Execute(selection, d, l, options, name)"; otherwise the call ends
				// at options.
				return start + string.Format("result = ExtrudeFaces.Execute(selection, {0}, {1}, options{2})\n", direction, ScriptingHelper.GenerateCodeForLength(initializer.Length), (commandInfo != null) ? string.Format(", {0}", commandInfo.Name) : string.Empty);
			}
			catch
			{
			}
			return null;
		}
	}
}
