using System;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using System.Linq;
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
	/// Command to create a single enclosed faceted shell from two separate faceted bodies
	/// where the edge boundaries of the two shells are touching
	/// </summary>
	public class FacetJoin
	{
		/// <summary>
		/// Execute the FacetJoin command.
		/// </summary>
		/// <param name="selection">Selection containing the bodies to join</param>
		/// <param name="info">Object containing information about an executing script command, for logging</param>
		/// <returns>A FacetJoinResult object</returns>
		[SelectionValidation("FacetJoin", "selection", SelectionType.Any)]
		public static FacetJoinResult Create(ISelection selection, ICommandInfo info = null)
		{
			// Without a caller-supplied info, a temporary one is created so the result always
			// carries logging information.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			var sel = SelectionValidation.SelectionValid(selection);

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			// Join takes no options; every selected item is passed as a selection point.
			var cmd = new MeshStitchCommandInitializer(InteractionWindow.ActiveWindow, sel.Select(
				(p, i) => (OblaLio.ISelectionPoint)new SelectionPoint(p)).ToList<OblaLio.ISelectionPoint>(), true, info);
			cmd.Execute();
			// Success means only that a result mesh was produced. A join that runs without
			// producing one reports failure.
			return new FacetJoinResult(cmd.ResultMesh != null, info);
		}
	}
}
