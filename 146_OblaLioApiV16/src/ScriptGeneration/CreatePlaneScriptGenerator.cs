/*
 * Records a datum-plane command either as one call built from the selected references or as one
 * origin-and-normal call per plane. The selection form is used only when references exist, none of
 * them is transient geometry, and the plane derived from them agrees with the command's result.
 * Otherwise each plane in Planes is written explicitly.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreatePlaneScriptGenerator : ScriptGenerator<CreateDatumPlanesCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(CreateDatumPlanesCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            if (initializer.References != null)
            {
                // A single transient reference skips the selection form, and control falls through
                // to the explicit per-plane lines.
                if (!initializer.References.Any(e => e is TransientGeometryBase))
                {
                    OblaLio.Api.V16.Geometry.Plane plane =
                        DatumPlaneCreator.CreatePlaneFromSelection(OblaLio.Api.V16.Scripting.Selection.Selection
                            .Create(DocObjectGeneral.Wrap(initializer.References)));
                    // The selection form is kept when there is no single plane to compare with, or
                    // when the one plane coincides with the plane the references produce. A single
                    // plane that differs falls through to explicit lines.
                    if (initializer.Planes == null || initializer.Planes.Count != 1 ||
                        OblaLio.Geometry.Plane.Coincident(OblaLio.Api.V16.Geometry.Plane.Unwrap("Plane", plane), initializer.Planes.First()))
                    {
                        script.AppendFormat("result = DatumPlaneCreator.Create({0}, {1})\n",
                            ScriptingHelper.GenerateSelection(initializer.References), initializer.Select);
                        return script.ToString();
                    }
                }
            }

            // Each plane gets its own line, so with two planes result ends up holding the second
            // call's value.
            foreach (IPlane plane in initializer.Planes)
            {
                script.AppendFormat("result = DatumPlaneCreator.Create({0}, {1}, {2})\n",
                    ScriptingHelper.GenerateCodeForParameter(plane.Origin),
                    ScriptingHelper.GenerateCodeForParameter(plane.DirZ),
                    initializer.Select);
            }

            return script.ToString();
        }
    }
}
