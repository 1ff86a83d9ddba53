using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a thread-like construct, allowing a subject and a series of comments.
    /// </summary>
    [TemplatePart(Name = PART_EditButton, Type = typeof(MelmedexButton))]
    [TemplatePart(Name = PART_DraftReply, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = PART_DraftReplyCancelButton, Type = typeof(MelmedexButton))]
    [TemplatePart(Name = PART_DraftReplySendButton, Type = typeof(MelmedexButton))]
    [TemplatePart(Name = PART_DraftReplyRichTextBox, Type = typeof(MelmedexRichTextBox))]
    public class MelmedexThread : ItemsControl
    {
        #region Fields

        /// <summary>
        /// These names must match x:Name of elements in the control template. OnApplyTemplate looks
        /// them up by name and ignores any that are absent or of another type.
        /// </summary>
        private const string PART_EditButton = "PART_EditButton";
        private const string PART_DraftReply = "PART_DraftReply";
        private const string PART_DraftReplyCancelButton = "PART_DraftReplyCancelButton";
        private const string PART_DraftReplySendButton = "PART_DraftReplySendButton";
        private const string PART_DraftReplyRichTextBox = "PART_DraftReplyRichTextBox";

        #endregion
        #region Routed Events

        /// <summary>
        /// Identifies the <see cref="Selected"/> routed event.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent(
                "Selected",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(MelmedexThread));

        /// <summary>
        /// Occurs when the item has been selected.
        /// </summary>
        /// <remarks>
        /// To handle this event by using XAML, define an event handler named OnSelected, for example: Selected="OnSelected".
        /// </remarks>
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Unselected"/> routed event.
        /// </summary>
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent(
            "Unselected",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(MelmedexThread));

        /// <summary>
        /// Occurs when the item has been unselected.
        /// </summary>
        /// <remarks>
        /// To handle this event by using XAML, define an event handler named OnUnselected, for example: Unselected="OnUnselected".
        /// </remarks>
        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Author"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AuthorProperty = DependencyProperty.Register(
            "Author",
            typeof(object),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="AuthorTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AuthorTemplateProperty = DependencyProperty.Register(
            "AuthorTemplate",
            typeof(DataTemplate),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="AuthorMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AuthorMarginProperty = DependencyProperty.Register(
            "AuthorMargin",
            typeof(Thickness),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="UpdateTime"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeProperty = DependencyProperty.Register(
            "UpdateTime",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="FirstComment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstCommentProperty = DependencyProperty.Register(
            "FirstComment",
            typeof(object),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="FirstCommentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstCommentTemplateProperty = DependencyProperty.Register(
                "FirstCommentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexThread),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Subject"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectProperty = DependencyProperty.Register(
            "Subject",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="SubjectForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectForegroundProperty = DependencyProperty.Register(
            "SubjectForeground",
            typeof(Brush),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="SubjectMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectMarginProperty = DependencyProperty.Register(
            "SubjectMargin",
            typeof(Thickness),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="DraftReply"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DraftReplyProperty = DependencyProperty.Register(
            "DraftReply",
            typeof(FlowDocument),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesText"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey NumberOfRepliesTextPropertyKey = DependencyProperty.RegisterReadOnly(
            "NumberOfRepliesText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumberOfRepliesTextProperty = NumberOfRepliesTextPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesSingularText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumberOfRepliesSingularTextProperty = DependencyProperty.Register(
            "NumberOfRepliesSingularText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("{0} Reply"));

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesPluralText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumberOfRepliesPluralTextProperty = DependencyProperty.Register(
            "NumberOfRepliesPluralText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("{0} Replies"));

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumberOfRepliesForegroundProperty = DependencyProperty.Register(
            "NumberOfRepliesForeground",
            typeof(Brush),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="NumberOfRepliesMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumberOfRepliesMarginProperty = DependencyProperty.Register(
            "NumberOfRepliesMargin",
            typeof(Thickness),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="IsDraft"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraftProperty = DependencyProperty.Register(
            "IsDraft",
            typeof(bool),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(false, OnIsDraftChanged));

        /// <summary>
        /// Identifies the <see cref="IsDraftReplyInProgress"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey IsDraftReplyInProgressPropertyKey = DependencyProperty.RegisterReadOnly(
        "IsDraftReplyInProgress",
        typeof(bool),
        typeof(MelmedexThread),
        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDraftReplyInProgress"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraftReplyInProgressProperty = IsDraftReplyInProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsEditingFirstComment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingFirstCommentProperty = DependencyProperty.Register(
        "IsEditingFirstComment",
        typeof(bool),
        typeof(MelmedexThread),
        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsResolved"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsResolvedProperty = DependencyProperty.Register(
            "IsResolved",
            typeof(bool),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected",
            typeof(bool),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(OnIsSelectedChanged));

        /// <summary>
        /// Identifies the <see cref="DeleteThreadCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DeleteThreadCommandProperty = DependencyProperty.Register(
        "DeleteThreadCommand",
        typeof(ICommand),
        typeof(MelmedexThread),
        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="EditFirstCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditFirstCommentCommandProperty = DependencyProperty.Register(
        "EditFirstCommentCommand",
        typeof(ICommand),
        typeof(MelmedexThread),
        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PostDraftReplyCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PostDraftReplyCommandProperty = DependencyProperty.Register(
        "PostDraftReplyCommand",
        typeof(ICommand),
        typeof(MelmedexThread),
        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PostFirstCommentCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PostFirstCommentCommandProperty = DependencyProperty.Register(
            "PostFirstCommentCommand",
            typeof(ICommand),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ResolveThreadCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResolveThreadCommandProperty = DependencyProperty.Register(
            "ResolveThreadCommand",
            typeof(ICommand),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="RestoreThreadCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RestoreThreadCommandProperty = DependencyProperty.Register(
            "RestoreThreadCommand",
            typeof(ICommand),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="CancelImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelImageResourceKeyProperty = DependencyProperty.Register(
            "CancelImageResourceKey",
            typeof(object),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="EditImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditImageResourceKeyProperty = DependencyProperty.Register(
            "EditImageResourceKey",
            typeof(object),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="SendImageResourceKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SendImageResourceKeyProperty = DependencyProperty.Register(
            "SendImageResourceKey",
            typeof(object),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="AllowMentions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowMentionsProperty = DependencyProperty.Register(
            "AllowMentions",
            typeof(bool),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="MentionTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MentionTemplateProperty = DependencyProperty.Register(
            "MentionTemplate",
            typeof(DataTemplate),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="GetMentionsAsync"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GetMentionsAsyncProperty = DependencyProperty.Register(
            "GetMentionsAsync",
            typeof(Func<string, Task<IEnumerable>>),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MentionsCountFormatString"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MentionsCountFormatStringProperty = DependencyProperty.Register(
            "MentionsCountFormatString",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MentionsDelay"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MentionsDelayProperty = DependencyProperty.Register(
            "MentionsDelay",
            typeof(double),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="NoMentionsText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NoMentionsTextProperty = DependencyProperty.Register(
            "NoMentionsText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DeleteThreadText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DeleteThreadTextProperty = DependencyProperty.Register(
            "DeleteThreadText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("Delete Thread"));

        /// <summary>
        /// Identifies the <see cref="ResolveThreadText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResolveThreadTextProperty = DependencyProperty.Register(
            "ResolveThreadText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("Resolve Thread"));

        /// <summary>
        /// Identifies the <see cref="RestoreThreadText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RestoreThreadTextProperty = DependencyProperty.Register(
            "RestoreThreadText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("Restore Thread"));

        /// <summary>
        /// Identifies the <see cref="ResolvedText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResolvedTextProperty = DependencyProperty.Register(
            "ResolvedText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("Resolved"));

        /// <summary>
        /// Identifies the <see cref="ReplyWatermarkText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ReplyWatermarkTextProperty = DependencyProperty.Register(
            "ReplyWatermarkText",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("@mention or reply"));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendCommentBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendCommentBorderThicknessProperty = DependencyProperty.Register(
            "CancelOrSendCommentBorderThickness",
            typeof(Thickness),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(new Thickness(1)));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageProperty = DependencyProperty.Register(
            "CancelOrSendMessage",
            typeof(string),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata("Please cancel or send"));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageFontSizeProperty = DependencyProperty.Register(
            "CancelOrSendMessageFontSize",
            typeof(double),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(20.0));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageBackgroundBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageBackgroundBrushProperty = DependencyProperty.Register(
            "CancelOrSendMessageBackgroundBrush",
            typeof(Brush),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageForegroundBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageForegroundBrushProperty = DependencyProperty.Register(
            "CancelOrSendMessageForegroundBrush",
            typeof(Brush),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="CancelOrSendMessageMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelOrSendMessageMarginProperty = DependencyProperty.Register(
            "CancelOrSendMessageMargin",
            typeof(Thickness),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="ShowCancelOrSendMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCancelOrSendMessageProperty = DependencyProperty.Register(
            "ShowCancelOrSendMessage",
            typeof(bool),
            typeof(MelmedexThread),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CancelDraftReplyToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelDraftReplyToolTipProperty = DependencyProperty.Register(
            "CancelDraftReplyToolTip",
            typeof(MelmedexToolTip),
            typeof(MelmedexThread),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="EditToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditToolTipProperty = DependencyProperty.Register(
            "EditToolTip",
            typeof(MelmedexToolTip),
            typeof(MelmedexThread),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="SendDraftReplyToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SendDraftReplyToolTipProperty = DependencyProperty.Register(
            "SendDraftReplyToolTip",
            typeof(MelmedexToolTip),
            typeof(MelmedexThread),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MenuToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MenuToolTipProperty = DependencyProperty.Register(
            "MenuToolTip",
            typeof(MelmedexToolTip),
            typeof(MelmedexThread),
            new PropertyMetadata(null));

        #endregion
        #region Constructors

        static MelmedexThread()
        {
            // Makes WPF look up the theme style keyed by MelmedexThread instead of the
            // ItemsControl default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexThread), new FrameworkPropertyMetadata(typeof(MelmedexThread)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexThread"/> class.
        /// </summary>
        public MelmedexThread()
        {
            // OnLoaded finds the first comment once the children exist, since it is not reachable
            // through the template parts.
            Loaded += OnLoaded;
        }

        #endregion
        #region Properties

        private MelmedexButton PartEditButton
        {
            get;
            set;
        }

        private FrameworkElement PartDraftReply
        {
            get;
            set;
        }

        private MelmedexButton PartDraftReplyCancelButton
        {
            get;
            set;
        }

        private MelmedexButton PartDraftReplySendButton
        {
            get;
            set;
        }

        private MelmedexRichTextBox PartDraftReplyRichTextBox
        {
            get;
            set;
        }

        /// <summary>
        /// Not a template part. OnLoaded sets it from the loaded children, and it is null until
        /// then.
        /// </summary>
        private MelmedexComment PartFirstComment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the author of the comment.
        /// </summary>
        public object Author
        {
            get { return GetValue(AuthorProperty); }
            set { SetValue(AuthorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for the author.
        /// </summary>
        public DataTemplate AuthorTemplate
        {
            get { return (DataTemplate)GetValue(AuthorTemplateProperty); }
            set { SetValue(AuthorTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margins around the reply author.
        /// </summary>
        public Thickness AuthorMargin
        {
            get { return (Thickness)GetValue(AuthorMarginProperty); }
            set { SetValue(AuthorMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the update time.
        /// </summary>
        public string UpdateTime
        {
            get { return (string)GetValue(UpdateTimeProperty); }
            set { SetValue(UpdateTimeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the first comment.
        /// </summary>
        public object FirstComment
        {
            get { return GetValue(FirstCommentProperty); }
            set { SetValue(FirstCommentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for the first comment.
        /// </summary>
        public DataTemplate FirstCommentTemplate
        {
            get { return (DataTemplate)GetValue(FirstCommentTemplateProperty); }
            set { SetValue(FirstCommentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        public string Subject
        {
            get { return (string)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush applied to the subject.
        /// </summary>
        public Brush SubjectForeground
        {
            get { return (Brush)GetValue(SubjectForegroundProperty); }
            set { SetValue(SubjectForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margins around the subject.
        /// </summary>
        public Thickness SubjectMargin
        {
            get { return (Thickness)GetValue(SubjectMarginProperty); }
            set { SetValue(SubjectMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the reply being drafted.
        /// </summary>
        public FlowDocument DraftReply
        {
            get { return (FlowDocument)GetValue(DraftReplyProperty); }
            set { SetValue(DraftReplyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the thread contains a draft comment.
        /// </summary>
        public bool IsDraft
        {
            get { return (bool)GetValue(IsDraftProperty); }
            set { SetValue(IsDraftProperty, value); }
        }

        /// <summary>
        /// Gets a value that indicates whether the draft reply is in progress.
        /// </summary>
        public bool IsDraftReplyInProgress
        {
            get { return (bool)GetValue(IsDraftReplyInProgressProperty); }
            // The setter uses the read-only key, so only this class can change the value. Bindings
            // can read it but not set it.
            private set { SetValue(IsDraftReplyInProgressPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the first comment is being edited.
        /// </summary>
        public bool IsEditingFirstComment
        {
            get { return (bool)GetValue(IsEditingFirstCommentProperty); }
            set { SetValue(IsEditingFirstCommentProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the thread has been resolved.
        /// </summary>
        public bool IsResolved
        {
            get { return (bool)GetValue(IsResolvedProperty); }
            set { SetValue(IsResolvedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the thread has been selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Gets the text that indicates the number of replies.
        /// </summary>
        public string NumberOfRepliesText
        {
            // Only OnItemsChanged sets this, so it is null until the item collection first
            // changes.
            get { return (string)GetValue(NumberOfRepliesTextProperty); }
            private set { SetValue(NumberOfRepliesTextPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the text that indicates a singular number of replies.
        /// </summary>
        public string NumberOfRepliesSingularText
        {
            get { return (string)GetValue(NumberOfRepliesSingularTextProperty); }
            set { SetValue(NumberOfRepliesSingularTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text that indicates a plural number of replies.
        /// </summary>
        public string NumberOfRepliesPluralText
        {
            get { return (string)GetValue(NumberOfRepliesPluralTextProperty); }
            set { SetValue(NumberOfRepliesPluralTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that indicates the foreground color of the number of replies.
        /// </summary>
        public Brush NumberOfRepliesForeground
        {
            get { return (Brush)GetValue(NumberOfRepliesForegroundProperty); }
            set { SetValue(NumberOfRepliesForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margin around the number of replies text.
        /// </summary>
        public Thickness NumberOfRepliesMargin
        {
            get { return (Thickness)GetValue(NumberOfRepliesMarginProperty); }
            set { SetValue(NumberOfRepliesMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the thread should be deleted.
        /// </summary>
        public ICommand DeleteThreadCommand
        {
            get { return (ICommand)GetValue(DeleteThreadCommandProperty); }
            set { SetValue(DeleteThreadCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the first comment should be edited.
        /// </summary>
        public ICommand EditFirstCommentCommand
        {
            get { return (ICommand)GetValue(EditFirstCommentCommandProperty); }
            set { SetValue(EditFirstCommentCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the reply needs posting to the server.
        /// </summary>
        public ICommand PostDraftReplyCommand
        {
            get { return (ICommand)GetValue(PostDraftReplyCommandProperty); }
            set { SetValue(PostDraftReplyCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the first comment needs posting to the server.
        /// </summary>
        public ICommand PostFirstCommentCommand
        {
            get { return (ICommand)GetValue(PostFirstCommentCommandProperty); }
            set { SetValue(PostFirstCommentCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the thread should be resolved.
        /// </summary>
        public ICommand ResolveThreadCommand
        {
            get { return (ICommand)GetValue(ResolveThreadCommandProperty); }
            set { SetValue(ResolveThreadCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to execute when the thread should be restored.
        /// </summary>
        public ICommand RestoreThreadCommand
        {
            get { return (ICommand)GetValue(RestoreThreadCommandProperty); }
            set { SetValue(RestoreThreadCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the resource used to lookup the cancel image.
        /// </summary>
        public object CancelImageResourceKey
        {
            get { return GetValue(CancelImageResourceKeyProperty); }
            set { SetValue(CancelImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the resource used to lookup the edit image.
        /// </summary>
        public object EditImageResourceKey
        {
            get { return GetValue(EditImageResourceKeyProperty); }
            set { SetValue(EditImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the resource used to lookup the send image.
        /// </summary>
        public object SendImageResourceKey
        {
            get { return GetValue(SendImageResourceKeyProperty); }
            set { SetValue(SendImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the thread will display an 
        /// auto-complete list of mentions based on the <see cref="GetMentionsAsync"/> 
        /// property. The default value is <c>true</c>.
        /// </summary>
        public bool AllowMentions
        {
            get { return (bool)GetValue(AllowMentionsProperty); }
            set { SetValue(AllowMentionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template used to display the mentions.
        /// </summary>
        public DataTemplate MentionTemplate
        {
            get { return (DataTemplate)GetValue(MentionTemplateProperty); }
            set { SetValue(MentionTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the function that returns mentions both synchronously and asynchronously.
        /// </summary>
        public Func<string, Task<IEnumerable>> GetMentionsAsync
        {
            get { return (Func<string, Task<IEnumerable>>)GetValue(GetMentionsAsyncProperty); }
            set { SetValue(GetMentionsAsyncProperty, value); }
        }

        /// <summary>
        /// Gets or sets the format string used to display the number of mentions in the drop down.
        /// </summary>
        public string MentionsCountFormatString
        {
            get { return (string)GetValue(MentionsCountFormatStringProperty); }
            set { SetValue(MentionsCountFormatStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount of time to delay before executing the <see cref="GetMentionsAsync"/> function 
        /// when <see cref="AllowMentions"/> is <c>true</c>.
        /// </summary>
        public double MentionsDelay
        {
            get { return (double)GetValue(MentionsDelayProperty); }
            set { SetValue(MentionsDelayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text to display when there are no mentions to show.
        /// </summary>
        public string NoMentionsText
        {
            get { return (string)GetValue(NoMentionsTextProperty); }
            set { SetValue(NoMentionsTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text used for the delete thread menu item in the option button.
        /// </summary>
        public string DeleteThreadText
        {
            get { return (string)GetValue(DeleteThreadTextProperty); }
            set { SetValue(DeleteThreadTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text used for the resolve thread menu item in the option button.
        /// </summary>
        public string ResolveThreadText
        {
            get { return (string)GetValue(ResolveThreadTextProperty); }
            set { SetValue(ResolveThreadTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text used for the restore thread menu item in the option button.
        /// </summary>
        public string RestoreThreadText
        {
            get { return (string)GetValue(RestoreThreadTextProperty); }
            set { SetValue(RestoreThreadTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text that indicates the thread has been resolved.
        /// </summary>
        public string ResolvedText
        {
            get { return (string)GetValue(ResolvedTextProperty); }
            set { SetValue(ResolvedTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the watermark text that is displayed when there is no reply.
        /// </summary>
        public string ReplyWatermarkText
        {
            get { return (string)GetValue(ReplyWatermarkTextProperty); }
            set { SetValue(ReplyWatermarkTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness for text input border.
        /// </summary>
        public Thickness CancelOrSendCommentBorderThickness
        {
            get { return (Thickness)GetValue(CancelOrSendCommentBorderThicknessProperty); }
            set { SetValue(CancelOrSendCommentBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the string displayed when the thread is in draft mode and the framework wants
        /// to ensure they either wish to send or cancel the comment prior to proceeding.
        /// </summary>
        public string CancelOrSendMessage
        {
            get { return (string)GetValue(CancelOrSendMessageProperty); }
            set { SetValue(CancelOrSendMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush displayed when the comment is in draft
        /// mode and the framework wants to ensure they either wish to send or cancel
        /// the comment prior to proceeding.
        /// </summary>
        public Brush CancelOrSendMessageBackgroundBrush
        {
            get { return (Brush)GetValue(CancelOrSendMessageBackgroundBrushProperty); }
            set { SetValue(CancelOrSendMessageBackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the foreground brush displayed when the comment is in draft
        /// mode and the framework wants to ensure they either wish to send or cancel
        /// the comment prior to proceeding.
        /// </summary>
        public Brush CancelOrSendMessageForegroundBrush
        {
            get { return (Brush)GetValue(CancelOrSendMessageForegroundBrushProperty); }
            set { SetValue(CancelOrSendMessageForegroundBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size displayed when the thread is in draft mode and 
        /// the framework wants to ensure they either wish to send or cancel the comment prior to proceeding.
        /// </summary>
        public double CancelOrSendMessageFontSize
        {
            get { return (double)GetValue(CancelOrSendMessageFontSizeProperty); }
            set { SetValue(CancelOrSendMessageFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margins for the cancel or send message.
        /// </summary>
        public Thickness CancelOrSendMessageMargin
        {
            get { return (Thickness)GetValue(CancelOrSendMessageMarginProperty); }
            set { SetValue(CancelOrSendMessageMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the thread should display the cancel or send message.
        /// </summary>
        public bool ShowCancelOrSendMessage
        {
            get { return (bool)GetValue(ShowCancelOrSendMessageProperty); }
            set { SetValue(ShowCancelOrSendMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tooltip for the cancel draft reply button.
        /// </summary>
        public MelmedexToolTip CancelDraftReplyToolTip
        {
            get { return (MelmedexToolTip)GetValue(CancelDraftReplyToolTipProperty); }
            set { SetValue(CancelDraftReplyToolTipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tooltip for the edit button.
        /// </summary>
        public MelmedexToolTip EditToolTip
        {
            get { return (MelmedexToolTip)GetValue(EditToolTipProperty); }
            set { SetValue(EditToolTipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tooltip for the send the draft reply button.
        /// </summary>
        public MelmedexToolTip SendDraftReplyToolTip
        {
            get { return (MelmedexToolTip)GetValue(SendDraftReplyToolTipProperty); }
            set { SetValue(SendDraftReplyToolTipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tooltip for the thread menu.
        /// </summary>
        public MelmedexToolTip MenuToolTip
        {
            get { return (MelmedexToolTip)GetValue(MenuToolTipProperty); }
            set { SetValue(MenuToolTipProperty, value); }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Pushes IsDraft into the first comment and switches its editing mode with it.
        /// PartFirstComment is only found in OnLoaded, so a change made before loading does nothing
        /// here; OnLoaded applies the value instead.
        /// </summary>
        private static void OnIsDraftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexThread thread = d as MelmedexThread;
            if (thread != null && thread.PartFirstComment != null)
            {
                thread.PartFirstComment.IsDraft = thread.IsDraft;
                // Editing follows IsDraft both ways: turning IsDraft off also ends editing of the
                // first comment.
                thread.PartFirstComment.IsEditing = thread.IsDraft;
            }

        }

        /// <summary>
        /// Turns every change of IsSelected into a bubbling Selected or Unselected event with the
        /// thread as source, so ancestors can handle it with one handler.
        /// </summary>
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexThread thread = d as MelmedexThread;

            if (thread != null)
            {
                bool isSelected;
                object newValue = e.NewValue;
                if (newValue is bool)
                {
                    isSelected = (bool)newValue;
                    RoutedEventArgs args = isSelected ?
                        new RoutedEventArgs(SelectedEvent, thread) :
                        new RoutedEventArgs(UnselectedEvent, thread);

                    thread.RaiseEvent(args);
                }
            }
        }

        #endregion
        #region Framework Overrides

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. 
        /// In simplest terms, this means the method is called just before a UI element displays in an application. For more information, 
        /// see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part is optional. A part that is missing or of the wrong type leaves the
            // previous reference in place. Before a part is replaced, its handlers are taken off
            // the old element so a re-applied template does not leave it wired.
            base.OnApplyTemplate();

            if (Template.FindName(PART_EditButton, this) is MelmedexButton button)
            {
                if(PartEditButton != null)
                {
                    PartEditButton.Click -= OnEditButtonClick;
                }

                PartEditButton = button;
                PartEditButton.Click += OnEditButtonClick;
            }

            // PartDraftReply gets no handlers here; StartMouseCapture hooks it when a draft
            // begins.
            if (Template.FindName(PART_DraftReply, this) is FrameworkElement draftReply)
            {
                PartDraftReply = draftReply;
            }

            if (Template.FindName(PART_DraftReplyCancelButton, this) is MelmedexButton partDraftReplyCancelButton)
            {
                if (PartDraftReplyCancelButton != null)
                {
                    PartDraftReplyCancelButton.Click -= OnDraftReplyCancelButtonClick;
                }

                PartDraftReplyCancelButton = partDraftReplyCancelButton;
                PartDraftReplyCancelButton.Click += OnDraftReplyCancelButtonClick;
            }

            if (Template.FindName(PART_DraftReplySendButton, this) is MelmedexButton partDraftReplySendButton)
            {
                if (PartDraftReplySendButton != null)
                {
                    PartDraftReplySendButton.Click -= OnDraftReplySendButtonClick;
                }

                PartDraftReplySendButton = partDraftReplySendButton;
                PartDraftReplySendButton.Click += OnDraftReplySendButtonClick;
            }

            // TextChanged starts a draft, and PreviewMouseDown reactivates the window during one.
            // Both handlers move to the new box together.
            if (Template.FindName(PART_DraftReplyRichTextBox, this) is MelmedexRichTextBox partDraftReplyRichTextBox)
            {
                if (PartDraftReplyRichTextBox != null)
                {
                    PartDraftReplyRichTextBox.TextChanged -= OnDraftReplyTextBoxChanged;
                    PartDraftReplyRichTextBox.PreviewMouseDown -= OnPartDraftReplyRichTextBoxPreviewMouseDown;
                }

                PartDraftReplyRichTextBox = partDraftReplyRichTextBox;
                PartDraftReplyRichTextBox.TextChanged += OnDraftReplyTextBoxChanged;
                PartDraftReplyRichTextBox.PreviewMouseDown += OnPartDraftReplyRichTextBoxPreviewMouseDown;
            }
        }

        /// <summary>
        /// Invoked when the <see cref="P:System.Windows.Controls.ItemsControl.Items" /> property changes.
        /// </summary>
        /// <param name="e"><see cref="T:System.Collections.Specialized.NotifyCollectionChangedEventArgs" /> object that contains
        /// information about the event.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // Builds NumberOfRepliesText from the item count; the {0} in the format strings
            // receives the count. With the defaults, 1 item gives "1 Reply", while 0 or 3 items
            // give "0 Replies" or "3 Replies". If the singular text is null, a count of 1 uses the
            // plural text, giving "1 Replies". A format with an index above {0} makes
            // string.Format throw FormatException.
            if (Items.Count == 1 && NumberOfRepliesSingularText != null)
            {
                NumberOfRepliesText = string.Format(NumberOfRepliesSingularText, Items.Count);
            }
            else if(NumberOfRepliesPluralText != null)
            {
                NumberOfRepliesText = string.Format(NumberOfRepliesPluralText, Items.Count);
            }
            else
            {
                NumberOfRepliesText = Items.Count.ToString();
            }
        }

        /// <summary>Called before the <see cref="E:System.Windows.UIElement.KeyDown" /> event occurs.</summary>
        /// <param name="e">The event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape abandons a draft reply: the document is dropped and capture is released. It
            // is ignored when no draft is in progress. PartDraftReplyRichTextBox is always set
            // while a draft is in progress, because only its TextChanged handler starts one.
            if(e.Key == Key.Escape && IsDraftReplyInProgress)
            {
                PartDraftReplyRichTextBox.Document = null;
                StopMouseCapture();
                // Marked handled so that handlers further along the route that skip handled events
                // do not act on this Escape. base.OnKeyDown still runs.
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.PreviewMouseDown" /> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.</summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> that contains the event data. The event data reports that the mouse button that was pressed and the handled state.</param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // PreviewMouseDown tunnels. So any press inside the thread selects it before the child
            // handles the press, including a press on a child such as the rich text box or a
            // button.
            base.OnPreviewMouseDown(e);

            // Setting true when already selected is not a change, so Selected is raised only on
            // the transition from unselected. This class never sets IsSelected to false.
            this.IsSelected = true;
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// The first comment is not a template part. It is looked up among the children by its
        /// IsFirstComment flag once the control is loaded. Loaded can fire again when the control
        /// re-enters the tree, and the lookup then repeats.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            PartFirstComment = this.FindChild<MelmedexComment>(c => c.IsFirstComment);

            if (PartFirstComment != null)
            {
                PartFirstComment.IsDraft = this.IsDraft;
                // Gives the comment a reference back to this thread.
                PartFirstComment.ParentThread = this;

                // Unlike OnIsDraftChanged, this only switches editing on. A non-draft thread
                // leaves the comment's editing state as it is.
                if(IsDraft)
                {
                    PartFirstComment.IsEditing = true;
                }
            }
        }

        /// <summary>
        /// Forwards the thread's edit button to the first comment, then copies the comment's
        /// resulting IsEditing into IsEditingFirstComment. The copy must follow the call to reflect
        /// the state the click produced. Nothing happens until OnLoaded has found the first
        /// comment.
        /// </summary>
        private void OnEditButtonClick(object sender, RoutedEventArgs e)
        {
            if (PartFirstComment != null)
            {
                PartFirstComment.OnEditButtonClicked(sender, e);
                IsEditingFirstComment = PartFirstComment.IsEditing;
            }
        }

        /// <summary>
        /// Cancelling discards the draft document, then releases capture, the LockOpen and the
        /// prompt through StopMouseCapture.
        /// </summary>
        private void OnDraftReplyCancelButtonClick(object sender, RoutedEventArgs e)
        {
            IsDraftReplyInProgress = false;
            PartDraftReplyRichTextBox.Document = null;
            StopMouseCapture();
        }

        /// <summary>
        /// Executes PostDraftReplyCommand with the DataContext as its parameter, not DraftReply.
        /// CanExecute is not consulted, and a null command is skipped. The draft state ends whether
        /// or not a command ran.
        /// </summary>
        private void OnDraftReplySendButtonClick(object sender, RoutedEventArgs e)
        {
            PostDraftReplyCommand?.Execute(this.DataContext);
            IsDraftReplyInProgress = false;
            StopMouseCapture();
        }

        /// <summary>
        /// A text change starts the draft, but only one that reports at least one content change. A
        /// TextChanged with an empty change list leaves the state as it is. A qualifying change
        /// runs StartMouseCapture only when no draft is already in progress.
        /// </summary>
        private void OnDraftReplyTextBoxChanged(object sender, TextChangedEventArgs e)
        {
            if (e.Changes.Count > 0 && !IsDraftReplyInProgress)
            {
                StartMouseCapture();
            }
        }

        /// <summary>
        /// A press on the editor during a draft activates the main window. Its Activated event,
        /// hooked by StartMouseCapture, then lets OnActivated retake capture. MainWindow can be
        /// null, in which case nothing happens.
        /// </summary>
        private void OnPartDraftReplyRichTextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (IsDraftReplyInProgress)
            {
                if (Application.Current?.MainWindow != null)
                {
                    Application.Current.MainWindow.Activate();
                }
            }
        }

        /// <summary>
        /// Enters the draft reply state. It takes mouse capture for the draft reply area, hooks the
        /// handlers that keep capture and focus there, and marks the reply as in progress. It runs
        /// from OnDraftReplyTextBoxChanged, so it expects the template to have supplied
        /// PartDraftReply; a null part throws here.
        /// </summary>
        private void StartMouseCapture()
        {
            // SubTree capture lets the rich text box and the cancel and send buttons inside
            // PartDraftReply keep receiving input. Presses anywhere else are reported to
            // OnPreviewMouseDownOutsideCapturedElement.
            Mouse.Capture(PartDraftReply, CaptureMode.SubTree);
            // This event is raised only while PartDraftReply holds capture, which is why capture
            // is taken on the line before.
            Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(PartDraftReply, OnPreviewMouseDownOutsideCapturedElement);
            // Capture can be taken by another element while the draft is open.
            // OnPartDraftReplyMouseLeave retakes it when the pointer leaves the draft area.
            Mouse.AddMouseLeaveHandler(PartDraftReply, OnPartDraftReplyMouseLeave);
            // Keyboard focus is guarded separately from the mouse. When focus leaves the draft
            // area, it is sent back to the rich text box.
            PartDraftReply.IsKeyboardFocusWithinChanged += OnPartDraftReplyIsKeyboardFocusWithinChanged;

            if (Application.Current?.MainWindow != null)
            {
                // This pairs with OnPartDraftReplyRichTextBoxPreviewMouseDown, which activates the
                // main window during a draft; OnActivated then retakes capture. Without a main
                // window this hook is skipped, and capture is not retaken on activation.
                Application.Current.MainWindow.Activated += OnActivated;
            }

            // Sets LockOpen on the IMelmedexLockOpen ancestor returned by FindAncestor, if there
            // is one, for as long as the draft lasts. StopMouseCapture clears it again. With no
            // such ancestor the step is skipped.
            IMelmedexLockOpen melmedexLockOpen = this.FindAncestor<IMelmedexLockOpen>();

            if (melmedexLockOpen != null)
            {
                melmedexLockOpen.LockOpen = true;
            }

            // Every handler hooked above does nothing until this flag is true. StopMouseCapture
            // sets it back to false.
            IsDraftReplyInProgress = true;
        }

        /// <summary>
        /// Leaves the draft reply state and undoes each step of StartMouseCapture. Removing a
        /// handler that was never added has no effect, so this can run even when no draft was
        /// started. PartDraftReply must not be null, because it is dereferenced without a check.
        /// </summary>
        private void StopMouseCapture()
        {
            // Releases capture from whichever element holds it, not only from PartDraftReply.
            Mouse.Capture(null);
            Mouse.RemovePreviewMouseDownOutsideCapturedElementHandler(PartDraftReply, OnPreviewMouseDownOutsideCapturedElement);
            Mouse.RemoveMouseLeaveHandler(PartDraftReply, OnPartDraftReplyMouseLeave);
            PartDraftReply.IsKeyboardFocusWithinChanged -= OnPartDraftReplyIsKeyboardFocusWithinChanged;

            if (Application.Current?.MainWindow != null)
            {
                Application.Current.MainWindow.Activated -= OnActivated;
            }

            // Releases the LockOpen that StartMouseCapture set on the same ancestor.
            IMelmedexLockOpen melmedexLockOpen = this.FindAncestor<IMelmedexLockOpen>();

            if (melmedexLockOpen != null)
            {
                melmedexLockOpen.LockOpen = false;
            }

            IsDraftReplyInProgress = false;
            // Hides the cancel-or-send prompt that OnPreviewMouseDownOutsideCapturedElement may
            // have shown.
            ShowCancelOrSendMessage = false;
        }

        /// <summary>
        /// Retakes capture whenever the main window is activated again during a draft. One such
        /// case is OnPartDraftReplyRichTextBoxPreviewMouseDown activating it.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            if(IsDraftReplyInProgress)
            {
                Mouse.Capture(PartDraftReply, CaptureMode.SubTree);
            }
        }

        /// <summary>
        /// Keeps keyboard focus inside the draft area. When focus leaves PartDraftReply during a
        /// draft, it is moved back to the rich text box. A change to true, such as focus coming
        /// back, is ignored.
        /// </summary>
        private void OnPartDraftReplyIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsDraftReplyInProgress)
            {
                object newValue = e.NewValue;
                if (newValue is bool && !((bool)newValue))
                {
                    Keyboard.Focus(PartDraftReplyRichTextBox);
                }
            }
        }

        /// <summary>
        /// Retakes SubTree capture when the pointer leaves the draft area and PartDraftReply no
        /// longer holds capture. The comparison avoids re-capturing when it still does.
        /// </summary>
        private void OnPartDraftReplyMouseLeave(object sender, MouseEventArgs e)
        {
            if(IsDraftReplyInProgress && Mouse.Captured != PartDraftReply)
            {
                Mouse.Capture(PartDraftReply, CaptureMode.SubTree);
            }
        }

        /// <summary>
        /// Raised for a mouse press outside PartDraftReply while it holds capture.
        /// </summary>
        private void OnPreviewMouseDownOutsideCapturedElement(object sender, MouseButtonEventArgs e)
        {
            if(IsDraftReplyInProgress)
            {
                // During a draft, the press is marked handled and the cancel-or-send prompt is
                // shown. Outside a draft the press is left alone.
                e.Handled = true;
                ShowCancelOrSendMessage = true;
            }
        }
        #endregion
    }
}
