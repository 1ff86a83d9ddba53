using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// What the fill tool's options panel (144 FillToolOptionsPanel, internal
    /// to the main assembly, reached by name) tells its deviation listeners when a manual deviation is typed.
    /// </summary>
    public class FillToolDeviationTests
    {
        [Fact]
        public void AListenerToATypedDeviationSeesTheManualMode()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type panelType = typeof(Bootstrapper).Assembly.GetType("OblaLio.UserInterface.FillToolOptionsPanel", true);
            MethodInfo textChanged = panelType.GetMethod("OnDeviationTextBoxItemChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            PropertyInfo useEstimated = panelType.GetProperty("UseEstimatedDeviation");
            using (var panel = (Control)Activator.CreateInstance(panelType, true))
            using (var box = new TextBox())
            {
                // An empty box puts the panel in estimate mode, as the tool starts.
                textChanged.Invoke(panel, new object[] { box });
                Assert.True((bool)useEstimated.GetValue(panel));

                bool? seenEstimated = null;
                panelType.GetEvent("OnDeviationChanged").AddEventHandler(panel,
                    new EventHandler((sender, e) => seenEstimated = (bool)useEstimated.GetValue(panel)));
                box.Text = "0.5mm";
                textChanged.Invoke(panel, new object[] { box });

                Assert.False(seenEstimated);
            }
        }
    }
}
