/*
 * Named numeric parameter on a block, with a settable Value, an UnModifiedValue, an Added flag and
 * calls to add, remove and update it.
 */
namespace RalvoLio.ViewModels.Script
{
    public interface IImportedParameterViewModel
    {
        bool IsEnabled { get; }
        string DisplayText { get; }
        bool Added { set; get; }
        string Name { get; }
        double Value { get; set; }
        double UnModifiedValue { get; }
        IFeatureTrackBlockViewModel Block { set; get; }
        void UpdatedAdded(bool value);
        void UpdateOnRun();
        void Add();
        void Remove();
    }
}
