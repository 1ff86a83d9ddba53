/*
 * Provides a WPF rich text editor whose bindable Document is kept apart from the document actually
 * edited (the inherited one, reached through BaseDocument). UpdateBaseDocument builds or rebuilds
 * that edited document, and lost focus writes edits back to Document. Each text change updates the
 * empty and watermark flags and, when mentions are allowed, hands the text after an "@" to the
 * GetMentionsAsync delegate and opens the suggestion list. Setting MentionSelectedItem replaces
 * the typed "@query" with a MelmedexMentionRun. The text input, paste and key handlers keep that
 * run whole by sending new text into neighbouring MelmedexRuns. The IsChanged, MarkTextChanges and
 * MostRecentTextChangeEventArgument members carry state between these handlers.
 */
namespace Melmedex.Toolkit.Wpf.Controls
{
    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Wpf.Extensions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// The MelmedexRichTextBox.
    /// </summary>
    [TemplatePart(Name = "PART_MentionsListBox", Type = typeof(ListBox))]
    public class MelmedexRichTextBox : RichTextBox
    {
        /// <summary>
        /// Marks the start of a mention. OnMentionSelectedItemChanged scans backward from the caret
        /// for it, and the inserted mention run's text begins with it.
        /// </summary>
        public const string AtMentionSymbol = "@";

        /// <summary>
        /// When true, the control focuses itself on Loaded. If the control is already loaded, it
        /// also focuses as soon as the value becomes true.
        /// </summary>
        public static readonly DependencyProperty
            AutoFocusProperty;

        /// <summary>
        /// The bound document, which hides the inherited Document. Each change rebuilds the edited
        /// document through UpdateBaseDocument. Edits reach it only in OnLostFocus.
        /// </summary>
        public static readonly DependencyProperty
            DocumentProperty;

        /// <summary>
        /// Read-only key. IsEmpty is true when the whole document text is null or whitespace, and
        /// is recomputed on every text change.
        /// </summary>
        public static readonly DependencyPropertyKey
            IsEmptyPropertyKey;
        public static readonly DependencyProperty
            IsEmptyProperty;

        public static readonly DependencyProperty
            WatermarkProperty;
        /// <summary>
        /// Written by OnTextChanged from the document's symbol count, and binds two-way by default
        /// so a view model can observe it.
        /// </summary>
        public static readonly DependencyProperty
            IsWatermarkShownProperty;
        public static readonly DependencyProperty
            WatermarkOpacityProperty;

        /// <summary>
        /// Changing this rebuilds the edited document. When true, the edited document is a copy of
        /// Document cut by Trim to TrimmedNoLines lines.
        /// </summary>
        public static readonly DependencyProperty
            IsTrimmedProperty;
        /// <summary>
        /// Passed to Trim as the text that ends a cut document. Defaults to a single ellipsis
        /// character.
        /// </summary>
        public static readonly DependencyProperty
            TrimEllipsisStringProperty;
        /// <summary>
        /// Read-only key. It holds the value Trim returned on the last trimmed rebuild and stays at
        /// its last value when trimming is off.
        /// </summary>
        public static readonly DependencyPropertyKey
            TrimmedHeightPropertyKey;
        public static readonly DependencyProperty
            TrimmedHeightProperty;
        /// <summary>
        /// Has no change callback, so a new line count only applies at the next UpdateBaseDocument,
        /// for example after a resize or a change to Document or IsTrimmed.
        /// </summary>
        public static readonly DependencyProperty
            TrimmedNoLinesProperty;

