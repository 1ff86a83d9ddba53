/*
 * Holds the bindable state of one radio-button option: a caption, a command with its parameter, a
 * checked flag and a group name. Each property reads its private backing field and writes by
 * passing that field by reference to the inherited SetProperty. No code here links the properties,
 * so checking one option does not uncheck others that share its group.
 */
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionRadioButtonViewModel : OptionBaseViewModel, IOptionRadioButtonViewModel
    {
        /// <inheritdoc/>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc/>
        public ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        /// <inheritdoc/>
        public object CommandParameter
        {
            get => _commandParameter;
            set => SetProperty(ref _commandParameter, value);
        }

        /// <inheritdoc/>
        public bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
        }

        /// <inheritdoc/>
        public string Group
        {
            get => _group;
            set => SetProperty(ref _group, value);
        }
        /// <summary>
        /// Every field starts at its language default, which is null for the references and false
        /// for the checked flag, until a caller sets it.
        /// </summary>
        private string _text;
        private ICommand _command;
        private object _commandParameter;
        private bool _checked;
        private string _group;
    }
}
