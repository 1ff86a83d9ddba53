/*
 * Reports toolbox origin; it does not derive from the block view model.
 */
namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackToolBlockViewModel
    {
        bool FromToolbox { get; }
    }
}
