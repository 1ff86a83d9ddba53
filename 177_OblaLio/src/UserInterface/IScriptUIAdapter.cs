/*
 * Declares the bridge from scripting and feature-track logic to user-interface objects. Its
 * members edit smart variables, switch panels, build context menu items, command view models and
 * parameter view models, fill block status and output options, and create and update sketch plane
 * selectors. Several members return object, leaving the concrete UI type to the implementation.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public interface IScriptUIAdapter
    {
        void BeginEditSmartVariableHandler(IScriptSmartVariable smartVariable, string title);
        void BeginEditSmartVariableHandler(ISmartVariable smartVariable, string title);
        void SelectParameterPanel();
        void SelectOutputPanel();
        object CreateContextMenuItem(UICommand command);
        System.Windows.Input.ICommand CreateCommandViewModel(UICommand uiCommand);
        /// <summary>
        /// parameterOptions is an ObservableCollection&lt;object&gt;, whose changes raise
        /// collection-changed notifications to any bound view; SetBlockInfo takes statusOptions the
        /// same way.
        /// </summary>
        void SetOutputParameters(IFeatureTrackBlockViewModel blockVm, IBlockBase block, System.Collections.ObjectModel.ObservableCollection<object> parameterOptions, IFeatureTrackManager manager);
        void SetBlockInfo(System.Collections.ObjectModel.ObservableCollection<object> statusOptions, IBlockBase block, IFeatureTrackBlockViewModel vm);
        void SetUIEnabled(IFeatureTrackBlockViewModel vm, bool value);
        /// <summary>
        /// parent defaults to null and addCustom to false; isParameterizable and context must
        /// always be given.
        /// </summary>
        object CreateParameterViewModel(IFeatureTrackObject obj, IFeatureTrackBlockViewModel vm, bool isParameterizable,
            IFeatureTrackBlockContext context, object parent = null, bool addCustom = false);
        ISketchPlaneSelector CreateSketchPlaneSelector(IBlockBase block, IFeatureTrackBlockViewModel vm, IFeatureTrackManager manager, IFeatureTrackBlockContext context);
        void UpdateSketchOptions(ISketchPlaneSelector sketchPlaneSelector, System.Collections.Generic.IEnumerable<IFeatureTrackBlockViewModel> preSketchBlocks);
    }
}
