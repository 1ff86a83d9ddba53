using System;
using System.Linq;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// API 23 script generation: merged named selections
    /// keep quotes in their names, and a feature-track block gives a line parameter a line that
    /// builds.
    /// </summary>
    public class NamedSelectionMergeAndFeatureTrackLineTests
    {
        [Fact]
        public void MergedNamedSelectionsWithQuotesInTheirNamesAreRecordedAsThoseNames()
        {
            var target = Fake.Of<INamedSelection>((m, a) => m.Name == "get_Name" ? "Bolts \"M6\"" : null);
            var merged = Fake.Of<INamedSelection>((m, a) => m.Name == "get_Name" ? "Nuts" : null);
            var initializer = new MergeNamedSelectionsCommandInitializer(target, new[] { merged });
            var generator = new OblaLio.Api.V23.Scripting.Internal.ScriptGeneration.MergeNamedSelectionCommandGenerator();

            generator.GeneratePreScript(initializer);

            Assert.Equal("result = NamedSelection.Merge(\"Bolts \\\"M6\\\"\", \"Nuts\")\n", generator.GenerateScript(initializer));
        }

        [Fact]
        public void AFeatureTrackLineParameterIsALineThroughTheOrigin()
        {
            var create = typeof(OblaLio.Api.V23.Scripting.Commands.DatumLineCreator).GetMethods().Single(m => m.Name == "Create"
                && m.GetParameters().Any(p => p.ParameterType == typeof(OblaLio.Api.V23.Geometry.Line)));
            var helper = (OblaLio.Api.V23.Scripting.Internal.ScriptingHelper)Activator.CreateInstance(typeof(OblaLio.Api.V23.Scripting.Internal.ScriptingHelper), true);

            string block = helper.GenerateCodeForFeatureTrackOutputParameter(create, "datum", "line");

            Assert.Contains("line = Line.Create(Point.Create(MM(0), MM(0), MM(0)), Direction.Create(0, 0, 1))", block);
        }
    }
}
