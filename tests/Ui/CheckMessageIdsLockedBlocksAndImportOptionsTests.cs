using System;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Check message IDs after ErrorFaceDisplay (API 20
    /// scripting CheckMessageTypeHelper), nested locked-document blocks (API 23), and workbench
    /// import options read from user settings (API 19).
    /// </summary>
    public class CheckMessageIdsLockedBlocksAndImportOptionsTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void CheckMessageIdsAfterErrorFaceDisplayMapBothWays()
        {
            Type helper = Program.GetType("OblaLio.Api.V20.Scripting.Helpers.CheckMessageTypeHelper", true);
            MethodInfo getExternal = helper.GetMethods(BindingFlags.Static | BindingFlags.Public)
                .Single(m => m.Name == "GetExternal" && m.GetParameters()[0].ParameterType == typeof(OblaLio.CheckMessageID));
            MethodInfo getInternal = helper.GetMethods(BindingFlags.Static | BindingFlags.Public)
                .Single(m => m.Name == "GetInternal" && m.GetParameters()[0].ParameterType == getExternal.ReturnType);

            foreach (string name in new[] { "ErrorFaceIntersection", "WarningGeometryNonG1" })
            {
                object external = getExternal.Invoke(null, new object[] { Enum.Parse(typeof(OblaLio.CheckMessageID), name) });
                Assert.Equal(Enum.Parse(getExternal.ReturnType, name), external);
                Assert.Equal(Enum.Parse(typeof(OblaLio.CheckMessageID), name), getInternal.Invoke(null, new[] { external }));
            }
        }

        [Fact]
        public void AnInnerLockedDocumentBlockLeavesTheCheckOffForTheOuterOne()
        {
            using (new OblaLio.Api.V23.ModifyLockedDocumentBlock())
            {
                using (new OblaLio.Api.V23.ModifyLockedDocumentBlock())
                {
                }

                Assert.True(Definition.DisableLockedDocumentCheck.Value);
            }

            Assert.False(Definition.DisableLockedDocumentCheck.Value);
        }

        [Fact]
        public void WorkbenchImportOptionsTakeTheUserSettingsValues()
        {
            var settings = new UserSettings();
            settings.FileSettings.WorkbenchSettings.AttributeKey = "ImportKey";
            Type type = Program.GetType("OblaLio.Api.V19.WorkbenchImportOptions", true);

            object options = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { settings }, null);

            Assert.Equal("ImportKey", type.GetProperty("ImportAttributeKey").GetValue(options));
        }
    }
}
