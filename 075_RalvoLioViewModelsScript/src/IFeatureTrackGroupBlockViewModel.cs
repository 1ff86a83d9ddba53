/*
 * Block view model exposing a start drop zone and an AddChild call with a prepend flag.
 */
namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackGroupBlockViewModel : IFeatureTrackBlockViewModel
    {
        IFeatureTrackDropZoneBlockViewModel StartDrop { get; }
        void AddChild(IFeatureTrackBlockViewModel block, bool prepend);
    }
}
