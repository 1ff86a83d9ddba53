/*
 * Subtracts facet objects for scripts. Create validates the selection, requires the additive
 * manufacturing license and fills in default options and the info fallback. It passes every
 * validated evaluation, in selection order, to MeshSubtractCommandInitializer along with the
 * keep-original and keep-cutter flags. It reports success only when the command's ResultMesh is an
 * IMesh.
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

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
	/// <summary>
	/// Mesh command to Suntract two facet objects
	/// </summary>
	public class FacetSubtract 
	{
		#region Internal Commands
        [SelectionValidationAttribute2("FacetSubtract", "selection", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetSubtractResult Create(ISelection selection, FacetSubtractOptions options = null, ICommandInfo info = null)
        {
            var arrEval = SelectionValidation.SelectionValid
               (
                   MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                   selection, "selection"
               );

            // Wrap the info object in a mock if not otherwise set
            info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));
            // The license is checked after validation, so an invalid selection fails first with
            // its validation error.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
               {
                  throw new Exception("Improper license");
               }

               IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
               if (options == null)
               {
                    options = new FacetSubtractOptions();
               }

               // Each evaluation becomes one selection point in the order the selection returned
               // it; how the initializer splits them into target and cutter is left to it. The
               // fifth argument is passed as true.
               MeshSubtractCommandInitializer meshSubtractResult = new MeshSubtractCommandInitializer(
                   ActiveWindow,
                   arrEval.Select<IEvaluation, ISelectionPoint>(e => new SelectionPoint(e)).ToList(),
                   options.KeepOriginal,options.KeepCutter, true, info
                   );

               meshSubtractResult.Execute();
               // The is IMesh test is false both for a null ResultMesh and for a result of any
               // other type, so either case reports failure without raising an error.
               return new  FacetSubtractResult(meshSubtractResult.ResultMesh is IMesh, info);
        }
		#endregion
	}
}
