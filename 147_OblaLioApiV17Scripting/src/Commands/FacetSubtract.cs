using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System;
using System.Linq;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Command for the FacetCreate.Subtract
	/// Not for customer consumption. This class may change in future releases of OblaLio.
    /// </summary>
	public class FacetSubtract 
	{
		/// <summary>
		/// Execute the FacetSubtract command
		/// Not for customer consumption. This method may change or become unsupported in future releases of OblaLio.
		/// </summary>
		/// <returns>The result of executing the command</returns>
		public static FacetSubtractResult Create(global::OblaLio.Api.V17.Scripting.Selection.ISelection selection, global::OblaLio.Api.V17.Scripting.Commands.CommandOptions.FacetSubtractOptions options = null, ICommandInfo info = null)
	    {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			var activeWindow = InteractionWindow.ActiveWindow;
		    if (options == null)
		    {
		        options = new FacetSubtractOptions();
		    }

            // The whole selection goes to a single subtract call; KeepOriginal and KeepCutter
            // choose which inputs survive it.
            var initializer = new MeshSubtractCommandInitializer(activeWindow, 
                                                                    SelectionMethods.GetEvaluations(selection).Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(), 
                                                                    options.KeepOriginal, 
                                                                    options.KeepCutter, 
                                                                    true, 
                                                                    info);
            initializer.Execute();
            
            // Success requires the result to be an IMesh, so a null result or one of another type
            // reports false.
            return new FacetSubtractResult(initializer.ResultMesh is IMesh, info);
	    }
    }
}
