/*
 * Smooths meshes and mesh points for scripts. The selection-based Create validates the selection,
 * requires the additive manufacturing license and sorts the evaluations into meshes and mesh
 * points. Each group is smoothed by its own MeshSmoothCommandInitializer run, meshes first, and
 * both runs share one info. Mesh points the command creates, plus the original points that are
 * still alive, become the new active selection. A counter gathers the successes, and the result
 * reports true when it is above zero; the parameterless overload applies all of this to the active
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Scripting.Internal;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using IDocObject = OblaLio.Api.V23.IDocObject;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using License = OblaLio.License;
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	/// Mesh command to smooth selected meshes and mesh points
	/// </summary>
	public class FacetSmooth 
	{

        [SelectionValidationAttribute2("FacetSmooth", "selection", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetSmoothResult Create(ISelection selection, FacetSmoothOptions options = null, ICommandInfo info = null)
        {
            // Wrap the info object in a mock if not otherwise set
            info = info ?? (Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo);
            var arrEval = SelectionValidation.SelectionValid
              (
                  MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                  selection, "selection"
              );

            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
            IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
            if (options == null)
            {
                options = new FacetSmoothOptions();
            }

            // OfType drops any evaluation that is neither a mesh nor a mesh point without a
            // message; a selection holding only other objects leaves both lists empty, runs no
            // command and returns false.
            var arrMeshes = arrEval.OfType<IMesh>().ToList();
            var arrPoints = arrEval.OfType<IMeshPoint>().ToList();
            int Count = 0;

            ICollection<IMeshPoint> selectedMeshPoints = null;
            if (arrMeshes.Count > 0)
            {
                var mesh = new MeshSmoothCommandInitializer(ActiveWindow, arrMeshes, options.SmoothType.GetInternal(), options.AngleTolerance, true, info);
                mesh.Execute();
                // The mesh run adds at most one to Count, however many meshes it created, and it
                // counts whenever CreatedMeshes is non-null, even if that collection is empty.
                if (mesh.CreatedMeshes != null)
                {
                    Count++;
                }
            }
            if (arrPoints.Count > 0)
            {
                var points = new MeshSmoothCommandInitializer(ActiveWindow, arrPoints, options.SmoothType.GetInternal(), options.AngleTolerance, true, info);
                points.Execute();
                selectedMeshPoints = points.CreatedMeshePoints;
                if (selectedMeshPoints != null)
                {
                    // Every created point adds one, so smoothing selected meshes plus points that
                    // yield three new points gives a Count of 4.
                    Count += selectedMeshPoints.Count;
                    List<IEvaluation> finalSelection = null;
                    if (selectedMeshPoints.Count > 0)
                    {
                        finalSelection = new List<IEvaluation>();
                        finalSelection.AddRange(selectedMeshPoints);
                        // Alongside the new points, only those of the original input points that
                        // GetAliveObjects returns are put back into the selection.
                        finalSelection.AddRange(OblaLio.NominalHelper.GetAliveObjects(arrPoints));
                    }
                    // Runs only when the block above has not already built the list, so each
                    // point is added once to the selection.
                    if (finalSelection == null && selectedMeshPoints.Count > 0)
                    {
                        if (finalSelection == null)
                        {
                            finalSelection = new List<IEvaluation>();
                        }
                        finalSelection.AddRange(selectedMeshPoints);
                        finalSelection.AddRange(OblaLio.NominalHelper.GetAliveObjects(arrPoints));
                    }
                    if (finalSelection != null)
                    {
                        // The active selection is replaced only when at least one point was
                        // created; runs that smooth only meshes leave the active selection as it
                        // was.
                        OblaLio.Api.V23.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap(finalSelection)).SetActive();
                    }

                }
            }

            // Success means Count > 0, which is reached by either a non-null mesh result or at
            // least one created mesh point.
            return new FacetSmoothResult(Count > 0, info);
        }
        /// <summary>
        /// This overload checks the license before delegating, and the delegate checks it again;
        /// the info created here is passed on, so the delegate does not create a second temporary
        /// one.
        /// </summary>
        public static FacetSmoothResult Create(FacetSmoothOptions options = null, ICommandInfo info = null)
        {
            // Wrap the info object in a mock if not otherwise set
            info = info ?? (Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo);

            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
            // The current active selection goes through the same validation as an explicit
            // selection argument would.
            return Create(Selection.Selection.GetActive(), options, info as ICommandInfo);
        }
	}
}
