/*
 * Maps an interaction window to the control that shows its tool options: a shared WPF host, a
 * shared toolkit host, a control from the provider or the tool, or an empty panel. The panels,
 * view models and hosts are static and created once, so callers get the same host instances with
 * only the view model swapped. GetToolOptionsUI records the window it served in a static field and
 * ClearToolOptionsUI resets it. Enter or Escape in a WPF options text box reads that field to give
 * focus back to the window's active view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.Controls;
using RalvoLio.Controls.Generic;
using RalvoLio.Controls.Options;
using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Options;
using OblaLio.ViewModels.Toolkit.Options;
using System.Drawing;

namespace OblaLio
{
    public static class IHasToolOptionsExtensions
    {
        #region Methods

        private static readonly IToolOptionsViewModel emptyViewModel;
        private static readonly IOptionContainerViewModel emptyToolkitViewModel;

        private static readonly UserInterface.EmptyToolOptionsPanel emptyControl;
        private static readonly StyleContainer<ToolOptionsControl> panel;
        private static readonly StyleContainer<OptionsControl> toolkitPanel;
        private static readonly ElementHost host;
        private static readonly ElementHost toolkitHost;

        /// <summary>
        /// Runs on first use of the class and reads MainForm.Instance, so the main form instance
        /// must already exist by then; each host fills its parent and wraps one panel.
        /// </summary>
        static IHasToolOptionsExtensions()
        {
            emptyViewModel = new ToolOptionsViewModel();
            emptyToolkitViewModel = new MelmedexOptionContainerViewModel();
            emptyControl = new OblaLio.UserInterface.EmptyToolOptionsPanel();
            panel = MainForm.Instance.Views.ToolOptions.NewInstance(emptyViewModel);
            toolkitPanel = MainForm.Instance.Views.ToolkitOptions.NewInstance(emptyToolkitViewModel);

            host = new ElementHost
            {
                AutoSize = false,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Child = panel,
                BackColor = System.Drawing.Color.White
            };
            toolkitHost = new ElementHost
            {
                AutoSize = false,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Child = toolkitPanel,
                BackColor = System.Drawing.Color.White

            };

            // Only the WPF panel's text boxes are wired for Enter and Escape; the toolkit panel
            // gets no such handlers.
            TextBoxBehaviors.AddTextBoxEnterPressedEventHandler(panel, HandleTextBoxEnterEsc);
            TextBoxBehaviors.AddTextBoxEscapePressedEventHandler(panel, HandleTextBoxEnterEsc);
        }

        private static void HandleTextBoxEnterEsc(object sender, RoutedEventArgs args)
        {
            if (current != null && current.ActiveView != null)
                current.ActiveView.Focus();
        }

        /// <summary>
        /// The window last passed to GetToolOptionsUI, or null after ClearToolOptionsUI.
        /// </summary>
        private static IInteractionWindow current;

        /// <summary>
        /// Returns a placeholder in the form the window's provider uses: the WPF or toolkit host
        /// reset to its empty view model, or otherwise the empty panel.
        /// </summary>
        public static System.Windows.Forms.Control ClearToolOptionsUI(this IInteractionWindow window)
        {
            current = null;

            System.Windows.Forms.Control toolOptionsControl = emptyControl;
            // With no usable window the choice depends only on the UseWPFToolOptions switch: the
            // WPF host when it is set, the empty panel otherwise.
            if (window == null || window.IsDisposed)
            {
                if (IncubatorOptions.UseWPFToolOptions)
                {
                    panel.SetViewModel(emptyViewModel);
                    toolOptionsControl = host;
                }
                return toolOptionsControl;
            }

            IToolOptionsProvider provider = window.ToolContext.GetProvider(window);
            if (provider != null)
            {
                if (provider.IsValid && provider.Mode == ProviderMode.WPF)
                {
                    panel.SetViewModel(emptyViewModel);
                    toolOptionsControl = host;
                }

                if (provider.IsValid && provider.Mode == ProviderMode.Toolkit)
                {
                    toolkitPanel.SetViewModel(emptyToolkitViewModel);
                    toolOptionsControl = toolkitHost;
                }
            }

            return toolOptionsControl;
        }

        public static System.Windows.Forms.Control GetToolOptionsUI(this IInteractionWindow window)
        {
            // Returns null for a missing or disposed window and leaves the current field
            // unchanged.
            if (window==null || window.IsDisposed)
                return null;

            current = window;
            System.Windows.Forms.Control toolOptionsControl = null;
            IToolOptionsProvider provider = window.ToolContext.GetProvider(window);
            if (provider != null)
            {
                // For a valid provider, a host is used only when the mode matches and that mode's
                // view model exists and reports IsValid; otherwise the provider's own
                // OptionsPanelControl is returned.
                if (provider.IsValid)
                {
                    ToolOptionsProvider toolOptionsProvider = provider as ToolOptionsProvider;

                    if (provider.Mode == ProviderMode.Toolkit && toolOptionsProvider != null && toolOptionsProvider.ToolkitViewModel != null && ((MelmedexOptionPanelViewModel)toolOptionsProvider.ToolkitViewModel).IsValid)
                    {
                        toolkitPanel.SetViewModel(toolOptionsProvider.ToolkitViewModel);
                        toolOptionsControl = toolkitHost;
                    }
                    else if (provider.Mode == ProviderMode.WPF && toolOptionsProvider != null && toolOptionsProvider.ViewModel != null && ((ToolOptionsViewModel)toolOptionsProvider.ViewModel).IsValid)
                    {
                        panel.SetViewModel(toolOptionsProvider.ViewModel);
                        toolOptionsControl = host;
                    }
                    else
                    {
                        toolOptionsControl = provider.OptionsPanelControl;
                    }
                }
                else if (provider.CurrentTool == null && provider.Mode == ProviderMode.WPF)
                {
                    // An invalid provider with no current tool shows the host for its mode with no
                    // view model set.
                    panel.SetViewModel(null);
                    toolOptionsControl = host;
                }
                else if (provider.CurrentTool == null && provider.Mode == ProviderMode.Toolkit)
                {
                    toolkitPanel.SetViewModel(null);
                    toolOptionsControl = toolkitHost;
                }
                else if (provider.CurrentTool != null)
                {
                    // An invalid provider that still has a tool falls back to the tool's own
                    // options panel; any other case, including a null provider, returns null.
                    toolOptionsControl = provider.CurrentTool.OptionsPanel;
                }
            }

            return toolOptionsControl;
        }

        #endregion
    }
}
