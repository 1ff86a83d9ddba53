using System;
using System.Collections.Generic;
using OblaLio.SessionCore;
using OblaLio.Tests.AddIns;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The deviation colour transition that a replay or an undo sets on the
    /// shared analysis options panel (AnalysisToolsOptionsPanel.OnDeviationColorTransitionChanged, as
    /// DeviationColorTransitionCommand.Apply calls it).
    /// </summary>
    [Collection("Session")]
    public class DeviationColorTransitionTests
    {
        [Fact]
        public void ATransitionSetFromOutsideTheSliderRunsNoSecondTransitionCommand()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
            var executed = new List<string>();
            // Each command the panel would run is recorded and cancelled before it runs.
            EventHandler<BeforeExecuteEventArgs> record = (sender, e) =>
            {
                executed.Add(e.Command.Name);
                e.Cancel = true;
            };
            Session.Current.BeforeExecuteCommand += record;
            try
            {
                panel.OnDeviationColorTransitionChanged(0.256f, true);
            }
            finally
            {
                Session.Current.BeforeExecuteCommand -= record;
            }

            Assert.Empty(executed);
        }
    }
}
