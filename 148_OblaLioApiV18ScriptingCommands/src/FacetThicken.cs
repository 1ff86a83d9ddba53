/*
 * Scripting command that thickens a mesh. It validates the selection against Execute's attribute
 * and requires the additive manufacturing license. It then runs a mesh thicken initializer, and
 * that initializer's return value becomes the result's success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetThicken
	{
		[SelectionValidation("FacetThickenResult", "selection", "Select a Mesh to thicken", SelectionType.Documents | SelectionType.Mesh, SelectionCount.AtLeastOne, ValidationComparer.Equal, "The FacetThicken command must include a Mesh selection")]
		public static FacetThickenResult Execute(ISelection selection, FacetThickenOptions options = null, ICommandInfo info = null)
		{
			// The lookup is by the name Execute, so this method must stay the only Execute in the
			// class for GetMethod to find a single match.
			ICollection<OblaLio.IEvaluation> ss = SelectionValidation.SelectionValid(typeof(FacetThicken).GetMethod("Execute").GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, "selection");

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}

			IInteractionWindow window = InteractionWindow.ActiveWindow;

			if (options == null)
			{
				options = new FacetThickenOptions();
			}

			// Unlike FacetSplit and FacetSubtract, the temporary command info is made only after
			// the license check has passed.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			// Only the first validated evaluation is thickened, and any further selected meshes
			// are ignored. The Direction option becomes a bool that is true only for
			// ThickenDirection.Both.
			MeshThickenCommandInitializer init = new MeshThickenCommandInitializer(window, new OblaLio.UserInterface.SelectionPoint(ss.FirstOrDefault(), null), options.Thickness,
				options.FixSelfIntersections, options.Direction == ThickenDirection.Both, true, info);

			return new FacetThickenResult(init.Execute(), info);
		}
    }
}
