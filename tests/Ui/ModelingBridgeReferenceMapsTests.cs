using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The modeling bridge's reference maps (035 CyroTra): topology labels and vertex
    /// connections that are equal by content match in hashed sets (MelmedexTopologyLabel, MelmedexVertexConnection);
    /// re-adding a stored shared group is not undone as an add (MelmedexSharedTopologyGroupDictionary); a part
    /// moved to another body id leaves the old id, and removing an unmapped part records nothing
    /// (MelmedexBodyInstanceDictionary).
    /// </summary>
    public class ModelingBridgeReferenceMapsTests
    {
        static readonly Guid Version = Guid.NewGuid();

        static IMoniker Moniker(int id) => new BasicMoniker(new PersistentId(Version, id));

        static MelmedexMonikerLabel Label(int id) => new MelmedexMonikerLabel(Moniker(id));

        [Fact]
        public void LabelsAndConnectionsWithEqualMonikersMatch()
        {
            var labels = new HashSet<MelmedexTopologyLabel> { Label(1) };
            Assert.Contains(Label(1), labels);

            Assert.Equal(new MelmedexVertexConnection(Moniker(2), true), new MelmedexVertexConnection(Moniker(2), true));
        }

        [Fact]
        public void UndoingTheReAddOfAStoredSharedGroupKeepsIt()
        {
            var groups = new MelmedexSharedTopologyGroupDictionary();
            var pairs = new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> { { Label(2), Label(3) } };
            groups.Add(Label(1), pairs);
            groups.ResetDelta();

            groups.Add(Label(1), pairs);
            groups.ApplyDelta(groups.Delta);

            Assert.Equal(1u, groups.Count);
        }

        [Fact]
        public void BodyInstancesKeepOnePartUnderOneId()
        {
            var type = typeof(MelmedexBodyInstanceDictionary).Assembly.GetType("OblaLio.CyroTra.ComponentReferences.MelmedexPartReference");
            var part = (IMelmedexPartReference)Activator.CreateInstance(type, true);
            type.GetField("_cachedPartId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(part, 7u);
            var first = new SCObjectId(1, 1);
            var instances = new MelmedexBodyInstanceDictionary(null);

            instances.Add(first, part);
            instances.Add(new SCObjectId(1, 2), part);
            Assert.False(instances.HasInstancedReference(first));

            var unmapped = new MelmedexBodyInstanceDictionary(null);
            unmapped.RemoveByPartReference(part);
            unmapped.ApplyDelta(unmapped.Delta);
            Assert.False(unmapped.HasInstancedReference(SCObjectId.Empty));
        }
    }
}
