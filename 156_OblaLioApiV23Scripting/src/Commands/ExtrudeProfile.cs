// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Commands.ScriptObject.V1;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;

	/// <summary>
	/// Sweeps a profile to a distance.
	/// </summary>
	public class ExtrudeProfile
	{
		/// <summary>
		/// Private constructor: only the static Execute is exposed.
		/// </summary>
		private ExtrudeProfile()
		{
		}

        /// <summary>
        /// Sweeps a profile represented by a given 2D trimmed curve to the distance.
        /// </summary>
        /// <param name="profile">Profile.</param>
        /// <param name="distance">Distance.</param>
        /// <param name="parent">Optional: The location to create the body, defaults to Active Context active part.</param>
        /// <param name="name">Optional: The name for the body.</param>
        /// <returns>Body</returns>
        public static ExtrudeSolidBodyResult Execute(Profile profile, double distance, Part parent = null, string name = null)
        {
            if (parent == null)
            {
                // Without a parent, the body goes into the master of the active part in the active
                // window's context.
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }

            var body = global::OblaLio.Api.V23.Modeler.Body.ExtrudeProfile(profile, distance);
            // The body is named "Solid" unless a name is given.
            var designBody = DesignBody.Create(parent, name ?? "Solid", body);

            var commandInfo = new TempCommandInfo();

            // When DesignBody.Create yields null, false is returned with null info.
            if (designBody == null)
            {
                return new ExtrudeSolidBodyResult(false, null);
            }

            // "Test" is only the label used for unwrapping. The unwrapped body is what goes into
            // the created list.
            var workingBody = DesignBody.Unwrap("Test", designBody);
            commandInfo.Update(ListHelper.List<IEvaluation>(workingBody), new List<IEvaluation>(), new List<IEvaluation>(), null);
            return new ExtrudeSolidBodyResult(true, commandInfo);
        }
    }
}
