using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// What the STL and TGF options pages save, and a solver-state change in the parameter sweep manager. The STL and TGF options pages (144 StlFileOptionsControl,
    /// TGFFileOptionsControl) are internal to the main assembly, so they and their text boxes are reached by name, as
    /// is the solver-state handler of the parameter sweep manager (144 SrParameterSweepManager).
    /// </summary>
    public class StlTgfPagesAndSweepManagerTests
    {
        [Fact]
        public void AnAngleTypedOnTheStlPageIsSavedInDegrees()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type pageType = typeof(Bootstrapper).Assembly.GetType("OblaLio.StlFileOptionsControl", true);
            var stl = UserSettings.Default.FileSettings.Stl;
            double angleBefore = stl.Angle;
            var resolutionBefore = stl.ResolutionType;
            var page = (Control)Activator.CreateInstance(pageType, true);
            try
            {
                var angleTextBox = (TextBox)pageType.GetField("angleTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                angleTextBox.Text = "20deg";
                pageType.GetMethod("SaveChanges").Invoke(page, null);

                Assert.Equal(20.0, UserSettings.Default.FileSettings.Stl.Angle, 9);
            }
            finally
            {
                page.Dispose();
                stl.Angle = angleBefore;
                stl.ResolutionType = resolutionBefore;
            }
        }

        [Fact]
        public void TheTgfPageSavesAnEdgeLimitAndFeatureAngleThatAreOffAsOff()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type pageType = typeof(Bootstrapper).Assembly.GetType("OblaLio.TGFFileOptionsControl", true);
            var tgf = UserSettings.Default.FileSettings.Tgf;
            double edgeBefore = tgf.MaxEdgeLength;
            double featureBefore = tgf.FeatureAngle;
            // Both options were saved off: a negative value keeps its size for when the option is turned on again.
            tgf.MaxEdgeLength = -0.01;
            tgf.FeatureAngle = -30;
            var page = (Control)Activator.CreateInstance(pageType, true);
            try
            {
                pageType.GetMethod("SaveChanges").Invoke(page, null);

                Assert.Equal(-0.01, UserSettings.Default.FileSettings.Tgf.MaxEdgeLength, 9);
                Assert.Equal(-30.0, UserSettings.Default.FileSettings.Tgf.FeatureAngle, 9);
            }
            finally
            {
                page.Dispose();
                tgf.MaxEdgeLength = edgeBefore;
                tgf.FeatureAngle = featureBefore;
            }
        }

        [Fact]
        public void ASolverStateChangeWhileTheSweepManagerIsActiveIsHandled()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            var manager = new SrParameterSweepManager { IsActive = true };
            MethodInfo solverStateChanging = typeof(SrParameterSweepManager).GetMethod("SrModule_SolverStateChanging", BindingFlags.Instance | BindingFlags.NonPublic);
            object state = Activator.CreateInstance(solverStateChanging.GetParameters()[1].ParameterType);

            solverStateChanging.Invoke(manager, new[] { null, state });

            Assert.False(manager.SweepRunning);
        }
    }
}
