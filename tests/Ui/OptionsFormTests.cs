using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The options dialog (144 ApplicationOptionsForm) made as the main window makes it (MainForm.CreateOptionsForm),
    /// after the program's start and what the main window's load runs before it: the commands its command container
    /// makes (CoreCommandContainer.InitializeCommands) and MainForm.InitializeAddIns (the API application); the form and its pages are internal to the main assembly, so they
    /// are reached by name. The Navigation page holds no WPF types.
    /// </summary>
    public class OptionsFormTests
    {
        [Fact]
        public void ASettingChangedOnTheNavigationPageAndAcceptedWithOkReachesUserSettings()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Assembly program = typeof(Bootstrapper).Assembly;
            Type containerType = program.GetType("OblaLio.CoreCommandContainer", true);
            object container = containerType.GetProperty("Instance").GetValue(null);
            containerType.GetMethod("InitializeCommands", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(container, null);
            program.GetType("OblaLio.MainForm", true).GetMethod("InitializeAddIns").Invoke(null, null);

            bool before = UserSettings.Default.RotateAboutPreselected;
            var form = (Form)Activator.CreateInstance(program.GetType("OblaLio.ApplicationOptionsForm", true),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { "OptionsNavigation", false }, null);
            try
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                Control page = ProgramStartTests.Descendants(form).Single(c => c.GetType().Name == "NavigationOptionsControl");
                Assert.True(page.Visible);
                var rotateAboutPreselected = (CheckBox)ProgramStartTests.Descendants(page).Single(c => c.Name == "rotateAboutPreselectedCheckBox");
                Assert.Equal(before, rotateAboutPreselected.Checked);

                // As a user clicks the check box and then OK: the focus moves from the box to the button.
                Assert.True(rotateAboutPreselected.Focus());
                rotateAboutPreselected.Checked = !before;
                Assert.Equal(before, UserSettings.Default.RotateAboutPreselected);
                var ok = (Button)form.AcceptButton;
                Assert.True(ok.Focus());
                ok.PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(!before, UserSettings.Default.RotateAboutPreselected);
            }
            finally
            {
                form.Dispose();
                UserSettings.Default.RotateAboutPreselected = before;
            }
        }
    }
}
