/*
 * Scripting command that subtracts meshes. It validates the selection from Create's attribute and
 * checks the additive manufacturing license. It then passes every selected evaluation, in
 * selection order, to a mesh subtract initializer along with the keep-original and keep-cutter
 * flags from the options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetSubtract
	{
		[SelectionValidation("FacetSubtract", "selection", "Select a Mesh to subtract from", SelectionType.Documents | SelectionType.Mesh, SelectionCount.AtLeastOne, ValidationComparer.Equal, "The FacetSubtract command must include a Mesh selection")]
		public static FacetSubtractResult Create(ISelection selection, FacetSubtractOptions options = null, ICommandInfo info = null)
		{
			// The reflection lookup by name needs Create to have no overloads, or GetMethod cannot
			// return a single match.
			ICollection<OblaLio.IEvaluation> ss = SelectionValidation.SelectionValid(typeof(FacetSubtract).GetMethod("Create").GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, "selection");

			// A temporary command info is made when none is passed, so the result always has one.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}

			IInteractionWindow window = InteractionWindow.ActiveWindow;

			if (options == null)
			{
				options = new FacetSubtractOptions();
			}

			MeshSubtractCommandInitializer init = new MeshSubtractCommandInitializer(window,
				ss.Select(e => (new OblaLio.UserInterface.SelectionPoint(e, null)) as ISelectionPoint).ToList(), options.KeepOriginal, options.KeepCutter, true, info);
			init.Execute();
			// Success means the initializer left an IMesh as its result. A null or non-mesh result
			// reports false.
			return new FacetSubtractResult(init.ResultMesh is OblaLio.IMesh, info);
		}
    }
}
