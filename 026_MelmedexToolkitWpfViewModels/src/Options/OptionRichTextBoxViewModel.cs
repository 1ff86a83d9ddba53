/*
 * Holds the settings a rich text box is drawn with: the document view model it shows, the mention
 * lookup, trimming, read-only state, watermark, content alignment and scroll bar visibility. Each
 * property only stores its value through the base SetProperty, with no checks and no links between
 * properties. Defaults come from the field initializers.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class for the options of <see cref="RichTextBox"/>s.
    /// </summary>
    public class OptionRichTextBoxViewModel : OptionBaseViewModel, IOptionRichTextBoxViewModel
    {
        /// <summary>
        /// Held by reference, so changes made inside the document itself do not pass through this
        /// setter.
        /// </summary>
        private IRichTextDocumentViewModel _document;
        /// <inheritdoc/>
        public IRichTextDocumentViewModel Document
        {
            get { return _document; }
            set { SetProperty(ref _document, value); }
        }

        /// <summary>
        /// Mentions are on by default, but this class never calls GetMentionsAsync, so the mention
        /// lookup runs only where these options are consumed.
        /// </summary>
        private bool _allowMentions = true;
        /// <inheritdoc/>
        public bool AllowMentions
        {
            get { return _allowMentions; }
            set { SetProperty(ref _allowMentions, value); }
        }

        /// <summary>
        /// Maps a string to an awaitable, untyped IEnumerable of results; it stays null until
        /// assigned, so a consumer must allow for no lookup being set.
        /// </summary>
        private Func<string, Task<IEnumerable>> _getMentionsAsync;
        /// <inheritdoc/>
        public Func<string, Task<IEnumerable>> GetMentionsAsync
        {
            get { return _getMentionsAsync; }
            set { SetProperty(ref _getMentionsAsync, value); }
        }

        private string _mentionsCountFormatString;
        /// <inheritdoc/>
        public string MentionsCountFormatString
        {
            get { return _mentionsCountFormatString; }
            set { SetProperty(ref _mentionsCountFormatString, value); }
        }

        private OptionDelay _mentionsDelay;
        /// <inheritdoc/>
        public OptionDelay MentionsDelay
        {
            get { return _mentionsDelay; }
            set { SetProperty(ref _mentionsDelay, value); }
        }

        private string _noMentionsText;
        /// <inheritdoc/>
        public string NoMentionsText
        {
            get { return _noMentionsText; }
            set { SetProperty(ref _noMentionsText, value); }
        }

        /// <summary>
        /// Trimming is off by default; the ellipsis defaults to the single character … and the line
        /// limit to 1.
        /// </summary>
        private bool _isTrimmed;
        /// <inheritdoc/>
        public bool IsTrimmed
        {
            get { return _isTrimmed; }
            set { SetProperty(ref _isTrimmed, value); }
        }

        private string _trimEllipsisString = "…";
        /// <inheritdoc/>
        public string TrimEllipsisString
        {
            get { return _trimEllipsisString; }
            set { SetProperty(ref _trimEllipsisString, value); }
        }

        /// <summary>
        /// Stored without a range check, so a zero or negative count is kept as given.
        /// </summary>
        private int _trimmedNoLines = 1;
        /// <inheritdoc/>
        public int TrimmedNoLines
        {
            get { return _trimmedNoLines; }
            set { SetProperty(ref _trimmedNoLines, value); }
        }

        private bool _readOnly;
        /// <inheritdoc/>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { SetProperty(ref _readOnly, value); }
        }

        private string _watermark;
        /// <inheritdoc/>
        public string Watermark
        {
            get { return _watermark; }
            set { SetProperty(ref _watermark, value); }
        }

        private OptionHorizontalAlignment _horizontalContentAlignment;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get { return _horizontalContentAlignment; }
            set { SetProperty(ref _horizontalContentAlignment, value); }
        }

        private OptionVerticalAlignment _verticalContentAlignment;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get { return _verticalContentAlignment; }
            set { SetProperty(ref _verticalContentAlignment, value); }
        }

        /// <summary>
        /// Both scroll bar settings, like the two content alignments, start at their enum's default
        /// member until assigned.
        /// </summary>
        private OptionScrollBarVisibility _horizontalScrollVisibility;
        /// <inheritdoc/>
        public OptionScrollBarVisibility HorizontalScrollVisibility
        {
            get { return _horizontalScrollVisibility; }
            set { SetProperty(ref _horizontalScrollVisibility, value); }
        }
        private OptionScrollBarVisibility _verticalScrollVisibility;
        /// <inheritdoc/>
        public OptionScrollBarVisibility VerticalScrollVisibility
        {
            get { return _verticalScrollVisibility; }
            set { SetProperty(ref _verticalScrollVisibility, value); }
        }
    }
}
