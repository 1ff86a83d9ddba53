using Melmedex.Toolkit.Wpf.Effects;
using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Collections;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a comment with support for hovering and editing.
    /// </summary>
    [TemplatePart(Name = "PART_RichTextBox", Type = typeof(MelmedexRichTextBox))]
    [TemplatePart(Name = "PART_CancelButton", Type = typeof(MelmedexButton))]
    [TemplatePart(Name = "PART_EditButton", Type = typeof(MelmedexButton))]
    [TemplatePart(Name = "PART_SendButton", Type = typeof(MelmedexButton))]
    public class MelmedexComment : Control
    {
        static MelmedexComment()
        {
            // Makes the control use the default style keyed by its own type instead of the one for
            // Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexComment), new FrameworkPropertyMetadata(typeof(MelmedexComment)));
        }

        /// <summary>
        /// The parent thread.
        /// </summary>
        public MelmedexThread ParentThread { get; set; }

        /// <summary>
        /// Gets/sets a copy of the flow document before editing.
        /// </summary>
        FlowDocument PreEditFlowDocument { get; set; }

        /// <summary>
        /// Kept so the Click handler can be detached when the template is applied again.
        /// </summary>
        MelmedexButton PartCancelButton { get; set; }

        MelmedexButton PartEditButton { get; set; }

        MelmedexButton PartSendButton { get; set; }

        /// <summary>
        /// Gets/sets the <see cref="MelmedexRichTextBox"/> part.
        /// </summary>
        MelmedexRichTextBox PartRichTextBox { get; set; }

        /// <summary>
        /// Identifies the <see cref="Author"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AuthorProperty =
            DependencyProperty.Register(nameof(Author), typeof(object), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the author of the comment.
        /// </summary>
        public object Author
        {
            get => GetValue(AuthorProperty);
            set => SetValue(AuthorProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="AuthorTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AuthorTemplateProperty =
            DependencyProperty.Register(nameof(AuthorTemplate), typeof(DataTemplate), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the datatemplate with which to visualize the <see cref="Author"/>.
        /// </summary>
        public DataTemplate AuthorTemplate
        {
            get => (DataTemplate)GetValue(AuthorTemplateProperty);
            set => SetValue(AuthorTemplateProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Document"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register(nameof(Document), typeof(FlowDocument), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(OnDocumentChanged));

        /// <summary>
        /// Gets/sets the <see cref="FlowDocument"/> to display.
        /// </summary>
        public FlowDocument Document
        {
            get => (FlowDocument)GetValue(DocumentProperty);
            set => SetValue(DocumentProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="UpdateTime"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeProperty =
            DependencyProperty.Register(nameof(UpdateTime), typeof(string), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the last edit time as string representation.
        /// </summary>
        public string UpdateTime
        {
            get => (string)GetValue(UpdateTimeProperty);
            set => SetValue(UpdateTimeProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="UpdateTimeFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeFontSizeProperty =
            DependencyProperty.Register(nameof(UpdateTimeFontSize), typeof(double), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(20.0));

        /// <summary>
        /// Gets/sets the fontsize of the <see cref="UpdateTime"/> string representation.
        /// </summary>
        public double UpdateTimeFontSize
        {
            get => (double)GetValue(UpdateTimeFontSizeProperty);
            set => SetValue(UpdateTimeFontSizeProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="UpdateTimeForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeForegroundProperty =
            DependencyProperty.Register(nameof(UpdateTimeForeground), typeof(Brush), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(Brushes.White));

        /// <summary>
        /// Gets/sets the foreground of the <see cref="UpdateTime"/> string representation.
        /// </summary>
        public Brush UpdateTimeForeground
        {
            get => (Brush)GetValue(UpdateTimeForegroundProperty);
            set => SetValue(UpdateTimeForegroundProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="AutoFocus"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoFocusProperty =
            DependencyProperty.Register(nameof(AutoFocus), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the controls marked as Auto Focus.
        /// </summary>
        public bool AutoFocus
        {
            get => (bool)GetValue(AutoFocusProperty);
            set => SetValue(AutoFocusProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IsChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsChangedProperty =
            DependencyProperty.Register(nameof(IsChanged), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the current comment has changed.
        /// </summary>
        public bool IsChanged
        {
            get => (bool)GetValue(IsChangedProperty);
            set => SetValue(IsChangedProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IsDraft"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraftProperty =
            DependencyProperty.Register(nameof(IsDraft), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false, OnIsDraftChanged));

        /// <summary>
        /// Gets/sets whether the current comment is a new draft.
        /// </summary>
        /// <remarks>This property should only be set when
        /// a new comment is added after opening the dialog,
        /// any other setting might cause problems.</remarks>
        public bool IsDraft
        {
            get => (bool)GetValue(IsDraftProperty);
            set => SetValue(IsDraftProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IsEditable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register(nameof(IsEditable), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the user can edit the current comment.
        /// </summary>
        public bool IsEditable
        {
            get => (bool)GetValue(IsEditableProperty);
            set => SetValue(IsEditableProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IsEditing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty =
            DependencyProperty.Register(nameof(IsEditing), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false, OnIsEditingChanged));

        /// <summary>
        /// Gets/sets whether the user is editing the current comment.
        /// </summary>
        public bool IsEditing
        {
            get => (bool)GetValue(IsEditingProperty);
            set => SetValue(IsEditingProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IsFirstComment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFirstCommentProperty =
            DependencyProperty.Register(nameof(IsFirstComment), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the current comment is the first comment in the thread.
        /// </summary>
        public bool IsFirstComment
        {
            get => (bool)GetValue(IsFirstCommentProperty);
            set => SetValue(IsFirstCommentProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="TextMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register(nameof(TextMargin), typeof(Thickness), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets/sets the margin of the <see cref="RichTextBox" /> that displays the text.
        /// </summary>
        public Thickness TextMargin
        {
            get => (Thickness)GetValue(TextMarginProperty);
            set => SetValue(TextMarginProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="UpdateTimeMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeMarginProperty =
            DependencyProperty.Register(nameof(UpdateTimeMargin), typeof(Thickness), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets/sets the margin of the <see cref="TextBlock" /> that displays the update date.
        /// </summary>
        public Thickness UpdateTimeMargin
        {
            get => (Thickness)GetValue(UpdateTimeMarginProperty);
            set => SetValue(UpdateTimeMarginProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="FirstCommentTextMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstCommentTextMarginProperty =
            DependencyProperty.Register(nameof(FirstCommentTextMargin), typeof(Thickness), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets/sets the margin of the <see cref="RichTextBox" /> that displays the text.
        /// </summary>
        public Thickness FirstCommentTextMargin
        {
            get => (Thickness)GetValue(FirstCommentTextMarginProperty);
            set => SetValue(FirstCommentTextMarginProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="FirstCommentUpdateTimeMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstCommentUpdateTimeMarginProperty =
            DependencyProperty.Register(nameof(FirstCommentUpdateTimeMargin), typeof(Thickness), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets/sets the margin of the <see cref="TextBlock" /> that displays the update date.
        /// </summary>
        public Thickness FirstCommentUpdateTimeMargin
        {
            get => (Thickness)GetValue(FirstCommentUpdateTimeMarginProperty);
            set => SetValue(FirstCommentUpdateTimeMarginProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelCommentCommandProperty =
            DependencyProperty.Register(nameof(CancelCommentCommand), typeof(ICommand), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the command that gets executed when the cancel button gets clicked.
        /// </summary>
        public ICommand CancelCommentCommand
        {
            get => (ICommand)GetValue(CancelCommentCommandProperty);
            set => SetValue(CancelCommentCommandProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="DeleteCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DeleteCommentCommandProperty =
            DependencyProperty.Register(nameof(DeleteCommentCommand), typeof(ICommand), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the command that gets executed when the delete button gets clicked.
        /// </summary>
        public ICommand DeleteCommentCommand
        {
            get => (ICommand)GetValue(DeleteCommentCommandProperty);
            set => SetValue(DeleteCommentCommandProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="EditCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditCommentCommandProperty =
            DependencyProperty.Register(nameof(EditCommentCommand), typeof(ICommand), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the command that gets executed when the edit button is clicked.
        /// </summary>
        public ICommand EditCommentCommand
        {
            get => (ICommand)GetValue(EditCommentCommandProperty);
            set => SetValue(EditCommentCommandProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="PostCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PostCommentCommandProperty =
            DependencyProperty.Register(nameof(PostCommentCommand), typeof(ICommand), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the command that gets executed when the post button is clicked.
        /// </summary>
        public ICommand PostCommentCommand
        {
            get => (ICommand)GetValue(PostCommentCommandProperty);
            set => SetValue(PostCommentCommandProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelImageResourceKeyProperty =
            DependencyProperty.Register(nameof(CancelImageResourceKey), typeof(object), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the resource key that should be used for the cancel button.
        /// </summary>
        public object CancelImageResourceKey
        {
            get => GetValue(CancelImageResourceKeyProperty);
            set => SetValue(CancelImageResourceKeyProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="DeleteImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DeleteImageResourceKeyProperty =
            DependencyProperty.Register(nameof(DeleteImageResourceKey), typeof(object), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the resource key that should be used for the delete button.
        /// </summary>
        public object DeleteImageResourceKey
        {
            get => GetValue(DeleteImageResourceKeyProperty);
            set => SetValue(DeleteImageResourceKeyProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="EditImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditImageResourceKeyProperty =
            DependencyProperty.Register(nameof(EditImageResourceKey), typeof(object), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the resource key that should be used for the edit button.
        /// </summary>
        public object EditImageResourceKey
        {
            get => GetValue(EditImageResourceKeyProperty);
            set => SetValue(EditImageResourceKeyProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="SendImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SendImageResourceKeyProperty =
            DependencyProperty.Register(nameof(SendImageResourceKey), typeof(object), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the resource key that should be used for the send button.
        /// </summary>
        public object SendImageResourceKey
        {
            get => GetValue(SendImageResourceKeyProperty);
            set => SetValue(SendImageResourceKeyProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="AllowMentions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowMentionsProperty =
                DependencyProperty.Register(nameof(AllowMentions), typeof(bool), typeof(MelmedexComment),
                    new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Gets/sets whether mentions are allowed in comments.
        /// </summary>
        public bool AllowMentions
        {
            get => (bool)GetValue(AllowMentionsProperty);
            set => SetValue(AllowMentionsProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MentionTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MentionTemplateProperty =
            DependencyProperty.Register(nameof(MentionTemplate), typeof(DataTemplate), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the <see cref="DataTemplate"/> that is used to display the user that was mentioned.
        /// </summary>
        public DataTemplate MentionTemplate
        {
            get => (DataTemplate)GetValue(MentionTemplateProperty);
            set => SetValue(MentionTemplateProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="GetMentionsAsync"/> dependency property
        /// </summary>
        public static readonly DependencyProperty GetMentionsAsyncProperty =
            DependencyProperty.Register(nameof(GetMentionsAsync), typeof(Func<string, Task<IEnumerable>>), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the async method that should be used to find the results for a given mention.
        /// </summary>
        public Func<string, Task<IEnumerable>> GetMentionsAsync
        {
            get { return (Func<string, Task<IEnumerable>>)GetValue(GetMentionsAsyncProperty); }
            set { SetValue(GetMentionsAsyncProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MentionsCountFormatString"/> dependency property
        /// </summary>
        public static readonly DependencyProperty MentionsCountFormatStringProperty =
            DependencyProperty.Register(nameof(MentionsCountFormatString), typeof(string), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets what string to use for the mention header.
        /// </summary>
        public string MentionsCountFormatString
        {
            get
            {
                return (string)GetValue(MentionsCountFormatStringProperty);
            }
            set
            {
                SetValue(MentionsCountFormatStringProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="MentionsDelay"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MentionsDelayProperty =
            DependencyProperty.Register(nameof(MentionsDelay), typeof(double), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Gets/sets how long to wait until the search is run when typing a mention in milliseconds.
        /// 0 means that it is immediately queried.
        /// </summary>
        public double MentionsDelay
        {
            get { return (double)GetValue(MentionsDelayProperty); }
            set { SetValue(MentionsDelayProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="NoMentionsText"/> dependency property
        /// </summary>
        public static readonly DependencyProperty NoMentionsTextProperty =
            DependencyProperty.Register(nameof(NoMentionsText), typeof(string), typeof(MelmedexComment),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets/sets the text that is displayed if no mention matched the given query
        /// If null or empty nothing is displayed.
        /// </summary>
        public string NoMentionsText
        {
            get { return (string)GetValue(NoMentionsTextProperty); }
            set { SetValue(NoMentionsTextProperty, value); }
        }


        /// <summary>
        /// Identifies the <see cref="CancelOrSendCommentBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendCommentBorderThicknessProperty =
            DependencyProperty.Register(nameof(CancelOrSendCommentBorderThickness), typeof(Thickness), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(new Thickness(1)));

        /// <summary>
        /// Gets/sets the thickness of <see cref="FrameworkElement" /> that encapsulates the comment.
        /// </summary>
        public Thickness CancelOrSendCommentBorderThickness
        {
            get => (Thickness)GetValue(CancelOrSendCommentBorderThicknessProperty);
            set => SetValue(CancelOrSendCommentBorderThicknessProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageBackgroundBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageBackgroundBrushProperty =
            DependencyProperty.Register(nameof(CancelOrSendMessageBackgroundBrush), typeof(Brush), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(Brushes.Black));

        /// <summary>
        /// Gets/sets the background of the cancel or send messagge.
        /// </summary>
        public Brush CancelOrSendMessageBackgroundBrush
        {
            get => (Brush)GetValue(CancelOrSendMessageBackgroundBrushProperty);
            set => SetValue(CancelOrSendMessageBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageForegroundBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageForegroundBrushProperty =
            DependencyProperty.Register(nameof(CancelOrSendMessageForegroundBrush), typeof(Brush), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(Brushes.Black));

        /// <summary>
        /// Gets/sets the foreground of the cancel or send message.
        /// </summary>
        public Brush CancelOrSendMessageForegroundBrush
        {
            get => (Brush)GetValue(CancelOrSendMessageForegroundBrushProperty);
            set => SetValue(CancelOrSendMessageForegroundBrushProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageProperty =
            DependencyProperty.Register(nameof(CancelOrSendMessage), typeof(string), typeof(MelmedexComment),
                new FrameworkPropertyMetadata("Please cancel or send"));

        /// <summary>
        /// Gets/sets the message to display if the cancel / edit cancel or send message gets displayed.
        /// </summary>
        public string CancelOrSendMessage
        {
            get => (string)GetValue(CancelOrSendMessageProperty);
            set => SetValue(CancelOrSendMessageProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="ShowCancelOrSendMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCancelOrSendMessageProperty =
            DependencyProperty.Register(nameof(ShowCancelOrSendMessage), typeof(bool), typeof(MelmedexComment),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the cancel or send message should be displayed.
        /// </summary>
        public bool ShowCancelOrSendMessage
        {
            get => (bool)GetValue(ShowCancelOrSendMessageProperty);
            set => SetValue(ShowCancelOrSendMessageProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CancelToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelToolTipProperty =
            DependencyProperty.Register(nameof(CancelToolTip), typeof(MelmedexToolTip), typeof(MelmedexComment),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets/sets the cancel tooltip.
        /// </summary>
        public MelmedexToolTip CancelToolTip
        {
            get { return (MelmedexToolTip)GetValue(CancelToolTipProperty); }
            set { SetValue(CancelToolTipProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DeleteToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DeleteToolTipProperty =
            DependencyProperty.Register(nameof(DeleteToolTip), typeof(MelmedexToolTip), typeof(MelmedexComment),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets/sets the delete tooltip.
        /// </summary>
        public MelmedexToolTip DeleteToolTip
        {
            get { return (MelmedexToolTip)GetValue(DeleteToolTipProperty); }
            set { SetValue(DeleteToolTipProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="EditToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditToolTipProperty =
            DependencyProperty.Register(nameof(EditToolTip), typeof(MelmedexToolTip), typeof(MelmedexComment),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets/sets the edit tooltip.
        /// </summary>
        public MelmedexToolTip EditToolTip
        {
            get { return (MelmedexToolTip)GetValue(EditToolTipProperty); }
            set { SetValue(EditToolTipProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="SendToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SendToolTipProperty =
            DependencyProperty.Register(nameof(SendToolTip), typeof(MelmedexToolTip), typeof(MelmedexComment),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets/sets the send tooltip.
        /// </summary>
        public MelmedexToolTip SendToolTip
        {
            get { return (MelmedexToolTip)GetValue(SendToolTipProperty); }
            set { SetValue(SendToolTipProperty, value); }
        }

        /// <summary>
        /// Copies the current flowDocument so that it has no parent anymore.
        /// Allows to use the same document in multiple RichTextBoxes.
        /// </summary>
        static FlowDocument Copy(FlowDocument? flowDocument)
        {
            // A null input yields null, and callers assign that as it is, for example to the box's
            // Document.
            if (flowDocument is null)
            {
                return null;
            }

            FlowDocument newFlowDocument = new FlowDocument();

            // Only Paragraph blocks are carried over, and within them only MelmedexRun and
            // MelmedexMentionRun inlines. Other blocks and inlines are left out of the copy, and
            // paragraph-level properties are not copied.
            foreach (Block block in flowDocument.Blocks)
            {
                if (block is Paragraph paragraph)
                {
                    Paragraph newParagraph = new Paragraph();
                    foreach (Inline inline in paragraph.Inlines)
                    {
                        if (inline is MelmedexRun melmedexRun)
                        {
                            // Only the properties listed here reach the new run; any others take
                            // their defaults in the copy.
                            MelmedexRun newMelmedexRun = new MelmedexRun()
                            {
                                Text = melmedexRun.Text,
                                RunTreatment = melmedexRun.RunTreatment,
                                Style = melmedexRun.Style,
                                FontFamily = melmedexRun.FontFamily,
                                FontSize = melmedexRun.FontSize,
                                FontStretch = melmedexRun.FontStretch,
                                FontStyle = melmedexRun.FontStyle,
                                FontWeight = melmedexRun.FontWeight,
                            };

                            newParagraph.Inlines.Add(newMelmedexRun);
                        }

                        if (inline is MelmedexMentionRun melmedexMentionRun)
                        {
                            // DataContext is passed by reference, so the copy and the original
                            // mention refer to the same mentioned object.
                            MelmedexMentionRun newMelmedexMentionRun = new MelmedexMentionRun()
                            {
                                Text = melmedexMentionRun.Text,
                                DataContext = melmedexMentionRun.DataContext,
                                Style = melmedexMentionRun.Style,
                                FontFamily = melmedexMentionRun.FontFamily,
                                FontSize = melmedexMentionRun.FontSize,
                                FontStretch = melmedexMentionRun.FontStretch,
                                FontStyle = melmedexMentionRun.FontStyle,
                                FontWeight = melmedexMentionRun.FontWeight,
                            };
                            newParagraph.Inlines.Add(newMelmedexMentionRun);
                        }
                    }
                    newFlowDocument.Blocks.Add(newParagraph);
                }
            }

            // The result has no parent, so any RichTextBox can host it.
            return newFlowDocument;
        }

        static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexComment comment && comment.PartRichTextBox != null)
            {
                // Before the template is applied there is no box, and OnApplyTemplate hands
                // Document over later. The same instance is passed through, not a copy.
                comment.PartRichTextBox.Document = e.NewValue as FlowDocument;
            }
        }
        static void OnIsDraftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to true does anything; setting IsDraft back to false does not end
            // editing. No pre-edit snapshot is taken on this path, so PreEditFlowDocument keeps
            // whatever it held before.
            if (d is MelmedexComment comment && comment.IsDraft)
            {
                comment.IsEditing = true;
                comment.StartMouseCapture();
            }
        }
        static void OnIsEditingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // With no box yet, nothing happens here. OnApplyTemplate sets Focusable from IsEditing
            // once the part exists.
            if (d is MelmedexComment comment && comment.PartRichTextBox != null)
            {
                if (comment.IsEditing)
                {
                    // Focusable must be true before Focus is called, because Focus does nothing on
                    // a non-focusable element. Outside editing the box stays unfocusable, so a
                    // displayed comment cannot take keyboard input.
                    comment.PartRichTextBox.Focusable = true;
                    comment.PartRichTextBox?.Focus();
                }
                else
                {
                    comment.PartRichTextBox.Focusable = false;
                }
            }
        }

        #region Overrides

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is swapped the same way: detach from the previous part, then attach to the
            // new one, so a re-applied template leaves no handlers on an old part. If a part is
            // missing from the new template, the previous reference and its handler are kept.
            if (Template.FindName("PART_CancelButton", this) is MelmedexButton partCancelButton)
            {
                if (PartCancelButton != null)
                {
                    PartCancelButton.Click -= OnCancelButtonClicked;
                }
                PartCancelButton = partCancelButton;
                PartCancelButton.Click += OnCancelButtonClicked;
            }

            if (Template.FindName("PART_EditButton", this) is MelmedexButton partEditButton)
            {
                if (PartEditButton != null)
                {
                    PartEditButton.Click -= OnEditButtonClicked;
                }
                PartEditButton = partEditButton;
                PartEditButton.Click += OnEditButtonClicked;
            }

            if (Template.FindName("PART_SendButton", this) is MelmedexButton partSendButton)
            {
                if (PartSendButton != null)
                {
                    PartSendButton.Click -= OnSendButtonClicked;
                }
                PartSendButton = partSendButton;
                PartSendButton.Click += OnSendButtonClicked;
            }

            if (Template.FindName("PART_RichTextBox", this) is MelmedexRichTextBox partRichTextBox)
            {
                if (PartRichTextBox != null)
                {
                    // The old box gives up the document before the new box takes it. WPF lets a
                    // FlowDocument belong to only one RichTextBox at a time, so giving the same
                    // Document to the new part while the old part still hosts it would throw.
                    PartRichTextBox.Document = null;
                    PartRichTextBox.TextChanged -= OnPartRichTextBoxTextChanged;
                    PartRichTextBox.PreviewMouseDown -= OnPartRichTextBoxPreviewMouseDown;
                }
                PartRichTextBox = partRichTextBox;
                PartRichTextBox.TextChanged += OnPartRichTextBoxTextChanged;
                PartRichTextBox.PreviewMouseDown += OnPartRichTextBoxPreviewMouseDown;

                // Picks up a Document set before the template was applied, when OnDocumentChanged
                // had no box to pass it to. Focusable likewise catches up with an IsEditing value
                // (for example from IsDraft) that was set before the part existed.
                PartRichTextBox.Document = Document;
                PartRichTextBox.Focusable = IsEditing;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Executes when <see cref="PartEditButton"/> is clicked.
        /// </summary>
        public void OnEditButtonClicked(object sender, RoutedEventArgs e)
        {
            IsEditing = true;
            // The snapshot comes from the box and not from Document, because cancel and Escape
            // restore only the box and leave Document at its older value. It must be a detached
            // copy, since the box goes on editing the original instance in place.
            PreEditFlowDocument = Copy(PartRichTextBox.Document);
            StartMouseCapture();
        }
        /// <summary>
        /// Executes when <see cref="PartSendButton"/> is clicked.
        /// </summary>
        public void OnSendButtonClicked(object sender, RoutedEventArgs e)
        {
            // Turning IsEditing off first makes the box unfocusable before its document is
            // replaced.
            IsEditing = false;
            IsChanged = false;
            // Document gets a new instance (unless the box held none), so its change callback runs
            // and places this copy in the box. Afterwards Document and the box share one
            // FlowDocument until the next edit.
            Document = Copy(PartRichTextBox.Document);
            if (IsFirstComment && ParentThread != null)
            {
                // Tells the thread its first comment is no longer being edited. Only the first
                // comment reports this.
                ParentThread.IsEditingFirstComment = false;
            }
            StopMouseCapture();
        }
        /// <summary>
        /// Executes when <see cref="PartCancelButton"/> is clicked.
        /// </summary>
        public void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // The snapshot is copied again, not assigned, so PreEditFlowDocument is never hosted
            // by the box and can be restored again on a later cancel. Document is not touched and
            // keeps the value from the last send. When editing began through IsDraft, no snapshot
            // was taken, and Copy returns null for a null snapshot.
            PartRichTextBox.Document = Copy(PreEditFlowDocument);
            IsEditing = false;
            IsChanged = false;
            if (IsFirstComment && ParentThread != null)
            {
                ParentThread.IsEditingFirstComment = false;
            }
            StopMouseCapture();
        }
        #endregion

        /// <inheritdoc/>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // Capture can be taken away while editing. Leaving the control takes it back, so
            // clicks outside still raise PreviewMouseDownOutsideCapturedElement. The check avoids
            // capturing again while this control already holds it.
            if (IsEditing && Mouse.Captured != this)
            {
                Mouse.Capture(this, CaptureMode.SubTree);
            }
        }

        /// <inheritdoc/>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);

            // A NewValue of false means keyboard focus has left this control and everything inside
            // it. While editing, focus is pulled back to the box.
            if (IsEditing && e.NewValue is bool value && !value)
            {
                Keyboard.Focus(PartRichTextBox);
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape && IsEditing)
            {
                // Restores the box the same way cancel does; Document keeps its last sent value.
                PartRichTextBox.Document = Copy(PreEditFlowDocument);
                if (IsFirstComment && ParentThread != null)
                {
                    ParentThread.IsEditingFirstComment = false;
                }
                // Also ends editing and clears IsChanged and the cancel-or-send prompt.
                StopMouseCapture();
                // Handled stops the Escape from tunnelling on to the box and from raising the
                // bubbling KeyDown for this control's ancestors.
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }


        /// <summary>
        /// Executes when <see cref="PartRichTextBox"/> text changes.
        /// </summary>
        public void OnPartRichTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only events that report at least one change set the flag. It is never cleared here;
            // send, cancel and StopMouseCapture reset it.
            if (e.Changes.Count > 0)
            {
                IsChanged = true;
            }
        }

        /// <summary>
        /// Executes when <see cref="PartRichTextBox"/> is clicked.
        /// </summary>
        private void OnPartRichTextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (IsEditing)
            {
                if (Application.Current?.MainWindow != null)
                {
                    // If the main window was not active, activating it raises Activated. While
                    // StartMouseCapture's subscription is in place, OnActivated then takes the
                    // mouse capture back.
                    Application.Current.MainWindow.Activate();
                }
            }
        }

        /// <summary>
        /// Starts the mouse capture control mode for this comment and checks if dialog must be locked.
        /// </summary>
        void StartMouseCapture()
        {
            // Capture mouse to current control.
            Mouse.Capture(this, CaptureMode.SubTree);
            // This event is raised only while this element holds the capture and a press lands
            // outside it. With CaptureMode.SubTree, presses on the buttons and the box inside
            // still reach them normally.
            Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(this, PreviewMouseDownOutsideCapturedElement);

            // Capture is lost when another window is activated; OnActivated takes it back once the
            // main window is active again. Application.Current is null when WPF runs without an
            // Application object; in that case no re-capture on activation is wired up.
            if (Application.Current?.MainWindow != null)
            {
                // Subscribe to MainWindow activation to re-take the mouse capture.
                Application.Current.MainWindow.Activated += OnActivated;
            }

            // Lock the surrounding dialog open while the comment is being edited.
            IMelmedexLockOpen? lockOpenDialog = this.FindAncestor<IMelmedexLockOpen>();
            // Without an IMelmedexLockOpen ancestor, editing runs without locking anything.
            // StopMouseCapture makes the same lookup to release the lock.
            if (lockOpenDialog != null)
            {
                lockOpenDialog.LockOpen = true;
            }
        }

        /// <summary>
        /// Stops mouse capture for that comment and checks if dlg close is allowed.
        /// </summary>
        void StopMouseCapture()
        {
            // Release mouse capture.
            Mouse.Capture(null);
            // Removes the handler added in StartMouseCapture, so clicks outside no longer reach
            // this control once editing ends.
            Mouse.RemovePreviewMouseDownOutsideCapturedElementHandler(this, PreviewMouseDownOutsideCapturedElement);
            // Unsubscribe to MainWindow activate state change event.
            if(Application.Current?.MainWindow != null)
                Application.Current.MainWindow.Activated -= OnActivated;


            // If the user finsihed editing the comment the melmedex dialog will be unlocked and ready to close.
            IMelmedexLockOpen? lockOpenDialog = this.FindAncestor<IMelmedexLockOpen>();
            if (lockOpenDialog != null)
            {
                lockOpenDialog.LockOpen = false;
            }

            // Reset the comment edit state.
            IsEditing = false;
            // Runs after the callers have swapped documents, so IsChanged ends false even if one
            // of those swaps raised TextChanged.
            IsChanged = false;
            // Hides the cancel-or-send prompt that an earlier outside click may have raised.
            ShowCancelOrSendMessage = false;
        }
        /// <summary>
        /// Executes when a click outside the comment control is detected while the comment control mouse capture is active.
        /// </summary>
        void PreviewMouseDownOutsideCapturedElement(object sender, MouseButtonEventArgs e)
        {
            // With unsaved changes, the outside click is swallowed so the element that was clicked
            // does not act on it. Editing continues until the user sends, cancels or presses
            // Escape.
            if (IsChanged)
            {
                e.Handled = true;

                // Keeps the prompt up until send, cancel or Escape clears it in StopMouseCapture.
                ShowCancelOrSendMessage = true;
            }
            else
            {
                // Nothing was changed, so nothing needs restoring. The click is left unhandled and
                // reaches whatever was clicked.
                IsEditing = false;

                if (IsFirstComment && ParentThread != null)
                {
                    ParentThread.IsEditingFirstComment = false;
                }

                StopMouseCapture();
            }
        }
        /// <summary>
        /// Executes when the MainWindow is activated.
        /// </summary>
        void OnActivated(object sender, EventArgs e)
        {
            // Activation can come after the capture was lost to another window; capture is taken
            // back only while editing.
            if (IsEditing)
            {
                Mouse.Capture(this, CaptureMode.SubTree);
            }
        }
    }
}
