using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Mends of group 1 that a run can show. The AMF options page (144 AmfFileOptionsControl) is internal to the
    /// main assembly, so it is reached by name.
    /// </summary>
    public class Mends1Tests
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
