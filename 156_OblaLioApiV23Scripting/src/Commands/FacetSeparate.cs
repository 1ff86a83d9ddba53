/*
 * Detaches pieces from meshes for scripts, with two entry points. Create validates the selection,
 * requires exactly one mesh or mesh point and picks a detach command by which one it got. All runs
 * a detach command on the active window without any selection. Both methods fall back to a
 * temporary command info from the session's script object manager and run their initializer with
 * stopOnError set. Each returns a FacetSeparateResult built from the initializer's boolean Execute
 * result and the info.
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
	public class FacetSeparate 
	{
		#region Internal Commands
        /// <summary>
        /// SelectionValid reads this attribute back through reflection on the running method, so
        /// the "selection" label here must match the label string passed in the call below.
        /// </summary>
        [SelectionValidationAttribute2("FacetSeparate", "selection", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetSeparateResult Create (ISelection selection, FacetSeparateOptions options = null, ICommandInfo info = null)
        {
               // Validation runs before the null and count checks below, so a null selection is
               // handed to SelectionValid first; the returned evaluations, not the raw items,
               // decide the branch taken further down.
               var arrEval = SelectionValidation.SelectionValid
               (
                   MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                   selection, "selection"
               );

               // Wrap the info object in a mock if not otherwise set
               info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));
               IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
               // The count is taken from the raw selection items, so exactly one item is required;
               // for example, two selected meshes throw here before any command runs.
               if (selection == null || ((IScriptSelection)selection).Items.Count != 1)
               {
                    throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
               }
               if (options == null)
               {
                    options = new FacetSeparateOptions();
               }
               bool created = false;
               // A whole mesh goes to the command that detaches its pieces (plural); only when the
               // single evaluation is not a mesh is it tried as a mesh point.
               var mesh = arrEval.First() as IMesh;
               if ( null != mesh)
               {
                   created = new MeshDetachPiecesCommandInitializer(ActiveWindow,
                        new SelectionPoint(mesh),
                        options.Manifold,
                        stopOnError: true,
                        info: info).Execute();
               }
               else
               {
                   var point = arrEval.First() as IMeshPoint;
                   // An evaluation that is neither a mesh nor a mesh point gets the same message
                   // as the count check above.
                   if (null == point)
                   {
                       throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
                   }
                   created = new MeshDetachPieceCommandInitializer(ActiveWindow,
                        new SelectionPoint(point),
                        options.Manifold,
                        stopOnError: true,
                        info: info).Execute();
               }
               return new FacetSeparateResult(created, info);
        }
        /// <summary>
        /// Unlike Create, this overload does no selection validation and no license check; it only
        /// supplies the info fallback and runs against the active window.
        /// </summary>
        public static FacetSeparateResult All(ICommandInfo info = null)
        {
            // Wrap the info object in a mock if not otherwise set
            info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));
            return new FacetSeparateResult(
                new MeshDetachAllPiecesCommandInitializer(InteractionWindow.ActiveWindow, stopOnError: true, info: info).Execute(),
                info);
        }
		#endregion
	}
}
