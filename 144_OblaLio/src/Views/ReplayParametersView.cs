using System.Windows;
using System.Windows.Controls;
using RalvoLio.Controls.Generic;
using RalvoLio.Controls.Script;
using RalvoLio.ScriptEditor;
using RalvoLio.ViewModels;
using OblaLio.ViewModels.Script;
namespace OblaLio.Views
{
    /// <summary>
    /// Supplies the replay parameter panel, bound to the single feature track editor view model
    /// rather than to a per-window instance.
    /// </summary>
    internal class ReplayParametersView : IView
    {
        public ReplayParametersView(IMainForm mainForm, IViewModelsInstance viewModels)
        {
            this.viewModels = viewModels;
        }

        public Control Control
        {
            get
            {
                // Every read of this property builds a new container, so two reads give two
                // separate controls; the field only keeps the latest one.
                var viewModel = FeatureTrackEditorViewModel.Instance;
                control = new StyleContainer<FeatureTrackParameterControl>(viewModel, viewModels.ResourceManager, viewModels.AppearanceManager);
                // The view model is stored in Tag so the host can reach it from the control alone.
                control.Tag = viewModel;
                return control;
            }
        }

        /// <summary>
        /// The panel is bound to the single feature track editor view model, so there is no
        /// instance with a view model of its own.
        /// </summary>
        public Control NewInstance(out IBaseViewModel viewModel)
        {
            throw new System.NotSupportedException();
        }

        private StyleContainer<FeatureTrackParameterControl> control;
        private readonly IViewModelsInstance viewModels;
    }
}
