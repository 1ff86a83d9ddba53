using OblaLio.Api.Scripting;
using OblaLio.Commands;
using EvalTrackerCommandInitializer = OblaLio.Commands.Script.EvalTrackerCommandInitializer;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	///     <see cref="ScriptGenerator{T}" /> for <see cref="DrawBoxInitializer" />
	/// </summary>
	public class CreateBlockScriptGenerator : ScriptGenerator<DrawBoxInitializer>
	{
		#region Methods

		/// <summary>
		///     Override to perform custom script generation. Generates all script entrys associated with the specified
		///     initializer.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>The generated script, or null when script recording is not enabled.</returns>
		public override string GenerateScript(DrawBoxInitializer initializer)
		{
			// Returns null when there is no scripting context or recording is disabled, and no
			// script line is produced.
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{ return null; }

			var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
			var nameParam = cmdInfo == null ? string.Empty : ", " + ((IScriptObject)cmdInfo).Name;
			// The box is centred on the origin in X and Y with its base at Z = 0. For example,
			// width 4 and height 3 give corners (-2, -2, 0) and (2, 2, 3).
			Point3D point1 = new Point3D(-initializer.Width / 2, -initializer.Width / 2, 0);
			Point3D point2 = new Point3D(initializer.Width / 2, initializer.Width / 2, initializer.Height);
			// The extrude type is always ForceAdd, whatever the initializer holds.
			return string.Format("result = BlockBody.Create({0}, {1}, {2}{3})", ScriptingHelper.GenerateCodeForParameter(point1), ScriptingHelper.GenerateCodeForParameter(point2), "ExtrudeType.ForceAdd", nameParam) + "\n";
		}

		#endregion Methods
	}
}
