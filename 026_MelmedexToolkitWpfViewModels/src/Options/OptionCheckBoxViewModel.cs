/*
 * Holds a check box option's label, command, command parameter and checked state as properties
 * that implement IOptionCheckBoxViewModel. Each setter passes its backing field by reference to
 * SetProperty, which is inherited from OptionBaseViewModel. Checked is stored apart from Command,
 * so nothing here runs the command when Checked changes.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class OptionCheckBoxViewModel : OptionBaseViewModel, IOptionCheckBoxViewModel
    {
        private string _text;
        private ICommand _command;
        private object _commandParameter;
        /// <summary>
        /// Starts false, which matches DefaultValue(false) on Checked; the reference fields above
        /// start as null.
        /// </summary>
        private bool _checked;

        /// <inheritdoc />
        [DefaultValue(null)]
        public string Text
        {
            get { return _text; }

            set
            {
                SetProperty(ref _text, value);
            }
        }

        /// <inheritdoc />
        [DefaultValue(null)]
        public ICommand Command
        {
            get { return _command; }

            set
            {
                SetProperty(ref _command, value);
            }
        }

        /// <inheritdoc />
        [DefaultValue(null)]
        public object CommandParameter
        {
            get { return _commandParameter; }
            set
            {
                SetProperty(ref _commandParameter, value);
            }
        }

        /// <inheritdoc />
        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }

            set
            {
                // Any bool is accepted.
                SetProperty(ref _checked, value);
            }
        }
    }
}
