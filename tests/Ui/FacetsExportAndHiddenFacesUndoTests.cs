using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A facets export with a null display states in its header the records it
    /// writes, and its page export is written (GraphicsSceneContext FacetsWriter); undo and redo of deleted
    /// hidden faces hide and show each later window's own faces when an earlier window is gone
    /// (UndoDeletedHiddenFaces).
    /// </summary>
    [Collection("Session")]
    public class FacetsExportAndHiddenFacesUndoTests
    {
        [Fact]
        public void AFacetsExportWithANullDisplayCountsOnlyTheRecordsItWritesAndWritesItsPage()
        {
            // The writes are called as Write calls them, without its timing, which reads GraphicsScene (WPF).
            var displays = new[] { new KeyValuePair<TargetId<ObjectId>, IBodyDisplay>(default(TargetId<ObjectId>), null) };
            var writer = GraphicsSceneContext.GetFacetsWriter(GraphicsSceneContext.FacetsWriterType.PartFacets, displays, true, false);
            var bin = new MemoryStream();
            writer.GetType().GetMethod("WriteBin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[] { GraphicsSceneContext.FacetsWriterType.PartFacets, bin });
            Assert.Equal(0, BitConverter.ToInt32(bin.ToArray(), 12));

            var page = new MemoryStream();
            writer.GetType().GetMethod("WriteXaml", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[] { page });
            Assert.True(page.ToArray().Length > 0);
        }

        [Fact]
        public void UndoAndRedoOfDeletedHiddenFacesTouchEachWindowsOwnFacesWhenAnEarlierWindowIsGone()
        {
            INominalBody bodyA = Fake.Of<INominalBody>((m, a) => null), bodyB = Fake.Of<INominalBody>((m, a) => null);
            INominalFace faceA = Fake.Of<INominalFace>((m, a) => null), faceB = Fake.Of<INominalFace>((m, a) => null);
            IHostWindow window = Fake.Of<IHostWindow>((m, a) => null);
            var type = typeof(GraphicsSceneContext).GetNestedType("UndoDeletedHiddenFaces", BindingFlags.NonPublic);
            // Window 1 (body A, face A) is closed; window 2 holds body B with face B.
            var undo = (IUndoAction)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.Instance, null, new object[] {
                false, new List<INominalFace> { faceA, faceB },
                new List<Pair<INominalBody, int>> { new Pair<INominalBody, int>(bodyA, 1), new Pair<INominalBody, int>(bodyB, 1) },
                new List<Pair<int, int>> { new Pair<int, int>(1, 1), new Pair<int, int>(2, 1) } }, null);
            var getWindow = GraphicsSceneContext.GetHostWindowFromId;
            GraphicsSceneContext.GetHostWindowFromId = id => id == 2 ? window : null;
            try
            {
                undo.Apply();
                Assert.Equal(new[] { faceB }, GraphicsSceneContext.HiddenFacesInternal[window][bodyB]);

                GraphicsSceneContext.HiddenFacesInternal[window][bodyB].Add(faceA);
                undo.GetRedoAction().Apply();
                Assert.Equal(new[] { faceA }, GraphicsSceneContext.HiddenFacesInternal[window][bodyB]);
            }
            finally
            {
                GraphicsSceneContext.GetHostWindowFromId = getWindow;
                GraphicsSceneContext.HiddenFacesInternal.Remove(window);
            }
        }
    }
}
