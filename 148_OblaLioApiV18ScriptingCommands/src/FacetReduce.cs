using System;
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
    /// Represents the FacetReduce command.
    /// </summary>
    public class FacetReduce
    {
        /// <summary>
        /// Reduces the number of mesh facets
        /// </summary>
        /// <param name="selection">Mesh or MeshPoints to reduce.</param>
        /// <param name="options">The option class used with the FacetReduce command.</param>
        /// <param name="info">The command information of the FacetReduce command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        [SelectionValidation("FacetReduce", "selection",
                "Select a Mesh or MeshPoints to reduce",
                SelectionType.Mesh | SelectionType.MeshPoint, 0,
                ValidationComparer.GreaterThan, "The FacetReduce command must include a Mesh or MeshPoint selection")]
        public static FacetReduceResult Create(ISelection selection, FacetReduceOptions options = null,
            ICommandInfo info = null)
        {
            // Basic setup
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            // The info is created only after the selection has passed validation.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;
            if (options == null)
                options = new FacetReduceOptions();

            // Meshes are listed before mesh points, so the reduce command receives all whole
            // meshes first.
            var inputMeshes = selections.OfType<IMesh>().ToList();
            var inputMeshPoints = selections.OfType<IMeshPoint>().ToList();
            var inputMeshObjects = new List<IEvaluation>();
            inputMeshObjects.AddRange(inputMeshes);
            inputMeshObjects.AddRange(inputMeshPoints);
            // This counts created outputs: one for any mesh collection that is not null, plus one
            // per created mesh point.
            var bMeshCreated = 0;

            ICollection<IMeshPoint> points = null;

            // TriangleReduction is passed as the fraction to keep; for example, a reduction of 0.3
            // passes 0.7.
            var mp = new MeshReduceCommandInitializer(window, inputMeshObjects, 1 - options.TriangleReduction, options.MaxError, true, info);
            mp.Execute();

            // ...and check if it created something...
            if (mp.CreatedMeshes != null) bMeshCreated++;
            points = mp.CreatedMeshePoints;

            // count results
            if (points != null)
            {
                // A non-null but empty point collection adds nothing to the count and leaves the
                // active selection unchanged.
                bMeshCreated += points.Count;

                //Update selection to the appropriate meshes
                List<IEvaluation> meshSelection = null;

                // The second block runs only when the first has not built a selection, so the new
                // points and the surviving input points are each added once.
                if (points.Count > 0)
                {
                    if (meshSelection == null)
                        meshSelection = new List<IEvaluation>();
                    meshSelection.AddRange(points);
                    // Only input mesh points that are still alive after the operation are kept in
                    // the selection.
                    meshSelection.AddRange(NominalHelper.GetAliveObjects(inputMeshPoints));
                }
                if (meshSelection == null && points.Count > 0)
                {
                    if (meshSelection == null)
                        meshSelection = new List<IEvaluation>();
                    meshSelection.AddRange(points);
                    meshSelection.AddRange(NominalHelper.GetAliveObjects(inputMeshPoints));
                }

                if (meshSelection != null)
                    Selection.Selection.Create(DocObjectGeneral.Wrap(meshSelection)).SetActive();
            }
            // Success is true when at least one mesh collection or mesh point was created.
            return new FacetReduceResult((bMeshCreated > 0), info);
        }

        /// <summary>
        /// Reduces the number of mesh facets
        /// </summary>
        /// <param name="options">The option class used with the FacetReduce command.</param>
        /// <param name="info">The command information of the FacetReduce command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        public static FacetReduceResult Create(FacetReduceOptions options = null,
            ICommandInfo info = null)
        {
            // This overload uses the active selection; it checks the licence here and checks it
            // again in the overload it calls.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }
            return Create(Selection.Selection.GetActive(), options, info);
        }
    }
}
