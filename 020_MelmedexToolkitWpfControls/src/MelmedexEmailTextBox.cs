/*
 * Turns a text box into a semicolon-separated recipient field whose text is rebuilt from the
 * Contacts collection, each non-null entry shown through ToString, with one trailing null entry
 * kept as the slot for typing. The nested parser maps a text or caret index to a token index (the
 * number of semicolons before it) and to where that token's contact text sits, and the key,
 * selection and text-change handlers all depend on that mapping matching Contacts. Key presses are
 * intercepted to step over, select and delete whole contacts. Text changes drive a delayed
 * asynchronous suggestion lookup through GetSuggestionsAsync. Picking a suggestion writes it into
 * Contacts at the token under the last caret position and regenerates the text, while
 * IsControlUpdatingText keeps that rewrite from starting another lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The ListBox named PART_ListBox is cached in OnApplyTemplate and used to tell whether focus
    /// moved into the suggestion list.
    /// </summary>
    [TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
    public class MelmedexEmailTextBox : MelmedexTextBox
    {
        /// <inheritdoc/>
        public MelmedexEmailTextBox()
        {
            Parser = new EmailTextBoxParser(this);
            // -1 means no contacts are selected; leaving the int default of 0 would make the first
            // key press remove Contacts[0].
            FirstSelectedContactIndex = -1;
            LastSelectedContactIndex = -1;
            // The registered default is one collection shared by every instance, so each control
            // gets its own; the value change also runs OnContactsChanged, which appends the
            // trailing null entry.
            SetCurrentValue(ContactsProperty, new ObservableCollection<object>());
        }

        /// <inheritdoc/>
        static MelmedexEmailTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(typeof(MelmedexEmailTextBox)));
        }

        /// <summary>
        /// Gets or sets the <see cref="ListBox"/> template part.
        /// </summary>
        public ListBox PartListBox { get; set; }

        /// <summary>
        /// Identifies the latest text change; an earlier OnTextChanged call compares its own
        /// arguments with this after awaiting and gives up if a newer edit has arrived.
        /// </summary>
        private TextChangedEventArgs MostRecentTextChangeEventArgument { get; set; }

        /// <summary>
        /// Shared parser, re-run with Parse before each use in key and text handling, and replaced
        /// whenever Contacts is reassigned.
        /// </summary>
        private EmailTextBoxParser Parser { get; set; }

        /// <summary>
        /// True while UpdateTextBox assigns Text, so OnTextChanged skips parsing and suggestion
        /// lookup for text the control produced itself.
        /// </summary>
        private bool IsControlUpdatingText { get; set; }

        /// <summary>
        /// Caret position after the most recent text change; a picked suggestion is inserted here
        /// because choosing from the list can take focus away from the text box.
        /// </summary>
        private int LastCaretIndex { get; set; }

        /// <summary>
        /// Gets or sets the contacts to show in the Email control.
        /// </summary>
        public ObservableCollection<object> Contacts
        {
            get => (ObservableCollection<object>)GetValue(ContactsProperty);
            set => SetValue(ContactsProperty, value);
        }

        /// <summary>
        /// Range of Contacts indexes covered by the current selection, NoIndex when none; set in
        /// OnSelectionChanged and consumed by the next non-repeated key press in OnPreviewKeyDown.
        /// </summary>
        public int FirstSelectedContactIndex { get; set; }

        public int LastSelectedContactIndex { get; set; }

        /// <summary>
        /// Called with the trimmed text of the segment under the caret; its result becomes
        /// SuggestionsSource, and any exception it throws hides the suggestions.
        /// </summary>
        public Func<string, Task<IEnumerable>> GetSuggestionsAsync
        {
            get => (Func<string, Task<IEnumerable>>)GetValue(GetSuggestionsAsyncProperty);
            set => SetValue(GetSuggestionsAsyncProperty, value);
        }

        /// <summary>
        /// Cleared when the filter is null, the caret segment already holds a contact, a suggestion
        /// is picked, focus leaves to something outside the list, or the lookup returns nothing or
        /// fails.
        /// </summary>
        public bool ShowSuggestions
        {
            get => (bool)GetValue(ShowSuggestionsProperty);
            set => SetValue(ShowSuggestionsProperty, value);
        }

        /// <summary>
        /// Milliseconds to wait before calling GetSuggestionsAsync; 0 skips the wait.
        /// </summary>
        public double SuggestionsDelay
        {
            get => (double)GetValue(SuggestionsDelayProperty);
            set => SetValue(SuggestionsDelayProperty, value);
        }

        /// <summary>
        /// Setting a non-null item adds it as a contact at LastCaretIndex; the change callback then
        /// hides the suggestions.
        /// </summary>
        public object SuggestionsSelectedItem
        {
            get => GetValue(SuggestionsSelectedItemProperty);
            set => SetValue(SuggestionsSelectedItemProperty, value);
        }

        /// <summary>
        /// The setter goes through the read-only key, so the value can be set from code but not by
        /// a binding or style.
        /// </summary>
        public IEnumerable SuggestionsSource
        {
            get => (IEnumerable)GetValue(SuggestionsSourceProperty);
            set => SetValue(SuggestionsSourcePropertyKey, value);
        }

        public DataTemplate SuggestionTemplate
        {
            get => (DataTemplate)GetValue(SuggestionTemplateProperty);
            set => SetValue(SuggestionTemplateProperty, value);
        }

        public Brush SuggestionsBackground
        {
            get => (Brush)GetValue(SuggestionsBackgroundProperty);
            set => SetValue(SuggestionsBackgroundProperty, value);
        }

        public Brush SuggestionsBorderBrush
        {
            get => (Brush)GetValue(SuggestionsBorderBrushProperty);
            set => SetValue(SuggestionsBorderBrushProperty, value);
        }

        public Thickness SuggestionsBorderThickness
        {
            get => (Thickness)GetValue(SuggestionsBorderThicknessProperty);
            set => SetValue(SuggestionsBorderThicknessProperty, value);
        }

        public Brush SuggestionsTextBlockForeground
        {
            get => (Brush)GetValue(SuggestionsTextBlockForegroundProperty);
            set => SetValue(SuggestionsTextBlockForegroundProperty, value);
        }

        public double SuggestionsMaxHeight
        {
            get => (double)GetValue(SuggestionsMaxHeightProperty);
            set => SetValue(SuggestionsMaxHeightProperty, value);
        }

        public double SuggestionsMinWidth
        {
            get => (double)GetValue(SuggestionsMinWidthProperty);
            set => SetValue(SuggestionsMinWidthProperty, value);
        }

        /// <summary>
        /// The token counting code searches for this string's first character.
        /// </summary>
        public const string SemiColon = ";";

        /// <summary>
        /// Equals the -1 returned by string.IndexOf and LastIndexOf when nothing is found, which
        /// the range calculations below rely on.
        /// </summary>
        public const int NoIndex = -1;

        /// <summary>
        /// The change callback runs when the collection object itself is replaced, not when items
        /// inside it change.
        /// </summary>
        public static readonly DependencyProperty ContactsProperty = DependencyProperty.Register(nameof(Contacts), typeof(ObservableCollection<object>), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(new ObservableCollection<object>(), OnContactsChanged));

        public static readonly DependencyProperty GetSuggestionsAsyncProperty = DependencyProperty.Register(nameof(GetSuggestionsAsync), typeof(Func<string, Task<IEnumerable>>), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ShowSuggestionsProperty = DependencyProperty.Register(nameof(ShowSuggestions), typeof(bool), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty SuggestionsDelayProperty = DependencyProperty.Register(nameof(SuggestionsDelay), typeof(double), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty SuggestionsSelectedItemProperty = DependencyProperty.Register(nameof(SuggestionsSelectedItem), typeof(object), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(OnSuggestionsSelectedItemChanged));

        public static readonly DependencyPropertyKey SuggestionsSourcePropertyKey = DependencyProperty.RegisterReadOnly(nameof(SuggestionsSource), typeof(IEnumerable), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SuggestionsSourceProperty = SuggestionsSourcePropertyKey.DependencyProperty;

        public static readonly DependencyProperty SuggestionTemplateProperty = DependencyProperty.Register(nameof(SuggestionTemplate), typeof(DataTemplate), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SuggestionsBackgroundProperty = DependencyProperty.Register(nameof(SuggestionsBackground), typeof(Brush), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty SuggestionsBorderBrushProperty = DependencyProperty.Register(nameof(SuggestionsBorderBrush), typeof(Brush), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty SuggestionsBorderThicknessProperty = DependencyProperty.Register(nameof(SuggestionsBorderThickness), typeof(Thickness), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(new Thickness()));

        public static readonly DependencyProperty SuggestionsTextBlockForegroundProperty = DependencyProperty.Register(nameof(SuggestionsTextBlockForeground), typeof(Brush), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty SuggestionsMaxHeightProperty = DependencyProperty.Register(nameof(SuggestionsMaxHeight), typeof(double), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(200.0));

        public static readonly DependencyProperty SuggestionsMinWidthProperty = DependencyProperty.Register(nameof(SuggestionsMinWidth), typeof(double), typeof(MelmedexEmailTextBox), new FrameworkPropertyMetadata(200.0));

        /// <summary>
        /// Contact property changed event handling.
        /// Recreates the parser.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property event arguments.</param>
        private static void OnContactsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexEmailTextBox textBox)
            {
                textBox.Parser = new EmailTextBoxParser(textBox);
                // The assigned collection is edited in place: its null entries are removed and one
                // trailing null is appended.
                textBox.UpdateTextBox();
            }
        }

        private static void OnSuggestionsSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexEmailTextBox textBox)
            {
                // A null value arrives when the list selection is cleared, and then the list is
                // only closed.
                if (e.NewValue != null)
                {
                    textBox.AddContact(e.NewValue, textBox.LastCaretIndex);
                }

                textBox.ShowSuggestions = false;
            }
        }

        /// <summary>
        /// Invokes when template has been applied.
        /// Caches the <see cref="ListBox"/> template part.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without a ListBox of that name leaves PartListBox unchanged.
            if (Template.FindName("PART_ListBox", this) is ListBox partListBox)
            {
                PartListBox = partListBox;
            }
        }

        /// <summary>
        /// CLears the suggestions when focus changed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            //When the list box source is updated with a new value, the underlying source takes a
            //while to get updated and then this on lost keyboard focus
            //gets invoked which closes the suggestions.
            if (e.NewFocus is FrameworkElement newFocus
                && newFocus.FindAncestor<ListBox>() == PartListBox)
            {
                return;
            }

            ShowSuggestions = false;

            // The text is rebuilt from Contacts alone, so characters typed into a segment that
            // never became a contact are dropped.
            UpdateTextBox();
        }

        /// <summary>
        /// Handler function When keyboard key is pressed.
        /// </summary>
        /// <param name="e">Routed event args.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Ctrl+V, Ctrl+Z and Ctrl+Y are marked handled and never reach the base text box, so
            // those edits cannot bypass the handling below that keeps Contacts in step with the
            // semicolons.
            if (e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Z && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Y && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                return;
            }

            // Auto-repeated presses skip all contact handling and go straight to the base text
            // box.
            if (!e.IsRepeat)
            {
                // When the caret's token has no contact, both contact indexes are NoIndex, which
                // makes the Right test below false for every caret.
                Parser.Parse();

                // If attempting to move into & out of contacts,
                // move a little more to get around the '|' char.
                if (e.Key == Key.Right
                    && CaretIndex >= Parser.ContactStartIndex
                    && CaretIndex <= Parser.ContactEndIndex)
                {
                    // Example: in "a@x; b@y;" the contact b@y spans 5..7, so Right at caret 5
                    // moves to 8, just before its semicolon.
                    CaretIndex = Parser.ContactEndIndex + 1;
                    e.Handled = true;
                    return;
                }

                if (e.Key == Key.Left
                    && Parser.ContactStartIndex != NoIndex
                    && CaretIndex >= Parser.ContactStartIndex + 1
                    && CaretIndex <= Parser.ContactEndIndex + 1)
                {
                    // In the same example Left at 6, 7 or 8 jumps to 5; the NoIndex test keeps a
                    // caret at 0 from matching the empty range -1..-1.
                    CaretIndex = Parser.ContactStartIndex;
                    e.Handled = true;
                    return;
                }

                if (FirstSelectedContactIndex != NoIndex)
                {
                    // Removes from the highest index down so earlier removals do not shift indexes
                    // still to be removed; indexes outside Contacts are skipped.
                    for (var index = LastSelectedContactIndex; index >= FirstSelectedContactIndex; index--)
                    {
                        if (index >= 0 && index < Contacts.Count)
                        {
                            Contacts.RemoveAt(index);
                        }
                    }

                    UpdateTextBox();
                    FirstSelectedContactIndex = NoIndex;
                    LastSelectedContactIndex = NoIndex;
                    SelectionLength = 0;
                    CaretIndex = Text.Length;

                    // Back and Delete stop here because the removal was their whole effect; any
                    // other key then reaches the base text box and acts at the end of the rebuilt
                    // text.
                    if (e.Key == Key.Back || e.Key == Key.Delete)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // Shift+leftArrow does not trigger the delete process causing the contact to not be deleted.
                    if (e.Key == Key.Back && Parser.ContactEndIndex != NoIndex && CaretIndex == Parser.ContactEndIndex + 1)
                    {
                        // Example: caret 8 in "a@x; b@y;" is right after b@y, whose end is 7, so
                        // Backspace removes Contacts[1] whole instead of one character.
                        DeleteContact(Parser.TokenIndex);
                        e.Handled = true;
                        return;
                    }

                    if (e.Key == Key.Delete && CaretIndex == Parser.ContactStartIndex)
                    {
                        // Caret 5 in the same example is the first character of b@y, so Delete
                        // removes that contact.
                        DeleteContact(Parser.TokenIndex);
                        e.Handled = true;
                        return;
                    }

                    // Oem1 is the semicolon key on common layouts; a null slot is added so that,
                    // once the base handler types the semicolon, each segment still matches the
                    // Contacts entry at its semicolon count.
                    if (e.Key == Key.Oem1)
                    {
                        if (Parser.TextIndex <= Parser.ContactStartIndex)
                        {
                            // Typing the separator before a contact's text splits off a new empty
                            // segment ahead of it, moving the contact one slot later.
                            Contacts.Insert(Parser.TokenIndex, null);
                        }

                        // In free text both contact indexes are NoIndex, so only this test holds
                        // and the null goes after the current slot.
                        if (Parser.TextIndex > Parser.ContactEndIndex)
                        {
                            Contacts.Insert(Parser.TokenIndex + 1, null);
                        }
                    }
                }
            }

            // Keys not handled above, such as letters typed into the free segment, are processed
            // by the base text box.
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Handler function When selection in contextbox has been changed.
        /// </summary>
        /// <param name="e">Routed event args.</param>
        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            // The contact range is recomputed from scratch on every selection change.
            FirstSelectedContactIndex = NoIndex;
            LastSelectedContactIndex = NoIndex;

            // If no selection, ensure it is not inside a contact field.
            if (SelectionLength == 0)
            {
                // Separate parsers are used here so the shared Parser keeps the state from the
                // last key or text event.
                var parser = new EmailTextBoxParser(this);
                parser.Parse();

                if (parser.ContactStartIndex != NoIndex && parser.ContactEndIndex != NoIndex
                 && CaretIndex > parser.ContactStartIndex && CaretIndex < parser.ContactEndIndex)
                {
                    // Example: a caret at 6 inside b@y (5..7) selects 5 through 7; that Select
                    // raises this handler again with a length of 3, which marks contact 1 for
                    // removal by the next key press.
                    Select(parser.ContactStartIndex, (parser.ContactEndIndex - parser.ContactStartIndex) + 1);
                    e.Handled = true;
                }

                base.OnSelectionChanged(e);
                return;
            }

            //If anything is selected and it intersects with contacts, delete those contacts.
            var startParser = new EmailTextBoxParser(this);
            var endParser = new EmailTextBoxParser(this);

            // The end index is inclusive: the last selected character, not the one after it.
            startParser.Parse(SelectionStart);
            endParser.Parse(SelectionStart + SelectionLength - 1);

            // Figure out if the selection began or ended within a contact.
            var selectionStart = SelectionStart;
            var selectionEnd = SelectionStart + SelectionLength - 1;
            // The ranges overlap test: selecting all of "a@x; b@y;" gives 0..8, and contact 0
            // spans 0..2, so both indexes become 0; a token with no contact has ContactEndIndex -1
            // and never matches.
            if (selectionStart <= startParser.ContactEndIndex && selectionEnd >= startParser.ContactStartIndex)
            {
                FirstSelectedContactIndex = startParser.TokenIndex;
                LastSelectedContactIndex = startParser.TokenIndex;
            }

            // The end token's contact 5..7 also overlaps 0..8, so LastSelectedContactIndex becomes
            // 1; if the start token had no contact the range starts at the end token.
            if (selectionEnd >= endParser.ContactStartIndex && selectionStart <= endParser.ContactEndIndex)
            {
                LastSelectedContactIndex = endParser.TokenIndex;
                if (FirstSelectedContactIndex == NoIndex)
                {
                    FirstSelectedContactIndex = endParser.TokenIndex;
                }
            }

            // If there are any full contacts (separated by semicolons) between the start and end of the selection
            // select those as well.
            if (endParser.TokenIndex - startParser.TokenIndex > 1)
            {
                // Tokens strictly between the two ends are covered; for start token 0 and end
                // token 3 with no contact touched at either end, the range becomes 1..2.
                if (FirstSelectedContactIndex == NoIndex)
                {
                    FirstSelectedContactIndex = startParser.TokenIndex + 1;
                }

                // If the end token's contact was touched, LastSelectedContactIndex already equals
                // its token and is kept.
                if (LastSelectedContactIndex != endParser.TokenIndex)
                {
                    LastSelectedContactIndex = endParser.TokenIndex - 1;
                }
            }

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Event handling when text changed.
        /// </summary>
        /// <param name="e">Text changed event argument.</param>
        protected override async void OnTextChanged(TextChangedEventArgs e)
        {
            MostRecentTextChangeEventArgument = e;

            base.OnTextChanged(e);

            // Recorded even for text the control wrote itself, so a later pick is placed at the
            // caret of the latest change.
            LastCaretIndex = CaretIndex;

            if (IsControlUpdatingText)
            {
                return;
            }

            Parser.Parse();

            // The filter is the trimmed text between the separators around the caret; a caret on a
            // segment that already holds a contact gets no suggestions.
            var contactFilter = GetCurrentContactFilter(CaretIndex);
            if (contactFilter is null || Parser.ContactAsString != null)
            {
                ShowSuggestions = false;
                return;
            }

            // Without a lookup function the suggestion state is left as it is.
            if (GetSuggestionsAsync is null)
            {
                return;
            }

            if (e != MostRecentTextChangeEventArgument)
            {
                return;
            }

            try
            {
                if (SuggestionsDelay != 0.0)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(SuggestionsDelay));
                }

                // Example: with a 300 ms delay, two characters typed 100 ms apart make the first
                // call see the second call's arguments here and return, so only the latest edit
                // queries suggestions.
                if (e != MostRecentTextChangeEventArgument)
                {
                    return;
                }

                // The result replaces SuggestionsSource even when it turns out to be empty.
                SuggestionsSource = await GetSuggestionsAsync(contactFilter);

                var suggestionsCount = 0;
                // Only a result that is an IEnumerable<object> is counted; any other IEnumerable
                // leaves the count at 0 and the list hidden.
                if (SuggestionsSource is IEnumerable<object> list)
                {
                    suggestionsCount = list.Count();
                }

                ShowSuggestions = suggestionsCount != 0;
            }
            catch
            {
                // Any exception from the delay, the lookup or the counting ends here and hides the
                // suggestions.
                ShowSuggestions = false;
            }
        }

        private void AddContact(object newItem, int caretIndex)
        {
            if (caretIndex - 1 <= Text.Length && caretIndex >= 0)
            {
                // Slot index is the number of semicolons before the caret, matching the parser; in
                // "a@x; jo" with the caret at 7 that is slot 1, the trailing null entry.
                var tokenIndex = Text.Substring(0, caretIndex).Count(c => c == SemiColon[0]);

                // The null slot under the caret is filled in place, so in the example "jo" is
                // replaced by the picked item; otherwise the item is inserted and later contacts
                // shift right.
                if (tokenIndex < Contacts.Count && Contacts[tokenIndex] == null)
                {
                    Contacts[tokenIndex] = newItem;
                }
                else
                {
                    Contacts.Insert(tokenIndex, newItem);
                }

                // Focus returns with the caret at the end of the new text so typing can continue
                // after the added contact.
                UpdateTextBox(setFocus: true);
            }
        }

        private void DeleteContact(int index)
        {
            // An index outside Contacts does nothing; after a removal the text is rebuilt, any
            // contact selection is dropped and the caret goes to the end.
            if (index >= 0 && index < Contacts.Count)
            {
                Contacts.RemoveAt(index);
                UpdateTextBox();
                FirstSelectedContactIndex = NoIndex;
                LastSelectedContactIndex = NoIndex;
                SelectionLength = 0;
                CaretIndex = Text.Length;
            }
        }

        /// <summary>
        /// Build a joined contact entry string from contacts, separate by a semicolon.
        /// </summary>
        /// <param name="setFocus">Whether or not the focus should be set back to the last position after updating its text.</param>
        private void UpdateTextBox(bool setFocus = false)
        {
            if (Contacts == null)
            {
                return;
            }

            IsControlUpdatingText = true;

            // Build the joined contacts string.
            var text = string.Empty;

            // Walks backwards so removals do not shift entries still to be checked; text typed
            // into null slots is not stored in Contacts and so is not carried into the new text.
            for (var i = Contacts.Count - 1; i >= 0; i--)
            {
                if (Contacts[i] == null)
                {
                    Contacts.RemoveAt(i);
                }
            }

            if (Contacts != null && Contacts.Count >= 1)
            {
                // Example: ["a@x", null, "b@y"] becomes "a@x; b@y;" and the collection ends as
                // ["a@x", "b@y", null]; an empty collection gives "" and [null].
                text = string.Join("; ", Contacts.Select(c => c == null ? string.Empty : c.ToString()));

                // Add a trailing semicolon.
                text += ";";
            }

            // Ensure there is always an entry at the end for text entry.
            if (Contacts.Count == 0 || Contacts[Contacts.Count - 1] != null)
            {
                // The parser reaches this slot for a caret after the last semicolon, where the
                // semicolon count equals the number of contacts.
                Contacts.Insert(Contacts.Count, null);
            }

            // Set the text to the joined string.
            Text = text;

            if (setFocus)
            {
                this.Focus();
                // Clears any selection before the caret moves to the end of the new text.
                Select(0, 0);
                CaretIndex = text.Length;
            }

            // Reset only after Text is assigned, since OnTextChanged runs during that assignment.
            IsControlUpdatingText = false;

            return;
        }

        private string GetCurrentContactFilter(int caretIndex)
        {
            // If empty, then no chance for a filter.
            if (string.IsNullOrWhiteSpace(Text))
            {
                return null;
            }

            // Example: in "a@x; jo" with the caret at 7 the range is 4..6 and the filter is "jo".
            var (range0, range1) = GetIndexesOfFilterString(caretIndex);

            // Both values are NoIndex only for a caret after a semicolon that ends the text.
            if (range0 == -1 && range1 == -1)
            {
                return null;
            }

            // A segment of spaces alone gives an empty string rather than null, and OnTextChanged
            // still passes that on to GetSuggestionsAsync.
            return Text.Substring(range0, range1 - range0 + 1).Trim();
        }

        private (int, int) GetIndexesOfFilterString(int caretIndex)
        {
            // The previous separator is searched only before the caret and the next one from the
            // caret itself, so a caret directly before a semicolon ends the range at the character
            // before it.
            var previousSemicolonIndex = Text.Substring(0, caretIndex).LastIndexOf(SemiColon, StringComparison.CurrentCulture);
            var nextSemicolonIndex = Text.IndexOf(SemiColon, caretIndex, StringComparison.CurrentCulture);

            var range0 = previousSemicolonIndex == NoIndex ? 0 : previousSemicolonIndex + 1;

            // If index is pointing to end of string, then there is no filter.
            if (range0 > Text.Length - 1)
            {
                return (NoIndex, NoIndex);
            }

            var range1 = nextSemicolonIndex == NoIndex ? Text.Length - 1 : nextSemicolonIndex - 1;

            return (range0, range1);
        }

        /// <summary>
        /// Records where a text index falls: which segment (TokenIndex), that segment's character
        /// range, and the range of its contact's text when Contacts holds one for it; the results
        /// hold only until Text or Contacts change, so callers run Parse just before reading them.
        /// </summary>
        public class EmailTextBoxParser
        {
            public EmailTextBoxParser(MelmedexEmailTextBox textBox)
            {
                TextBox = textBox;
            }

            public MelmedexEmailTextBox TextBox { get; }

            /// <summary>
            /// Copied from the text box on each Parse.
            /// </summary>
            public string Text { get; set; }

            public int TextIndex { get; private set; }

            public int TokenIndex { get; private set; }

            public int TokenStartIndex { get; private set; }

            public int TokenEndIndex { get; private set; }

            public string ContactAsString { get; private set; }

            public int ContactStartIndex { get; private set; }

            public int ContactEndIndex { get; private set; }

            /// <summary>
            /// NoIndex, the default, means the text box's current caret position.
            /// </summary>
            public void Parse(int textIndex = NoIndex)
            {
                Text = TextBox.Text;
                TextIndex = textIndex == NoIndex ? TextBox.CaretIndex : textIndex;
                ProcessToken();
            }

            private void ProcessToken()
            {
                (TokenIndex, TokenStartIndex, TokenEndIndex) = GetIndexes();

                ContactStartIndex = NoIndex;
                ContactEndIndex = NoIndex;

                // If token index is beyond contact list array, then it is the next blank contact...
                if (TextBox == null || TextBox.Contacts == null || TokenIndex >= TextBox.Contacts.Count || TextBox.Contacts[TokenIndex] == null)
                {
                    // A token at or past the end of Contacts, or holding null, is free text, so
                    // ContactAsString is null and both contact indexes stay NoIndex.
                    ContactAsString = null;
                    return;
                }

                ContactAsString = TextBox.Contacts[TokenIndex].ToString();

                if (ContactAsString != null && TokenStartIndex != NoIndex)
                {
                    // Searches from the segment start so the space after the separator is skipped;
                    // segment 4..7 of "a@x; b@y;" gives the contact range 5..7.
                    ContactStartIndex = Text.IndexOf(ContactAsString, TokenStartIndex, StringComparison.InvariantCulture);
                    ContactEndIndex = ContactStartIndex + ContactAsString.Length - 1;
                }
            }

            /// <summary>
            /// Gets a set of indexes tracking where the token is in the text.
            /// </summary>
            /// <returns>Tuple with [0] TokenIndex, [1] TokenStartIndex, [2] TokenEndIndex</returns>
            private (int, int, int) GetIndexes()
            {
                // The semicolon count of this prefix is the segment number, so in "a@x; b@y;"
                // indexes 0..3 are segment 0 and 4..8 are segment 1.
                var textToAnalyze = Text.Substring(0, TextIndex);

                // Get list index by counting the tokens in the text.
                var tokenIndex = textToAnalyze.Count(c => c == MelmedexEmailTextBox.SemiColon[0]);

                // Get token left range
                var previousSemicolonIndex = textToAnalyze.LastIndexOf(MelmedexEmailTextBox.SemiColon, StringComparison.CurrentCulture);
                // The next separator is searched from just after the previous one, or from 0 when
                // there is none.
                var nextSemicolonIndex = Text.IndexOf(MelmedexEmailTextBox.SemiColon, previousSemicolonIndex + 1, StringComparison.CurrentCulture);

                var tokenRangeStartIndex = previousSemicolonIndex == NoIndex ? 0 : previousSemicolonIndex + 1;

                // If index is pointing to end of string, then there is no token.
                if (tokenRangeStartIndex > Text.Length - 1)
                {
                    // Reached for an index after a semicolon that ends the text, or for empty
                    // text, where both range values are -1.
                    return (tokenIndex, Text.Length - 1, Text.Length - 1);
                }

                // The range stops before the separator, for example 4..7 for the second segment.
                var tokenRangeEndIndex = nextSemicolonIndex == NoIndex ? Text.Length - 1 : nextSemicolonIndex - 1;
                return (tokenIndex, tokenRangeStartIndex, tokenRangeEndIndex);
            }
        }
    }
}
