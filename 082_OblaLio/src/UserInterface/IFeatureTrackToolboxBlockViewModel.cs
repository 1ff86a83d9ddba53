/*
 * Declares one flag for a toolbox block view model: whether it should be initialized.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackToolboxBlockViewModel
    {
        bool ShouldInitialize { get; }
    }
}
