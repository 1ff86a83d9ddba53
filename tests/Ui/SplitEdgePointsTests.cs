using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The split points the V16 script API finds among edges
    /// (146 SplitEdgeProblemArea), for an edge given through its V16 wrapper (073 DesignEdgeGeneral,
    /// internal, so it is reached by name) with a stand-in for the design edge and its modeler edge.
    /// </summary>
    public class SplitEdgePointsTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void AClosedEdgeOnItsOwnHasNoSplitPointAtItsSeam()
        {
            // A circular edge: it starts and ends at the same point.
            var seam = new Point3D(0.01, 0, 0);
            var circle = Fake.Of<IEdge>((m, args) => m.Name == "get_StartPoint" || m.Name == "get_EndPoint" ? (object)seam : null);
            var edge = Fake.Of<INominalEdge>((m, args) => m.Name == "get_ModelerEdge" ? circle : null);
            var wrapper = (IDocObject)Activator.CreateInstance(Program.GetType("OblaLio.Api.V16.DesignEdgeGeneral", true),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { edge }, null);

            var area = new SplitEdgeProblemArea(new List<IDocObject> { wrapper });

            Assert.Empty(area.Points);
        }
    }
}
