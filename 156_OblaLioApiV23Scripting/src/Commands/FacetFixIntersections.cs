using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Provides commands to find and fix intersection problems that are present in the mesh.
    /// </summary>
    /// <sapiVersion>21.0</sapiVersion>
    public class FacetFixIntersections
    {
        #region commands

        /// <summary>
        /// Resolves mesh intersections.
        /// </summary>
        /// <param name="bodies">The set of facet bodies to check for intersections. If null and there is an active selection. The selection
        /// will be used in place of a null collection. If there is no active selection the entire document will be used.</param>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Selection_ConstructionPointInfo"/>
        [SelectionValidationAttribute2("FacetFixIntersections", "bodies", SelectionType.AnyObject, 0, ValidationComparer.Ignore, "ScriptSelection", null, "ScriptSelectionError")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixIntersectionsResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection bodies = null)
        {
            // The selection is validated against this method's own attribute, read back by
            // reflection, so the attribute arguments govern what passes.
            OblaLio.Api.V23.Scripting.Selection.Selection sel = new OblaLio.Api.V23.Scripting.Selection.Selection(
                DocObjectGeneral.Wrap(Scripting.Internal.SelectionValidation.SelectionValid( ((System.Reflection.MemberInfo)System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute2), false).Cast<SelectionValidationAttribute2>().ToList(), bodies ?? OblaLio.Api.V23.Scripting.Selection.Selection.GetActive(), "bodies" ) ) );
            // A null selection takes the active selection; with no meshes there it stays null so the
            // list overload falls back to its default set of bodies; otherwise only design meshes
            // in the selection are kept.
            List<OblaLio.Api.V23.IDesignMesh> meshes = sel.Items.OfType<OblaLio.Api.V23.IDesignMesh>().ToList();
            return Execute(bodies == null && !meshes.Any() ? null : meshes);
        }

        /// <summary>
        /// Resolves mesh intersections.
        /// </summary>
        /// <param name="bodies">List of mesh bodies to check for intersections. If null all facet solids in the
        /// document will be used.</param>
        /// <returns>
        ///  A list of bodies containing collection of fixed facet bodies. Bodies that do not have any other issues
        ///  after fixing is considered valid solid bodies. There maybe bodies that contain other issues that may
        ///  require additional repair/fixing.
        /// </returns>
        /// <sapiVersion>21.0</sapiVersion>
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixIntersectionsResult Execute(IList<OblaLio.Api.V23.IDesignMesh> bodies = null)
        {
            // The licence check comes before any unwrapping or tracking, so nothing in the
            // document is touched when it fails.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            bool result = false;
            List<OblaLio.ISelectionPoint> pts = global::OblaLio.Api.V23.DesignMeshGeneral.Unwrap("meshes",bodies).Select(m => (OblaLio.ISelectionPoint)new UserInterface.SelectionPoint(m, null)).ToList();
            // The tracker must be initialized before the command runs so that GetChanges reports
            // only what this command created, modified or deleted.
            OblaLio.ObjectTracker<OblaLio.IEvaluation> changes = new OblaLio.ObjectTracker<OblaLio.IEvaluation>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document);

            changes.Initialize();
            // With no meshes the command is not run, and the result reports false with an empty
            // list.
            if (pts.Any())
            {
                OblaLio.Commands.MeshFixIntersectionsCommand command = new OblaLio.Commands.MeshFixIntersectionsCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, pts);

                try
                {
                    result = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
                }
                catch (System.ArgumentException ex)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Other failures are swallowed, leaving result false; only a wrapped
                    // ArgumentException is rethrown, unwrapped, so callers see the argument error
                    // itself.
                    if (ex.InnerException is System.ArgumentException)
                    {
                        throw ex.InnerException;
                    }
                }
            }

            {
                var created = new List<OblaLio.IEvaluation>();
                var modified = new List<OblaLio.IEvaluation>();
                var deleted = new List<OblaLio.IEvaluation>();

                changes.GetChanges(created, modified, deleted);

                var resultDesignMeshes = new List<OblaLio.IMesh>();
                foreach (var createdItem in created)
                {
                    var createdItemMesh = createdItem as OblaLio.IMesh;
                    if(createdItemMesh == null) continue;
                    var wasOccurrence = false;
                    // A created mesh whose master sits under a deleted component is reported as
                    // the occurrence mesh inside that component rather than as the master.
                    foreach (var component in deleted.OfType<OblaLio.Component>())
                    {
                        var solidMesh = component.SourceOccurrence.GetChildren<OblaLio.IMesh>()
                            .FirstOrDefault(m => OblaLio.Occurrence.GetMaster(m) == createdItemMesh);
                        if (solidMesh == null) continue;
                        wasOccurrence = true;
                        resultDesignMeshes.Add(solidMesh);
                    }

                    // Meshes not found under any deleted component are reported as created.
                    if (!wasOccurrence)
                    {
                        resultDesignMeshes.Add(createdItemMesh);
                    }
                }

                return new OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixIntersectionsResult(result, resultDesignMeshes);
            }

        }
        #endregion
    }
}
