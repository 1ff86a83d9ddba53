/*
 * Splits meshes for scripts, either with a datum or with the other selected objects. Create
 * validates the selection, requires the additive manufacturing license and fills in default
 * options and the info fallback. When a split datum is set, each selected mesh is sliced by the
 * first datum it yields. Otherwise every selected evaluation is passed to
 * MeshSplitCommandInitializer. Either way the result reports success only when the command leaves
 * a non-null ResultMesh.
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
	/// Meshcommand to Split facet body by one of two ways.
	/// One is using plane second option is using other mesh objects
	/// </summary>
	public class FacetSplit 
	{
		#region Internal Commands

        [SelectionValidationAttribute2("FacetSplit", "selection", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetSplitResult Create(ISelection selection, FacetSplitOptions options = null, ICommandInfo info = null)
        {
            var arrEval = SelectionValidation.SelectionValid
                (
                    MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                    selection, "selection"
                );

            // Wrap the info object in a mock if not otherwise set
            info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
            IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
            if (options == null)
            {
                options = new FacetSplitOptions();
            }
            // A set SplitDatum always takes the datum path, which returns on its own, so the
            // mesh-split command below never runs in that case.
            if (options.SplitDatum != null)
            {
                // Only IMesh evaluations are sliced here; other selected objects are left out. The
                // datum is the first IDatum among the SplitDatum evaluations, and this command is
                // not given the active window.
                SliceMeshByDatumCommandInitializer mesh = new SliceMeshByDatumCommandInitializer(
                            arrEval.OfType<IMesh>().Select<IMesh, ISelectionPoint>(m => new SelectionPoint(m)).ToList(),
                             options.Cap,
                             new SelectionPoint(options.SplitDatum.GetEvaluations().OfType<IDatum>().FirstOrDefault()),
                             options.CapWithInteriorPoints,
                             info);
                mesh.Execute();
                // Success is judged only by whether ResultMesh is non-null after Execute.
                if(mesh.ResultMesh == null)
                {
                    return new FacetSplitResult(false, info: info);
                }else
                {
                    return new FacetSplitResult(true, info: info);
                }
            }
            // Without a datum, every validated evaluation, meshes and any others, is passed in
            // selection order to the split command, which receives the active window.
            var mesh2 = new OblaLio.Commands.MeshSplitCommandInitializer(
                            ActiveWindow, 
                            arrEval.Select<IEvaluation, ISelectionPoint>(e => new SelectionPoint(e)).ToList(),
                            options.Cap, 
                            true, 
                            info
                            );
                            mesh2.Execute();
                            // As on the datum path, a null ResultMesh is the only failure signal;
                            // this method reports no further error.
                            if(mesh2.ResultMesh == null)
                {
                    return new FacetSplitResult(false, info: info);
                }else
                {
                    return new FacetSplitResult(true, info: info);
                }
        }
		#endregion
	}
}
