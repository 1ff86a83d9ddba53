using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The name index of the UI commands when two commands
    /// share a name (UICommandCollection.Remove, UICommand.CommandName), the journal's image
    /// tolerance under a comma culture (JournalAnalysisImageInfo) and the cone of a doubled angle
    /// dimension (AngleUIDimensionGeometry.GetSolutionSet).
    /// </summary>
    public class UiCommandNamesImageToleranceAndAngleConeTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ACommandKeepsItsNameEntryWhenAnotherOfThatNameIsRenamedOrRemoved(bool rename)
        {
            UICommandCollection commands = UICommandManager.Instance.UICommands;
            var first = new UICommand { CommandName = "DuplicateNameCommand" };
            var second = new UICommand { CommandName = "DuplicateNameCommand" };
            commands.Add(first);
            commands.Add(second);
            try
            {
                if (rename)
                    first.CommandName = "RenamedCommand";
                else
                    commands.Remove(new UICommand { CommandName = "DuplicateNameCommand" });

                Assert.Same(second, UICommandManager.Instance.GetUICommand("DuplicateNameCommand"));
            }
            finally
            {
                commands.Remove(first);
                commands.Remove(second);
            }
        }

        [Fact]
        public void AFractionalPixelLimitIsReadBackUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string written = new JournalAnalysisImageInfo("shot", 2.5).ToString();

                Assert.Equal(2.5, JournalAnalysisImageInfo.FromString(written).DiffPixelCountLimit);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ADoubledAngleWithoutAxisGivesAConeOfHalfTheEnteredAngle()
        {
            var geometry = new AngleUIDimensionGeometry(Point3D.Origin, Direction.DirX, true, false);

            var cone = (ICone)geometry.GetSolutionSet(null, Math.PI / 3).Single();

            Assert.Equal(Math.PI / 6, cone.HalfAngle, 9);
        }
    }
}
