/*
 * Pairs the scene and extents print content values with their localized texts for display and
 * selection.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class PrintContentConverter : OblaLio.MappedEnumConverter
    {
        public PrintContentConverter()
        {
            AddMapping(PrintContent.Scene, Resources.PrintContentScene);
            AddMapping(PrintContent.Extents, Resources.PrintContentExtents);
        }
    }
}
