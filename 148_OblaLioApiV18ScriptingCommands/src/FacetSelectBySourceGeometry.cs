/*
 * Runs the mesh select-by-source-geometry command from script arguments and returns the command's
 * resulting selection. Only the meshes argument is validated through the method's attribute, and
 * the license check follows that validation. Reference evaluations are gathered into a set and
 * input meshes into a list. Both go to MeshSelectBySourceGeometryCommand, which runs through the
 * session. The command's Selection property is read only after execution and wrapped as a
 * scripting selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    public class FacetSelectBySourceGeometry
    {
        [SelectionValidation("MeshSelectBySourceGeometry", "selection", "Select a Mesh or MeshPoints to select", SelectionType.Mesh | SelectionType.MeshPoint, 0, default(ValidationComparer), "The MeshSelectBySourceGeometry command must include a Mesh or MeshPoint selection")]
        public static ISelection Create(ISelection referenceGeometry, ISelection meshes, ICommandInfo info = null)
        {
            var eMeshes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), meshes, "meshes");
            // A temporary command info is created when none is passed. This method does not use it
            // further.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow iw = InteractionWindow.ActiveWindow;
            // The hash set drops duplicate reference evaluations before they reach the command.
            HashSet<IEvaluation> meshesToStartFrom = new HashSet<IEvaluation>();
            foreach (IEvaluation ev in Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(referenceGeometry))
            {
                meshesToStartFrom.Add(ev);
            }
            ICollection<IMesh> inputMeshes = new List<IMesh>();
            foreach (IEvaluation ev in eMeshes)
            {
                // Mesh points pass validation but are not forwarded; only IMesh items become input
                // meshes.
                if (ev is IMesh)
                {
                    inputMeshes.Add(ev as IMesh);
                }
            }
            var another = new MeshSelectBySourceGeometryCommand(iw, meshesToStartFrom, inputMeshes);
            // Executing through the session is what fills another.Selection, so the wrapper must
            // be built after this call.
            Session.Current.ExecuteCommand(another);
            return new Api.V18.Scripting.Selection.Selection(DocObjectHelper.CreateWrapper(another.Selection));
        }
    }
}
