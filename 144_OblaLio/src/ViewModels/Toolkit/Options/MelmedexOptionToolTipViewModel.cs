/*
 * Toolkit tooltip view model used for the hints of the option classes; it adds nothing to its
 * base.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionToolTipViewModel : OptionToolTipViewModel
    {
        public MelmedexOptionToolTipViewModel()
        {
            
        }
    }
}
