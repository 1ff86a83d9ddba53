/*
 * Maps the two PrintFitToPage values to their localized No and Yes texts for display and
 * selection.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    
    class FitToPageConverter : OblaLio.MappedEnumConverter
    {
        public FitToPageConverter()
        {
            AddMapping(PrintFitToPage.No, Resources.No);
            AddMapping(PrintFitToPage.Yes, Resources.Yes);
        }
    }
}
