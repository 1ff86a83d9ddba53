using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="ReplaceFaceSingleFaceInitializer"/>.
	/// </summary>
	public class ReplaceFacesScriptGenerator : ScriptGenerator<ReplaceFaceSingleFaceInitializer>
	{
		private string _selectionString;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(ReplaceFaceSingleFaceInitializer)"/>.</param>
		public override void GeneratePreScript(ReplaceFaceSingleFaceInitializer initializer)
		{
			var selectionScript = new StringBuilder();
			selectionScript.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces)));
			// A null or empty tangent face list gets no secondary selection line;
			// options.TangentFaces relies on this line being present.
			if (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0)
			{
				selectionScript.AppendLine(string.Format("secondarySelection = {0}", ScriptingHelper.GenerateSelection(initializer.NomTangentFaces)));
			}
			_selectionString = selectionScript.ToString();
		}

		/// <summary>
		/// Generates a command sequence equivalent to manually activating the command.
		/// </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(ReplaceFaceSingleFaceInitializer initializer)
		{
			// Tangent faces force an options object even when recording is not verbose, because
			// they can only be passed through options.
			bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
					initializer.FailIfCanFill || initializer.AllowMultiPatch || initializer.EnforceClosedLoopCheck ||
					(initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0);

			// The stored text starts with the selection lines, which already end with newlines, so
			// the next lines start cleanly.
			var script = new StringBuilder(_selectionString ?? string.Empty);

			if (createOptions) script.AppendLine("options = ReplaceFacesWithFaceOptions()");
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				(initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0))
			{
				// In verbose mode with no tangent faces, None is written explicitly.
				script.AppendLine(string.Format("options.TangentFaces = {0}", (initializer.NomTangentFaces != null && initializer.NomTangentFaces.Count > 0) ? "secondarySelection" : "None"));
			}
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.FailIfCanFill)
			{
				script.AppendLine(string.Format("options.FailIfCanFill = {0}", initializer.FailIfCanFill));
			}
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowMultiPatch)
			{
				script.AppendLine(string.Format("options.AllowMultiPatch = {0}", initializer.AllowMultiPatch));
			}
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.EnforceClosedLoopCheck)
			{
				script.AppendLine(string.Format("options.EnforceClosedLoopCheck = {0}", initializer.EnforceClosedLoopCheck));
			}
			script.AppendLine(createOptions ? string.Format("result = ReplaceFacesWithFace.Execute(selection, options)") : string.Format("result = ReplaceFacesWithFace.Execute(selection)"));
			return script.ToString();
		}
	}
}
