using System;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Scripting.Helpers;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    /// <summary>
	/// Command to merge facets of a faceted body
	/// </summary>
	public class FacetMerge
	{
		/// <summary>
		/// Execute the FacetMerge command.
		/// </summary>
		/// <param name="selection">Selection containing the body to merge facets</param>
		/// <param name="options">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <param name="info">Object containing information about an executing script command, for logging</param>
		/// <returns>A FacetMergeResult object</returns>
		[SelectionValidation("FacetMerge", "selection", SelectionType.Any)]
		[LocalizedParameter("options", "ScriptOptions")]
		public static FacetMergeResult Create(ISelection selection, FacetMergeOptions options = null, ICommandInfo info = null)
		{
			// The selection is validated before the licence check, so a bad selection fails first.
			var finalSelection = SelectionValidation.SelectionValid(selection);

			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}

			IInteractionWindow iw = InteractionWindow.ActiveWindow;

			if (options == null)
				options = new FacetMergeOptions();

			// KeepOriginal and UniteTolerance come from the options, so defaults apply when none
			// are given.
			var cmd = new MeshMergeCommandInitializer(iw, finalSelection.Select(p => (OblaLio.ISelectionPoint)new SelectionPoint(p)).ToList<OblaLio.ISelectionPoint>(),
				options.KeepOriginal, options.UniteTolerance, true, info);
			
			cmd.Execute();
			// Success requires the result to be an IMesh; a null or other kind of result reports
			// failure.
			return new FacetMergeResult(cmd.ResultMesh is OblaLio.IMesh, info);
		}
	}
}
