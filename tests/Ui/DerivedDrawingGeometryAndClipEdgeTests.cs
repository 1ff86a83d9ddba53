using System;
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The derived drawing geometries depend only on the orientation
    /// element their moniker refers to, the invalid car grid description does not equal a valid one, and the
    /// section clip-edge rendering wrappers (049, internal, reached by name) count only the wires they list.
    /// </summary>
    public class DerivedDrawingGeometryAndClipEdgeTests
    {
        [Fact]
        public void ADerivedViewGeometryDoesNotDependOnAnUnrelatedOrientation()
        {
            IOrientationElement referenced = null;
            var moniker = Fake.Of<IMoniker<IOrientationElement>>(
                (m, a) => m.Name == "ResolvesTo" ? (object)ReferenceEquals(a[0], referenced) : null);
            referenced = Fake.Of<IOrientationElement>(
                (m, a) => m.Name == "get_Moniker" && m.ReturnType.IsInstanceOfType(moniker) ? moniker : null);
            IDrawingView view = null;
            view = Fake.Of<IDrawingView>(
                (m, a) => m.Name == "get_Orientation" ? referenced : m.Name == "get_MasterDetailSource" ? view : null);
            var origin = Fake.Of<IDerivedPointGeometry>((m, a) => null);
            var unrelated = Fake.Of<IOrientationElement>((m, a) => null);

            var geometries = new IHasDeterminants[]
            {
                new OrthoDrawingDerivedGeometry(view, origin, true),
                new ThroughRefArrowDerivedGeometry(view, origin),
                new ViewPlaneGeometry(view, origin),
            };

            foreach (IHasDeterminants geometry in geometries)
            {
                Assert.True(geometry.IsDependentOn(referenced));
                Assert.False(geometry.IsDependentOn(unrelated));
            }
        }

        [Fact]
        public void TheInvalidCarGridDescriptionDoesNotEqualAValidOne()
        {
            var valid = Fake.Of<ICarGridSectionDescriptionGeometry>((m, a) => m.Name == "get_IsValid" ? (object)true : null);

            Assert.False(InvalidCarGridSectionDescriptionGeometry.Instance.Equals(valid));
        }

        [Theory]
        [InlineData("OblaLio.Drawing.SkipCompositeSectionClipEdgesRenderingWrapper")]
        [InlineData("OblaLio.Drawing.DetailViewClippedEdgesRenderingWrapper")]
        public void AClipEdgeWrapperCountsOnlyTheWiresItLists(string wrapperName)
        {
            var clipped = Fake.Of<IEdge>((m, a) => null);
            var wires = new List<ExtendedWireRendering> { new ExtendedWireRendering { Topology = clipped }, new ExtendedWireRendering() };
            var baseRendering = Fake.Of<IWireRendering>((m, a) =>
                m.Name == "get_ExtendedWireRenderings" ? wires : m.Name == "get_WireRenderingCount" ? (object)wires.Count : null);
            Type type = typeof(DrawingView).Assembly.GetType(wrapperName, true);
            var wrapper = (IWireRenderingWrapper)Activator.CreateInstance(type, new object[] { null, new List<IEdge> { clipped } });
            wrapper.BaseRendering = baseRendering;
            var listed = (ICollection<ExtendedWireRendering>)wrapper;

            // The wire on the clip edge is left out, so one wire is listed, counted and copied.
            Assert.Single(listed);
            Assert.Equal(1, listed.Count);
            Assert.Equal(new[] { wires[1] }, new List<ExtendedWireRendering>(listed));
        }
    }
}
