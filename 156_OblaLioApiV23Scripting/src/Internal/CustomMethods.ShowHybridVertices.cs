/*
 * On the main thread, draws each hybrid vertex of a hybrid body as a point. Vertices with both a
 * topological and a geometric vertex are red, and the rest are blue. Points are gathered into two
 * lists and drawn through a VisualBreakpoint that is disposed after both AddPoints calls.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show hybrid vertices. Blue-colored vertices are subD vertices. Red-colored vertices are NURBS vertices.
        public static void ShowHybridVertices(IDesignBody designBody)
        {
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(
                delegate
                    {
                        // The body is resolved to its master; a body that is not hybrid draws
                        // nothing.
                        OblaLio.INominalBody nomBody = OblaLio.Occurrence.GetMaster<OblaLio.INominalBody>(DesignBodyGeneral.Unwrap("designBody", designBody));
                        if (nomBody.Form.Body is OblaLio.Modeler.IHybridBody)
                        {
                            using (VisualBreakpoint breakpoints = new VisualBreakpoint(true))
                            {
                                var vertexList = new List<Vector4f>();
                                var vertexNurbsList = new List<Vector4f>();
                                foreach (var vert in nomBody.Form.Body.Vertices)
                                {
                                    // Vertices that are not hybrid vertices are skipped and drawn
                                    // in neither colour.
                                    var hybridVertex = vert as OblaLio.Modeler.IHybridVertex;
                                    if (hybridVertex != null)
                                    {
                                        var pos = hybridVertex.Position;
                                        // The fourth component is the same -3 that both AddPoints
                                        // calls receive.
                                        var wpos = new Vector4f((float)pos.X, (float)pos.Y, (float)pos.Z, -3);
                                        // Both parts set means red; one part or neither means
                                        // blue.
                                        if ((hybridVertex.TopoVertex != null) && (hybridVertex.GeomVertex != null))
                                        {
                                            vertexNurbsList.Add(wpos);
                                        }
                                        else
                                        {
                                            vertexList.Add(wpos);
                                        }
                                    }
                                }
                                breakpoints.AddPoints(vertexNurbsList.ToArray(), -3, Color.Red);
                                breakpoints.AddPoints(vertexList.ToArray(), -3, Color.Blue);
                            }
                        }
                    }
                );
        }
    }
}
