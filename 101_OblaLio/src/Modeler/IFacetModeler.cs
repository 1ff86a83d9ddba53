/*
 * Deforms a solid body using a facet body as reference, together with either a second, deformed
 * facet body or a list of displacement vectors. The first Warp returns only a bool. The other
 * overloads return new bodies and a face-to-face map, and take a fit tolerance and a flag to
 * negate the deformation. SolidMeshGap and WarpMeshGaps measure gaps between bodies and meshes.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IFacetModeler
    {
        bool Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, ITracker tracker, IProgressTrackerTask progressTrackerTask);

        ICollection<ISolidBody> Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages);

        ICollection<ISolidBody> Warp(ISolidBody body, IFacetBody facetBodyOriginal, List<Vector> vertexDisplacement, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages);

        bool SolidMeshGap(ISolidBody body, IFacetBody facetBody, out double gap);

        bool WarpMeshGaps(ISolidBody bodyO, ISolidBody bodyW, IFacetBody facetBodyOriginal, IFacetBody facetBodyWarped, double fitTol, out double gapQ0, out double gapQ1);
    }
}
