using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.CyroTra;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.SupplementalDataProcessing.CrossSections;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra.Synchronization;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using WelsaFen.ReferenceManager.COM;
using Xunit;
using static OblaLio.Tests.Ui.SheetMetalDefinitionsAndSkewLinesTests;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The modeling bridge (035 CyroTra) without the native model manager: the
    /// unique name generator never hands out a name twice (MelmedexUniqueNameGenerator), an archive holding an
    /// empty folder extracts (ZipUtilities), saving connectivity data over a longer file leaves no stale bytes
    /// (MelmedexConnectivityManager), equal monikers hash alike (MonikerEqualityComparer), and the named selection
    /// dictionary frees the name of an emptied selection and redoes its steps in recorded order
    /// (MelmedexNamedSelectionReferenceDictionary); a saved attribute loads with its extension data
    /// (MelmedexReferencePersistanceHelper), a renamed body compares the name attribute of its own topology, not another
    /// body's of the same part (MelmedexMeshBodySynchronizer, MelmedexNominalBodySynchronizer), and a coordinate system or plane renamed to the name it has keeps it
    /// (MelmedexCoordinateSystemData, MelmedexPlaneData).
    /// </summary>
    [Collection("Session")]
    public class ModelingBridgeNamesFilesAndSelectionsTests
    {
        [Fact]
        public void ANameHandedOutWithASuffixIsNotHandedOutAgain()
        {
            var generator = new MelmedexUniqueNameGenerator();

            var names = new[] { generator.GetUniqueName("Body"), generator.GetUniqueName("Body") };
            string direct = generator.GetUniqueName(names[1]);

            Assert.DoesNotContain(direct, names);
        }

        [Fact]
        public void AnArchiveWithAnEmptyFolderExtracts()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string source = Path.Combine(root, "source"), target = Path.Combine(root, "target");
            Directory.CreateDirectory(Path.Combine(source, "empty"));
            File.WriteAllText(Path.Combine(source, "data.txt"), "data");
            try
            {
                Type zip = typeof(MelmedexUniqueNameGenerator).Assembly.GetType("OblaLio.CyroTra.Utilities.ZipUtilities", true);
                Type options = zip.Assembly.GetType("OblaLio.CyroTra.Utilities.OverwriteOptions", true);
                object always = Enum.Parse(options, "Always");
                string archive = Path.Combine(root, "model.mmdoc");
                Invoke(zip, "CreateFromDirectory", source, archive, always);

                Invoke(zip, "ExtractToDirectory", archive, target, always);

                Assert.True(Directory.Exists(Path.Combine(target, "empty")));
                Assert.Equal("data", File.ReadAllText(Path.Combine(target, "data.txt")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void SavingOverALongerFileLeavesNoStaleBytes()
        {
            string fresh = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string reused = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(fresh);
            Directory.CreateDirectory(reused);
            try
            {
                var manager = new MelmedexConnectivityManager(null);
                manager.Save(fresh);
                long length = new FileInfo(Path.Combine(fresh, "ConnectivityData.bin")).Length;
                File.WriteAllBytes(Path.Combine(reused, "ConnectivityData.bin"), new byte[length + 64]);

                manager.Save(reused);

                Assert.Equal(length, new FileInfo(Path.Combine(reused, "ConnectivityData.bin")).Length);
            }
            finally
            {
                Directory.Delete(fresh, true);
                Directory.Delete(reused, true);
            }
        }

        [Fact]
        public void TwoMonikersNamingTheSameEntityAreOneKey()
        {
            var set = new HashSet<IMoniker>(new global::CyroTra.Utilities.MonikerEqualityComparer()) { new TextMoniker("face 1") };

            Assert.Contains(new TextMoniker("face 1"), set);
        }

        [Fact]
        public void ASelectionThatLosesItsLastTopologyFreesItsName()
        {
            var dictionary = new MelmedexNamedSelectionReferenceDictionary();
            var first = new TextMoniker("selection 1");
            dictionary.Add(first, "Selection", Topology(1));
            dictionary.Remove(first, Topology(1));

            dictionary.Add(new TextMoniker("selection 2"), "Selection", Topology(2));

            Assert.Equal(1u, dictionary.Count);
            Assert.Null(dictionary.GetNamedSelectionReference(first));
        }

        [Fact]
        public void RedoReplaysAnAddAndItsRemovalInOrder()
        {
            var dictionary = new MelmedexNamedSelectionReferenceDictionary();
            var moniker = new TextMoniker("selection 1");
            dictionary.Add(moniker, "Selection", Topology(1));
            dictionary.Add(moniker, "Selection", Topology(2));
            dictionary.Remove(moniker, Topology(2));
            var delta = dictionary.Delta;

            dictionary.ApplyDelta(delta);
            dictionary.ApplyDelta(delta.GetReverseDelta());

            Assert.Equal(new uint[] { 1 }, dictionary.GetNamedSelectionReference(moniker).TopologyReferences.Select(t => t.ReferenceId));
        }

        [Fact]
        public void AnAttributeLoadedFromItsRecordKeepsItsExtensionData()
        {
            var modelManager = ModelManager();
            var raw = Fake.Of<IMelvirenModelerReferenceCOM>((method, args) => null);
            var references = (MelmedexReferenceManager)FormatterServices.GetUninitializedObject(typeof(MelmedexReferenceManager));
            SetField(references, "_referenceManager", new Melmedex.Modeling.ModelManager.MelmedexReferenceManager(Fake.Of<IMelvirenReferenceManagerCOM>((method, args) => raw)));
            SetField(references, "_modelManagerQuery", Query(null));
            SetField(modelManager, "_referenceManager", references);
            var saved = Attribute("CrossSection:Beam", 5, null);
            saved.ExtensionData = new MelmedexCrossSectionAttributeExtensionData(3, "Rectangle", new SectionAttributeData());
            var stream = new MemoryStream();
            saved.Save(new BinaryWriter(stream));
            stream.Position = 0;

            var loaded = MelmedexReferencePersistanceHelper.LoadAttributeReference(new BinaryReader(stream), modelManager);

            Assert.Equal("Rectangle", Assert.IsType<MelmedexCrossSectionAttributeExtensionData>(loaded.ExtensionData).SectionName);
        }

        [Fact]
        public void ACoordinateSystemRenamedToItsOwnNameKeepsIt()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Named", out holder);
            try
            {
                ICoordinateSystem system = null;
                Assert.True(Session.Current.ExecuteCommand("Coordinate system", delegate
                {
                    system = CoordinateSystem.Create(design.RootPart, new Frame(Point3D.Origin, Direction.DirX, Direction.DirY), "Axes");
                }));
                var modelManager = ModelManager();
                var attribute = Attribute(modelManager.UniqueNameGenerator.GetUniqueName("CoordinateSystem:Axes"), 1, null);
                attribute.Moniker = system.Moniker;
                modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Add(Assembly(), attribute);

                new MelmedexCoordinateSystemData(modelManager).UpdateCoordinateSystemName(system);

                Assert.Equal("CoordinateSystem:Axes", attribute.Name);
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void APlaneRenamedToItsOwnNameKeepsIt()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Planed", out holder);
            try
            {
                IPlanarEvaluation datum = null;
                Assert.True(Session.Current.ExecuteCommand("Plane", delegate
                {
                    datum = Datum.Create(design.RootPart, Plane.PlaneXY, DatumType.Reference);
                }));
                var modelManager = ModelManager();
                var plane = (MelmedexPlaneReference)Activator.CreateInstance(typeof(MelmedexPlaneReference), true);
                plane.Name = modelManager.UniqueNameGenerator.GetUniqueName(StaticUtilities.GetEvaluationName(datum));
                plane.Moniker = datum.Moniker;
                modelManager.ConnectivityManager.AssemblyPlaneReferencesDictionary.Add(Assembly(), plane);

                new MelmedexPlaneData(modelManager).UpdatePlaneName(datum);

                Assert.Equal(StaticUtilities.GetEvaluationName(datum), plane.Name);
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void ARenamedMeshBodyComparesItsOwnNameAttribute()
        {
            IMelmedexAttributeReference asked = null;
            var modelManager = ModelManager();
            SetField(modelManager, "_modelManagerQuery", Query(attribute => asked = attribute));
            var moniker = Fake.Of<IMoniker<IMesh>>((method, args) => method.Name == "ToString" ? "mesh 2" : null);
            var mesh = Fake.Of<IMesh>((method, args) => method.Name == "get_Moniker" ? moniker : null);
            var own = BodyNames(modelManager, moniker);
            var changes = new MelmedexModelSynchronizationChangeSet<IMesh>();
            changes.ChangedEntities.Add(mesh);

            new MelmedexMeshBodySynchronizer(modelManager).Synchronize(changes, eUpdateHint.NameChanged);

            Assert.Same(own, asked);
        }

        [Fact]
        public void ARenamedSolidBodyComparesItsOwnNameAttribute()
        {
            IMelmedexAttributeReference asked = null;
            var modelManager = ModelManager();
            SetField(modelManager, "_modelManagerQuery", Query(attribute => asked = attribute));
            var moniker = Fake.Of<IMoniker<INominalBody>>((method, args) => method.Name == "ToString" ? "body 2" : null);
            var body = Fake.Of<INominalBody>((method, args) => method.Name == "get_Moniker" ? moniker : null);
            var own = BodyNames(modelManager, moniker);

            typeof(MelmedexNominalBodySynchronizer).GetMethod("ProcessNameChange", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new MelmedexNominalBodySynchronizer(modelManager), new object[] { body });

            Assert.Same(own, asked);
        }

        /// <summary>
        /// The model manager as the bridge's classes reach it, with no native model manager behind it: empty
        /// reference dictionaries, a name generator and an engine that does nothing.
        /// </summary>
        static global::OblaLio.CyroTra.CyroTra ModelManager()
        {
            var modelManager = (global::OblaLio.CyroTra.CyroTra)FormatterServices.GetUninitializedObject(typeof(global::OblaLio.CyroTra.CyroTra));
            SetField(modelManager, "_connectivityManager", new MelmedexConnectivityManager(modelManager));
            SetField(modelManager, "_uniqueNameGenerator", new MelmedexUniqueNameGenerator());
            SetField(modelManager, "_modelManagerEngine", Fake.Of<ICyroTraEngine>((method, args) => null));
            return modelManager;
        }

        /// <summary>A query whose attribute query tells <c>valueAsked</c> each attribute whose value is read, and knows no value.</summary>
        static ICyroTraQuery Query(Action<IMelmedexAttributeReference> valueAsked)
        {
            var attributes = Fake.Of<IMelmedexAttributeQuery>((method, args) =>
            {
                if (method.Name == "GetAttributeValue")
                    valueAsked((IMelmedexAttributeReference)args[0]);
                return null;
            });
            return Fake.Of<ICyroTraQuery>((method, args) => method.Name == "get_AttributeQuery" ? attributes : null);
        }

        /// <summary>An attribute reference as Load leaves it: named, its id known, on the given topology.</summary>
        static MelmedexAttributeReference Attribute(string name, uint id, MelmedexTopologyReference topology)
        {
            var attribute = (MelmedexAttributeReference)Activator.CreateInstance(typeof(MelmedexAttributeReference), true);
            SetField(attribute, "_cachedAttributeId", id);
            attribute.Name = name;
            attribute.TopologyReference = topology;
            return attribute;
        }

        /// <summary>The root assembly's reference as Load leaves it, its id known.</summary>
        static IMelmedexAssemblyReference Assembly()
        {
            var assembly = (IMelmedexAssemblyReference)Activator.CreateInstance(typeof(MelmedexComponentReference).Assembly.GetType("OblaLio.CyroTra.ComponentReferences.MelmedexAssemblyReference"), true);
            SetField(assembly, "_cachedAssemblyId", (uint?)1);
            return assembly;
        }

        /// <summary>
        /// A part of two bodies, each with its body name attribute, the other body's first; the body of
        /// <c>moniker</c> is topology 2. Gives that body's attribute.
        /// </summary>
        static MelmedexAttributeReference BodyNames(global::OblaLio.CyroTra.CyroTra modelManager, IMoniker moniker)
        {
            var part = (IMelmedexPartReference)Activator.CreateInstance(typeof(MelmedexComponentReference).Assembly.GetType("OblaLio.CyroTra.ComponentReferences.MelmedexPartReference"), true);
            SetField(part, "_cachedPartId", (uint?)7);
            SetField(part, "_modelerReference", Fake.Of<IMelvirenModelerReferenceCOM>((method, args) => method.Name == "IsEqual" ? (object)true : null));
            modelManager.ConnectivityManager.PartReferenceDictionary.Add(moniker, part);
            modelManager.ConnectivityManager.TopologyReferenceDictionary.Add(new MelmedexMonikerLabel(moniker), Topology(2));
            var own = Attribute("Body Name:", 2, Topology(2));
            modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(part, Attribute("Body Name:", 1, Topology(1)));
            modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(part, own);
            return own;
        }

        static void Invoke(Type type, string method, params object[] args) =>
            type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

        /// <summary>A topology reference as Load leaves it: its id known, no native reference behind it.</summary>
        static MelmedexTopologyReference Topology(uint id)
        {
            var reference = (MelmedexTopologyReference)Activator.CreateInstance(typeof(MelmedexTopologyReference), true);
            typeof(MelmedexTopologyReference).GetField("_cachedReferenceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reference, id);
            return reference;
        }

        /// <summary>A moniker known only by its string, as the comparer and the dictionary see it.</summary>
        class TextMoniker : IMoniker
        {
            readonly string text;
            public TextMoniker(string text) { this.text = text; }
            public override string ToString() => text;
            public IEvaluation Resolve(IEvalContext context) => null;
            public ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) => null;
            public bool IsDirectlyResolvable(IDocument doc, IDefinition def) => false;
            public bool IsResolvable(IDocument doc, IDefinition def) => false;
            public bool ResolvesTo(IEvaluation eval) => false;
            public InterDocRelationship InterDocRelationship => default(InterDocRelationship);
            public bool HasInterDocRelationship => false;
            public bool SupportsMonikerSurvivors => false;
            public IMoniker<T> ConvertToTypedMoniker<T>() where T : class, IEvaluation => null;
            public bool IsCanonical => true;
        }
    }
}
