using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Core;
using OblaLio.Inference;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The recorded script of a power selection by surface
    /// area (PowerSelectionSurfaceAreaRelationScriptGenerator, API 16 and 23) and of a rename of a
    /// named selection (RenameNamedSelectionCommandGenerator). The generators are reached by name.
    /// </summary>
    public class SurfaceAreaSearchAndRenameScriptTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V16.ScriptGeneration.PowerSelectionSurfaceAreaRelationScriptGenerator")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.ScriptGeneration.PowerSelectionSurfaceAreaRelationScriptGenerator")]
        public void ASearchBySurfaceAreaIsRecordedAsASearchBySurfaceArea(string generatorName)
        {
            var scripter = new SurfaceAreaRelationScripter(null, 0, BodySurfaceAreaRelation.SurfaceAreaComparison.Equal, true)
            {
                SeedItems = new List<IEvaluation>()
            };
            Type generatorType = Program.GetType(generatorName, true);
            object generator = Activator.CreateInstance(generatorType);

            string script = (string)generatorType.GetMethod("GenerateScript", new[] { typeof(SurfaceAreaRelationScripter) })
                .Invoke(generator, new object[] { scripter });

            Assert.StartsWith("PowerSelection.Bodies.BySurfaceArea(", script);
        }

        [Fact]
        public void ARenameToANameWithQuotesAndABackslashIsRecordedAsThatName()
        {
            Type initializerType = Program.GetType("OblaLio.Commands.RenameNamedSelectionCommandInitializer", true);
            object initializer = FormatterServices.GetUninitializedObject(initializerType);
            initializerType.GetProperty("OldName").SetValue(initializer, "Bolts");
            initializerType.GetProperty("NewName").SetValue(initializer, "Bolts \"M6\" A\\B");
            Type generatorType = Program.GetType("OblaLio.Api.V16.ScriptGeneration.RenameNamedSelectionCommandGenerator", true);
            object generator = Activator.CreateInstance(generatorType);

            string script = (string)generatorType.GetMethod("GenerateScript", new[] { initializerType })
                .Invoke(generator, new[] { initializer });

            Assert.Equal("result = NamedSelection.Rename(\"Bolts\", \"Bolts \\\"M6\\\" A\\\\B\")\n", script);
        }
    }
}
