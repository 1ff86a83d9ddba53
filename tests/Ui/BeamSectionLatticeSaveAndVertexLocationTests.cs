using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A beam's section can be cleared with null (Beam); a lattice aspect saved through ISerializable and read back
    /// through its proxy keeps its density data, and one built from a connected lattice saves and loads without
    /// density data (LatticeBodyAspectDef); a shared beam vertex connection's location is mapped into its
    /// occurrence (SharedBeamVertexConnectionOcc).
    /// </summary>
    public class BeamSectionLatticeSaveAndVertexLocationTests
    {
        [Fact]
        public void ABeamSectionIsClearedWithNull()
        {
            var written = new List<object>();
            var definition = Fake.Of<IBeamDef>((m, args) =>
            {
                if (m.Name == "set_SectionSource")
                    written.Add(args[0]);
                return null;
            });
            var context = Fake.Of<IEvalContext>((m, args) => null);
            var beam = (Beam)Activator.CreateInstance(typeof(Beam), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { context, definition }, null);

            beam.SectionSource = null;

            Assert.Equal(new object[] { ObjectId<IPartDef>.Empty }, written);
        }

        /// <summary>Saves the aspect as the document save does, through ISerializable, and reads it back through
        /// its proxy.</summary>
        static LatticeBodyAspectDef SaveAndLoad(LatticeBodyAspectDef saved)
        {
            Type type = typeof(LatticeBodyAspectDef);
            var info = new SerializationInfo(type, new FormatterConverter());
            ((ISerializable)saved).GetObjectData(info, new StreamingContext());
            var proxy = (IDeserializationProxy)Activator.CreateInstance(
                type.Assembly.GetType("OblaLio.Serialization.LatticeBodyAspectDef_v1", true), true);
            proxy.Deserialize(info, new StreamingContext());
            var loaded = (LatticeBodyAspectDef)FormatterServices.GetUninitializedObject(type);
            proxy.SetObjectData(loaded);
            return loaded;
        }

        [Fact]
        public void ALatticeAspectKeepsItsDensityDataAfterSaveAndLoad()
        {
            var saved = (LatticeBodyAspectDef)FormatterServices.GetUninitializedObject(typeof(LatticeBodyAspectDef));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "latticeDensityData",
                new LatticeDensityData(0.002, 0.005, 1, new List<DensityPoint> { new DensityPoint(1, 2, 3, 0.5) }));

            var loaded = SaveAndLoad(saved);

            Assert.Equal(0.002, loaded.MeshSize);
            Assert.Equal(0.005, loaded.SideLength);
            Assert.Equal(1, loaded.LatticeDensities.Count);
        }

        [Fact]
        public void ALatticeAspectOfAConnectedLatticeSavesAndLoadsWithoutDensityData()
        {
            var saved = (LatticeBodyAspectDef)FormatterServices.GetUninitializedObject(typeof(LatticeBodyAspectDef));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "connectedLatticeData", new ConnectedLattice());

            var loaded = SaveAndLoad(saved);

            Assert.False(loaded.DensityInfoExists);
        }

        [Fact]
        public void AVertexConnectionLocationIsMappedIntoItsOccurrence()
        {
            var instance = Fake.Of<ITransformInstance>((m, args) =>
                m.Name == "get_Transform" ? Matrix.CreateTranslation(new Vector(10, 0, 0)) : null);
            var master = Fake.Of<ISharedBeamVertexConnection>((m, args) =>
                m.Name == "get_Location" ? (object)new Point3D(1, 2, 3) : null);

            var occurrence = new SharedBeamVertexConnectionOcc(instance, master);

            Assert.Equal(new Point3D(11, 2, 3), occurrence.Location);
        }
    }
}
