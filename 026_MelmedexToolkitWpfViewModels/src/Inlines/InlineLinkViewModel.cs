using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Class representing a link inline type.
    /// </summary>
    public class InlineLinkViewModel : InlineBaseViewModel, IInlineLinkViewModel
    {
        /// <summary>
        /// Without a command the link shows its text but runs nothing when triggered.
        /// </summary>
        private ICommand _command;
        /// <summary>
        /// Link treatment keeps the enum default unless set explicitly or through the
        /// three-argument constructor.
        /// </summary>
        private InlineLinkTreatment _linkTreatment;

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineLinkViewModel"/> class.
        /// </summary>
        public InlineLinkViewModel()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InlineLinkViewModel"/> class with
        /// specified text and command.
        /// </summary>
        /// <param name="text">Text string applied to the link</param>
        /// <param name="command">Command executed when link is triggered</param>
        public InlineLinkViewModel(string text, ICommand command) : base(text)
        {
            // Set after the base constructor has stored the text, so the text is already in place
            // when the command is assigned.
            Command = command;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineLinkViewModel"/> class with
        /// specified text, command and link treatment.
        /// </summary>
        /// <param name="text">Text string applied to the link</param>
        /// <param name="command">Command executed when link is triggered</param>
        /// <param name="linkTreatment">Link style</param>
        public InlineLinkViewModel(string text, ICommand command, InlineLinkTreatment linkTreatment) : base(text)
        {
            // Both values go through their setters, the same way as if a caller assigned them
            // after construction.
            Command = command;
            LinkTreatment = linkTreatment;
        }

        /// <inheritdoc />
        public ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }
        
        /// <inheritdoc />
        public InlineLinkTreatment LinkTreatment
        {
            get => _linkTreatment;
            set => SetProperty(ref _linkTreatment, value);
        }
    }
}