        /// <summary>
        /// Gates the mention lookup in OnTextChanged. Mention runs already in the document are
        /// still handled by the key, text input and paste overrides when this is false.
        /// </summary>
        public static readonly DependencyProperty
            AllowMentionsProperty;
        /// <summary>
        /// Receives the mention text found at the caret and returns the candidate items. While it
        /// is null, no lookup runs and ShowMentions keeps its current value.
        /// </summary>
        public static readonly DependencyProperty
            GetMentionsAsyncProperty;
        public static readonly DependencyProperty
            MentionsBackgroundProperty;
        public static readonly DependencyProperty
            MentionsBorderBrushProperty;
        public static readonly DependencyProperty
            MentionsBorderThicknessProperty;
        /// <summary>
        /// Read-only key. The count is taken only when the result implements
        /// IEnumerable&lt;object&gt;; any other sequence counts as 0.
        /// </summary>
        public static readonly DependencyPropertyKey
            MentionsCountPropertyKey;
        public static readonly DependencyProperty
            MentionsCountProperty;
        /// <summary>
        /// Composite format whose {0} is the count. For example, "{0} found" with 3 items gives "3
        /// found". A null format leaves MentionsCountText null.
        /// </summary>
        public static readonly DependencyProperty
            MentionsCountFormatStringProperty;
        public static readonly DependencyPropertyKey
            MentionsCountTextPropertyKey;
        public static readonly DependencyProperty
            MentionsCountTextProperty;
        public static readonly DependencyProperty
            MentionsCountTextFontSizeProperty;
        public static readonly DependencyProperty
            MentionsCountTextMarginProperty;
        /// <summary>
        /// Milliseconds to wait before a lookup. A text change during the wait makes the earlier
        /// call give up, so only the last change in a burst queries. Zero skips the wait.
        /// </summary>
        public static readonly DependencyProperty
            MentionsDelayProperty;
        public static readonly DependencyProperty
            MentionsMaxHeightProperty;
        public static readonly DependencyProperty
            MentionsMinWidthProperty;
        /// <summary>
        /// Setting a non-null item inserts it as a mention at the caret and hides the suggestion
        /// list.
        /// </summary>
        public static readonly DependencyProperty
            MentionSelectedItemProperty;
        /// <summary>
        /// Read-only key for the result of the most recent lookup, stored before it is counted.
        /// </summary>
        public static readonly DependencyPropertyKey
            MentionsSourcePropertyKey;
        public static readonly DependencyProperty
            MentionsSourceProperty;
        public static readonly DependencyProperty
            MentionTemplateProperty;
        public static readonly DependencyProperty
            MentionsTextBlockForegroundProperty;
        public static readonly DependencyProperty
            NoMentionsTextProperty;
        public static readonly DependencyProperty
            NoMentionsTextMarginProperty;
        /// <summary>
        /// Read-only key. Besides opening the list, a true value stops OnLostFocus from writing
        /// edits back.
        /// </summary>
        public static readonly DependencyPropertyKey
            ShowMentionsPropertyKey;
        public static readonly DependencyProperty
            ShowMentionsProperty;
        /// <summary>
        /// Read-only key. The caret rectangle's X is captured when the list opens, and stays fixed
        /// while the query keeps changing.
        /// </summary>
        public static readonly DependencyPropertyKey
            MentionsHorizontalOffsetPropertyKey;
        public static readonly DependencyProperty
            MentionsHorizontalOffsetProperty;
        /// <summary>
        /// Read-only key. The value is caret Y minus ActualHeight plus caret height. For example, a
        /// caret at Y 20 and 16 high in a 100-high box gives -64, measured from the bottom edge.
        /// </summary>
        public static readonly DependencyPropertyKey
            MentionsVerticalOffsetPropertyKey;
        public static readonly DependencyProperty
            MentionsVerticalOffsetProperty;

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexRichTextBox"/> class.
        /// </summary>
        static MelmedexRichTextBox()
        {
            // Each property below is registered once per type. A read-only key's
            // DependencyProperty is exposed publicly, while only the key's holder can set it.
            AutoFocusProperty =
                DependencyProperty.Register(
                    nameof(AutoFocus),
                    typeof(bool),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(false, AutoFocusPropertyChanged));

            DocumentProperty =
                DependencyProperty.Register(
                    nameof(Document),
                    typeof(FlowDocument),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        OnDocumentChanged));

            IsEmptyPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(IsEmpty),
                    typeof(bool),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(true));
            IsEmptyProperty =
                IsEmptyPropertyKey.DependencyProperty;

            WatermarkProperty =
                DependencyProperty.Register(
                    nameof(Watermark),
                    typeof(string),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(null));

            IsWatermarkShownProperty =
               DependencyProperty.Register(
                   nameof(IsWatermarkShown),
                   typeof(bool),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       true,
                       FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            WatermarkOpacityProperty =
               DependencyProperty.Register(
                   nameof(WatermarkOpacity),
                   typeof(double),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       0.5));

