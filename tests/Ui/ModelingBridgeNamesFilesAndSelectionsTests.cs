using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.CyroTra;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.Utilities;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The modeling bridge (035 CyroTra) without the native model manager: the
    /// unique name generator never hands out a name twice (MelmedexUniqueNameGenerator), an archive holding an
    /// empty folder extracts (ZipUtilities), saving connectivity data over a longer file leaves no stale bytes
    /// (MelmedexConnectivityManager), equal monikers hash alike (MonikerEqualityComparer), and the named selection
    /// dictionary frees the name of an emptied selection and redoes its steps in recorded order
    /// (MelmedexNamedSelectionReferenceDictionary).
    /// </summary>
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
