using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Mends of group 55 that a run can show: the script flyout's highlights for a plain string
    /// (FlyoutData, API 16 and 23), its text for command results (FlyoutData, API 23), and a replay
    /// selection made from sketch curves (ReplayTypeManager, API 23). The internal types are reached
    /// by name.
    /// </summary>
    public class Mends55Tests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V16.Scripting.Internal.FlyoutData")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.FlyoutData")]
        public void AStringHasNoHighlightsButAnEmptySequence(string flyoutName)
        {
            object flyout = Activator.CreateInstance(Program.GetType(flyoutName, true));

            var highlights = (IEnumerable)flyout.GetType().GetMethod("GetObjectHighlights").Invoke(flyout, new object[] { "Body1" });

            Assert.NotNull(highlights);
            Assert.Empty(highlights);
        }

        static object Result(string typeName, bool success)
        {
            const string results = "OblaLio.Api.V23.Scripting.Commands.CommandResults.";
            object result = FormatterServices.GetUninitializedObject(Program.GetType(results + typeName, true));
            Program.GetType(results + "CommandResult", true).GetProperty("Success").SetValue(result, success);
            return result;
        }

        static string FlyoutText(object result)
        {
            Type flyoutType = Program.GetType("OblaLio.Api.V23.Scripting.Internal.FlyoutData", true);
            MethodInfo getText = flyoutType.GetMethod("GetText", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { result.GetType() }, null);
            return (string)getText.Invoke(Activator.CreateInstance(flyoutType), new[] { result });
        }

        [Fact]
        public void ACommandResultShowsWhetherItSucceeded()
        {
            object fix = Result("FixCommandResult", true);
            fix.GetType().GetProperty("FixCount").SetValue(fix, 3);

            Assert.Equal("Result, Success=False", FlyoutText(Result("CommandResult", false)));
            Assert.Equal("FixResult, Success=True, No of ProblemAreas fixed=3", FlyoutText(fix));
        }

        [Fact]
        public void SketchCurvesBecomeASketchCurveSelection()
        {
            Type sketchCurve = Program.GetType("OblaLio.Sketch.ISketchCurve", true);
            object manager = Activator.CreateInstance(Program.GetType("OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayTypeManager", true), true);
            MethodInfo convert = manager.GetType().GetMethod("ConvertToApiSelection").MakeGenericMethod(sketchCurve);

            object selection = convert.Invoke(manager, new[] { Activator.CreateInstance(typeof(List<>).MakeGenericType(sketchCurve)) });

            Assert.IsType(Program.GetType("OblaLio.Api.V23.Scripting.Selection.SketchCurveSelection", true), selection);
        }
    }
}
