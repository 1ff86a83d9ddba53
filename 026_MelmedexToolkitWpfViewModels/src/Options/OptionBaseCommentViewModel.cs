using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;
using Melmedex.Toolkit.Wpf.ViewModels.RichText;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base of the comment view models of a thread (its first comment and the replies).
    /// </summary>
    public abstract class OptionBaseCommentViewModel : OptionBaseViewModel
    {
        /// <summary>
        /// Gets a document that holds one empty paragraph, the text of a comment nothing was written in.
        /// </summary>
        public static IRichTextDocumentViewModel GetEmptyDocument()
        {
            var document = new RichTextDocumentViewModel();
            document.Blocks.Add(new ParagraphViewModel { Inlines = new ObservableCollection<IInlineBaseViewModel>() });
            return document;
        }
    }
}
