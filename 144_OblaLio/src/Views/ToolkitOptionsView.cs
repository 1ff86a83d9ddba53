/*
 * Supplies the options view as a styled container around an options view model, using the shared
 * resource manager and a fixed faded-blue skin; the general IView members are not supported.
 */
using System;
using System.Windows.Controls;
using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;
using OblaLio.ViewModels;
using OptionsControl = RalvoLio.Controls.OptionsControl;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace OblaLio.Views
{
    public class ToolkitOptionsView : IView
    {
        #region Constructor

        private readonly IViewModelsInstance viewModels;

        public ToolkitOptionsView(IViewModelsInstance viewModels)
        {
            this.viewModels = viewModels;
        }

        #endregion

        #region IView

        /// <summary>
        /// Only the typed NewInstance overload is usable; Control and the untyped NewInstance
        /// always throw NotSupportedException.
        /// </summary>
        public Control Control => throw new NotSupportedException();

        public Control NewInstance(out IBaseViewModel viewModel)
        {
            throw new NotSupportedException();
        }

        public StyleContainer<OptionsControl> NewInstance(IOptionContainerViewModel viewModel)
        {
            // Each call builds a new container with its own appearance override.
            return new StyleContainer<OptionsControl>(viewModel, viewModels.ResourceManager, new OverrideAppearanceManagerViewModel(
                SkinDefinition.OblaLio2018FadedBlue));
        }

        #endregion
    }
}
