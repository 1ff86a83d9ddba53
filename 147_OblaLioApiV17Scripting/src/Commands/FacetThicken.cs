using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Command for the FacetCreate.Thicken
	/// Not for customer consumption. This class may change in future releases of OblaLio.
    /// </summary>
	public class FacetThicken 
	{
		/// <summary>
		/// Execute the FacetThicken command
		/// Not for customer consumption. This method may change or become unsupported in future releases of OblaLio.
		/// </summary>
		/// <returns>The result of executing the command</returns>
		public static FacetThickenResult Execute(global::OblaLio.Api.V17.Scripting.Selection.ISelection selection, global::OblaLio.Api.V17.Scripting.Commands.CommandOptions.FacetThickenOptions options = null, ICommandInfo info = null)
	    {
            // Unlike the other facet commands, the licence is checked before info is resolved, so
            // no temporary command info is created when the licence is missing.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
            var activeWindow = InteractionWindow.ActiveWindow;
		    if (options == null)
		    {
		        options = new FacetThickenOptions();
		    }
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Only the first evaluation in the selection is thickened; an empty selection passes a
            // point built from null.
            var command = new MeshThickenCommandInitializer(activeWindow,
                                                            (ISelectionPoint)new SelectionPoint(SelectionMethods.GetEvaluations(selection).FirstOrDefault()),
                                                            options.Thickness,
                                                            options.FixSelfIntersections,
                                                            false,
                                                            true,
                                                            info);
	        // Here the initializer's own return value is the success flag, not whether a mesh was
	        // produced.
	        var executed = command.Execute();

            return new FacetThickenResult(executed, info);
		}
    }
}
