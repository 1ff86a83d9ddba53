/*
 * Exposes facet remeshing of meshes and mesh points as scripting calls. The selection overload
 * validates its input against the attribute on that method and requires the additive-manufacturing
 * license. It then runs a remesh command initializer built from the options' angle tolerance and
 * maximum edge length. Afterwards it makes the created mesh points, together with the original
 * mesh points that are still alive, the active selection. The selection-less overload reads the
 * active selection and forwards to it, and the result reports success when anything was counted as
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Selection = OblaLio.Api.V18.Scripting.Selection.Selection;
using OblaLio.Api.V18.Scripting;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    public class FacetRemesh
    {
        [SelectionValidation("FacetRemesh", "selection", "Select a Mesh or MeshPoints to remesh", SelectionType.Mesh | SelectionType.MeshPoint, 0, default(ValidationComparer), "The FacetRemesh command must include a Mesh or MeshPoint selection")]
        public static FacetRemeshResult Create(ISelection selection, FacetRemeshOptions options = null, ICommandInfo info = null)
        {
            // The validation rules come from the attribute on this method, read through reflection
            // on the current method. The returned evaluations, not the raw selection, are what the
            // rest of the method works from.
            var allValid = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof (SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, "selection");
            // When the caller passes no info, a temporary one is taken from the session's script
            // object manager, so the result always carries command info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This throws before any command runs if the additive-manufacturing license has not
            // been consumed.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            var iw = InteractionWindow.ActiveWindow;
            if (options == null)
                options = new FacetRemeshOptions();

            // Only meshes and mesh points survive the filter, and they are merged into one
            // evaluation list for the initializer, with meshes first.
            List<IMesh> meshes = allValid.OfType<IMesh>().ToList();
            List<IMeshPoint> meshPoints = allValid.OfType<IMeshPoint>().ToList();

            var validation = new List<IEvaluation>();
            validation.AddRange(meshes);
            validation.AddRange(meshPoints);

            int numMeshes = 0;
            ICollection<IMeshPoint> createdMeshePoints = null;

            // Only AngleTolerance and MaxEdgeLength come from the options; the -1 values and the
            // false and true flags are fixed arguments.
            var eval = new MeshRemeshCommandInitializer(iw as IInteractionWindow, validation,
                options.AngleTolerance, -1, options.MaxEdgeLength, -1, false, true, info);
            eval.Execute();

            // A non-null CreatedMeshes adds exactly one to the count, whatever it holds, while
            // created mesh points add one each.
            if (eval.CreatedMeshes != null)
                numMeshes++;

            createdMeshePoints = eval.CreatedMeshePoints;
            if (createdMeshePoints != null)
            {
                numMeshes += createdMeshePoints.Count;
                List<IEvaluation> selList = null;
                // The selection changes only when at least one mesh point was created. The new
                // points come first, followed by the original mesh points that GetAliveObjects
                // still returns.
                if (createdMeshePoints.Count > 0)
                {
                    selList = new List<IEvaluation>();
                    selList.AddRange(createdMeshePoints);
                    selList.AddRange(OblaLio.NominalHelper.GetAliveObjects(meshPoints));
                }
                if (createdMeshePoints.Count > 0 && selList == null)
                {
                    if (selList == null)
                        selList = new List<IEvaluation>();
                    selList.AddRange(createdMeshePoints);
                    selList.AddRange(OblaLio.NominalHelper.GetAliveObjects(meshPoints));
                }
                // The evaluations are wrapped as document objects before becoming the active
                // selection.
                if (selList != null)
                    Selection.Selection.Create(DocObjectGeneral.Wrap(selList)).SetActive();
            }

            // Success is numMeshes > 0. For example, no created meshes and three created mesh
            // points give 3, which counts as true.
            var result = new FacetRemeshResult(numMeshes > 0, info);
            return result;
        }

        public static FacetRemeshResult Create(FacetRemeshOptions options = null, ICommandInfo info = null)
        {
            // The license is checked here as well, so a missing license fails before the active
            // selection is read.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");
            return Create(Api.V18.Scripting.Selection.Selection.GetActive(), options, info);
        }
    }
}
