using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Provides functions to create common design mesh bodies.
    /// </summary>
    /// <sapiVersion>21.0</sapiVersion>
    public class FacetCreate
    {
        #region Mesh From Lattice 

        /// <summary>
        /// Creates a mesh from a lattice.
        /// </summary>
        /// <param name="part">The part to create the mesh body.</param>
        /// <param name="pts">The points for the lattice..</param>
        /// <param name="radius">The radius of each node in the lattice.</param>
        /// <returns>The result of of the command containing the created mesh.</returns>
        /// <sapiVersion>21.0</sapiVersion>
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult CreateFromLattice(OblaLio.Api.V23.IPart part, IList<OblaLio.Api.V23.Geometry.Point> pts, double radius)
        {
            // Part and points are unwrapped here, on the calling thread, so bad arguments fail
            // before any work is queued on the main thread.
            OblaLio.IPart innerPart = OblaLio.Api.V23.PartGeneral.Unwrap("part", part);

            var points = OblaLio.Api.V23.Geometry.Point.Unwrap("points", pts).ToArray();

            // The temporary command info is created outside the delegate so the same info is
            // captured and returned inside the result.
            var info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // A null mesh yields a false result with nothing recorded as created.
                var mesh = OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice(innerPart, points, radius);
                if (mesh == null) return new OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetCreateResult(false, info);
                info.AddToCreated(new List<OblaLio.IEvaluation>(){mesh});
                return new OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetCreateResult(true, info);
            });
        }
        #endregion
    }
}
