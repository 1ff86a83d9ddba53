using System;
using System.IO;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The SyreNor add-in (037): smart update compares the part
    /// timestamp stored with the last transfer (PartTimestamp.Deserialize) with the one made now, and a stored
    /// snapshot that lacks a part ID, a beam or weld body count or a rendering quality still sees a change of its
    /// bodies' facet quality, instead of counting as unchanged at the first such field. The tests do not reference
    /// the add-in, so it is loaded from its build output beside theirs, as SyreNorIdsSortAndJournalTests does.
    /// </summary>
    public class SyreNorSmartUpdateTests
    {
        static readonly Assembly SyreNor = LoadSyreNor();

        static Assembly LoadSyreNor()
        {
            // <repository>/tests/bin/<configuration>/<framework>/ -> <repository>/037_SyreNor/bin/<configuration>/<framework>/
            var framework = new DirectoryInfo(Path.GetDirectoryName(typeof(SyreNorSmartUpdateTests).Assembly.Location));
            var configuration = framework.Parent;
            var repository = configuration.Parent.Parent.Parent;
            return Assembly.LoadFrom(Path.Combine(repository.FullName, "037_SyreNor", "bin", configuration.Name, framework.Name, "SyreNor.dll"));
        }

        static readonly Type Timestamp = SyreNor.GetType("SyreNor.Processing.Timestamps.PartTimestamp", true);

        /// <summary>A preset facet quality of the given level, as FacetTimestamp stores a RenderQuality.</summary>
        static object Quality(int level)
        {
            object facet = Activator.CreateInstance(SyreNor.GetType("SyreNor.Processing.Timestamps.FacetTimestamp", true));
            facet.GetType().GetProperty("Quality").SetValue(facet, level);
            return facet;
        }

        /// <summary>
        /// A part timestamp of version 3 (the one the constructor writes) for a part at its master's place, with the
        /// given part ID, component counts, rendering quality and one body of the given facet quality, and nothing
        /// else.
        /// </summary>
        static object Snapshot(uint partId, int beamBodies, int weldBodies, int renderingQuality, int bodyQuality)
        {
            object timestamp = Activator.CreateInstance(Timestamp, true);
            // Empty, as the constructor makes them for a part with no named selections, parameters, beams and the like.
            foreach (FieldInfo list in Timestamp.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (list.FieldType.IsArray && list.GetValue(timestamp) == null)
                    list.SetValue(timestamp, Array.CreateInstance(list.FieldType.GetElementType(), 0));
            }
            Type transform = SyreNor.GetType("SyreNor.Processing.Timestamps.TransformTimestamp", true);
            Timestamp.GetProperty("Version").SetValue(timestamp, 3);
            Timestamp.GetProperty("TransformTimestamp").SetValue(timestamp, Activator.CreateInstance(transform, Matrix.Identity));
            Timestamp.GetProperty("PartID").SetValue(timestamp, partId);
            Timestamp.GetProperty("BeamBodyComponentCount").SetValue(timestamp, beamBodies);
            Timestamp.GetProperty("WeldBodyComponentCount").SetValue(timestamp, weldBodies);
            Timestamp.GetProperty("RenderingQuality").SetValue(timestamp, Quality(renderingQuality));
            Array bodies = Array.CreateInstance(Quality(0).GetType(), 1);
            bodies.SetValue(Quality(bodyQuality), 0);
            Timestamp.GetProperty("BodyRenderingQualities").SetValue(timestamp, bodies);
            return timestamp;
        }

        /// <summary>
        /// What HasTimestampChanged asks (AssemblyProcessor): the stored snapshot, read back from the string the last
        /// transfer stored, against the current one.
        /// </summary>
        static bool StoredEqualsCurrent(object stored, object current)
        {
            string text = (string)Timestamp.GetMethod("Serialize").Invoke(stored, null);
            object read = Timestamp.GetMethod("Deserialize", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Invoke(null, new object[] { text });
            return (bool)Timestamp.GetMethod("Equals", new[] { Timestamp }).Invoke(read, new[] { current });
        }

        [Fact]
        public void AStoredSnapshotWithoutPartIdStillSeesAChangedBodyFacetQuality()
        {
            Assert.True(StoredEqualsCurrent(Snapshot(0, 1, 0, 2, 2), Snapshot(0, 1, 0, 2, 2)));

            Assert.False(StoredEqualsCurrent(Snapshot(0, 1, 0, 2, 2), Snapshot(7, 1, 0, 2, 4)));
        }

        [Fact]
        public void AStoredSnapshotWithoutBodyCountsOrRenderingQualityStillSeesAChangedBodyFacetQuality()
        {
            Assert.True(StoredEqualsCurrent(Snapshot(7, 0, 0, 0, 2), Snapshot(7, 2, 1, 3, 2)));

            Assert.False(StoredEqualsCurrent(Snapshot(7, 0, 0, 0, 2), Snapshot(7, 2, 1, 3, 4)));
        }
    }
}
