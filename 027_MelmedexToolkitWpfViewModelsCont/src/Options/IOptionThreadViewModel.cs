/*
 * Declares the contract for a discussion thread option. It holds an author, a subject, an opening
 * comment, a list of replies and a draft reply, together with the commands, display strings and
 * tooltip view models a view binds to. Every member is a read-write property, so all of this state
 * is assigned from outside.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionThreadViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseMentionViewModel
    {
        IOptionUserViewModel Author { get; set; }

        string Subject { get; set; }

        /// <summary>
        /// UpdateTime is held as a string, so any date formatting happens before the value is
        /// assigned.
        /// </summary>
        string UpdateTime { get; set; }

        IOptionFirstCommentViewModel FirstComment { get; set; }

        /// <summary>
        /// ObservableCollection raises collection-change notifications when replies are added or
        /// removed. Replacing the whole collection through the setter is seen by a binding only if
        /// the property itself reports the change.
        /// </summary>
        ObservableCollection<IOptionCommentViewModel> Replies { get; set; }

        IRichTextDocumentViewModel DraftReply { get; set; }

        bool IsDraft { get; set; }

        bool IsResolved { get; set; }

        /// <summary>
        /// Each command is settable, so the owner supplies the actions; the contract defines
        /// nothing behind them.
        /// </summary>
        ICommand DeleteThreadCommand { get; set; }

        ICommand EditFirstCommentCommand { get; set; }

        ICommand PostFirstCommentCommand { get; set; }

        ICommand PostDraftReplyCommand { get; set; }

        ICommand ResolveThreadCommand { get; set; }

        ICommand RestoreThreadCommand { get; set; }

        string CancelOrSendMessage { get; set; }

        string DeleteThreadText { get; set; }

        string ResolveThreadText { get; set; }

        string RestoreThreadText { get; set; }

        string ResolvedText { get; set; }

        string ReplyWatermarkText { get; set; }

        IOptionToolTipViewModel CancelDraftReplyToolTip { get; set; }

        IOptionToolTipViewModel EditToolTip { get; set; }

        IOptionToolTipViewModel SendToolTip { get; set; }

        IOptionToolTipViewModel SendDraftReplyToolTip { get; set; }

        IOptionToolTipViewModel MenuToolTip { get; set; }
    }
}
