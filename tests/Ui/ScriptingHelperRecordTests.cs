using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The recorded selection of grouped picks and the
    /// recorded text of a string parameter (ScriptingHelper, API 17 and 23). The helpers are
    /// reached by name.
    /// </summary>
    public class ScriptingHelperRecordTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V17.Scripting.Internal.ScriptingHelper")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.ScriptingHelper")]
        public void PicksGroupedXThenYThenXAreAllRecorded(string helperName)
        {
            var x = new SelectionInfo(ClickType.Single, null, 0, 0);
            var y = new SelectionInfo(ClickType.Single, null, 0, 0);
            var picks = new List<ISelectionPoint> { new SelectionPoint((IEvaluation)null, x), new SelectionPoint((IEvaluation)null, y), new SelectionPoint((IEvaluation)null, x) };
            var groups = new List<ICollection<ISelectionPoint>>();
            MethodInfo group = Program.GetType(helperName, true).GetMethod("GroupSelectionPoints", BindingFlags.Static | BindingFlags.NonPublic);

            group.Invoke(null, new object[] { picks, groups, null, 0 });

            Assert.Equal(new[] { 2, 1 }, groups.Select(g => g.Count).OrderByDescending(c => c).ToArray());
        }

        [Theory]
        [InlineData("OblaLio.Api.V17.Scripting.Internal.ScriptingHelper")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.ScriptingHelper")]
        public void AFolderEndingInABackslashIsRecordedAsThatText(string helperName)
        {
            MethodInfo generate = Program.GetType(helperName, true).GetMethods(BindingFlags.Static | BindingFlags.Public)
                .Single(m => m.Name == "GenerateCodeForParameter" && m.GetParameters().Length == 3 && m.GetParameters()[1].Name == "lengthType");
            object meters = Enum.Parse(generate.GetParameters()[1].ParameterType, "Meter");

            string code = (string)generate.Invoke(null, new[] { "C:\\Designs\\", meters, null });

            Assert.Equal("\"C:\\\\Designs\\\\\"", code);
        }
    }
}
