using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Base
{
    // UserSettings.Default is one instance kept in one settings file: every test that changes it
    // is in this class, so none runs beside another, and each puts the defaults back.
    public class UserSettingsTests : IDisposable
    {
        private readonly UserSettings settings = UserSettings.Default;

        public void Dispose()
        {
            settings.Reset();
            settings.Save();
        }

        [Fact]
        public void ChangedSettingsAreSavedToTheSettingsFileAndReadBackFromIt()
        {
            settings.MaxMruEntries = 17;
            settings.SnapSettings.SnapSketchAngleIncrement = 7.5;
            settings.Save();

            // A second instance has nothing in memory: it reads what the settings file holds.
            var fromFile = new UserSettings();
            Assert.Equal(17, fromFile.MaxMruEntries);
            Assert.Equal(7.5, fromFile.SnapSettings.SnapSketchAngleIncrement);

            settings.MaxMruEntries = 3;
            settings.SnapSettings.SnapSketchAngleIncrement = 1;
            settings.Reload();

            Assert.Equal(17, settings.MaxMruEntries);
            Assert.Equal(7.5, settings.SnapSettings.SnapSketchAngleIncrement);
        }

        [Fact]
        public void DetailAndSheetMetalSettingsAreSavedToTheSettingsFileAsXmlAndReadBackFromIt()
        {
            settings.DetailSettings.FractionalScaleDivider = " / ";
            settings.DetailSettings.ChangeAssignment(UserDetailSettings.CenterLinesType,
                new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemDashId), UserDetailSettings.ThickValue));
            settings.SheetMetalSettings.LayerForms = new SheetMetalUnfoldedLayerSetting
            {
                Color = Color.FromArgb(10, 20, 30),
                LineStyleType = SystemLineStyleId.SystemLineStyleType.ZigZag,
            };
            settings.SheetMetalSettings.ToolOptionsSetting = new SheetMetalToolOptionsSetting(
                SheetMetalToolOptionsSetting.SheetMetalSheetSide.FromInside, null, SheetMetalToolOptionsSetting.HemCreationOption.Outside);
            settings.Save();

            var fromFile = new UserSettings();
            Assert.Equal(" / ", fromFile.DetailSettings.FractionalScaleDivider);
            Assert.True(fromFile.DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.CenterLinesType, out LineStyleAssignmentPair centerLines));
            Assert.Same(SystemLineStyleId.SystemDashId, centerLines.GetLineStyleId());
            Assert.Equal(UserDetailSettings.ThickValue, centerLines.LineWeight);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), fromFile.SheetMetalSettings.LayerForms.Color.ToArgb());
            Assert.Equal(SystemLineStyleId.SystemLineStyleType.ZigZag, fromFile.SheetMetalSettings.LayerForms.LineStyleType);
            SheetMetalToolOptionsSetting toolOptions = fromFile.SheetMetalSettings.ToolOptionsSetting;
            Assert.Equal(SheetMetalToolOptionsSetting.SheetMetalSheetSide.FromInside, toolOptions.SheetSide);
            // An option the tool did not give is kept as None, which the tool reads as "keep yours".
            Assert.Equal(SheetMetalToolOptionsSetting.SheetMetalPullDimensionReference.None, toolOptions.DimensionReference);
            // The tool's hem options map onto the stored ones by name; one with no stored counterpart maps to null.
            Assert.Equal(OblaLio.SheetMetal.HemCreationOption.Outside,
                SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetal.HemCreationOption, SheetMetalToolOptionsSetting.HemCreationOption>(toolOptions.HemOption));
            Assert.Null(SheetMetalToolOptionsSetting.EnumConverter<OblaLio.SheetMetal.HemCreationOption, SheetMetalToolOptionsSetting.HemCreationOption>(
                SheetMetalToolOptionsSetting.HemCreationOption.None));
        }

        [Fact]
        public void AUserWithoutSheetMetalSettingsGetsTheDefaultFeatureColoursAndEveryLayer()
        {
            settings.Reset();

            SheetMetalSettings sheetMetal = settings.SheetMetalSettings;
            Assert.Equal(SheetMetalSettings.DefaultBaseColor, sheetMetal.BaseColor);
            Assert.Equal(SheetMetalSettings.DefaultPanelBendColor, sheetMetal.PanelBendColor);
            Assert.Equal(SystemLineStyleId.SystemLineStyleType.Solid, sheetMetal.LayerBendLinesUp.LineStyleType);
            Assert.Equal(SystemLineStyleId.SystemLineStyleType.Dash, sheetMetal.LayerBendLinesDown.LineStyleType);
            Assert.NotNull(sheetMetal.LayerMarkers);
        }

        [Fact]
        public void DetailSettingsStartFromTheInitialLineStylesAndTheDefaultScaleDivider()
        {
            var detail = new UserDetailSettings();
            Assert.Equal(FractionalScaleDividers.DefaultFractionalDivider, detail.FractionalScaleDivider);
            detail.FractionalScaleDivider = "";
            Assert.Equal(FractionalScaleDividers.DefaultFractionalDivider, detail.FractionalScaleDivider);

            // Reading a line kind the settings do not hold yet stores its initial style and weight.
            Assert.Empty(detail.AssignmentArray);
            Assert.True(detail.TryGetLineStyleAssignment(UserDetailSettings.DrawingVisibleEdgesType, out LineStyleAssignmentPair visible));
            Assert.Same(SystemLineStyleId.SystemSolidId, visible.GetLineStyleId());
            Assert.Equal(UserDetailSettings.ThickValue, visible.LineWeight);
            Assert.Equal(new[] { UserDetailSettings.DrawingVisibleEdgesType }, detail.AssignmentArray.Select(a => a.Key));
            Assert.False(detail.TryGetLineStyleAssignment("NoSuchLine", out _));

            // The ISO preset keeps the initial style of the area section borders and thins them.
            UserDetailSettings iso = UserDetailSettings.CreateDefaultISODetailSettings();
            Assert.True(iso.TryGetLineStyleAssignment(UserDetailSettings.AreaCrossHatchingBorderLinesType, out LineStyleAssignmentPair border));
            Assert.Same(SystemLineStyleId.SystemSolidId, border.GetLineStyleId());
            Assert.Equal(UserDetailSettings.ThinValue, border.LineWeight);
        }

        [Fact]
        public void TheJournalXmlRestoresWhatItHoldsAndBadXmlThrowsXmlException()
        {
            settings.ShowOrigin = false;
            settings.SnapSettings.SnapGrid = false;
            string xml = settings.SaveToXmlString();

            settings.ShowOrigin = true;
            settings.SnapSettings = new SnapSettings(true);
            settings.MaxMruEntries = 12;
            settings.RestoreFromXmlString(Regex.Replace(xml, "<MaxMruEntries>[^<]*</MaxMruEntries>", ""));

            Assert.False(settings.ShowOrigin);
            Assert.False(settings.SnapSettings.SnapGrid);
            Assert.True(settings.SnapSettings.SnapEdge);
            Assert.Equal(12, settings.MaxMruEntries);
            // Journal replay catches only XmlException from a damaged settings step.
            Assert.Throws<XmlException>(() => settings.RestoreFromXmlString("<UserSettings><ShowOrigin>"));
        }

        [Fact]
        public void ResetOfOneSettingGivesItsDefaultBackAndLeavesTheOthers()
        {
            // Replaying an old journal turns these off first, so they are on by default.
            Assert.True(settings.GetInitialValue<bool>("QuerySelectLoopEdges"));
            Assert.True(settings.GetInitialValue<bool>("ShowOrigin"));
            // The navigation page's restore-defaults sets both speeds to 1.
            Assert.Equal(1.0, settings.GetInitialValue<double>("ZoomSpeed"));
            Assert.Equal(1.0, settings.GetInitialValue<double>("SpinSpeed"));

            settings.ShowOrigin = false;
            settings.QuerySelectLoopEdges = false;
            settings.Reset("ShowOrigin");

            Assert.True(settings.ShowOrigin);
            Assert.False(settings.QuerySelectLoopEdges);
        }

        [Fact]
        public void AChangedSettingRaisesItsStaticEventWithTheNewValue()
        {
            SharedEdgeThickenss? passed = null;
            Action<SharedEdgeThickenss> handler = value => passed = value;
            UserSettings.NotSharedSingleEdgeThicknessChanged += handler;
            try
            {
                settings.NotSharedSingleEdgeThickness = SharedEdgeThickenss.Thick;
            }
            finally
            {
                UserSettings.NotSharedSingleEdgeThicknessChanged -= handler;
            }
            Assert.Equal(SharedEdgeThickenss.Thick, passed);
        }

        [Fact]
        public void UnitsSetForTheDefaultAndTheOtherSystemComeBackAsDefaultAndAlternateUnits()
        {
            Units feet = Units.CreateDefaultImperialUnits();
            feet.LengthProperties.Type = LengthType.Foot;
            Units millimetres = Units.CreateDefaultMetricMMUnits();

            settings.SetFromUnits(feet);
            settings.SetSecondaryFromUnits(millimetres);

            Assert.Equal(UnitsType.English, settings.UnitsType);
            Assert.Equal(LengthType.Foot, settings.DefaultUnits.LengthProperties.Type);
            Assert.True(settings.DefaultAlternateUnits.IsMetric);
            Assert.Equal(LengthType.Millimeter, settings.DefaultAlternateUnits.LengthProperties.Type);
        }

        [Fact]
        public void ANewDesignTakesTheUsersTopViewDirectionAndDefaultUnits()
        {
            settings.TopViewDirection = TopViewDirection.Y;
            settings.UnitsType = UnitsType.English;

            IDesign design = OblaLio.UserInterface.Session.Current.CreateEmptyDesign("New");

            Assert.Equal(TopViewDirection.Y, DocumentSettings.GetDocumentSettings(design.Context).TopViewDirection);
            IDocumentUnits units = DocumentUnitHelper.GetDocumentUnits(design.Context);
            Assert.False(units.Units.IsMetric);
            Assert.True(units.AlternateUnits.IsMetric);
        }

        [Fact]
        public void OnlySettingsFileErrorsAreWorthRetrying()
        {
            Assert.True(UserSettings.IsConfigException(new InvalidOperationException("reload", new ConfigurationErrorsException("locked"))));
            Assert.False(UserSettings.IsConfigException(new ArgumentException("x")));
        }

        [Fact]
        public void SnapSettingsTurnANamedSnapOnInACopyOnly()
        {
            var copy = new SnapSettings(SnapSettings.AllSketchDisabled);
            copy.SetState("SnapCurveTangent", true);

            Assert.True(copy.SnapCurveTangent);
            Assert.False(SnapSettings.AllSketchDisabled.SnapCurveTangent);
            Assert.Throws<ArgumentException>(() => copy.SetState("NoSuchSnap", true));
        }

        [Fact]
        public void ALineStyleChangedOnALocalCopyOfTheDetailSettingsLeavesTheOriginal()
        {
            var original = new UserDetailSettings();
            original.ChangeAssignment(UserDetailSettings.CenterLinesType,
                new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), UserDetailSettings.ThinValue));

            UserDetailSettings copy = original.CreateLocalCopy();
            copy.ChangeAssignment(UserDetailSettings.CenterLinesType,
                new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemDashId), UserDetailSettings.ThickValue));

            Assert.True(original.TryGetLineStyleAssignment(UserDetailSettings.CenterLinesType, out LineStyleAssignmentPair kept));
            Assert.Same(SystemLineStyleId.SystemSolidId, kept.GetLineStyleId());
            Assert.Equal(UserDetailSettings.ThinValue, kept.LineWeight);
            Assert.True(copy.TryGetLineStyleAssignment(UserDetailSettings.CenterLinesType, out LineStyleAssignmentPair changed));
            Assert.Same(SystemLineStyleId.SystemDashId, changed.GetLineStyleId());
        }

        [Fact]
        public void ModularGridSettingsWithoutFormatSettingsTakeACopyOfTheSourcesAndCompareEqualToIt()
        {
            var source = new CarGridSettings { FormatSettings = CarGridFormatSettings.CreateDefaultFormatSettings() };
            source.FormatSettings.XAxisName = "Q";

            // The options page edits such a fresh instance.
            var local = new CarGridSettings();
            local.CopyFrom(source);

            Assert.Equal("Q", local.FormatSettings.XAxisName);
            Assert.NotSame(source.FormatSettings, local.FormatSettings);
            Assert.True(CarGridSettings.Equals(source, local));
        }
    }
}
