using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.UserInterface;
using OblaLio.Validation;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A report written to a full disk gives false
    /// (MeshReport); a tool proxy definition saved through ISerializable
    /// writes its own fields (ToolProxyDef, PullToolProxyDef); the cache guard restores the earlier
    /// state and a disabled cache resolves in the asked context (StoredSelectionDef); deleting the
    /// undone-to state keeps the undo stream usable (StrideUndoStream).
    /// </summary>
    public class MeshReportProxyDefsStoredSelectionAndUndoStreamTests
    {
        [Fact]
        public void AReportWrittenToAFullDiskGivesFalse()
        {
            Assert.False(MeshReport.Serialize("/dev/full", new MeshReport()));
        }

        [Theory]
        [InlineData("OblaLio.ToolProxyDef", "anchor")]
        [InlineData("OblaLio.UserInterface.PullToolProxyDef", "pullMode")]
        public void AToolProxyDefinitionSavedThroughISerializableWritesItsOwnFields(string typeName, string key)
        {
            Type type = typeof(ToolProxyDef).Assembly.GetType(typeName, true);
            var definition = (ISerializable)FormatterServices.GetUninitializedObject(type);
            var info = new SerializationInfo(type, new FormatterConverter());

            definition.GetObjectData(info, new StreamingContext());

            var names = new List<string>();
            foreach (SerializationEntry entry in info)
                names.Add(entry.Name);
            Assert.Contains(key, names);
        }

        [Fact]
        public void AfterACacheGuardTheSelectionResolvesInTheAskedContext()
        {
            IEvalContext contextA = Fake.Of<IEvalContext>((m, a) => null);
            IEvalContext contextB = Fake.Of<IEvalContext>((m, a) => null);
            IEvaluation inA = Fake.Of<IEvaluation>((m, a) => null);
            IEvaluation inB = Fake.Of<IEvaluation>((m, a) => null);
            IMoniker<IEvaluation> moniker = Fake.Of<IMoniker<IEvaluation>>((m, a) =>
                m.Name == "Resolve" ? (ReferenceEquals(a[0], contextA) ? inA : inB) : null);
            var definition = (StoredSelectionDef)FormatterServices.GetUninitializedObject(typeof(StoredSelectionDef));
            typeof(StoredSelectionDef).GetField("selections", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(definition,
                new Dictionary<SelectionBucket, List<IMoniker<IEvaluation>>> { [SelectionBucket.Primary] = new List<IMoniker<IEvaluation>> { moniker } });
            try
            {
                using (new StoredSelectionDef.MonikerCacheGuard(true)) { }

                Assert.Same(inA, definition.GetSelectionOfEvals(SelectionBucket.Primary, contextA).Single());
                Assert.Same(inB, definition.GetSelectionOfEvals(SelectionBucket.Primary, contextB).Single());
            }
            finally
            {
                StoredSelectionDef.EnableMonikerCache(false);
            }
        }

        class Step : StrideDelta
        {
            public Step(StrideUndoStream stream) : base(stream) { }
            public override void RollForward() { }
            public override void RollBackward() { }
            public override void Sever() { }
        }

        [Fact]
        public void AfterTheUndoneToStateIsDeletedANewStepIsRecorded()
        {
            var stream = new StrideUndoStream(0);
            var first = new Step(stream);
            stream.AddAction(first);
            stream.AddAction(new Step(stream));
            // Where an undo of the second step leaves the stream (Goto needs the native modeler).
            typeof(StrideUndoStream).GetField("m_activeState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stream, first.m_state);

            stream.DeleteStateAndOlder(first.m_state);
            var third = new Step(stream);
            stream.AddAction(third);

            Assert.Equal(third.m_state, stream.ActiveState);
            Assert.True(stream.ContainsState(third.m_state));
        }
    }
}
