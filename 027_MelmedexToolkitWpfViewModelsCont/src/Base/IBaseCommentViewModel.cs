namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Windows.Input;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;

    /// <summary>
    /// An comment view-model interface.
    /// </summary>
    public interface IBaseCommentViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseViewModel, IBaseMentionViewModel
    {
        /// <summary>
        /// Gets or sets optional option representing author of comment.
        /// </summary>
        IOptionUserViewModel Author { get; set; }

        /// <summary>
        /// Gets or sets document which represents text of comment.
        /// </summary>
        IRichTextDocumentViewModel Document { get; set; }

        /// <summary>
        /// Gets or sets date and time of when comment was last published/updated.
        /// </summary>
        string UpdateTime { get; set; }

        /// <summary>
        /// Gets or sets command fired when cancel control is clicked.
        /// </summary>
        ICommand CancelCommentCommand { get; set; }

        /// <summary>
        /// Gets or sets command fired when delete control is clicked.
        /// </summary>
        ICommand DeleteCommentCommand { get; set; }

        /// <summary>
        /// Gets or sets command fired when edit control is clicked.
        /// </summary>
        ICommand EditCommentCommand { get; set; }

        /// <summary>
        /// Gets or sets command fired when post control is clicked.
        /// </summary>
        ICommand PostCommentCommand { get; set; }

        /// <summary>
        /// Gets or sets string representing message in textbox when editing comment.
        /// </summary>
        string CancelOrSendMessage { get; set; }

        /// <summary>
        /// Gets or sets cancel tooltip.
        /// </summary>
        IOptionToolTipViewModel CancelToolTip { get; set; }

        /// <summary>
        /// Gets or sets delete tooltip.
        /// </summary>
        IOptionToolTipViewModel DeleteToolTip { get; set; }

        /// <summary>
        /// Gets or sets edit tooltip.
        /// </summary>
        IOptionToolTipViewModel EditToolTip { get; set; }

        /// <summary>
        /// Gets or sets send tooltip.
        /// </summary>
        IOptionToolTipViewModel SendToolTip { get; set; }
    }
}
