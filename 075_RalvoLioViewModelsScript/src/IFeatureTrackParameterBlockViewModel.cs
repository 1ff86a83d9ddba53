/*
 * Block view model that also holds a settable imported parameter.
 */
namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackParameterBlockViewModel : IFeatureTrackBlockViewModel
    {
        IImportedParameterViewModel ImportedParameter { set; get; }
    }
}
