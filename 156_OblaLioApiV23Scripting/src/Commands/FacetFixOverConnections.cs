using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary> 
    /// Implements the FacetFixOverConnections command. This class uses the non-manifold edges to providde the user with a handle
    /// on where the overconnected points may exist.
    /// </summary>
    public class FacetFixOverConnections : FixCommand
    {
        #region static commands
        /// <summary>
        /// Runs the FacetFixOverConnection command on the current active documents. See the FindProblemAreas and Fix
        /// functions as a way to implement this fix command with greater control.
        /// </summary>
        /// <returns>FacetFixOverConnectionResult containing information on whether there were any changes and a
        /// collection of designMeshes that were changed.</returns>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Commands_ProblemArea_Basic"/>
        /// <seealso cref="Scripting_Commands_ProblemArea_VisualLoop"/>
        /// <example>
        ///     OblaLio.Api.V23.Scripting.Commands.FacetFixOverConnections.FindAndFix();
        /// </example>
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult FindAndFix()
        {
            // FindProblemAreas must run before Fix, because Fix only acts on the problem areas
            // collected here.
            FacetFixOverConnections command = new FacetFixOverConnections();
            command.FindProblemAreas();
            return command.Fix() as FacetFixOverConnectionsResult;
        }

        /// <summary>
        /// Runs the FacetFixOverConnection command on the mesh bodies found in in the selection. If the selection is empty,
        /// all mesh bodies will run through the command. See the FindProblemAreas and Fix functions as a way to implement this fix
        /// command with greater control.
        /// </summary>
        /// <returns>FacetFixOverConnectionResult containing information on whether there were any changes and a
        /// collection of designMeshes that were changed.</returns>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Commands_ProblemArea_Basic"/>
        /// <seealso cref="Scripting_Commands_ProblemArea_VisualLoop"/>
        /// <example>
        ///     OblaLio.Api.V23.Scripting.Commands.FacetFixOverConnections.FindAndFix(selection);
        /// </example>
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult FindAndFix(ISelection selection)
        {
            // Same order as the parameterless overload: problem areas are collected from the
            // selection first, then fixed.
            FacetFixOverConnections command = new FacetFixOverConnections(selection);
            command.FindProblemAreas();
            return command.Fix() as FacetFixOverConnectionsResult;
        }
        #endregion

        #region ctors
        /// <summary>
        /// Default constructor that configures the command for use with an entire document of mesh bodies.
        /// </summary>
        public FacetFixOverConnections() : base(null)
        {
            // Each constructor checks the licence, so no command object can exist without it;
            // FixCollection checks again for the static paths that skip the constructors.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
        }

        /// <summary>
        /// Alternative constructor that configures the command for use with an entire selection of mesh bodies.
        /// </summary>
        public FacetFixOverConnections(ISelection selection) : base(selection, null)
        {
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }
        }
        #endregion

        /// <summary>
        /// See FindProblemAreas
        /// </summary>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Commands_ProblemArea_Basic"/>
        /// <seealso cref="Scripting_Commands_ProblemArea_VisualLoop"/>
        public override IList<OblaLio.Api.V23.Scripting.Commands.ProblemAreas.ProblemArea> FindProblemAreas()
        {
            // Only meshes whose display has a connected mesh, and which are solid yet
            // non-manifold, produce a problem area.
            foreach (var mesh in MeshList)
            {
                var connectedMesh = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;
                if (connectedMesh != null)
                {
                    if (!connectedMesh.IsManifold && connectedMesh.IsSolid)
                    {
                        // find the non manifold edges and create problem areas from them
                        var nonManifolds = connectedMesh.GetNonManifoldEdges();
                        if (nonManifolds != null)
                        {
                            var nonEvalProblems = new List<OblaLio.IEvaluation>();
                            // GetNonManifoldEdges returns a flat array of vertex pairs, so each
                            // edge takes two entries: entries 0 and 1 form the first edge, 2 and 3
                            // the second, and so on.
                            for (var i = 0; i < nonManifolds.Length; i += 2)
                            {
                                var hitInfo = OblaLio.MeshHitInfoInternal.CreateEdgeHitInfo(nonManifolds[i],
                                    nonManifolds[i + 1]);
                                // The edge index is looked up from the same pair so the line
                                // segment spans that edge's actual start and end vertex positions.
                                var idx = connectedMesh.GetEdgeIndex(nonManifolds[i], nonManifolds[i + 1]);
                                var start = connectedMesh.Vertices[connectedMesh.Edges[idx].Start].Position;
                                var end = connectedMesh.Vertices[connectedMesh.Edges[idx].End].Position;
                                var curve = new OblaLio.Geometry.LineSegment(start, end);
                                var pt = OblaLio.MeshPoint.Create(mesh, hitInfo, curve);
                                var eqv = OblaLio.Occurrence.GetEquivalentOccurrence(mesh, pt);
                                nonEvalProblems.Add(eqv);
                            }

                            // The per-edge points only decide whether an area is added; the area
                            // itself holds the whole wrapped mesh, one per mesh.
                            if (nonEvalProblems.Any())
                            {
                                problemAreas.Add(new OblaLio.Api.V23.Scripting.Commands.ProblemAreas.ProblemArea(new List<OblaLio.Api.V23.IDocObject>(){OblaLio.Api.V23.DesignMeshGeneral.Wrap(mesh)}));
                            }
                        }
                    }
                }
            }
            // Returns the collection this method added to, so repeated calls add further areas
            // rather than replacing them.
            return this.ProblemAreas;
        }

        /// <summary>
        /// Excludes one or more problem areas. The select object passed in will be used to select the problem areas that match the headif and body.
        /// </summary>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Commands_ProblemArea_Basic"/>
        /// <seealso cref="Scripting_Commands_ProblemArea_VisualLoop"/>
        public override void ExcludeProblemArea(ISelection selectObject)
        {
            // The selection is cast to IScriptSelection; a selection of another type fails the
            // cast.
            var evals = ((IScriptSelection)selectObject).Items;
            foreach (var eval in ProblemAreas)
            {
                // An area is excluded when any design mesh it holds is the same object as a design
                // mesh in the selection; other selected items are ignored.
                if (eval.DocObjects.OfType<OblaLio.Api.V23.IDesignMesh>().Any(i => evals.OfType<OblaLio.Api.V23.IDesignMesh>().Any(eval2 => eval2 == i)))
                {
                    eval.Excluded = true;
                }
            }
        }

        /// <summary>
        /// Applies the fix to the problem areas that exist in the command.
        /// </summary>
        /// <param name="commandInfo">A placeholder for future functionality and is not currently supported.</param>
        /// <sapiVersion>21.0</sapiVersion>
        /// <seealso cref="Scripting_Commands_ProblemArea_Basic"/>
        /// <seealso cref="Scripting_Commands_ProblemArea_VisualLoop"/>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            var pts = new System.Collections.ObjectModel.Collection<OblaLio.UserInterface.SelectionPoint>();
            foreach(var eval in ProblemAreas)
            {
                // Excluded areas are skipped, so exclusions must be made before Fix is called.
                if (eval.Excluded) continue;
                foreach (var point in eval.DocObjects)
                {
                    // Deleted objects are skipped so that no selection point is built from a
                    // removed mesh.
                    if (!((OblaLio.Api.V23.IDeletable)point).IsDeleted)
                    {
                        pts.Add(new OblaLio.UserInterface.SelectionPoint(WrapperHelper.RemoveWrapper(point) as OblaLio.IMesh, null));
                    }
                }
            }
            return FixCollection(pts);
        }

        /// <summary>
        /// Calls the FotFixOverConnections command for the input selection oif mesh bodies.
        /// </summary>
        /// <param name="specifics">The input set of mesh bodies to fix. </param>
        /// <returns>FacetFixOverconnections containing data about the the fix, including what changed as a result of the fix. If the selections is null
        /// a OblaLio.Api.V23.Scripting.Internal.InvalidSelectionException will be thrown.
        /// </returns>
        [SelectionValidationAttribute2("FacetFixOverConnections", "specifics", SelectionType.AnyObject, 0, ValidationComparer.Ignore, "ScriptSelection", null, "ScriptSelectionError")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult FixSpecific(OblaLio.Api.V23.Scripting.Selection.ISelection specifics)
        {
            // Validation uses this method's attribute, read back by reflection; only design meshes
            // from the validated selection are passed on.
            return FixSpecific(
                ( new Scripting.Selection.Selection(DocObjectGeneral.Wrap(
                    Scripting.Internal.SelectionValidation.SelectionValid(
                        ((System.Reflection.MemberInfo)System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute2), false).Cast<SelectionValidationAttribute2>().ToList(), specifics
                        , "specifics"
                    )
                )).Items).OfType<OblaLio.Api.V23.IDesignMesh>().ToList()
            );
        }

        /// <summary>
        /// Runs the FacetFixOverConnections command on the collection of meshes provided.
        /// </summary>
        /// <param name="specifics">The input set of mesh bodies to fix. </param>
        /// <returns>FacetFixOverConnectionResult containing information on whether there were any changes and a
        /// collection of designMeshes that were changed.</returns>
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult FixSpecific(IList<OblaLio.Api.V23.IDesignMesh> specifics)
        {
            return FixCollection(DesignMeshGeneral.Unwrap("meshes", specifics).
                Select(m => new OblaLio.UserInterface.SelectionPoint(m, null)).ToList());
        }


        private static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult FixCollection(ICollection<OblaLio.UserInterface.SelectionPoint> collection)
        {
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            bool result = false;
            // Tracking starts before the command runs so that only this fix's changes are
            // collected afterwards.
            OblaLio.ObjectTracker<OblaLio.IEvaluation> changes = new OblaLio.ObjectTracker<OblaLio.IEvaluation>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document);

            changes.Initialize();
            // An empty collection skips the command, and the result reports false with no meshes.
            if (collection.Any())
            {
                OblaLio.Commands.MeshFixNonManifoldEdgesCommand command = new OblaLio.Commands.MeshFixNonManifoldEdgesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, collection);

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
                    // Non-argument failures leave result false instead of propagating; a wrapped
                    // ArgumentException is unwrapped so the caller sees the original argument
                    // error.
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
                    // A created master mesh that belongs to a deleted component is replaced by its
                    // occurrence under that component, so callers get the mesh in its assembly
                    // position.
                    foreach (var component in deleted.OfType<OblaLio.Component>())
                    {
                        var solidMesh = component.SourceOccurrence.GetChildren<OblaLio.IMesh>()
                            .FirstOrDefault(m => OblaLio.Occurrence.GetMaster(m) == createdItemMesh);
                        if (solidMesh == null) continue;
                        wasOccurrence = true;
                        resultDesignMeshes.Add(solidMesh);
                    }

                    // Meshes with no matching occurrence are reported as the created mesh itself.
                    if (!wasOccurrence)
                    {
                        resultDesignMeshes.Add(createdItemMesh);
                    }
                }

                return new OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixOverConnectionsResult(result, resultDesignMeshes);
            }
        }
    }
}
