/*
 * On the main thread, draws points coloured by proportion around the vertices of the current
 * selection. Selected faces, edges and curve points on subdivision bodies add vertices to one set
 * per body: all vertices of a face, both ends of an edge, or the vertex of a curve point. Each
 * body then computes a proportion per vertex for the given distance. Each vertex is drawn as a
 * point whose red channel is that proportion times 255.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    using SM = OblaLio.Modeler;
    using SG = OblaLio.Geometry;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show proportional vertices from the specified distance.
        // The color of vertices represents how close they are from the specified vertices.
        // The specified vertices are defined by the selection.
        public static void ShowProportionalVertices(double dist)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    // Keyed by subdivision body so vertices from different bodies stay apart; the
                    // hash set drops a vertex picked twice, such as an edge end that is also a
                    // face corner.
                    var nomVerts = new Dictionary<SM.ISubDivBody, HashSet<SM.IVertex>>();

                    foreach (var s in Window.ActiveWindow.ActiveContext.Selection)
                    {
                        // Selection kinds other than faces, edges and curve points are ignored.
                        if (s is IDesignFace)
                        {
                            var face = DesignFaceGeneral.Unwrap("designFace", s as IDesignFace);
                            var sdBody = face.Parent.Form.Body as OblaLio.Modeler.ISubDivBody;
                            if (sdBody != null)
                            {
                                // The set is created on first use for each body, even when the
                                // face's modeler face is not a subdivision face and adds no
                                // vertices.
                                if (!nomVerts.TryGetValue(sdBody, out var verts))
                                {
                                    verts = new HashSet<SM.IVertex>();
                                    nomVerts.Add(sdBody, verts);
                                }

                                var sdFace = face.ModelerFace as OblaLio.Modeler.ISubDivFace;

                                if (sdFace != null)
                                {
                                    foreach (var vert in sdFace.Vertices)
                                    {
                                        verts.Add(vert);
                                    }
                                }
                            }
                        }
                        else if (s is IDesignEdge)
                        {
                            var edge = DesignEdgeGeneral.Unwrap("designEdge", s as IDesignEdge);
                            var sdBody = edge.Parent.Form.Body as OblaLio.Modeler.ISubDivBody;
                            if (sdBody != null)
                            {
                                if (!nomVerts.TryGetValue(sdBody, out var verts))
                                {
                                    verts = new HashSet<SM.IVertex>();
                                    nomVerts.Add(sdBody, verts);
                                }

                                var sdEdge = edge.ModelerEdge as OblaLio.Modeler.ISubDivEdge;

                                if (sdEdge != null)
                                {
                                    verts.Add(sdEdge.Start);
                                    verts.Add(sdEdge.End);
                                }
                            }
                        }
                        else if (s is CurvePoint)
                        {
                            // The test is on the concrete CurvePoint type, so other ICurvePoint
                            // implementations fall through; the point's grandparent must be a
                            // nominal body.
                            var dp = CurvePointGeneral.Unwrap("curvePoint", (ICurvePoint)(s as CurvePoint));
                            var nomBody = dp.Parent.Parent as OblaLio.INominalBody;
                            if (nomBody != null)
                            {
                                var sdBody = nomBody.Form.Body as OblaLio.Modeler.ISubDivBody;
                                if (sdBody != null)
                                {
                                    var edgePt = dp as OblaLio.EdgePoint;

                                    if (edgePt != null)
                                    {
                                        if (!nomVerts.TryGetValue(sdBody, out var verts))
                                        {
                                            verts = new HashSet<SM.IVertex>();
                                            nomVerts.Add(sdBody, verts);
                                        }

                                        verts.Add(edgePt.Vertex);
                                    }
                                }
                            }
                        }
                    }

                    using (VisualBreakpoint breakpoints = new VisualBreakpoint(true))
                    {
                        foreach (var body in nomVerts)
                        {
                            // CalculateProportion yields pairs of a vertex and a value, read as
                            // Key and Value.
                            foreach (var pt in body.Key.CalculateProportion(body.Value, dist))
                            {
                                // There is one AddPoints call per vertex, and the red channel is
                                // 255 times the value truncated to int: 0.5 gives 127 and 1.0
                                // gives 255. Color.FromArgb throws for a channel outside 0 to 255,
                                // so values must lie between 0 and 1.
                                breakpoints.AddPoints(
                                    new Vector4f[] { new Vector4f((float)pt.Key.Position.X, (float)pt.Key.Position.Y, (float)pt.Key.Position.Z, -3) }, -3,
                                        Color.FromArgb((int)(255.0f * pt.Value), 0, 0));
                            }
                        }
                    }
                }
                );
        }
    }
}
