/*
 * Maps the current ribbon presentation's color generator choice to DotNetBar Metro color generator
 * parameters, a canvas color plus a base color. Create reads ColorGenerator, and Style for
 * ClassicBlue, from the injected IRibbonPresentation on every call, so each result reflects the
 * presentation state at that moment. Custom takes both colors from user settings, and any value
 * not listed, including Office2016Blue, returns the library's Office2016Blue preset.
 */
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace OblaLio.Components
{
    public class DotNetBarColorGeneratorFactory : IDotNetBarColorGeneratorFactory
    {
        private readonly IRibbonPresentation _ribbonPresentation;

        public DotNetBarColorGeneratorFactory(IRibbonPresentation ribbonPresentation)
        {
            _ribbonPresentation = ribbonPresentation;
        }

        public MetroColorGeneratorParameters Create()
        {
            // Shared canvas color for every preset except Custom, Office2016Blue and ClassicBlue
            // in styles other than High or Top.
            var canvasColor = Color.FromArgb(247, 247, 252);
            switch (_ribbonPresentation.ColorGenerator)
            {
                case RibbonColorGenerator.ClassicBlue:
                    // Only High and Top styles get the shared canvas; any other style gets the
                    // slightly darker (244, 244, 249) canvas with the same blue base.
                    if (_ribbonPresentation.Style == RibbonStyle.High || _ribbonPresentation.Style == RibbonStyle.Top)
                    {
                        return new MetroColorGeneratorParameters(canvasColor, Color.FromArgb(45, 93, 135));
                    }
                    return new MetroColorGeneratorParameters(Color.FromArgb(244, 244, 249), Color.FromArgb(45, 93, 135));
                case RibbonColorGenerator.ClassicPurple:
                    return new MetroColorGeneratorParameters(canvasColor, Color.FromArgb(73, 55, 104));
                case RibbonColorGenerator.ClassicGray:
                    return new MetroColorGeneratorParameters(canvasColor, Color.FromArgb(102, 117, 150));
                case RibbonColorGenerator.DarkGray:
                    return new MetroColorGeneratorParameters(canvasColor, Color.FromArgb(110, 110, 110));
                case RibbonColorGenerator.DarkBlue:
                    return new MetroColorGeneratorParameters(canvasColor, Color.FromArgb(67, 82, 99));
                case RibbonColorGenerator.Custom:
                    // Both colors come straight from user settings with no check, so whatever the
                    // user stored is passed through as is.
                    return new MetroColorGeneratorParameters(UserSettings.Default.RibbonCanvasColor, UserSettings.Default.RibbonBaseColor);
                case RibbonColorGenerator.Office2016Blue:
                // Office2016Blue and any unmatched enum value share this branch, so a value added
                // to RibbonColorGenerator without its own case silently gets this preset.
                default:
                    return MetroColorGeneratorParameters.Office2016Blue;
            }
        }
    }
}
