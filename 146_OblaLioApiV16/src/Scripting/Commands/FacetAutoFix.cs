using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;
using PartComponentBase = OblaLio.Component;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Requires the additive-manufacturing licence; returns the meshes that were repaired,
    /// including copies made during repair.
    /// </summary>
    public class FacetAutoFix
    {
        //Analyzes the selected facet body, identifies and displays any geometry issues, and automates repairs.
        //If no facet bodies are selected, it will try auto fix for all of the visible facet body in the active context.
        public static FacetAutoFixResult Execute(ISelection bodies = null)
        {
            // Non-mesh items in the selection are dropped, so a selection without meshes gives an
            // empty list, not null, and no visible bodies are auto-picked.
            return Execute(bodies == null ? null : bodies.Items.OfType<IDesignMesh>().ToList());
        }

        /// <summary>
        /// Null means every visible mesh under the active part; an empty list means nothing is
        /// fixed.
        /// </summary>
        public static FacetAutoFixResult Execute(IList<IDesignMesh> bodies = null)
        {
            //licensing part
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            //auto fix the facet mesh
            bool executed = false;

            //get the body, get all the descendent nomi bodies checking just in case it's being deleted
            //create a List of Mesh Body that are visable
            //the mesh that are visible
            if (bodies == null)
                bodies = Window.ActiveWindow.ActiveContext.ActivePart.GetDescendants<IDesignMesh>().Where((m) => AppearanceHelper.IsVisible(DesignMeshGeneral.Unwrap(nameof(m), m), InteractionWindow.ActiveWindow.VisualOverrides)).ToList();//the visual overrides object is being passed.

            // The tracker is initialised before the fix runs, so the changes read afterwards are
            // exactly those made by this call.
            ObjectTracker<IEvaluation> originalBodies = new ObjectTracker<IEvaluation>(InteractionWindow.ActiveWindow.Document);
            originalBodies.Initialize();

            // Each mesh becomes a selection point with no pick location.
            List<ISelectionPoint> selectionPoints = DesignMeshGeneral.Unwrap("meshes", bodies).Select(m => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(m, null)).ToList();
            // With no meshes the fixer is skipped, executed stays false and the result holds no
            // meshes.
            if (selectionPoints.Any())
            {
                // The fixer is run directly rather than through the session.
                MeshAutoFixCommandInitializer fixer = new MeshAutoFixCommandInitializer(InteractionWindow.ActiveWindow, selectionPoints, false, null);
                try
                {
                    executed = fixer.Execute();
                }
                catch (System.ArgumentException)
                {
                    // Argument exceptions propagate with their stack intact.
                    throw;
                }
                catch (Exception e)
                {
                    // Other failures are swallowed unless they wrap an argument exception, leaving
                    // executed false.
                    if (e.InnerException is System.ArgumentException)
                        throw e.InnerException;
                }
            }

            // The tracker fills these three lists in place.
            List<IEvaluation> changed = new List<IEvaluation>();
            List<IEvaluation> deleted = new List<IEvaluation>();
            List<IEvaluation> inserted = new List<IEvaluation>();

            // getting the changes from the original bodies 
            originalBodies.GetChanges(changed, deleted, inserted);

            // changed indicates the results of the mesh operations
            // deleted and inserted indicates the results of the copies
            var meshes = new List<IMesh>();
            // Each changed mesh is reported once, or by every copy of it found in inserted
            // components.
            foreach (IMesh mesh in changed.OfType<IMesh>())
            {
                bool added = false;
                // A copy is matched when its master is the changed mesh.
                foreach (OblaLio.Component component in inserted.OfType<OblaLio.Component>())
                {
                    // The first child mesh of each inserted component whose master is this mesh is
                    // taken.
                    IMesh copy = ((PartComponentBase) component).SourceOccurrence.GetChildren<IMesh>().FirstOrDefault(m => Occurrence.GetMaster(m) == mesh);
                    if (copy != null)
                    {
                        meshes.Add(copy);
                        added = true;
                    }
                }

                // With no copy found, the changed mesh itself is returned.
                if (!added)
                    meshes.Add(mesh);
            }

            // The list may be empty even when executed is true, if the tracker saw no changed
            // meshes.
            return new FacetAutoFixResult(executed, meshes);
        }
    }
}
