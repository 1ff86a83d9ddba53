using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.UserInterface;
using Xunit;
using V23 = OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// All in API 23: each block parameter in a replay value
    /// is prefixed (ReplayVariableValue), a spline point added with no spline records nothing
    /// (DCMReplaceSplineScriptGenerator), and a deleted named selection keeps its quotes
    /// (DeleteNamedSelectionCommandGenerator).
    /// </summary>
    public class ReplayValueSplinePointAndNamedSelectionDeleteTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void EveryBlockParameterInAReplayValueIsPrefixed()
        {
            Type valueType = Program.GetType("OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayCustomVariableValue", true);
            object value = FormatterServices.GetUninitializedObject(valueType);
            GC.SuppressFinalize(value);
            FieldInfo text = valueType.BaseType.GetField("_valueString", BindingFlags.Instance | BindingFlags.NonPublic);
            text.SetValue(value, "width*width");

            valueType.GetMethod("FinalizeScript").Invoke(value, new object[] { "B1", new HashSet<string> { "width" } });

            Assert.Equal("B1.width*B1.width", text.GetValue(value));
        }

        [Fact]
        public void ASplinePointAddedWithNoSplineRecordsNothing()
        {
            var initializer = new DCMReplaceSplineCommandInitializer(Fake.Of<IRootContext>((m, a) => null), null, null, null) { IsAddSplinePoint = true };
            var generator = new V23.DCMReplaceSplineScriptGenerator();

            generator.GeneratePreScript(initializer);

            Assert.Equal(string.Empty, generator.GenerateScript(initializer));
        }

        [Fact]
        public void ADeletedNamedSelectionWithQuotesIsRecordedByThatName()
        {
            var initializer = (DeleteNamedSelectionGroupCommandInitializer)FormatterServices.GetUninitializedObject(typeof(DeleteNamedSelectionGroupCommandInitializer));
            var named = Fake.Of<INamedSelection>((m, a) => m.Name == "get_Name" ? "Bolts \"M6\"" : null);
            typeof(DeleteNamedSelectionGroupCommandInitializer).GetProperty("NamedSelections").SetValue(initializer, new List<INamedSelection> { named });
            var generator = new V23.DeleteNamedSelectionCommandGenerator();

            generator.GeneratePreScript(initializer);

            Assert.Equal("result = NamedSelection.Delete(\"Bolts \\\"M6\\\"\")\n", generator.GenerateScript(initializer));
        }
    }
}
