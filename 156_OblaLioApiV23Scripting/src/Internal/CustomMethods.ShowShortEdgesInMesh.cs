/*
 * Finds mesh edges shorter than a tolerance and draws them as red lines. The edge scan runs on the
 * calling thread over the display's connected mesh. Drawing is handed to the main thread only when
 * at least one short edge is found.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;
    using System.Drawing;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show short edges in the mesh.
        public static void ShowShortEdgesInMesh(IDesignMesh designMesh, double tol=-1)
        {
            OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh) as OblaLio.IMesh);

            if ((md != null) &&
                ((object)md.ConnectedMesh != null))
            {
                // Only exactly -1 selects the fit tolerance; any other negative value gives a
                // tolerance that no distance is below, so nothing is drawn. Example: tol 0.01
                // marks edges shorter than 0.01.
                double toltouse = (tol != -1) ? tol : OblaLio.Geometry.Accuracy.FitTolerance;

                OblaLio.ConnectedMesh cm = md.ConnectedMesh;
                OblaLio.ConnectedMesh.VertexList verts = cm.Vertices;
                List<int> shortEdges = new List<int>();

                for (int i = 0; i < cm.EdgeCount(); i++)
                {
                    OblaLio.ConnectedMeshEdge cme = cm.Edges[i];

                    // The comparison is strict, so an edge exactly at the tolerance is not marked.
                    if (Point3D.GetDistanceOfTwoPoints(verts[cme.Start].Position, verts[cme.End].Position) < toltouse)
                    {
                        shortEdges.Add(i);
                    }
                }

                if (shortEdges.Count > 0)
                {
                    ScriptHelper.ExecuteAllOnMainThread(delegate
                            {
                                using (VisualBreakpoint breakpoints = new VisualBreakpoint(true))
                                {
                                    foreach (int shortEdge in shortEdges)
                                    {
                                        // Edges are looked up again by stored index, using the
                                        // connected mesh and vertex list captured above.
                                        OblaLio.ConnectedMeshEdge cme = cm.Edges[shortEdge];
                                        breakpoints.Add(verts[cme.Start].Position, verts[cme.End].Position, Color.Red, -3);
                                    }
                                }
                            }
                        );
                }
            }
        }
    }
}
