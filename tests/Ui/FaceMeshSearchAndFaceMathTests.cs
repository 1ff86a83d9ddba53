using System.Collections.Generic;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Inference;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The face mesh control search runs without a seed (RelationSearch);
    /// opposite directions whose components sum to zero compare equal (FaceMath, internal to the main
    /// assembly, so reached by name); a copied search info follows the bodies added to it later
    /// (SearchInfo).
    /// </summary>
    public class FaceMeshSearchAndFaceMathTests
    {
        static SearchInfo NoBodies()
        {
            return new SearchInfo(Traversal.Instances, new List<INominalBody>());
        }

        [Fact]
        public void TheFaceMeshControlSearchRunsWithoutASeed()
        {
            Assert.Null(RelationSearch.CreateFaceWithMeshControlRelation(NoBodies(), null));
            Assert.Null(RelationSearch.CreateFaceWithMeshBoundaryLayersControlRelation(NoBodies(), null));
        }

        [Fact]
        public void OppositeDirectionsWhoseComponentsSumToZeroCompareEqual()
        {
            var faceMath = typeof(Bootstrapper).Assembly.GetType("OblaLio.Inference.FaceMath", true);
            var compare = faceMath.GetMethod("CompareDirections");

            Assert.Equal(0, compare.Invoke(null, new object[] { new Direction(1, -1, 0), new Direction(-1, 1, 0) }));
        }

        [Fact]
        public void ACopiedSearchInfoFollowsBodiesAddedLater()
        {
            var copy = new SearchInfo(NoBodies());
            var body = Fake.Of<INominalBody>((m, a) => null);
            copy.OtherBodies = new List<INominalBody> { body };

            Assert.Contains(body, copy.OtherBodiesScripting);
        }
    }
}
