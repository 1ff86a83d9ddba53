/*
 * Splits meshes from a selection and reports whether a result mesh was produced. Create fills in a
 * temporary command info when none is given, requires the additive manufacturing license, defaults
 * the options, then takes one of two paths. When SplitDatum is set, a datum slice runs on the
 * selected meshes; otherwise a mesh split runs on every selected evaluation.
 */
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
    /// Command for the FacetCreate.Split
	/// Not for customer consumption. This class may change in future releases of OblaLio.
    /// </summary>
    public class FacetSplit
    {
        /// <summary>
        /// Execute the FacetSplit command
        /// Not for customer consumption. This method may change or become unsupported in future releases of OblaLio.
        /// </summary>
        /// <returns>The result of executing the command</returns>
        public static FacetSplitResult Create(global::OblaLio.Api.V17.Scripting.Selection.ISelection selection, global::OblaLio.Api.V17.Scripting.Commands.CommandOptions.FacetSplitOptions options = null, ICommandInfo info = null)
        {
            // The info is created before the license check, so it exists even when that check
            // throws.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
            var activeWindow = InteractionWindow.ActiveWindow;
            if (options == null)
            {
                options = new FacetSplitOptions();
            }

            // The datum path returns early, so Cap is the only option both paths share.
            if (options.SplitDatum != null)
            {
                // Evaluations that are not IMesh are dropped here, and only the first IDatum in
                // SplitDatum is used.
                var initializer = new SliceMeshByDatumCommandInitializer(SelectionMethods.GetEvaluations(selection).OfType<IMesh>().Select(m => (ISelectionPoint)new SelectionPoint(m)).ToList(), 
                                                                            options.Cap,
                                                                            new SelectionPoint(SelectionMethods.GetEvaluations(options.SplitDatum).OfType<IDatum>().FirstOrDefault()),
                                                                            options.CapWithInteriorPoints,
                                                                            info);
                initializer.Execute();
                // Success depends only on ResultMesh being non-null; the same info goes back to
                // the caller in both cases.
                return initializer.ResultMesh == null ? new FacetSplitResult(false, info) : new FacetSplitResult(true, info);
            }

            // Here every evaluation is passed through unfiltered, whatever its kind.
            var splitCommand = new MeshSplitCommandInitializer(activeWindow, SelectionMethods.GetEvaluations(selection).Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(), options.Cap, true, info);
            splitCommand.Execute();

            return splitCommand.ResultMesh == null ? new FacetSplitResult(false, info) : new FacetSplitResult(true, info);
        }
    }
}