            IsTrimmedProperty =
                DependencyProperty.Register(
                    nameof(IsTrimmed),
                    typeof(bool),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        false,
                        FrameworkPropertyMetadataOptions.None,
                        new PropertyChangedCallback(OnIsTrimmedChanged)));

            TrimEllipsisStringProperty =
                DependencyProperty.Register(
                    nameof(TrimEllipsisString),
                    typeof(string),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        "…"));

            TrimmedHeightPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(TrimmedHeight),
                    typeof(double),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        0.0));
            TrimmedHeightProperty =
                TrimmedHeightPropertyKey.DependencyProperty;

            TrimmedNoLinesProperty =
                DependencyProperty.Register(
                    nameof(TrimmedNoLines),
                    typeof(int),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        1));

            AllowMentionsProperty =
               DependencyProperty.Register(
                   nameof(AllowMentions),
                   typeof(bool),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       false));

            GetMentionsAsyncProperty =
                DependencyProperty.Register(
                    nameof(GetMentionsAsync),
                    typeof(Func<string, Task<IEnumerable>>),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(null));

            MentionsBackgroundProperty =
                DependencyProperty.Register(
                    nameof(MentionsBackground),
                    typeof(Brush),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        Brushes.Black));

            MentionsBorderBrushProperty =
                DependencyProperty.Register(
                    nameof(MentionsBorderBrush),
                    typeof(Brush),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        Brushes.White));

            MentionsBorderThicknessProperty =
                DependencyProperty.Register(
                    nameof(MentionsBorderThickness),
                    typeof(Thickness),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        new Thickness()));

            MentionsCountPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(MentionsCount),
                    typeof(int),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        0));
            MentionsCountProperty =
                MentionsCountPropertyKey.DependencyProperty;

            MentionsCountFormatStringProperty =
                DependencyProperty.Register(
                    nameof(MentionsCountFormatString),
                    typeof(string),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        null));

            MentionsCountTextPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(MentionsCountText),
                    typeof(string),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        null));
            MentionsCountTextProperty =
                MentionsCountTextPropertyKey.DependencyProperty;

            MentionsCountTextFontSizeProperty =
                DependencyProperty.Register(
                    nameof(MentionsCountTextFontSize),
                    typeof(double),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        10.0));

            MentionsCountTextMarginProperty =
               DependencyProperty.Register(
                   nameof(MentionsCountTextMargin),
                   typeof(Thickness),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       new Thickness(0)));

            MentionsDelayProperty =
               DependencyProperty.Register(
                   nameof(MentionsDelay),
                   typeof(double),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       0.0));

            MentionsMaxHeightProperty =
               DependencyProperty.Register(
                   nameof(MentionsMaxHeight),
                   typeof(double),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       200.0));

            MentionsMinWidthProperty =
               DependencyProperty.Register(
                   nameof(MentionsMinWidth),
                   typeof(double),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       200.0));

            MentionSelectedItemProperty =
                DependencyProperty.Register(
                    nameof(MentionSelectedItem),
                    typeof(object),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        null,
                        new PropertyChangedCallback(OnMentionSelectedItemChanged)));

            MentionsSourcePropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(MentionsSource),
                    typeof(IEnumerable),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(null));
            MentionsSourceProperty =
                MentionsSourcePropertyKey.DependencyProperty;

            MentionTemplateProperty =
                DependencyProperty.Register(
                    nameof(MentionTemplate),
                    typeof(DataTemplate),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(null));

            MentionsTextBlockForegroundProperty =
               DependencyProperty.Register(
                   nameof(MentionsTextBlockForeground),
                   typeof(Brush),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       Brushes.White));

            NoMentionsTextProperty =
               DependencyProperty.Register(
                   nameof(NoMentionsText),
                   typeof(string),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(null));

            NoMentionsTextMarginProperty =
               DependencyProperty.Register(
                   nameof(NoMentionsTextMargin),
                   typeof(Thickness),
                   typeof(MelmedexRichTextBox),
                   new FrameworkPropertyMetadata(
                       new Thickness(0)));

            ShowMentionsPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(ShowMentions),
                    typeof(bool),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        false));
            ShowMentionsProperty =
                ShowMentionsPropertyKey.DependencyProperty;

            MentionsHorizontalOffsetPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(MentionsHorizontalOffset),
                    typeof(double),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        0.0));
            MentionsHorizontalOffsetProperty =
                MentionsHorizontalOffsetPropertyKey.DependencyProperty;

            MentionsVerticalOffsetPropertyKey =
                DependencyProperty.RegisterReadOnly(
                    nameof(MentionsVerticalOffset),
                    typeof(double),
                    typeof(MelmedexRichTextBox),
                    new FrameworkPropertyMetadata(
                        0.0));
            MentionsVerticalOffsetProperty =
                MentionsVerticalOffsetPropertyKey.DependencyProperty;

            // Makes WPF look up a style keyed on this type, so the template supplying
            // PART_MentionsListBox applies instead of the base RichTextBox style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRichTextBox),
                new FrameworkPropertyMetadata(typeof(MelmedexRichTextBox)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRichTextBox"/> class.
        /// </summary>
        public MelmedexRichTextBox()
        {
            // The initial document starts with an empty RichText MelmedexRun so the caret begins
            // inside one, as mention insertion requires.
            BaseDocument =
                new FlowDocument(
                    new Paragraph(
                        new MelmedexRun
                        {
                            RunTreatment = MelmedexRunTreatment.RichText
                        }));
            // Loaded applies AutoFocus and the first UpdateBaseDocument, after property values
            // from XAML or bindings are in place.
            AddHandler(LoadedEvent, new RoutedEventHandler(OnLoaded));
            // A real resize rebuilds the edited document so trimming is recomputed for the new
            // width.
            AddHandler(SizeChangedEvent, new SizeChangedEventHandler(OnSizeChanged));
            // Pasting is intercepted so pasted text stays out of mention runs and XAML formatting
            // is dropped.
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(OnPaste));
        }

        #region Properties

        /// <summary>
        /// Arguments of the latest text change. An OnTextChanged call awaiting a delay compares its
        /// own arguments with this to tell whether a newer change superseded it.
        /// </summary>
        private TextChangedEventArgs MostRecentTextChangeEventArgument { get; set; }

        /// <summary>
        /// Taken from the template in OnApplyTemplate. Used only to find the container of a
        /// selected item and read its DataContext text.
        /// </summary>
        public ListBox PartMentionsListBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether auto focus.
        /// </summary>
        public bool AutoFocus
        {
            get { return (bool)GetValue(AutoFocusProperty); }
            set { SetValue(AutoFocusProperty, value); }
        }

        /// <summary>
        /// False while OnLoaded rebuilds the document, so the text change that rebuild raises is
        /// not counted as an edit.
        /// </summary>
        private bool MarkTextChanges { get; set; }
        /// <summary>
        /// Set by text changes once loaded. It triggers the write-back on lost focus, keeps
        /// OnLoaded from rebuilding, and, with no Document, blocks resize rebuilds.
        /// </summary>
        private bool IsChanged { get; set; }

        /// <summary>
        /// The inherited RichTextBox document that is displayed and edited, which is either
        /// Document itself or a trimmed copy of it.
        /// </summary>
        private FlowDocument BaseDocument { get => base.Document; set => base.Document = value; }

        public FlowDocument Document
        {
            get { return (FlowDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            private set { SetValue(IsEmptyPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the watermark.
        /// </summary>
        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        public bool IsWatermarkShown
        {
            get { return (bool)GetValue(IsWatermarkShownProperty); }
            set { SetValue(IsWatermarkShownProperty, value); }
        }

        public double WatermarkOpacity
        {
            get { return (double)GetValue(WatermarkOpacityProperty); }
            set { SetValue(WatermarkOpacityProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text contents is trimmed.
        /// </summary>
        public bool IsTrimmed
        {
            get { return (bool)GetValue(IsTrimmedProperty); }
            set { SetValue(IsTrimmedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the trim ellipsis text.
        /// </summary>
        public string TrimEllipsisString
        {
            get { return (string)GetValue(TrimEllipsisStringProperty); }
            set { SetValue(TrimEllipsisStringProperty, value); }
        }

        public double TrimmedHeight
        {
            get { return (double)GetValue(TrimmedHeightProperty); }
            private set { SetValue(TrimmedHeightPropertyKey, value); }
        }

        /// <summary>
        /// Gets and sets the number of trimmed text lines.
        /// </summary>
        public int TrimmedNoLines
        {
            get { return (int)GetValue(TrimmedNoLinesProperty); }
            set { SetValue(TrimmedNoLinesProperty, value); }
        }

        public bool AllowMentions
        {
            get { return (bool)GetValue(AllowMentionsProperty); }
            set { SetValue(AllowMentionsProperty, value); }
        }

        public Func<string, Task<IEnumerable>> GetMentionsAsync
        {
            get { return (Func<string, Task<IEnumerable>>)GetValue(GetMentionsAsyncProperty); }
            set { SetValue(GetMentionsAsyncProperty, value); }
        }

        public Brush MentionsBackground
        {
            get { return (Brush)GetValue(MentionsBackgroundProperty); }
            set { SetValue(MentionsBackgroundProperty, value); }
        }

        public Brush MentionsBorderBrush
        {
            get { return (Brush)GetValue(MentionsBorderBrushProperty); }
            set { SetValue(MentionsBorderBrushProperty, value); }
        }

        public Thickness MentionsBorderThickness
        {
            get { return (Thickness)GetValue(MentionsBorderThicknessProperty); }
            set { SetValue(MentionsBorderThicknessProperty, value); }
        }

        public int MentionsCount
        {
            get { return (int)GetValue(MentionsCountProperty); }
            private set { SetValue(MentionsCountPropertyKey, value); }
        }

        public string MentionsCountFormatString
        {
            get { return (string)GetValue(MentionsCountFormatStringProperty); }
            set { SetValue(MentionsCountFormatStringProperty, value); }
        }

        public string MentionsCountText
        {
            get { return (string)GetValue(MentionsCountTextProperty); }
            private set { SetValue(MentionsCountTextPropertyKey, value); }
        }

        public double MentionsCountTextFontSize
        {
            get { return (double)GetValue(MentionsCountTextFontSizeProperty); }
            set { SetValue(MentionsCountTextFontSizeProperty, value); }
        }

        public Thickness MentionsCountTextMargin
        {
            get { return (Thickness)GetValue(MentionsCountTextMarginProperty); }
            set { SetValue(MentionsCountTextMarginProperty, value); }
        }

        public double MentionsDelay
        {
            get { return (double)GetValue(MentionsDelayProperty); }
            set { SetValue(MentionsDelayProperty, value); }
        }

        public double MentionsMaxHeight
        {
            get { return (double)GetValue(MentionsMaxHeightProperty); }
            set { SetValue(MentionsMaxHeightProperty, value); }
        }

        public double MentionsMinWidth
        {
            get { return (double)GetValue(MentionsMinWidthProperty); }
            set { SetValue(MentionsMinWidthProperty, value); }
        }

        public object MentionSelectedItem
        {
            get { return GetValue(MentionSelectedItemProperty); }
            set { SetValue(MentionSelectedItemProperty, value); }
        }

        public IEnumerable MentionsSource
        {
            get { return (IEnumerable)GetValue(MentionsSourceProperty); }
            private set { SetValue(MentionsSourcePropertyKey, value); }
        }

        public DataTemplate MentionTemplate
        {
            get { return (DataTemplate)GetValue(MentionTemplateProperty); }
            set { SetValue(MentionTemplateProperty, value); }
        }

        public Brush MentionsTextBlockForeground
        {
            get { return (Brush)GetValue(MentionsTextBlockForegroundProperty); }
            set { SetValue(MentionsTextBlockForegroundProperty, value); }
        }

        public string NoMentionsText
        {
            get { return (string)GetValue(NoMentionsTextProperty); }
            set { SetValue(NoMentionsTextProperty, value); }
        }

        public Thickness NoMentionsTextMargin
        {
            get { return (Thickness)GetValue(NoMentionsTextMarginProperty); }
            set { SetValue(NoMentionsTextMarginProperty, value); }
        }

        public bool ShowMentions
        {
            get { return (bool)GetValue(ShowMentionsProperty); }
            private set { SetValue(ShowMentionsPropertyKey, value); }
        }

        public double MentionsHorizontalOffset
        {
            get { return (double)GetValue(MentionsHorizontalOffsetProperty); }
            private set { SetValue(MentionsHorizontalOffsetPropertyKey, value); }
        }

        public double MentionsVerticalOffset
        {
            get { return (double)GetValue(MentionsVerticalOffsetProperty); }
            private set { SetValue(MentionsVerticalOffsetPropertyKey, value); }
        }



        #endregion Properties

        #region Callbacks

        /// <summary>
        /// Event handler that gets called when <see cref="AutoFocusProperty"/> changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event arguments.</param>
        private static void AutoFocusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Before the control is loaded nothing happens here, and OnLoaded performs the focus
            // instead. Setting the value to false never removes focus.
            if (d is MelmedexRichTextBox control && control.IsLoaded && control.AutoFocus)
            {
                control.Focus();
            }
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRichTextBox instance)
            {
                // When trimming is off, the new Document instance itself becomes the edited
                // document, so any unsaved edits in the previous one are no longer shown.
                instance.UpdateBaseDocument();
            }
        }


        static void OnIsTrimmedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRichTextBox instance)
            {
                // Either direction rebuilds. Turning trimming off shows Document itself again, and
                // turning it on shows a cut copy.
                instance.UpdateBaseDocument();
            }
        }

        static void OnMentionSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexRichTextBox instance)
            {
                // A null selection, such as a cleared selection, does nothing at all, and the list
                // stays in whatever state it was.
                if (instance.PartMentionsListBox != null && e.NewValue != null)
                {
                    // The mention text comes from the generated container's DataContext, not from
                    // the item. If no container exists for the item, nothing is inserted, but the
                    // list still closes below.
                    string mentionItemDataContext = (instance.PartMentionsListBox.ItemContainerGenerator.ContainerFromItem(e.NewValue) as FrameworkElement)?.DataContext?.ToString();
                    Paragraph paragraph = instance.CaretPosition.Paragraph;
                    if (mentionItemDataContext != null)
                    {
                        // Only a caret whose parent is a MelmedexRun can be split into before,
                        // mention and after runs. The documents built by the constructor and
                        // UpdateBaseDocument start with one, so a fresh caret qualifies.
                        if (instance.CaretPosition.Parent is MelmedexRun melmedexRun && paragraph != null)
                        {
                            // Scans back one symbol at a time until the one-symbol range is "@".
                            // For "hi @jo" with the caret at the end: index 0 reads after the
                            // caret, then "o", "j" and "@", and the loop leaves index at 4.
                            int index = 0;
                            string mentionCharacter;
                            do
                            {
                                TextPointer startText = instance.CaretPosition.GetPositionAtOffset(-index);
                                TextPointer endText = instance.CaretPosition.GetPositionAtOffset(1 - index);
                                mentionCharacter = new TextRange(startText, endText).Text;
                                index++;
                            } while (mentionCharacter != AtMentionSymbol);

                            // The offset -index+1 (-3 in the example) is the position just before
                            // "@". The backward and forward context positions are the edges of the
                            // text holding the caret.
                            TextPointer startMentionCharacterPosition = instance.CaretPosition.GetPositionAtOffset(-index + 1);
                            TextPointer startCaretCharacterPosition = instance.CaretPosition.GetNextContextPosition(LogicalDirection.Backward);
                            TextPointer endCaretCharacterPosition = instance.CaretPosition.GetNextContextPosition(LogicalDirection.Forward);
                            // For "hi @jo there" with the caret after "jo", beforeText is "hi "
                            // and afterText is " there". The typed "@jo" is dropped in favour of
                            // the mention.
                            string beforeText = new TextRange(startCaretCharacterPosition, startMentionCharacterPosition).Text;
                            string afterText = new TextRange(instance.CaretPosition, endCaretCharacterPosition).Text;
                            MelmedexRun beforeRun = new MelmedexRun() { Text = beforeText, RunTreatment = MelmedexRunTreatment.RichText };
                            // The mention run shows "@" plus the container text and keeps the
                            // selected item as its DataContext.
                            MelmedexMentionRun mentionRun = new MelmedexMentionRun() { Text = AtMentionSymbol + mentionItemDataContext, DataContext = e.NewValue };
                            MelmedexRun afterRun = new MelmedexRun() { Text = afterText, RunTreatment = MelmedexRunTreatment.RichText };
                            // Empty pieces are skipped, so no empty runs appear beside the
                            // mention.
                            if (beforeText.Length > 0)
                            {
                                paragraph.Inlines.InsertBefore(melmedexRun, beforeRun);
                            }
                            if (afterText.Length > 0)
                            {
                                paragraph.Inlines.InsertAfter(melmedexRun, afterRun);
                            }
                            // afterRun must already be in place here. Both it and the mention go
                            // directly after melmedexRun, so adding the mention last puts it
                            // between the old run and afterRun. Once the old run is removed the
                            // order is beforeRun, mention, afterRun.
                            paragraph.Inlines.InsertAfter(melmedexRun, mentionRun);
                            // The original run held the before text, the typed query and the after
                            // text. With the first and last now copied out, it is removed.
                            paragraph.Inlines.Remove(melmedexRun);
                            // Focus is given back to the editor before the caret is placed.
                            instance.Focus();

                            // The next context position after the mention's content end lies past
                            // the run's closing edge, so the caret ends up outside the mention. If
                            // there is none, the caret goes to the document end.
                            TextPointer caretPosition = mentionRun.ContentEnd.GetNextContextPosition(LogicalDirection.Forward);
                            instance.CaretPosition = caretPosition ?? instance.BaseDocument.ContentEnd;
                        }
                    }
                    // Reached for any non-null item while the list box exists, even when no
                    // insertion happened because the caret was not in a MelmedexRun or the text
                    // was missing.
                    instance.ShowMentions = false;
                }
            }
        }

        #endregion Callbacks

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no such ListBox, the property keeps its previous value, which is
            // null on the first apply.
            if (Template.FindName("PART_MentionsListBox", this) is ListBox mentionsListBox)
            {
                PartMentionsListBox = mentionsListBox;
            }
        }
        #region Overrides

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // Write-back waits while the suggestion list is shown, and then happens on the first
            // lost focus after it closes.
            if (IsChanged && !ShowMentions)
            {
                // When BaseDocument is already the Document instance, SetValue sees no change and
                // raises no callback. The explicit UpdateSource is what pushes the document to a
                // binding source.
                Document = BaseDocument;
                GetBindingExpression(DocumentProperty)?.UpdateSource();
                // IsChanged is cleared only once the edits have been written back.
                IsChanged = false;
            }
        } 
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Only plain string data is read. Non-text pastes fall through with text null.
            string text = e.DataObject.GetData(typeof(string)) as string;
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                // Only a non-empty paste whose caret sits directly inside a mention run is
                // intercepted here.
                if (CaretPosition.Parent is MelmedexMentionRun melmedexMentionRun && text != null
                    && text.Length > 0)
                {
                    Paragraph paragraph = melmedexMentionRun.Parent as Paragraph;
                    // The caret is at the mention's start. If the mention is first in its
                    // paragraph, a new run before it takes the text. If a MelmedexRun precedes it,
                    // that run gets the text appended. In both cases the paste is cancelled.
                    if (CaretPosition != null && CaretPosition.GetOffsetToPosition(melmedexMentionRun.ContentStart) == 0)
                    {
                        MelmedexRun melmedexRunBefore = new MelmedexRun() { Text = text, RunTreatment = MelmedexRunTreatment.RichText };
                        if (melmedexMentionRun.PreviousInline == null && paragraph != null)
                        {
                            paragraph.Inlines.InsertBefore(melmedexMentionRun, melmedexRunBefore);
                            CaretPosition = melmedexRunBefore.ContentStart.GetPositionAtOffset(text.Length);
                            e.CancelCommand();
                            return;
                        }
                        else if (melmedexMentionRun.PreviousInline is MelmedexRun melmedexRunFirst)
                        {
                            melmedexRunFirst.Text += text;
                            e.CancelCommand();
                            CaretPosition = melmedexRunFirst.ContentStart.GetPositionAtOffset(melmedexRunFirst.Text.Length);
                            return;
                        }
                    }
                    // The caret is at the mention's end. When the mention is last, an empty run is
                    // added after it and the caret is moved there without cancelling the paste.
                    // When a MelmedexRun follows, the text is prepended to it and the paste is
                    // cancelled.
                    if (CaretPosition != null && CaretPosition.GetOffsetToPosition(melmedexMentionRun.ContentEnd) == 0)
                    {
                        if (melmedexMentionRun.NextInline == null && paragraph != null)
                        {
                            MelmedexRun melmedexRunAfter = new MelmedexRun() { Text = string.Empty, RunTreatment = MelmedexRunTreatment.RichText };
                            paragraph.Inlines.InsertAfter(melmedexMentionRun, melmedexRunAfter);
                            CaretPosition = melmedexRunAfter.ContentEnd;
                            return;
                        }
                        else if (melmedexMentionRun.NextInline is MelmedexRun melmedexRunSecond)
                        {
                            melmedexRunSecond.Text = text + melmedexRunSecond.Text;
                            e.CancelCommand();
                            CaretPosition = melmedexRunSecond.ContentStart.GetPositionAtOffset(text.Length);
                        }
                    }
                    // For a caret inside the mention but not at an edge, or next to a neighbour
                    // that is not a MelmedexRun, the paste proceeds unchanged and no format
                    // conversion runs.
                    return;
                }
            }
            // Outside mentions, a paste that would apply XAML is replaced with its plain Unicode
            // text, so formatting from the clipboard is dropped.
            if (e.FormatToApply == DataFormats.Xaml && text != null && text.Length > 0)
            {
                e.DataObject = new DataObject(DataFormats.UnicodeText, text);
            }
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // When the helper already placed the text beside a mention, the input is marked
            // handled so the base box does not also insert it into the mention.
            if (OnPreviewTextInput(e.Text))
            {
                e.Handled = true;
            }
            else
            {
                base.OnPreviewTextInput(e);
            }
        }
        private bool OnPreviewTextInput(string text)
        {
            if (CaretPosition.Parent is MelmedexMentionRun melmedexMentionRun)
            {
                Paragraph paragraph = melmedexMentionRun.Parent as Paragraph;
                // An offset of 0 means the caret is exactly at the mention's content start,
                // meaning before its first character.
                if (CaretPosition != null && CaretPosition.GetOffsetToPosition(melmedexMentionRun.ContentStart) == 0)
                {
                    MelmedexRun melmedexRunBefore = new MelmedexRun() { Text = text, RunTreatment = MelmedexRunTreatment.RichText };
                    if (melmedexMentionRun.PreviousInline == null && paragraph != null)
                    {
                        paragraph.Inlines.InsertBefore(melmedexMentionRun, melmedexRunBefore);
                        CaretPosition = melmedexRunBefore.ContentStart.GetPositionAtOffset(text.Length);
                        return true;
                    }
                    else if (melmedexMentionRun.PreviousInline is MelmedexRun melmedexRunFirst)
                    {
                        melmedexRunFirst.Text += text;
                        CaretPosition = melmedexRunFirst.ContentStart.GetPositionAtOffset(melmedexRunFirst.Text.Length);
                        return true;
                    }
                }
                if (CaretPosition != null && CaretPosition.GetOffsetToPosition(melmedexMentionRun.ContentEnd) == 0)
                {
                    if (melmedexMentionRun.NextInline == null && paragraph != null)
                    {
                        MelmedexRun melmedexRunAfter = new MelmedexRun() { Text = text, RunTreatment = MelmedexRunTreatment.RichText };
                        paragraph.Inlines.InsertAfter(melmedexMentionRun, melmedexRunAfter);
                        CaretPosition = melmedexRunAfter.ContentEnd;
                        return true;
                    }
                    else if (melmedexMentionRun.NextInline is MelmedexRun melmedexRunSecond)
                    {
                        melmedexRunSecond.Text = text + melmedexRunSecond.Text;
                        CaretPosition = melmedexRunSecond.ContentStart.GetPositionAtOffset(text.Length);
                        return true;
                    }
                }
            }
            // The caret is outside any mention, mid-mention, or beside a non-MelmedexRun inline,
            // so the base box handles the input.
            return false;
        }
        /// <summary>
        /// Declared async void, so several calls can be suspended at once at the awaits below. Each
        /// later step checks whether it is still the latest change.
        /// </summary>
        protected override async void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Text changes before load, or during the rebuild in OnLoaded, do not mark the control
            // as edited.
            if (IsLoaded && MarkTextChanges)
            {
                IsChanged = true;
            }
            // Recorded before any await, so a suspended earlier call sees that its arguments are
            // no longer the latest.
            MostRecentTextChangeEventArgument = e;
            string text =
                new TextRange(
                    BaseDocument.ContentStart,
                    BaseDocument.ContentEnd)
                .Text;
            // Whitespace-only text counts as empty here, while the watermark decision below counts
            // symbols. A single space therefore sets IsEmpty but hides the watermark.
            IsEmpty = string.IsNullOrWhiteSpace(text);
            TextPointer documentTextStart = BaseDocument.ContentStart;
            TextPointer documentTextEnd = BaseDocument.ContentEnd;
            // Counts symbols, where each element start and end is one symbol. An empty document is
            // 0, one empty Paragraph is 2, and a Paragraph with one empty Run is 4. One typed
            // character makes 5 and falls to the default branch.
            switch (documentTextStart.GetOffsetToPosition(documentTextEnd))
            {
                case 0:
                case 2:
                case 4:
                    IsWatermarkShown = true;
                    ShowMentions = false;
                    break;
                default:
                    IsWatermarkShown = false;
                    if (AllowMentions)
                    {
                        // A null result hides the list, as does a caret inside an existing mention
                        // run.
                        string mention = FlowDocumentExtensions.GetMention(BaseDocument, e, CaretPosition.Parent);
                        if (mention == null || CaretPosition.Parent is MelmedexMentionRun)
                        {
                            ShowMentions = false;
                        }
                        else
                        {
                            // Without a lookup delegate, ShowMentions keeps its previous value.
                            if (GetMentionsAsync != null)
                            {
                                if (e != MostRecentTextChangeEventArgument)
                                {
                                    break;
                                }
                                try
                                {
                                    if (MentionsDelay != 0)
                                    {
                                        await Task.Delay(TimeSpan.FromMilliseconds(MentionsDelay));
                                    }
                                    // After the delay, a newer text change means this call is
                                    // stale and it stops. For example, with a 300 ms delay, typing
                                    // "j" then "o" within 300 ms leaves only the second call to
                                    // query.
                                    if (e != MostRecentTextChangeEventArgument)
                                    {
                                        break;
                                    }

                                    // The delegate receives the mention text from GetMention.
                                    MentionsSource = await GetMentionsAsync(mention);

                                    int count = 0;
                                    // Only a sequence implementing IEnumerable<object> is counted,
                                    // which rules out sequences of value types. Count() enumerates
                                    // the source once more.
                                    if (MentionsSource is IEnumerable<object> enumerable)
                                    {
                                        count = enumerable.Count();
                                    }

                                    // An empty result for a blank query hides the list. An empty
                                    // result for a non-blank query still opens it, with a count of
                                    // 0.
                                    if (count == 0 && string.IsNullOrWhiteSpace(mention))
                                    {
                                        ShowMentions = false;
                                        break;
                                    }

                                    MentionsCount = count;
                                    try
                                    {
                                        // A FormatException from a bad format string lands in the
                                        // inner catch, which clears the text and leaves
                                        // ShowMentions as it was.
                                        MentionsCountText = MentionsCountFormatString == null ? null : string.Format(MentionsCountFormatString, MentionsCount);
                                        // The offsets are computed only when the list is opening,
                                        // so an open list does not move as the query grows.
                                        if (!ShowMentions)
                                        {
                                            double mentionsHorizontalOffset = 0;
                                            double mentionsVerticalOffset = 0;
                                            if (CaretPosition != null)
                                            {
                                                // The forward character rectangle at the caret is in
                                                // the control's coordinates. The vertical offset is
                                                // made relative to the bottom edge.
                                                Rect caretPositionRect = CaretPosition.GetCharacterRect(LogicalDirection.Forward);
                                                mentionsHorizontalOffset = caretPositionRect.X;
                                                mentionsVerticalOffset =
                                                    caretPositionRect.Y
                                                    - ActualHeight
                                                    + caretPositionRect.Height;
                                            }
                                            MentionsHorizontalOffset = mentionsHorizontalOffset;
                                            MentionsVerticalOffset = mentionsVerticalOffset;
                                        }
                                        ShowMentions = true;
                                    }
                                    catch
                                    {
                                        MentionsCountText = null;
                                    }
                                }
                                catch
                                {
                                    // A failing delay or lookup clears the count text and hides
                                    // the list.
                                    MentionsCountText = null;
                                    ShowMentions = false;
                                }
                            }
                        }
                    }
                    break;
            }
        }
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (CaretPosition.Parent is MelmedexMentionRun melmedexMentionRun)
            {
                // Backspace or Delete anywhere inside a mention removes the whole mention run
                // rather than one character.
                if ((e.Key == Key.Back || e.Key == Key.Delete)
                    && melmedexMentionRun.Parent is Paragraph paragraph)
                {
                    // The mention's start offset from the document start is recorded before
                    // removal, so the caret can be put back where the mention began.
                    int caretPositionIndex = BaseDocument.ContentStart.GetOffsetToPosition(melmedexMentionRun.ContentStart);
                    paragraph.Inlines.Remove(melmedexMentionRun);
                    // A paragraph left with no inlines gets an empty MelmedexRun, so the caret has
                    // a run to sit in and a later mention selection can split it.
                    if (paragraph.Inlines.Count == 0)
                    {
                        paragraph.Inlines.Add(new MelmedexRun() { RunTreatment = MelmedexRunTreatment.RichText });
                    }
                    e.Handled = true;
                    base.OnPreviewKeyDown(e);
                    // With the mention gone, the recorded offset now points at whatever followed
                    // it, or into the filler run.
                    CaretPosition = BaseDocument.ContentStart.GetPositionAtOffset(caretPositionIndex);
                    return;
                }
                // Non-arrow keys inside a mention go to the base handler. Space also calls the
                // text helper, which puts a space in a neighbouring run when the caret is at a
                // mention edge.
                if (e.Key != Key.Left &&
                    e.Key != Key.Right &&
                    e.Key != Key.Up &&
                    e.Key != Key.Down)
                {
                    base.OnPreviewKeyDown(e);

                    if (e.Key == Key.Space)
                    {
                        OnPreviewTextInput(" ");
                    }
                }
                else
                {
                    // Arrow keys move through a mention normally.
                    base.OnPreviewKeyDown(e);
                }
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }


        #endregion Overrides

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-added to the visual tree, so focus is
            // applied each time.
            if (AutoFocus)
            {
                Focus();
            }
            // Once the user has edited, a later Loaded does not rebuild the document, which would
            // discard the edits.
            if (!IsChanged)
            {
                // The rebuild's own text change must not set IsChanged, so change marking is off
                // around it and back on afterwards.
                MarkTextChanges = false;
                UpdateBaseDocument();
                MarkTextChanges = true;
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resizes that leave both dimensions equal, as judged by IsEqualTo, do nothing.
            if (e.NewSize.Height.IsEqualTo(e.PreviousSize.Height)
                && e.NewSize.Width.IsEqualTo(e.PreviousSize.Width))
            {
                return;
            }
            // Without a Document, rebuilding would replace the edited text with an empty document.
            if (Document == null && IsChanged)
            {
                return;
            }
            // When trimming is off and Document is set, this just reassigns the same instance.
            // When trimming is on, it recuts a fresh copy for the new size.
            UpdateBaseDocument();
        }

        #endregion Event Handlers

        private void UpdateBaseDocument()
        {
            // With no Document, each call builds a fresh document holding one empty MelmedexRun,
            // so the caret always starts in a run.
            FlowDocument source = Document ?? new FlowDocument(new Paragraph(new MelmedexRun { Text = string.Empty, RunTreatment = MelmedexRunTreatment.RichText }));
            // With no Document, each call yields a new document, so unsaved edits in the old one
            // are replaced.
            FlowDocument document = source;
            if (IsTrimmed)
            {
                // Trimming works on a copy, so cutting lines never alters the bound Document. A
                // freshly built empty document is cut directly.
                if (Document != null)
                {
                    document = Document.Copy();
                }
                BaseDocument = document;
                // Forces a layout pass so the new document is laid out at the current size before
                // Trim runs on it.
                UpdateLayout();
                // Trim cuts the edited document to TrimmedNoLines lines ending in the ellipsis
                // text. Its return value becomes TrimmedHeight.
                TrimmedHeight = BaseDocument.Trim(TrimmedNoLines, TrimEllipsisString);
            }
            else
            {
                // Without trimming, the edited document is the Document instance itself, so edits
                // land in it directly.
                BaseDocument = document;
                UpdateLayout();
            }
        }
    }
}
