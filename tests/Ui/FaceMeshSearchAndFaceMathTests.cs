using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The face mesh control search runs without a seed (RelationSearch);
    /// opposite directions whose components sum to zero compare equal (FaceMath, internal to the main
    /// assembly, so reached by name); a copied search info follows the bodies added to it later
    /// (SearchInfo); a face with an outer and an inner loop encloses the face inside the inner loop,
    /// also after a through hole's loop (RelationSearch.FindEnclosures, private, so reached by name).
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

        [Fact]
        public void AFaceWithAnInnerLoopEnclosesTheFaceInsideIt()
        {
            // A through hole, whose wall leads back to the seed, comes before the inner loop.
            IFace seed = null, side = null, boss = null, hole = null;
            IEdge outerEdge = Fake.Of<IEdge>((m, a) => m.Name == "get_Faces" ? new List<IFace> { seed, side } : null);
            IEdge innerEdge = Fake.Of<IEdge>((m, a) => m.Name == "get_Faces" ? new List<IFace> { seed, boss } : null);
            IEdge holeEdge = Fake.Of<IEdge>((m, a) => m.Name == "get_Faces" ? new List<IFace> { seed, hole } : null);
            IEdge holeBackEdge = Fake.Of<IEdge>((m, a) => m.Name == "get_Faces" ? new List<IFace> { hole, seed } : null);
            ILoop outerLoop = Fake.Of<ILoop>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { outerEdge } : null);
            ILoop innerLoop = Fake.Of<ILoop>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { innerEdge } : null);
            ILoop holeLoop = Fake.Of<ILoop>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { holeEdge } : null);
            seed = Fake.Of<IFace>((m, a) => m.Name == "get_Loops" ? new List<ILoop> { outerLoop, holeLoop, innerLoop } : null);
            side = Fake.Of<IFace>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { outerEdge } : null);
            boss = Fake.Of<IFace>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { innerEdge } : null);
            hole = Fake.Of<IFace>((m, a) => m.Name == "get_Edges" ? new List<IEdge> { holeEdge, holeBackEdge } : null);
            var nomSide = Fake.Of<INominalFace>((m, a) => null);
            var nomBoss = Fake.Of<INominalFace>((m, a) => null);
            var form = Fake.Of<INominalForm>((m, a) => m.Name != "GetDesignFace" ? null : a[0] == boss ? nomBoss : nomSide);
            var nomBody = Fake.Of<INominalBody>((m, a) => m.Name == "get_Form" ? form : null);
            var relations = new List<IInferredRelation>();

            typeof(RelationSearch).GetMethod("FindEnclosures", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new RelationSearch(), new object[] { nomBody, seed, relations });

            Assert.Same(nomBoss, relations.Single().Friends.Single());
        }
    }
}
