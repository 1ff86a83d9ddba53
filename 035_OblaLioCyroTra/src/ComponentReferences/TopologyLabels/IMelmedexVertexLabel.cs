/*
 * Lets a vertex label give its B-rep location under a part transformation, possibly null.
 */
using OblaLio.ElroNia;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    internal interface IMelmedexVertexLabel
    {
        Point3D? GetVertexLocationForBRep(ICyroTra modelManager, Matrix partTransformation);
    }
}
