using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Class representing the base for all inline types
    /// </summary>
    public abstract class InlineBaseViewModel : ViewModelBase, IInlineBaseViewModel
    {
        private bool _previewing;
        private string _text;
        /// <summary>
        /// Inlines start enabled; the parameterless constructor leaves Text null.
        /// </summary>
        private bool _enabled = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineBaseViewModel"/> class.
        /// </summary>
        protected InlineBaseViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineBaseViewModel"/> class.
        /// </summary>
        /// <param name="text">Text string applied to the inline</param>
        protected InlineBaseViewModel(string text)
        {
            // Goes through the property setter, so a subclass sees the text the same way as a
            // later assignment.
            Text = text;
        }
        
        /// <inheritdoc />
        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }
        
        /// <inheritdoc />
        public bool Previewing
        { 
            get => _previewing;
            set => SetProperty(ref _previewing, value);
        }

        /// <inheritdoc />
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }
}
