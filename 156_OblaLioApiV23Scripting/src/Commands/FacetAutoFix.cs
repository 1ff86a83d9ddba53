using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IHasVisibility = OblaLio.IHasVisibility;
    /// <summary>
    /// AutoFix facets (triangles) on a mesh body.
    /// </summary>
    /// <example>
    /// <para>The example below finds the tetrahedron on the OblaLio logo, converts it to a facet mesh, makes half of the facets white, 
    ///        then fixes the mesh.</para>
    /// <code language="python">
    /// <![CDATA[
    /// result = MeshBody.CreateFromFaceTool.Execute(Window.ActiveWindow.ActiveContext.ActivePart.Bodies[0], ["F3"])
    /// 
    /// mesh = result.Meshes[0]
    /// 
    /// for i in range(500):
    ///     tri = mesh.TryGetTriangle(i)
    ///     if i % 2 == 0:
    ///         tri.Color = Color.White
    ///     else:
    ///         tri.Color = Color.Black
    /// 
    /// FacetAutoFix.Execute()
    /// ]]>
    /// </code>
    /// </example>
    /// <since>21.2</since>
    public class FacetAutoFix
    {
        /// <summary>
        /// AutoFix facets (triangles) on a mesh body.
        /// </summary>
        /// <param name="bodies">Mesh bodies, or none to use all mesh bodies in the active part.</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <returns><see cref="FacetAutoFixResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        /// <since>21.2</since>
        [SelectionValidationAttribute2("FacetAutoFix", "bodies", SelectionType.Any)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetAutoFixResult Execute(ISelection bodies = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Validates the selection against this method's own SelectionValidationAttribute2
            // attributes, then rewraps the validated items.
            var validated = new Selection.Selection(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), bodies, "bodies")));

            // An empty selection becomes null, meaning all visible meshes. Items that are not
            // IDesignMesh are dropped here.
            return Execute(validated.Items.IsEmpty() ? null : validated.Items.OfType<IDesignMesh>().ToList(), info);
        }

        /// <summary>
        /// AutoFix facets (triangles) on a mesh body.
        /// </summary>
        /// <param name="bodies">Mesh bodies, or none to use all mesh bodies in the active part.</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <returns><see cref="FacetAutoFixResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        /// <since>21.2</since>
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetAutoFixResult Execute(IList<IDesignMesh> bodies = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The licence is checked before any defaulting or work, so an unlicensed call has no
            // side effects.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            // Without a caller-supplied info, a temporary command info is created for logging and
            // returned in the result.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            var cmdSuccess = false;
            // A null list means all meshes in the active part.
            if (bodies == null)
            {
                // Only meshes that are visible under the active window's visual overrides are
                // fixed; hidden meshes are skipped.
                bodies = ((IDocObject)Window.ActiveWindow.ActiveContext.ActivePart).GetDescendants<IDesignMesh>().Where(m => AppearanceHelper.IsVisible((IHasVisibility)DesignMeshGeneral.Unwrap("m", m), ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides)).ToList();
            }

            // Each mesh becomes a selection point with no specific location, so the command treats
            // the whole body as the target.
            var selectionPoints = DesignMeshGeneral.Unwrap("meshes", bodies).Select(m => (ISelectionPoint)new UserInterface.SelectionPoint(m, null)).ToList();

            // An empty mesh list skips the command, and the result reports false with the info
            // still attached.
            if (selectionPoints.Any())
            {
                var cmd = new OblaLio.Commands.AdditiveManufacturing.MeshAutoFixCommandInitializer(InteractionWindow.ActiveWindow, selectionPoints, true, info);

                try
                {
                    cmdSuccess = cmd.Execute();
                }
                catch (ArgumentException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Only argument errors, direct or wrapped once, reach the script. Other
                    // failures return cmdSuccess false.
                    if (ex.InnerException is ArgumentException)
                        throw ex.InnerException;
                }
            }

            // Returned even when nothing ran, so callers always get the info object.
            return new FacetAutoFixResult(cmdSuccess, info);
        }
    }
}
