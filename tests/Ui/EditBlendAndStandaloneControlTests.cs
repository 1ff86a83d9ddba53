using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A restored edit-blend state is not changed by later edits
    /// (EditBlend); sketch monikers of equal bodies find the same entry (EditBlendSketchMoniker);
    /// a control made in standalone mode disposes and tells so (AbstractControl).
    /// </summary>
    public class EditBlendAndStandaloneControlTests
    {
        static readonly Assembly Program = typeof(EditBlend).Assembly;

        [Fact]
        public void AnEditAfterAnUndoLeavesTheStoredStateAsItWas()
        {
            var set = (EditBlendSet)Activator.CreateInstance(typeof(EditBlendSet), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new INominalFace[0], new UorV[0], new[] { new List<Pair<double, ITrimmedCurve>>() }, null }, null);
            var editBlend = new EditBlend();
            ((List<EditBlendSet>)typeof(EditBlend).GetField("sets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editBlend)).Add(set);
            var undo = editBlend.GetUndoableState();
            var state = undo.GetState();

            undo.RestoreState(state);
            foreach (var restored in editBlend.Sets)
                restored.BaseKnotsAndGrids[0].Add(new Pair<double, ITrimmedCurve>(0.5, null));

            Assert.Empty(state.sets[0].BaseKnotsAndGrids[0]);
        }

        [Fact]
        public void SketchMonikersOfEqualBodyMonikersFindTheSameEntry()
        {
            var instance = Fake.Of<IMoniker<IInstance>>((m, a) => null);
            var type = Program.GetType("OblaLio.EditBlendSketchMoniker`1").MakeGenericType(typeof(IEditBlendSketch));
            Func<object> create = () => Activator.CreateInstance(type,
                new IndirectSourceMoniker<INominalBody>(instance), new IMoniker<INominalFace>[0]);
            var sketches = new Dictionary<object, int> { { create(), 1 } };

            Assert.True(sketches.ContainsKey(create()));
        }

        [Fact]
        public void AControlMadeInStandaloneModeDisposesAndTellsSo()
        {
            var field = typeof(RuntimeHelper).GetField("windowsSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var previous = field.GetValue(null);
            try
            {
                field.SetValue(null, WindowsSystem.Standalone);
                var control = new AbstractControl();
                var disposed = false;
                control.Disposed += (s, e) => disposed = true;

                control.Dispose();

                Assert.True(disposed);
            }
            finally
            {
                field.SetValue(null, previous);
            }
        }
    }
}
