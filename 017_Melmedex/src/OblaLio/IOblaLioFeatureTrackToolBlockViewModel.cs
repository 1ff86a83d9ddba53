using OblaLio.Scripting;
using RalvoLio.ViewModels.Script;

namespace OblaLio
{
    /// <summary>
    /// A tool block of a feature track (FeatureTrackToolBlockViewModel): a group block whose children a tool made,
    /// which the editor shows in the toolbox document when it came from the toolbox.
    /// </summary>
    public interface IOblaLioFeatureTrackToolBlockViewModel : IFeatureTrackBlockViewModel, IFeatureTrackBlockViewBase, IFeatureTrackToolBlockViewModel
    {
    }
}
