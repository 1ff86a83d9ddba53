/*
 * Exposes the toolkit label's Text as a string option value. It raises ValueChanged whenever a
 * Text change notification passes through OnPropertyChanged, before the base class publishes it.
 */
using System;
using System.Runtime.CompilerServices;

namespace OblaLio.ViewModels.Toolkit.Options
{
    using OblaLio.UserInterface;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
    using Melmedex.Toolkit.Wpf.ViewModels.Options;

    /// <summary>
    /// Melmedex-based implementation of options using the <see cref="OptionLabelViewModel" /> class.
    /// </summary>
    internal class MelmedexOptionLabelViewModel : OptionLabelViewModel, ILabelOption
    {
        private string _hint;

        public string CommandName => null;

        /// <summary>
        /// A non-empty hint creates a new tooltip, and a null or empty hint removes it. Setting the
        /// same hint again does nothing.
        /// </summary>
        public string Hint
        {
            get => _hint;
            set
            {
                if (_hint != value)
                {
                    _hint = value;
                    if (!string.IsNullOrEmpty(_hint))
                    {
                        ToolTip = new MelmedexOptionToolTipViewModel()
                        {
                            Text = _hint,
                        };
                    }
                    else
                    {
                        ToolTip = null;
                    }

                }
            }
        }

        #region IValueOption<string>

        /// <summary>
        /// Value and Text are the same data, so setting either one reports through the Text change
        /// notification.
        /// </summary>
        public string Value
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>
        /// Only a Text notification raises ValueChanged, and it does so before the base
        /// notification goes out.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(Text))
            {
                this.ValueChanged?.Invoke(this, new System.EventArgs());
            }
            base.OnPropertyChanged(propertyName);
        }

        public event EventHandler ValueChanged;

        #endregion IValueOption<string>

        public void Dispose()
        {
        }
    }
}
