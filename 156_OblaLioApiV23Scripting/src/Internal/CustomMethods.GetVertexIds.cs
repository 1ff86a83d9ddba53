/*
 * Maps curve points to vertex indices within their subdivision bodies. Each point is unwrapped to
 * an edge point, its vertex must be a subdivision vertex, that vertex's body must be a subdivision
 * body, and that body supplies the index.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using OblaLio.Modeler;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    using SG = OblaLio.Geometry;
    using SM = OblaLio.Modeler;
    using SC = OblaLio;

    public static partial class CustomMethods
    {
        // Get vertex index of each subD curve point
        public static void GetVertexIds(IList<ICurvePoint> curvePoints, out IList<int> vertexIds)
        {
            SC.EdgePoint ep;
            SM.IVertex vertex;
            SM.ISubDivVertex svertex;
            SM.ISubDivBody sdbody;
            int index;

            // A new list is assigned before the loop, so the out value is never left unset.
            vertexIds = new List<int>();

            // A point that fails any cast is skipped, so the output can be shorter than the input
            // and its positions need not match the input's; an empty input gives an empty list.
            foreach (var curvePoint in curvePoints)
            {
                ep = CurvePointGeneral.Unwrap("curvePoint", curvePoint) as SC.EdgePoint;
                if (ep != null)
                {
                    vertex = ep.Vertex;
                    svertex = vertex as SM.ISubDivVertex;
                    if (svertex != null)
                    {
                        sdbody = svertex.Body as SM.ISubDivBody;
                        if (sdbody != null)
                        {
                            index = sdbody.GetVertexIndex(svertex);
                            vertexIds.Add(index);
                        }
                    }
                }
            }
        }
    }
}
