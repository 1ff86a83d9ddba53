using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Drawing monikers find the note or handle they name when
    /// the parent's moniker is a new but equal instance, and only the one with their index; a broken
    /// view cut without an attachment point compares and hashes; a car grid description equals itself
    /// and not the invalid placeholder.
    /// </summary>
    public class DrawingMonikersAndCarGridTests
    {
        static readonly Guid Version = new Guid("3b7e2f41-8c1d-4a6e-b0f2-5d9c7a1e4b28");

        // Like the real evaluations, each read of Moniker makes a new moniker.
        static T WithMoniker<T, TMoniker>(int id, Func<string, object> other = null)
            where T : class where TMoniker : class, IEvaluation
        {
            return Fake.Of<T>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<TMoniker>)
                    ? new BasicMoniker<TMoniker>(new PersistentId(Version, id))
                    : other == null ? null : other(m.Name));
        }

        [Fact]
        public void ASectionNoteMonikerResolvesToTheNoteOfItsSection()
        {
            var composite = WithMoniker<IPublishedCompositeCrossSection, IPublishedCompositeCrossSection>(1);
            var compositeMoniker = new PublishedCompositeCrossSectionNoteMoniker<IEvaluation>(composite.Moniker, 1);
            var compositeNote = Fake.Of<IPublishedCompositeCrossSectionNote>((m, a) =>
                m.Name == "get_Parent" ? composite : m.Name == "get_ImplicitEvalIndex" ? (object)1 : null);

            var planar = WithMoniker<IPublishedPlanarCrossSection, IPublishedPlanarCrossSection>(2);
            var planarMoniker = new PublishedPlanarCrossSectionNoteMoniker<IEvaluation>(planar.Moniker, 1);
            var planarNote = Fake.Of<IPublishedPlanarCrossSectionNote>((m, a) =>
                m.Name == "get_Parent" ? planar : m.Name == "get_ImplicitEvalIndex" ? (object)1 : null);

            Assert.True(compositeMoniker.ResolvesTo(compositeNote));
            Assert.True(planarMoniker.ResolvesTo(planarNote));
        }

        [Fact]
        public void ADetailBoundaryHandleMonikerResolvesOnlyToTheHandleWithItsIndex()
        {
            var index = new DetailViewGraphicsHandleIndex(2, null);
            var otherIndex = new DetailViewGraphicsHandleIndex(3, null);

            var presentation = WithMoniker<IHasDetailViewEvaluation, IHasDetailViewEvaluation>(3);
            // The graphics' own moniker is typed as the real one gives it.
            var graphics = Fake.Of<IDetailViewGraphics>((m, a) => m.Name == "get_Parent" ? presentation
                : m.Name == "get_Moniker" ? new DetailViewGraphicsMoniker<IEvaluation>(presentation.Moniker) : null);
            var graphicsMoniker = new DetailViewGraphicsHandleMoniker<IEvaluation>(
                new DetailViewGraphicsMoniker<IDetailViewGraphics>(presentation.Moniker), index);
            Func<DetailViewGraphicsHandleIndex, IDetailViewGraphicsHandle> graphicsHandle = i =>
                Fake.Of<IDetailViewGraphicsHandle>((m, a) => m.Name == "get_Parent" ? graphics : m.Name == "get_Index" ? (object)i : null);

            Assert.True(graphicsMoniker.ResolvesTo(graphicsHandle(index)));
            Assert.False(graphicsMoniker.ResolvesTo(graphicsHandle(otherIndex)));

            var region = WithMoniker<IViewRegion, IViewRegion>(4);
            var boundary = Fake.Of<IBrokenOutBoundaryHandle>((m, a) => m.Name == "get_Parent" ? region
                : m.Name == "get_Moniker" ? new BrokenOutBoundaryHandleMoniker<IEvaluation>(region.Moniker, 0) : null);
            var innerMoniker = new BrokenOutBoundaryInnerHandleMoniker<IEvaluation>(
                new BrokenOutBoundaryHandleMoniker<IBrokenOutBoundaryHandle>(region.Moniker, 0), index);
            Func<DetailViewGraphicsHandleIndex, IBrokenOutBoundaryInnerHandle> innerHandle = i =>
                Fake.Of<IBrokenOutBoundaryInnerHandle>((m, a) => m.Name == "get_Parent" ? boundary : m.Name == "get_Index" ? (object)i : null);

            Assert.True(innerMoniker.ResolvesTo(innerHandle(index)));
            Assert.False(innerMoniker.ResolvesTo(innerHandle(otherIndex)));
        }

        [Fact]
        public void ABrokenViewCutWithoutAnAttachmentPointComparesAndHashes()
        {
            var orientation = new BasicMoniker<IBrokenViewCutOrientation>(new PersistentId(Version, 5));
            var attachment = Fake.Of<IDerivedGeometry>((m, a) => null);
            var without = new BrokenViewCut(BrokenViewCutStyle.Straight, null, orientation, null, false, 0.0);
            var with = new BrokenViewCut(BrokenViewCutStyle.Straight, null, orientation, attachment, false, 0.0);

            Assert.False(without.Equals(with));
            Assert.Contains(without, new HashSet<IBrokenViewCut> { without });
        }

        [Fact]
        public void ACarGridDescriptionEqualsItselfAndNotTheInvalidPlaceholder()
        {
            var description = new CarGridSectionDescriptionGeometry("3 x 2 m", "A", "1 m", 7.0, 3, 1.0, 2.0,
                Fake.Of<IUnits>((m, a) => null), new Line(Point3D.Origin, Direction.DirX));

            Assert.True(description.Equals((ICarGridSectionDescriptionGeometry)description));
            Assert.False(description.Equals((ICarGridSectionDescriptionGeometry)InvalidCarGridSectionDescriptionGeometry.Instance));
        }
    }
}
