/*
 * Builds the script text for an offset-faces command: a selection line stored by GeneratePreScript
 * from originalNomFaces, then an OffsetFaceOptions block and an OffsetFaces.Execute call.
 * Recording must be enabled for any output, and option lines appear only for values other than the
 * baseline or under verbose recording.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class OffsetFacesScriptGenerator : ScriptGenerator<OffsetFacesCommandInitializer>
	{
		/// <summary>
		/// Set by GeneratePreScript and reused unchanged by each GenerateScript until it is
		/// replaced.
		/// </summary>
		private string _selection;

		public override void GeneratePreScript(OffsetFacesCommandInitializer initializer)
		{
			_selection = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.originalNomFaces));
		}

		public override string GenerateScript(OffsetFacesCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				string command = _selection;
				string currenttext = null;
				OffsetMode? offsetMode = initializer.offsetMode;
				OffsetMode offsetMode2 = OffsetMode.FullRadii;
				// A null mode passes this outer test, but the inner check still skips it, so only
				// a concrete mode other than FullRadii, or any concrete mode when verbose, is
				// written.
				if (!((offsetMode.GetValueOrDefault() == offsetMode2) & offsetMode.HasValue) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					if (offsetMode.HasValue)
					{
						currenttext += string.Format("options.OffsetMode = {0}\n", ScriptingHelper.GenerateCodeForParameter(offsetMode.Value));
					}
				}
				if (initializer.copyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.copyFaces));
				}
				if (initializer.extrudeType != ExtrudeType.ForceAdd || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currenttext += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.extrudeType));
				}
				command += "options = OffsetFaceOptions()\n";
				command += currenttext;
				// With a direction the call reads Execute(selection, length, direction, options);
				// without one the direction argument is dropped.
				if (initializer.offsetDirection.HasValue)
				{
					command += string.Format("result = OffsetFaces.Execute(selection, {0}, {1}, options)\n", ScriptingHelper.GenerateCodeForLength(initializer.offset), ScriptingHelper.GenerateCodeForParameter(initializer.offsetDirection.Value));
				}
				else
				{
					command += string.Format("result = OffsetFaces.Execute(selection, {0}, options)\n", ScriptingHelper.GenerateCodeForLength(initializer.offset));
				}
				return command;
			}
			catch
			{
			}
			return null;
		}
	}
}
