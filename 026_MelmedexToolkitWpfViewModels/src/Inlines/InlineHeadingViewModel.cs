using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Class representing a heading inline type.
    /// </summary>
    public class InlineHeadingViewModel : InlineTextViewModel, IInlineHeadingViewModel
    {
        /// <summary>
        /// Heading size defaults to the first value of the enum unless set.
        /// </summary>
        private InlineHeadingSize _headingSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineHeadingViewModel"/> class.
        /// </summary>
        /// <param name="text">Test string applied to the heading</param>
        public InlineHeadingViewModel(string text) : base(text) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineHeadingViewModel"/> class.
        /// </summary>
        public InlineHeadingViewModel(){}

        /// <inheritdoc />
        public InlineHeadingSize HeadingSize
        { 
            get => _headingSize;
            set => SetProperty(ref _headingSize, value);
        }
    }
}
