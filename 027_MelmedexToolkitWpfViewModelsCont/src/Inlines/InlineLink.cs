using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Class that implements the <see cref="InlineBase"/> class.
    /// This class is created to represent a hyperlink to be displayed within a text block.
    /// </summary>
    public sealed class InlineLink : InlineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InlineLink"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineLink"/>. </param>
        /// <param name="command"> The command that will be invoked when the <see cref="InlineLink"/> is clicked. </param>
        public InlineLink(string text, ICommand command)
            : base(text)
        {
            // Stored without a null check; a link built with a null command shows its text but
            // gives the view nothing to invoke when clicked. Both values are fixed once the link
            // is built.
            Command = command;
        }

        /// <summary>
        /// The command that will be invoked when the <see cref="InlineLink"/> is interacted with.
        /// </summary>
        public ICommand Command { get; }
    }
}
