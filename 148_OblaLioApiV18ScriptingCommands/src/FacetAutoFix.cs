using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Exposes methods under the FacetAutoFix command.
    /// </summary>
    public class FacetAutoFix
    {
        /// <summary>
        /// Repairs anomalies in the mesh body.
        /// </summary>
        /// <param name="bodies">list of mesh selection to consider for repair.</param>
        /// <param name="info">A ICommandInfo object containing information about queries and journal.</param>
        /// <returns>A FacetAutoFixResult in the form of a mesh result.</returns>
        [SelectionValidation("FacetAutoFix", "bodies", "Select a Mesh to fix", SelectionType.DesignBody | SelectionType.DesignComponent,
            SelectionCardinality.AtLeastOne, ValidationComparer.Equal, "The FacetAutoFix command must include a Mesh selection")]
        public static FacetAutoFixResult Execute(ISelection bodies=null, ICommandInfo info = null)
        {
            // The selection is checked against this method's own attribute, then wrapped again so
            // its items can be filtered by type.
            ISelection validBodies = new Selection.Selection(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                    System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(
                            typeof(SelectionValidationAttribute)).
                        Cast<SelectionValidationAttribute>().ToList(), bodies, "bodies")));

            // An empty valid selection becomes null, which the overload below takes to mean every
            // visible mesh in the active part; non-mesh items are dropped by the OfType filter.
            return Execute(validBodies.Items.IsEmpty() ? null : validBodies.Items.OfType<IDesignMesh>().ToList(),
                info);
        }

        /// <summary>
        /// Repairs anomalies in the mesh body.
        /// </summary>
        /// <param name="bodies">List of mesh selection to consider for repair.</param>
        /// <param name="info">A ICommandInfo object containing information about queries and journal.</param>
        /// <returns>A FacetAutoFixResult in the form of a mesh result.</returns>
        public static FacetAutoFixResult Execute(IList<IDesignMesh> bodies = null, ICommandInfo info = null)
        {
            // The license is checked before anything else, so even a call that would repair
            // nothing throws without the additive manufacturing license.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            bool ans = false;
            if (bodies == null)
            {
                // Null means every mesh in the active part that is visible under the window's
                // visual overrides; hidden meshes are never repaired by default.
                bodies = Window.ActiveWindow.ActiveContext.ActivePart.GetDescendants<IDesignMesh>().Where(m => AppearanceHelper.IsVisible(DesignMeshGeneral.Unwrap("m", m),((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides)).ToList();
            }
            List<ISelectionPoint> selectionPoints = DesignMeshGeneral.Unwrap("meshes", bodies).Select(m => (ISelectionPoint)new SelectionPoint(m)).ToList();

            // With no meshes at all, no command runs and the result reports false.
            if (selectionPoints.Any())
            {
                CommandInitializer commandInit = new MeshAutoFixCommandInitializer(InteractionWindow.ActiveWindow,
                    selectionPoints, true, info);
                try
                {
                    ans = commandInit.Execute();
                }
                catch (ArgumentException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Failures that do not wrap an ArgumentException are swallowed, leaving ans
                    // false.
                    if (e.InnerException is ArgumentException)
                    {
                        throw e.InnerException;
                    }
                }
            }


            return new FacetAutoFixResult(ans, info);
        }
    }
}
