using System;
using OblaLio.Annotations;
using OblaLio.Drawing;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The drawing part (049): a note moniker resolves to its
    /// note when the view's moniker is an equal but separate instance (ProjectionArrowNoteMoniker,
    /// BendDimensionNoteMoniker); an aligned section relationship whose view moniker has no instance form
    /// is not determined by an instance; a placement watcher made for no sheet does nothing when committed.
    /// </summary>
    public class DrawingNoteMonikersAndWatcherTests
    {
        static readonly Guid Version = Guid.NewGuid();

        static T Answering<T>(string getter, object value)
        {
            return Fake.Of<T>((m, a) => m.Name == getter ? value : null);
        }

        [Fact]
        public void NoteMonikersResolveToTheirNotesThroughEqualMonikers()
        {
            var viewId = new PersistentId(Version, 1);
            var view = Answering<IDrawingView>("get_Moniker", new BasicMoniker<IDrawingView>(viewId));
            var arrow = Answering<IDrawingViewProjectionArrow>("get_Parent", view);
            var arrowNote = Fake.Of<IProjectionArrowNote>((m, a) =>
                m.Name == "get_Parent" ? arrow : m.Name == "get_ImplicitEvalIndex" ? (object)2 : null);

            Assert.True(new ProjectionArrowNoteMoniker<INote>(new BasicMoniker<IDrawingView>(viewId), 2).ResolvesTo(arrowNote));

            var noteId = new PersistentId(Version, 3);
            var container = Answering<IImplicitAnnotationContainer>("get_Moniker", new BasicMoniker<IImplicitAnnotationContainer>(viewId));
            var bendNote = Fake.Of<IBendDimensionNote>((m, a) =>
                m.Name == "get_Parent" ? container : m.Name == "get_ImplicitEvalIndex" ? new BasicMoniker<INote>(noteId) : null);

            Assert.True(new BendDimensionNoteMoniker<INote>(new BasicMoniker<IImplicitAnnotationContainer>(viewId), new BasicMoniker<INote>(noteId)).ResolvesTo(bendNote));
        }

        [Fact]
        public void AnAlignedSectionWithNoInstanceMonikerIsNotDeterminedByAnInstance()
        {
            var viewMoniker = Fake.Of<IMoniker<IDrawingView>>((m, a) => null);
            var view = Answering<IDrawingView>("get_Moniker", viewMoniker);
            var relationship = new AlignedSectionViewAuxiliaryViewRelationship(false, view, 0);

            Assert.False(relationship.DeterminedBy<IEvaluation>(Fake.Of<IInstance>((m, a) => null)));
        }

        [Fact]
        public void AWatcherMadeForNoSheetDoesNothingWhenCommitted()
        {
            var watcher = new WatchAnnotationPlacementRelativeToLeaderAttachViews(null);
            watcher.Commit();

            watcher.Dispose();
        }
    }
}
