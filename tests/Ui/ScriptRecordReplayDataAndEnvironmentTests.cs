using System.Reflection;
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script.ReplayData.V2;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A recorded UI command whose name comes back later in
    /// its script keeps that later text (ScriptRecordManager.GetScritper), a stored step whose
    /// script looks maps up with no argument still loads (ReplayBaseData.OnDeserialized), and the
    /// script-object-only environment answers a script with no result instead of throwing.
    /// </summary>
    public class ScriptRecordReplayDataAndEnvironmentTests
    {
        [Fact]
        public void ANamedRecordKeepsALaterLineThatRepeatsItsName()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(ScriptRecordManager));
            MethodInfo getScripter = typeof(ScriptRecordManager).GetMethod("GetScritper", BindingFlags.Instance | BindingFlags.NonPublic);

            var scripter = (IScripter)getScripter.Invoke(manager, new object[] { "# Move\nx = 1 # Move", 5 });

            Assert.Equal(" Move", scripter.Name);
            Assert.Equal("x = 1 # Move", scripter.Script);
        }

        [Fact]
        public void AStepWhoseScriptLooksMapsUpWithNoArgumentStillLoads()
        {
            var data = (ReplayBaseData)FormatterServices.GetUninitializedObject(typeof(ReplayVariableData));
            typeof(ReplayBaseData).GetField("_importData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, new byte[0]);
            typeof(ReplayBaseData).GetProperty("Block").SetValue(data,
                Fake.Of<IBlockBase>((method, args) => method.Name == "get___Script" ? "maps = Maps.GetMaps()" : null));

            typeof(ReplayBaseData).GetMethod("OnDeserialized", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(data, new object[] { new StreamingContext() });

            Assert.NotNull(data.ImportData);
        }

        [Fact]
        public void TheScriptObjectOnlyEnvironmentRunsAScriptToNoResult()
        {
            var environment = (ScriptObjectOnlyScriptEnvironment)FormatterServices.GetUninitializedObject(typeof(ScriptObjectOnlyScriptEnvironment));

            Assert.Null(environment.RunScriptNoCommand("x = 1"));
        }
    }
}
