using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A GUID at the very end of a text is replaced
    /// (Document), an external moniker with no target document can be hashed (ExternalMoniker),
    /// definition-backed lists and dictionaries take values that have no ordering
    /// (DefinitionList, DefinitionDictionary), and purging autosave indexes of a missing folder
    /// does nothing (Autosave); two worker types get two keys (DefinitionUpdateWorker), and an
    /// operation wrapper's parameters follow a changed operation (OperationWrapper).
    /// </summary>
    public class DocumentGuidMonikerDefinitionsAndAutosaveTests
    {
        [Fact]
        public void AGuidThatIsTheWholeTextIsReplaced()
        {
            var oldGuid = Guid.NewGuid();
            var newGuid = Guid.NewGuid();
            var map = new Dictionary<Guid, Guid> { { oldGuid, newGuid } };

            string text = global::OblaLio.Document.MultipleGuidSearchAndReplace(oldGuid.ToString(), map, out HashSet<Guid> unused);

            Assert.Equal(newGuid.ToString(), text);
            Assert.Empty(unused);
        }

        [Fact]
        public void AnExternalMonikerWithNoTargetGoesIntoAHashSet()
        {
            var moniker = new ExternalMoniker<IEvaluation>(null, new PersistentId(Guid.NewGuid(), 7));

            var set = new HashSet<object> { moniker };

            Assert.Contains(moniker, set);
        }

        [Fact]
        public void DefinitionListsAndDictionariesTakeValuesWithNoOrdering()
        {
            // A definition in no document: its backups are skipped.
            var def = (Definition)FormatterServices.GetUninitializedObject(typeof(LooseDefinition));
            object first = new object();
            object second = new object();

            IList<object> list = new DefinitionList<object>(def, new List<object> { first });
            list[0] = second;
            Assert.Same(second, list[0]);

            var dictionary = new DefinitionDictionary<string, object>(def, new Dictionary<string, object> { { "a", first } });
            dictionary["a"] = second;
            Assert.Same(second, dictionary["a"]);
        }

        [Fact]
        public void PurgingAutosaveIndexesOfAMissingFolderDoesNothing()
        {
            string old = UserSettings.Default.AutosaveLocation;
            UserSettings.Default.AutosaveLocation = Path.Combine(Path.GetTempPath(), "no-such-autosave-" + Guid.NewGuid().ToString("N"));
            try
            {
                new Autosave().PurgeAutosaveXML();
            }
            finally
            {
                UserSettings.Default.AutosaveLocation = old;
            }
        }

        [Fact]
        public void TwoWorkerTypesGetTwoKeys()
        {
            DefinitionUpdateWorkerKey first = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
            DefinitionUpdateWorkerKey second = DefaultDefinitionUpdateWorkerWithPostUpdate.StaticKey;

            Assert.False(first.IsEmpty);
            Assert.NotEqual(first, second);
        }

        [Fact]
        public void AnOperationWrapperHasAParameterForEachParameterOfItsChangedOperation()
        {
            var infos = new List<IValueInfo> { null };
            var operation = Fake.Of<OblaLio.Configurations.IOperation>((m, a) => m.Name == "get_ParameterInfos" ? infos : null);
            var def = Fake.Of<OblaLio.Configurations.IOperationWrapperDef>((m, a) => m.Name == "get_Operation" ? operation : null);
            // Each ask gives a new state, as after each change of the document.
            var context = Fake.Of<IEvalContext>((m, a) => m.Name == "GetUpdateState" ? Fake.Of<IUpdateState>((m2, a2) => null) : null);
            var wrapper = new OblaLio.Configurations.OperationWrapper(context, def);
            Assert.Single(wrapper.Parameters);

            infos.Add(null);

            Assert.Equal(2, wrapper.Parameters.Count);
        }

        sealed class LooseDefinition : Definition
        {
            LooseDefinition() : base((OblaLio.Serialization.IDeserializationProxy)null) { }

            public override IDefinition Clone()
            {
                return this;
            }

            public override IEvaluation CreateEvaluation(IEvalContext context)
            {
                return null;
            }
        }
    }
}
