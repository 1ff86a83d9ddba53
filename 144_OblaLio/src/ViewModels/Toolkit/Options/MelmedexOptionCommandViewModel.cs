/*
 * Gives a command-backed option view model a tooltip that follows the ShowTooltips user setting,
 * and records which commands are currently previewing. The constructor subscribes weakly to
 * property changes on UserSettings.Default and builds the tooltip at once. Each later change to
 * ShowTooltips rebuilds or removes the tooltip, and Dispose unsubscribes. Changes to Previewing
 * add or remove this model's UICommand in a static set shared by all instances.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.UICommands;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace OblaLio.ViewModels.Toolkit.Options
{
    /// <summary>
    /// Base view model for a type of option which runs a <see cref="UICommand"/> when preview or accept are evoked.
    /// <para />
    /// <b>Note:</b> The <see cref="OptionCategoryViewModel.Id"/> value must match a <see cref="UICommand.Name"/> value defined
    /// in the <see cref="Commands.Commands"/> XML file.
    /// </summary>
    internal abstract class MelmedexOptionCommandViewModel : MelmedexOptionCommandBaseViewModel
    {
        /// <summary>
        /// Shared by every instance and subclass; holds each UICommand whose option is previewing,
        /// at most once even if several view models use the same command.
        /// </summary>
        public static readonly HashSet<UICommand> Previews = new HashSet<UICommand>();
        private readonly string _commandName;
        private MelmedexOptionCommandToolTipViewModel _tooltip;

        public MelmedexOptionCommandViewModel(string commandName, bool hideOnDisabled = false)
            : base(commandName, hideOnDisabled)
        {
            _commandName = commandName;
            // The weak subscription means the static settings object keeps no strong reference to
            // this view model, so an instance that was never disposed can still be collected.
            WeakEventManager<UserSettings, PropertyChangedEventArgs>.AddHandler(UserSettings.Default, "PropertyChanged", Default_PropertyChanged);
            UpdateTooltip();
        }

        private void UpdateTooltip()
        {
            if (UserSettings.Default.ShowTooltips)
            {
                _tooltip = new MelmedexOptionCommandToolTipViewModel(_commandName);
                ToolTip = _tooltip;
            }

            else
            {
                // When tooltips are off, any existing tooltip is disposed and the ToolTip property
                // is cleared so nothing is shown.
                if (_tooltip != null)
                {
                    _tooltip.Dispose();
                    _tooltip = null;
                }
                ToolTip = null;
            }
        }

        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(UserSettings.ShowTooltips))
            {
                UpdateTooltip();
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check keeps a second Dispose from unsubscribing or disposing the
            // tooltip again, while the base call always runs.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    WeakEventManager<UserSettings, PropertyChangedEventArgs>.RemoveHandler(UserSettings.Default, "PropertyChanged", Default_PropertyChanged);
                    if (_tooltip != null)
                    {
                        _tooltip.Dispose();
                        _tooltip = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // This runs before the base raises the event, so the shared Previews set is already up
            // to date when listeners react to Previewing.
            if (propertyName == nameof(Previewing))
            {
                if (Previewing)
                {
                    if (!Previews.Contains(UICommand))
                    {
                        Previews.Add(UICommand);
                    }
                }
                else if (Previews.Contains(UICommand))
                {
                    Previews.Remove(UICommand);
                }
            }
            base.OnPropertyChanged(propertyName);
        }
    }
}
