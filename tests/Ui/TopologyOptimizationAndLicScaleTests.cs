using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Topology settings saved without constraints load
    /// again (TopoOptSolutionSettingsData), the LIC scale covers only the model box
    /// (SrLICToolHelper), and excluded bodies do not follow the caller's collection
    /// (TopologyOptimizationDataDef).
    /// </summary>
    public class TopologyOptimizationAndLicScaleTests
    {
        [Fact]
        public void TopologySettingsSavedWithoutConstraintsLoadAgain()
        {
            var settings = TopoOptSolutionSettingsData.Create((IMoniker<ISpecialResultsSolution>)null, new List<SolutionConstraintData>());
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, settings);
                stream.Position = 0;
                var loaded = (TopoOptSolutionSettingsData)formatter.Deserialize(stream);

                Assert.Empty(loaded.Constraints);
            }
        }

        [Fact]
        public void TheLicScaleOfABoxAwayFromTheOriginIsTheBoxExtent()
        {
            var scale = SrLICToolHelper.GetScaleFromBoundingBox(Frame.World, new Box(2, 1, 0, 5, 5, 1));

            Assert.Equal(3.0, scale.Item1, 9);
            Assert.Equal(4.0, scale.Item2, 9);
        }

        [Fact]
        public void ExcludedBodiesDoNotFollowTheCallersCollection()
        {
            var def = (TopologyOptimizationDataDef)FormatterServices.GetUninitializedObject(typeof(TopologyOptimizationDataDef));
            typeof(TopologyOptimizationDataDef).GetField("excludedBodies", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(def, new OblaLio.Collections.Set<IMoniker<IEvaluation>>());
            var a = Body();
            var b = Body();
            var excluded = new List<IEvaluation> { a, b };
            var included = new List<IEvaluation> { a };

            def.ExcludeBodies(excluded);
            excluded.Add(Body());
            def.IncludeBodies(included);
            included.Clear();

            Assert.Equal(new[] { b.Moniker }, def.ExcludedBodies.ToArray());
        }

        static IEvaluation Body()
        {
            var moniker = Fake.Of<IMoniker<IEvaluation>>((m, a) => null);
            return Fake.Of<IEvaluation>((m, a) => m.Name == "get_Moniker" ? moniker : null);
        }
    }
}
