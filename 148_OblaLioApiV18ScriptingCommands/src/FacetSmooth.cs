/*
 * Smooths meshes and mesh points from a script and, for mesh points, makes the resulting points
 * the active selection. The first Create validates the selection, checks the license and defaults
 * the options. It then splits the items by type and runs the smooth command once for the meshes
 * and once for the mesh points, each only when that list is non-empty, with the same smooth type
 * and angle tolerance. A shared counter gathers what both runs produced, and any non-zero total
 * means success. The second Create applies the same command to the active selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Represents the FacetSmooth command.
    /// </summary>
    public class FacetSmooth
    {
        /// <summary>
        /// Apply smoothing to a mesh
        /// </summary>
        /// <param name="selection">The body to smooth.</param>
        /// <param name="options">The option class used with the FacetSmooth command.</param>
        /// <param name="info">The command information of the FacetSmooth command.</param>
        [SelectionValidation("FacetSmooth", "selection",
            "Select a Mesh or MeshPoints to smoothen",
            SelectionType.Mesh | SelectionType.MeshPoint, 0,
            ValidationComparer.GreaterThan, "The FacetSmooth command must include a Mesh or MeshPoint selection")]
        public static FacetSmoothResult Create(ISelection selection, FacetSmoothOptions options = null,
            ICommandInfo info = null)
        {
            // The info is resolved before validation, so a temporary one exists even if validation
            // or the license check throws.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            // A missing license throws a plain System.Exception after validation.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;
            if (options == null)
                options = new FacetSmoothOptions();

            // Items that are neither IMesh nor IMeshPoint fall into neither list and are not
            // smoothed.
            var inputMeshes = selections.OfType<IMesh>().ToList();
            var inputMeshPoints = selections.OfType<IMeshPoint>().ToList();
            // The mesh run adds at most 1 and the point run adds one per created point; for
            // example created meshes plus 3 new points give 4.
            var bMeshCreated = 0;

            // IMeshes...
            if (inputMeshes.Count > 0)
            {
                // The mesh run is built only when the selection held at least one mesh.
                var command = new MeshSmoothCommandInitializer(
                    window,
                    inputMeshes,
                    options.SmoothType.GetInternal(),
                    options.AngleTolerance,
                    true,
                    info);

                command.Execute();

                // A non-null CreatedMeshes counts as one, however many meshes it holds.
                if (command.CreatedMeshes != null)
                    bMeshCreated++;
            }

            // IMeshPoints...
            ICollection<IMeshPoint> points = null;
            // The point run is a separate command with its own Execute, after the mesh run.
            if (inputMeshPoints.Count > 0)
            {

                var command = new MeshSmoothCommandInitializer(
                    window,
                    inputMeshPoints,
                    options.SmoothType.GetInternal(),
                    options.AngleTolerance,
                    true,
                    info);
                command.Execute();

                // Only the point run's created points are read; its CreatedMeshes is not checked.
                points = command.CreatedMeshePoints;

                // update selection to the appropriate meshes
                if (points != null)
                {
                    // An empty but non-null collection adds 0 and builds no selection.
                    bMeshCreated += points.Count;

                    List<IEvaluation> meshSelection = null;

                    // The second block runs only when the first has not built the selection, so
                    // the new points and the surviving input points each appear once.
                    if (points.Count > 0)
                    {
                        if (meshSelection == null)
                            meshSelection = new List<IEvaluation>();
                        meshSelection.AddRange(points);
                        // The new points are joined by those input mesh points that
                        // NominalHelper.GetAliveObjects returns.
                        meshSelection.AddRange(NominalHelper.GetAliveObjects(inputMeshPoints));
                    }
                    if (meshSelection == null && points.Count > 0)
                    {
                        if (meshSelection == null)
                            meshSelection = new List<IEvaluation>();
                        meshSelection.AddRange(points);
                        meshSelection.AddRange(NominalHelper.GetAliveObjects(inputMeshPoints));
                    }
                    // The active selection changes only when points were created; a mesh-only run
                    // leaves it as it was.
                    if (meshSelection != null)
                        Selection.Selection.Create(DocObjectGeneral.Wrap(meshSelection)).SetActive();
                }
            }

            // Success needs the mesh run or the point run to have produced something; an all-empty
            // run returns false.
            return new FacetSmoothResult((bMeshCreated > 0), info);
        }

        /// <summary>
        /// Apply smoothing to a mesh
        /// </summary>
        /// <param name="options">The option class used with the FacetSmooth command.</param>
        /// <param name="info">The command information of the FacetSmooth command.</param>
        public static FacetSmoothResult Create(FacetSmoothOptions options = null,
            ICommandInfo info = null)
        {
            // This overload works on the active selection, and its info is passed on so both calls
            // share it.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            // The license is checked here and again inside the Create it calls.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }
            // The active selection goes through the same validation, so an empty or non-mesh
            // selection fails there.
            return Create(Selection.Selection.GetActive(), options, info);
        }
    }
}
