using RalvoLio.ViewModels.Script;

namespace OblaLio.Scripting
{
    /// <summary>
    /// The start block of a parameter track: FeatureTrackBlockHelper counts it, as it counts parameter blocks, as
    /// a parameter block.
    /// </summary>
    public interface IFeatureTrackParameterStartBlockViewModel : IFeatureTrackBlockViewModel
    {
    }
}
