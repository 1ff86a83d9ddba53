/*
 * Thickens a selected object into a shell mesh for scripts. Execute validates the selection,
 * requires the additive manufacturing license, and fills in default options and the info fallback.
 * It runs MeshThickenCommandInitializer on the first validated evaluation only. The initializer's
 * Execute result and the info are returned in a FacetThickenResult.
 */
using System;
using System.Linq;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Scripting.Internal;
using System.Reflection;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
	/// <summary>
	/// Mesh command to convert selected objects into shell mesh with given thicknes
	/// </summary>
	public class FacetThicken 
	{
        [SelectionValidationAttribute2("FacetThicken", "selection", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetThickenResult Execute(ISelection selection, FacetThickenOptions options = null, ICommandInfo info = null)
        {
            var arrEval = SelectionValidation.SelectionValid
               (
                   MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                   selection, "selection"
               );
            // The license check follows validation, so selection errors surface before license
            // errors.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
            if (options == null)
            {
                options = new FacetThickenOptions();
            }
            // Wrap the info object in a mock if not otherwise set
            info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));
            // Only the first evaluation is used, so further selected objects are ignored.
            // Direction maps to a single flag that is true only for Both, and unlike FacetShell
            // the thickness is passed unchanged, with no sign flip for direction.
            return new FacetThickenResult(new MeshThickenCommandInitializer(ActiveWindow,
                    new SelectionPoint(arrEval.FirstOrDefault()),
                    options.Thickness, options.FixSelfIntersections, options.Direction == ThickenDirection.Both,
                    stopOnError: true,
                    info: info).Execute(), info);
        }
	}
}
