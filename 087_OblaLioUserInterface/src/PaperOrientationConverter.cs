/*
 * Pairs the portrait and landscape values with their localized texts, so each is shown and chosen
 * by its text.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class PaperOrientationConverter : OblaLio.MappedEnumConverter
    {
        public PaperOrientationConverter()
        {
            AddMapping(PaperOrientation.Portrait, Resources.PaperOrientationPortrait);
            AddMapping(PaperOrientation.Landscape, Resources.PaperOrientationLandscape);
        }
    }
}
