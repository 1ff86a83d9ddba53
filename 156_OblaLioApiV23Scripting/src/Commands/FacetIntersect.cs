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
	/// Command to create facet segments where two faceted bodies intersect
	/// </summary>
	public class FacetIntersect
	{
		/// <summary>
		/// Execute the FacetIntersect command.
		/// </summary>
		/// <param name="selection">Selection containing the bodies to intersect</param>
		/// <param name="options">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <param name="info">Object containing information about an executing script command, for logging</param>
		/// <returns>A FacetIntersectResult object</returns>
		[SelectionValidation("FacetIntersect", "selection", SelectionType.Any)]
		[LocalizedParameter("options", "ScriptOptions")]
		public static FacetIntersectResult Create(ISelection selection, FacetIntersectOptions options = null, ICommandInfo info = null)
		{
			// The selection is validated before the licence check, so a bad selection fails first.
			var sel = SelectionValidation.SelectionValid(selection);

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}

			IInteractionWindow iw = InteractionWindow.ActiveWindow;

			if (options == null)
				options = new FacetIntersectOptions();

			// Without a caller-supplied info, a temporary one is created so the result always
			// carries logging information.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// Every validated item is wrapped as a selection point; any filtering by type is left
			// to the initializer.
			var command = new MeshIntersectCommandInitializer(iw, sel.Select(p =>
									(OblaLio.ISelectionPoint)new SelectionPoint(p)).ToList<OblaLio.ISelectionPoint>(), options.KeepOriginal, true, info);
			// The result reports whatever Execute returns, together with the info used.
			return new FacetIntersectResult(command.Execute(), info);
		}
	}
}
