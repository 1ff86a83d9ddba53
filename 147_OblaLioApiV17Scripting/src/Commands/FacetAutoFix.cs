using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Static entry point for automatic repair of faceted mesh bodies.
    /// </summary>
    public class FacetAutoFix
    {
        /// <summary>
        /// Executes the Facet Auto Fix command on a collection of bodies. If no selection is provided 
        /// then the command is applied to the entirety of the active part.
        /// </summary>
        /// <param name="bodies">Collection of bodies the command will be applied to. If none 
        /// are provided then each visible body in the active part is affected</param>
        /// <param name="info">Optional script command information</param>
        /// <returns>Returns the result of the script object command</returns>
        public static FacetAutoFixResult Execute(ISelection bodies = null, ICommandInfo info = null)
        {
            // Non-mesh items are dropped; a selection with no meshes yields an empty list, not
            // null, so it does not fall back to the whole part.
            return Execute(bodies == null ? null : bodies.Items.OfType<IDesignMesh>().ToList(), info);
        }

        /// <summary>
        /// Executes the Facet Auto Fix command on a collection of bodies. If no collection is provided 
        /// then the command is applied to the entirety of the active part.
        /// </summary>
        /// <param name="bodies">Collection of bodies the command will be applied to. If none 
        /// are provided then each visible body in the active part is affected</param>
        /// <param name="info">Optional script command information</param>
        /// <returns>Returns the result of the script object command</returns>
        public static FacetAutoFixResult Execute(IList<IDesignMesh> bodies = null, ICommandInfo info = null)
        {
            // Checked before anything else so an unlicensed call never builds a command or touches
            // the part.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed) { throw new Exception("Improper license"); }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var result = false;

            // Only a null list means the whole active part; an empty list repairs nothing.
            if (bodies == null)
            {
                // Hidden meshes are excluded, judged against the window's visual overrides.
                bodies = Window.ActiveWindow.ActiveContext.ActivePart
                    .GetDescendants<IDesignMesh>()
                    .Where(m => AppearanceHelper.IsVisible(DesignMeshGeneral.Unwrap("m", m), ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides))
                    .ToList();
            }

            var selectionPoints = DesignMeshGeneral.Unwrap("meshes", bodies)
                .Select<IMesh, ISelectionPoint>(m => new SelectionPoint(m, null))
                .ToList();

            // With no meshes the command is skipped and the result is false.
            if (selectionPoints.Any())
            {
                var commandInitializer = new MeshAutoFixCommandInitializer(InteractionWindow.ActiveWindow, selectionPoints, true, info);
                try
                {
                    result = commandInitializer.Execute();
                }
                catch (System.ArgumentException)
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
                catch (System.Exception e)
                {
                    // Other failures are swallowed, returning false with the info created above.
                    if (e.InnerException is System.ArgumentException) { throw e.InnerException; }
                }
            }

            return new FacetAutoFixResult(result, info);
        }
    }
}
