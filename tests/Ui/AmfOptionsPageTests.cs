using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The import choice the AMF options page saves. The AMF options page (144 AmfFileOptionsControl) is internal to the
    /// main assembly, so it is reached by name.
    /// </summary>
    public class AmfOptionsPageTests
    {
        [Fact]
        public void TheAmfPageSavesTheConnectedImportChoiceAsAConnectedMesh()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Assembly program = typeof(Bootstrapper).Assembly;
            Type pageType = program.GetType("OblaLio.AmfFileOptionsControl", true);
            var before = UserSettings.Default.FileSettings.Amf.ImportType;
            var page = (Control)Activator.CreateInstance(pageType, true);
            try
            {
                var connected = (RadioButton)pageType.GetField("importAsConnectedRadioButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                connected.Checked = true;
                pageType.GetMethod("SaveChanges").Invoke(page, null);

                Assert.Equal(AmfInputOptions.ConnectedMesh, UserSettings.Default.FileSettings.Amf.ImportType);
            }
            finally
            {
                page.Dispose();
                UserSettings.Default.FileSettings.Amf.ImportType = before;
            }
        }
    }
}
