using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23;
using Xunit;
using DocMoniker = OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IDocObject>;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The SyreNor add-in (037): IdTable hands out no ID twice
    /// and gives no assembly ID as a part ID, FlattenedComponentSorter keeps the reverse-depth order, and the Fluent
    /// journal of PluginAddin keeps a document path with an apostrophe one Python string. The tests do not reference
    /// the add-in, so it is loaded from its build output beside theirs.
    /// </summary>
    public class SyreNorIdsSortAndJournalTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static readonly Assembly SyreNor = LoadSyreNor();

        static Assembly LoadSyreNor()
        {
            // <repository>/tests/bin/<configuration>/<framework>/ -> <repository>/037_SyreNor/bin/<configuration>/<framework>/
            var framework = new DirectoryInfo(Path.GetDirectoryName(typeof(SyreNorIdsSortAndJournalTests).Assembly.Location));
            var configuration = framework.Parent;
            var repository = configuration.Parent.Parent.Parent;
            return Assembly.LoadFrom(Path.Combine(repository.FullName, "037_SyreNor", "bin", configuration.Name, framework.Name, "SyreNor.dll"));
        }

        static IDocObject NewDocObject()
        {
            var wrap = typeof(DocMoniker).GetMethod("Wrap", Private, null, new[] { typeof(IMoniker) }, null);
            var moniker = (DocMoniker)wrap.Invoke(null, new object[] { Fake.Of<IMoniker>((m, args) => null) });
            return Fake.Of<IDocObject>((m, args) => m.Name == "get_Moniker" ? moniker : null);
        }

        /// <summary>An IdTable loaded with the given (object, id) entries, and its ID lookups.</summary>
        class IdTable
        {
            readonly object table = Activator.CreateInstance(SyreNor.GetType("RenbeNo.IdTable", true));

            public IdTable(params (IDocObject obj, uint id)[] stored)
            {
                Type entryType = table.GetType().GetNestedType("Entry");
                Array entries = Array.CreateInstance(entryType, stored.Length);
                for (int i = 0; i < stored.Length; i++)
                {
                    entries.SetValue(Activator.CreateInstance(entryType, stored[i].obj.Moniker, stored[i].id, null, false), i);
                }
                table.GetType().GetProperty("Table").SetValue(table, entries);
            }

            /// <summary>The first part and assembly IDs (partIdBase, assemblyIdBase).</summary>
            public static uint Part => Base("partIdBase");
            public static uint Assembly => Base("assemblyIdBase");

            static uint Base(string name) => (uint)SyreNor.GetType("RenbeNo.IdTable", true).GetField(name, Private).GetRawConstantValue();

            uint Lookup(string name, IDocObject obj, uint idBase) => (uint)table.GetType()
                .GetMethod(name, Private, null, new[] { typeof(IDocObject), typeof(uint) }, null)
                .Invoke(table, new object[] { obj, idBase });

            public uint PartId(IDocObject obj) => Lookup("GetPartId", obj, Part);

            public uint AssemblyId(IDocObject obj) => Lookup("GetAssemblyId", obj, Assembly);
        }

        [Fact]
        public void AnObjectThatChangedKindGetsAnIdNoOtherHas()
        {
            // Stored as a part before, an assembly now, beside an assembly that is new.
            var formerPart = NewDocObject();
            var newAssembly = NewDocObject();
            var ids = new IdTable((formerPart, IdTable.Part));
            Assert.NotEqual(ids.AssemblyId(newAssembly), ids.AssemblyId(formerPart));

            // Stored as an assembly before, a part now, beside a part stored before.
            var formerAssembly = NewDocObject();
            var part = NewDocObject();
            ids = new IdTable((formerAssembly, IdTable.Assembly), (part, IdTable.Part));
            Assert.NotEqual(ids.PartId(part), ids.PartId(formerAssembly));
        }

        [Fact]
        public void APartLookupDoesNotTakeTheAssemblyIdOfTheSameObject()
        {
            var obj = NewDocObject();
            var ids = new IdTable();
            uint assemblyId = ids.AssemblyId(obj);

            uint partId = ids.PartId(obj);

            Assert.NotEqual(assemblyId, partId);
            Assert.Equal(partId, ids.PartId(obj));
        }

        [Fact]
        public void FlattenedComponentsComeDeepestFirstInTheirOrder()
        {
            Type component = SyreNor.GetType("SyreNor.TransferComponents.ITransferComponent", true);
            // As ProcessFlattenedComponent lists a root (depth 0) with a leaf child A and a sub-assembly B holding
            // leaves C and D: each part after its children.
            var depths = new uint[] { 1, 2, 2, 1, 0 };
            var components = depths.Select(depth => Fake.Of(component, (m, args) => m.Name == "get_Depth" ? (object)depth : null)).ToList();
            var unsorted = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(component));
            components.ForEach(c => unsorted.Add(c));

            var sorted = (IList)SyreNor.GetType("SyreNor.Processing.Utilities.FlattenedComponentSorter", true)
                .GetMethod("SortReverseBreadthFirst", Private).Invoke(null, new object[] { unsorted });

            var expected = components.Select((c, i) => (c, i)).OrderByDescending(p => depths[p.i]).ThenBy(p => p.i).Select(p => p.c);
            Assert.Equal(expected.Select(c => components.IndexOf(c)), sorted.Cast<object>().Select(c => components.IndexOf(c)));
        }

        [Fact]
        public void TheFluentJournalKeepsAPathWithAnApostropheInOneString()
        {
            Type addIn = SyreNor.GetType("SyreNor.PluginAddin", true);
            object plugin = Activator.CreateInstance(addIn);
            object custom = Enum.Parse(addIn.GetNestedType("FluentWorkflowMode", BindingFlags.NonPublic), "Custom");
            var python = IronPython.Hosting.Python.CreateEngine();

            foreach (string documentPath in new[] { @"C:\Users\O'Brien\Designs\pump.scdoc", @"C:\Users\'quoted'\pump.scdoc" })
            {
                var journalPath = (string)addIn.GetMethod("WriteJournalFile", Private).Invoke(plugin, new object[] { custom, documentPath, "mm" });
                string line = File.ReadAllLines(journalPath).Single(l => l.Contains("setState("));
                File.Delete(journalPath);

                // (%py-exec "workflow.TaskObject['Import Geometry'].Arguments.setState({...})")
                int start = line.IndexOf("setState(", StringComparison.Ordinal) + "setState(".Length;
                string arguments = line.Substring(start, line.LastIndexOf(")\")", StringComparison.Ordinal) - start);
                var state = python.Execute<IDictionary<object, object>>(arguments);

                Assert.Equal(documentPath, state["FileName"]);
            }
        }
    }
}
