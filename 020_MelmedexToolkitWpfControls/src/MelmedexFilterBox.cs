/*
 * Combo box that narrows its items to those matching the typed text and auto-completes the rest of
 * it. Key-up handling derives SearchCriteria from the text box. A change to SearchCriteria or to
 * Filter rebuilds SearchResults, which re-coerces HasSearchResults, and when that turns true the
 * dropdown opens. Up and Down walk the results, or all items when there are none, through
 * UpdateSelection, which sets SelectedItem and selects the not-yet-typed tail;
 * _isUpdatingSelection makes UpdateSearchCriteria return early meanwhile. Return, popup clicks and
 * result-list clicks push dirty SelectedIndex and SelectedValue bindings to their sources.
 */
namespace Melmedex.Toolkit.Wpf.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using Melmedex.Toolkit.Wpf.Controls.Automation;

    [TemplatePart(Name = "PART_Results", Type = typeof(MelmedexFilterBoxResultList))]
    public class MelmedexFilterBox : MelmedexComboBox
    {
        #region Static Fields and Constants

        /// <summary>
        /// Raised by MelmedexFilterBoxItem clicks with the item's data as parameter; the
        /// constructor binds it to SelectCommandExecuted.
        /// </summary>
        public static readonly RoutedCommand SelectCommand = new RoutedCommand("SelectFilterBoxItem", typeof(MelmedexFilterBox));

        #endregion

        #region  Fields

        /// <summary>
        /// Result list taken from the PART_Results template part; it stays null until
        /// OnApplyTemplate finds one.
        /// </summary>
        private MelmedexFilterBoxResultList _results;
        /// <summary>
        /// True only while UpdateSelection runs, so UpdateSearchCriteria returns early during that
        /// time.
        /// </summary>
        private bool _isUpdatingSelection;

        #endregion

        #region Dependency Property Registration

        /// <summary>
        /// AutoFocus Dependency Property
        /// </summary>
        public static readonly DependencyProperty AutoFocusProperty =
            DependencyProperty.Register("AutoFocus", typeof(bool), typeof(MelmedexFilterBox),
                new PropertyMetadata(false, new PropertyChangedCallback(AutoFocusPropertyChanged)));

        /// <summary>
        /// SearchResults Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey SearchResultsPropertyKey =
            DependencyProperty.RegisterReadOnly("SearchResults", typeof(IEnumerable<object>), typeof(MelmedexFilterBox),
                new PropertyMetadata(null, new PropertyChangedCallback(SearchResultsPropertyChanged)));

        /// <summary>
        /// Public read-only face of SearchResults; only this class can set it through the key, and
        /// each new value re-coerces HasSearchResults.
        /// </summary>
        public static readonly DependencyProperty SearchResultsProperty = SearchResultsPropertyKey.DependencyProperty;

        /// <summary>
        /// SearchCriteria Dependency Property
        /// </summary>
        public static readonly DependencyProperty SearchCriteriaProperty =
            DependencyProperty.Register("SearchCriteria", typeof(string), typeof(MelmedexFilterBox),
                new PropertyMetadata(null, new PropertyChangedCallback(SearchResultInvalidatingPropertyChanged)));

        /// <summary>
        /// HasSearchResults Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey HasSearchResultsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasSearchResults", typeof(bool), typeof(MelmedexFilterBox),
                new PropertyMetadata(false, new PropertyChangedCallback(HasSearchResultsPropertyChanged),
                    new CoerceValueCallback(HasSearchResultsPropertyCoerceValue)));

        /// <summary>
        /// Its value comes from the coerce callback rather than from any direct set.
        /// </summary>
        public static readonly DependencyProperty HasSearchResultsProperty = HasSearchResultsPropertyKey.DependencyProperty;

        /// <summary>
        /// Filter Dependency Property
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(Func<string, string, bool>), typeof(MelmedexFilterBox),
                new PropertyMetadata(null, new PropertyChangedCallback(SearchResultInvalidatingPropertyChanged)));

        public static readonly DependencyProperty IsContextFocusedProperty =
            DependencyProperty.Register(nameof(IsContextFocused), typeof(bool), typeof(MelmedexFilterBox),
                new PropertyMetadata(false));

        public static readonly DependencyProperty ShowTextProperty =
            DependencyProperty.Register(nameof(ShowText), typeof(bool), typeof(MelmedexFilterBox),
                new PropertyMetadata(true));

        /// <summary>
        /// When true, UpdateSearchCriteria returns at once, so SearchCriteria changes only when set
        /// from outside.
        /// </summary>
        public static readonly DependencyProperty UseExplicitSearchCriteriaProperty =
            DependencyProperty.Register(nameof(UseExplicitSearchCriteria), typeof(bool), typeof(MelmedexFilterBox),
                new PropertyMetadata(false));

        #endregion

        #region Constructors and Destructors
        static MelmedexFilterBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexFilterBox),
                new FrameworkPropertyMetadata(typeof(MelmedexFilterBox)));
        }

        public MelmedexFilterBox() : base()
        {
            // A weak subscription, so the generator's event does not keep this control alive; any
            // change to the item collection rebuilds SearchResults.
            WeakEventManager<ItemContainerGenerator, ItemsChangedEventArgs>.AddHandler(ItemContainerGenerator, "ItemsChanged", ItemsChanged);

            AddHandler(LoadedEvent, new RoutedEventHandler(OnLoaded));
            // SelectCommand raised by item containers is handled here.
            CommandBindings.Add(new CommandBinding(SelectCommand, SelectCommandExecuted));

            // Fires when visibility changes either way; with AutoFocus on a loaded control it asks
            // for focus again each time.
            IsVisibleChanged += (s, e) =>
            {
                if (AutoFocus && IsLoaded)
                {
                    Focus();
                }
            };
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The template's result list, or null before a template with PART_Results is applied.
        /// </summary>
        public MelmedexFilterBoxResultList ResultList
        {
            get { return _results; }
        }


        public bool AutoFocus
        {
            get { return (bool)GetValue(AutoFocusProperty); }
            set { SetValue(AutoFocusProperty, value); }
        }

        public bool UseExplicitSearchCriteria
        {
            get { return (bool)GetValue(UseExplicitSearchCriteriaProperty); }
            set { SetValue(UseExplicitSearchCriteriaProperty, value); }
        }

        public bool ShowText
        {
            get { return (bool)GetValue(ShowTextProperty); }
            set { SetValue(ShowTextProperty, value); }
        }

        public bool IsContextFocused
        {
            get { return (bool)GetValue(IsContextFocusedProperty); }
            set { SetValue(IsContextFocusedProperty, value); }
        }

        public bool HasSearchResults
        {
            get { return (bool)GetValue(HasSearchResultsProperty); }
        }

        /// <summary>
        /// Reset when the dropdown opens and set by a mouse-up inside the popup; OnDropDownClosed
        /// reads it to decide whether bindings must be pushed.
        /// </summary>
        public bool IsDropdownClicked
        {
            get;
            protected set;
        }

        /// <summary>
        /// Items passing the filter for the current SearchCriteria, in item order; the list is
        /// replaced, not edited, on each change.
        /// </summary>
        public IList<object> SearchResults
        {
            get { return (IList<object>)GetValue(SearchResultsProperty); }
            private set { SetValue(SearchResultsPropertyKey, value); }
        }

        public string SearchCriteria
        {
            get { return (string)GetValue(SearchCriteriaProperty); }
            set { SetValue(SearchCriteriaProperty, value); }
        }

        public Func<string, string, bool> Filter
        {
            get { return (Func<string, string, bool>)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }



        #endregion

        #region Private Methods
        /// <summary>
        /// Strips non-word characters from both strings, then matches only when the value starts
        /// with the criteria, ignoring case under the current culture. Example: criteria "new-yo"
        /// becomes "newyo" and value "New York" becomes "NewYork", IndexOf returns 0, so it
        /// matches; criteria "york" gives index 3 and no match. A null value counts as empty.
        /// </summary>
        public static bool DefaultFilter(string searchCriteria, string value)
        {
            string val = Regex.Replace(value ?? string.Empty, @"\W", string.Empty);
            string val2 = Regex.Replace(searchCriteria, @"\W", string.Empty);
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(val, val2, CompareOptions.IgnoreCase) == 0;
        }
        /// <summary>
        /// Focuses at once only if already loaded; before that, OnLoaded applies the flag.
        /// </summary>
        private static void AutoFocusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexFilterBox filterBox = d as MelmedexFilterBox;
            if (filterBox != null)
            {
                if (filterBox.IsLoaded && filterBox.AutoFocus)
                {
                    filterBox.Focus();
                }
            }
        }

        /// <summary>
        /// Re-runs the coerce callback so HasSearchResults follows every new results list.
        /// </summary>
        private static void SearchResultsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MelmedexFilterBox.HasSearchResultsProperty);
        }

        /// <summary>
        /// Ignores the proposed value and derives the flag from SearchResults, which is why the
        /// read-only property never needs a direct set.
        /// </summary>
        private static object HasSearchResultsPropertyCoerceValue(DependencyObject d, object value)
        {
            var filterBox = d as MelmedexFilterBox;

            return filterBox.SearchResults.Any();
        }

        /// <summary>
        /// Shared by SearchCriteria and Filter: a change to either rebuilds SearchResults from
        /// scratch.
        /// </summary>
        private static void SearchResultInvalidatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var filterBox = d as MelmedexFilterBox;

            filterBox.SearchResults = d is MelmedexFilterBox ? ((MelmedexFilterBox)d).GetSearchResults() : null;
        }

        /// <summary>
        /// Runs only when HasSearchResults actually changes, so the dropdown is opened on the
        /// switch to true and left alone while results stay non-empty.
        /// </summary>
        private static void HasSearchResultsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var filterBox = d as MelmedexFilterBox;

            if (filterBox.HasSearchResults && !filterBox.IsDropDownOpen)
            {
                if (filterBox.TextBox != null)
                {
                    // Workaround caused by setting IsDropDownOpen which can reset selection
                    int start = filterBox.TextBox.SelectionStart;
                    int length = filterBox.TextBox.SelectionLength;
                    filterBox.IsDropDownOpen = true;
                    filterBox.TextBox.SelectionStart = start;
                    filterBox.TextBox.SelectionLength = length;
                }
                else
                    filterBox.IsDropDownOpen = true;
            }
        }

        /// <summary>
        /// Removes every character outside ASCII letters, digits, space and the punctuation listed
        /// in the class, e.g. "Café" becomes "Caf"; OnKeyUp applies it to the candidate too, so
        /// both sides lose the same characters.
        /// </summary>
        private static string ScrubbString(string criteria)
        {
            return Regex.Replace(criteria, @"[^a-zA-Z0-9`!@#$%^&*()_+|\-=\\{}\[\]:\""; '<>?,./ ]", string.Empty);
        }

        /// <summary>
        /// Falls back to DefaultFilter when Filter is null and calls the filter as (criteria,
        /// display string) for each item; empty criteria or no items give an empty list, never
        /// null.
        /// </summary>
        private IList<object> GetSearchResults()
        {
            var results = new List<object>();

            var filter = Filter ?? (Func<string, string, bool>)MelmedexFilterBox.DefaultFilter;

            if (string.IsNullOrEmpty(SearchCriteria) || !ItemContainerGenerator.Items.Any())
            {
                return results;
            }

            for (int i = 0; i < ItemContainerGenerator.Items.Count; i++)
            {
                var item = ItemContainerGenerator.Items[i];
                string value = GetString(item);

                if (filter(SearchCriteria, value))
                {
                    results.Add(item);
                }
            }

            return results;
        }

        /// <summary>
        /// Reads DisplayMemberPath as a single public property name by reflection on the runtime
        /// type; a missing property or a non-string value yields null, and without a path ToString
        /// is used.
        /// </summary>
        private string GetString(object item)
        {
            if (!string.IsNullOrEmpty(DisplayMemberPath))
            {
                return item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item) as string;
            }

            return item.ToString();
        }

        /// <summary>
        /// Keeps the first startIndex characters of the text box text; when startIndex reaches or
        /// passes its length, or that text is null, the control's Text is returned whole.
        /// </summary>
        private string ExtractSearchString(int startIndex)
        {
            if (startIndex < TextBox.Text?.Length)
            {
                return TextBox.Text?.Remove(startIndex);
            }

            return Text;
        }

        /// <summary>
        /// Derives the next criteria from the text box. With an earlier criteria it finds that
        /// criteria in the text and takes one character more; e.g. criteria "ab" and text "abcde"
        /// give index 0 and endIndex 3, so ExtractSearchString(3) yields "abc". Without one it
        /// takes the text up to the caret. If nothing was derived and Text equals no item's display
        /// string, Text is used; the result is scrubbed before being stored.
        /// </summary>
        public void UpdateSearchCriteria()
        {
            if (UseExplicitSearchCriteria || _isUpdatingSelection)
            {
                return;
            }

            string criteria = null;

            if (TextBox != null)
            {
                int length = SearchCriteria?.Length ?? 0;

                if (TextBox.SelectionStart >= 0)
                {
                    if (length > 0)
                    {
                        int index = TextBox.Text.IndexOf(SearchCriteria, StringComparison.InvariantCultureIgnoreCase);
                        // The +1 reaches one character past the earlier criteria.
                        int endIndex = index + length + 1;

                        // A match at position 0 takes the else path, which yields the same leading
                        // length+1 characters through ExtractSearchString; a miss (index -1) gives
                        // endIndex equal to length, so the criteria is cut back to its old length.
                        if (index > 0 && endIndex <= TextBox.Text.Length)
                        {
                            criteria = TextBox.Text.Substring(index, length + 1);
                        }
                        else
                        {
                            criteria = ExtractSearchString(endIndex);
                        }
                    }
                    else
                    {
                        criteria = ExtractSearchString(TextBox.SelectionStart);
                    }
                }
            }

            // When no criteria came from the text box, an exact match with an item's display
            // string leaves criteria null, which clears SearchCriteria and so empties
            // SearchResults.
            if (criteria == null && !ItemContainerGenerator.Items.Any(i => GetString(i) == Text))
            {
                criteria = Text;
            }

            if (criteria != null)
            {
                criteria = MelmedexFilterBox.ScrubbString(criteria);
            }

            SearchCriteria = criteria;
        }

        #endregion

        #region Protected/Internal Methods

        /// <summary>
        /// Popup mouse-ups mark IsDropdownClicked and left mouse-ups in the result list push the
        /// SelectedIndex binding; either part may be absent from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            var popup = Template.FindName("PART_Popup", this) as Popup;
            if (popup != null)
            {
                popup.AddHandler(PreviewMouseUpEvent, new RoutedEventHandler(DropdownPreviewMouseUp));
            }

            var list = Template.FindName("PART_Results", this) as MelmedexFilterBoxResultList;
            if (list != null)
            {
                _results = list;
                _results.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleResultsMouseLeftButtonUp));
            }

            base.OnApplyTemplate();
        }

        private void DropdownPreviewMouseUp(object sender, RoutedEventArgs e)
        {
            IsDropdownClicked = true;
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);

            IsDropdownClicked = false;
        }

        /// <summary>
        /// Bindings are pushed only when the close followed a click inside the popup; other closes
        /// leave that to Return handling.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            if (IsDropdownClicked)
            {
                UpdateBinding();
            }
        }

        /// <summary>
        /// Return closes the dropdown before base handling and then selects all text, so the next
        /// keystroke replaces it; Up and Down skip base handling and move through SearchResults
        /// instead.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    {
                        if (IsDropDownOpen)
                        {
                            IsDropDownOpen = false;
                        }

                        base.OnPreviewKeyDown(e);

                        TextBox.SelectAll();

                        break;
                    }
                case Key.Up:
                    {
                        HandleUpKeyDown(e);
                        break;
                    }
                case Key.Down:
                    {
                        HandleDownKeyDown(e);
                        break;
                    }
                default:
                    {
                        base.OnPreviewKeyDown(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes back SelectedIndex and then SelectedValue, each only when bound and dirty.
        /// </summary>
        private void UpdateBinding()
        {
            BindingExpression index = GetBindingExpression(SelectedIndexProperty);
            if (index != null && index.IsDirty)
            {
                index.UpdateSource();
            }

            BindingExpression value = GetBindingExpression(SelectedValueProperty);
            if (value != null && value.IsDirty)
            {
                value.UpdateSource();
            }
        }

        /// <summary>
        /// Order matters here. First, an exact text match with no selected text closes the
        /// dropdown. Next, text-changing keys refresh SearchCriteria and highlight the completion.
        /// Then, a first result that still passes DefaultFilter after scrubbing is auto-selected.
        /// Finally, more than one result reopens the dropdown.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (IsDropDownOpen && TextBox.SelectionLength == 0 && ItemContainerGenerator.Items.Any(i => GetString(i) == TextBox.Text))
            {
                IsDropDownOpen = false;
            }

            Key key = e.Key;

            switch (key)
            {
                case Key.Return:
                    {
                        UpdateBinding();
                        break;
                    }
                // Letter, digit, numpad digit, editing and punctuation keys change the text; other
                // keys such as arrows or Shift leave the criteria as is.
                case Key _ when key >= Key.D0 && key <= Key.Z:
                case Key _ when key >= Key.NumPad0 && key <= Key.NumPad9:
                case Key.Delete:
                case Key.Back:
                case Key.Space:
                case Key _ when key >= Key.Oem1 && key <= Key.Oem102:
                    {
                        UpdateSearchCriteria();
                        UpdateTextBoxSelectedText();
                        break;
                    }
            }

            // Auto-selects only when nothing is selected yet, so an existing choice is not
            // replaced on every key.
            if (!string.IsNullOrEmpty(SearchCriteria) && SelectedIndex < 0 && SearchResults != null && SearchResults.Any())
            {
                var item = SearchResults.First();
                string value = GetString(item);

                // Value can't contain invalid characters for comparison
                value = ScrubbString(value ?? string.Empty);

                // DefaultFilter is used here even when a custom Filter produced the results, so
                // only a prefix match is auto-selected.
                if (!string.IsNullOrEmpty(SearchCriteria) && MelmedexFilterBox.DefaultFilter(SearchCriteria, value))
                {
                    UpdateSelection(SearchResults.First());
                }
            }

            // Needs at least two results; the current selection is scrolled into view in the
            // result list.
            if (SearchResults?.Count > 1 && !IsDropDownOpen)
            {
                IsDropDownOpen = true;

                if (SelectedItem != null)
                {
                    _results.ScrollIntoView(SelectedItem);
                }
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// IndexOf gives -1 when the selection is not in the list, so Down picks the first entry;
        /// at the last entry nothing changes. E.g. three results with the second selected: index 1
        /// &lt; 2, so the third is selected. Marking the event handled keeps the base combo box
        /// from moving the selection too.
        /// </summary>
        private void HandleDownKeyDown(KeyEventArgs e)
        {
            IList<object> searchResults = SearchResults;

            if (searchResults == null || !searchResults.Any())
            {
                searchResults = ItemContainerGenerator.Items.ToList();
            }

            if (!IsDropDownOpen && searchResults.Any())
            {
                IsDropDownOpen = true;
            }

            int index = searchResults.IndexOf(SelectedItem);

            if (index < searchResults.Count - 1)
            {
                UpdateSelection(searchResults[index + 1]);
            }
            e.Handled = true;
        }

        /// <summary>
        /// With nothing in the list selected, Up jumps to the last entry, and at the first entry it
        /// stays; the dropdown opens even when the list is empty.
        /// </summary>
        private void HandleUpKeyDown(KeyEventArgs e)
        {
            IList<object> searchResults = SearchResults;

            if (searchResults == null || !searchResults.Any())
            {
                searchResults = ItemContainerGenerator.Items.ToList();
            }

            int index = searchResults.IndexOf(SelectedItem);

            if (index > 0)
            {
                UpdateSelection(searchResults[index - 1]);
            }
            else if (index < 0 && searchResults.Any())
            {
                UpdateSelection(searchResults.Last());
            }

            if (!IsDropDownOpen)
            {
                IsDropDownOpen = true;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Selects the text after the match, so further typing overwrites the suggested tail.
        /// Example: criteria "par" and Text "Paris" give matchIndex 0, selectionIndex 3 and length
        /// 5-3=2, so "is" is selected; a full match gives length 0 and leaves the selection
        /// unchanged.
        /// </summary>
        private void UpdateTextBoxSelectedText()
        {
            if (!string.IsNullOrEmpty(SearchCriteria))
            {
                int matchIndex = Text.IndexOf(SearchCriteria, StringComparison.CurrentCultureIgnoreCase);
                int selectionIndex = matchIndex + SearchCriteria.Length;
                int selectionLength = TextBox.Text.Length - selectionIndex;

                if (matchIndex >= 0 && selectionLength > 0)
                {
                    TextBox.SelectionStart = selectionIndex;
                    TextBox.SelectionLength = selectionLength;
                }
            }
        }

        /// <summary>
        /// Items with an empty display string are not selected, but the text highlight is still
        /// refreshed; the finally clears the flag even if a setter throws.
        /// </summary>
        private void UpdateSelection(object item)
        {
            try
            {
                _isUpdatingSelection = true;

                if (!string.IsNullOrEmpty(GetString(item)))
                {
                    SelectedItem = item;

                    _results.ScrollIntoView(item);
                    if (!IsDropDownOpen)
                    {
                        IsDropDownOpen = true;
                    }
                }

                UpdateTextBoxSelectedText();
            }
            finally
            {
                _isUpdatingSelection = false;
            }
        }

        /// <summary>
        /// Item changes can add or remove matches, so results are rebuilt against the current
        /// criteria.
        /// </summary>
        private void ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            SearchResults = GetSearchResults();
        }
        #endregion

        #region Protected Methods
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Generated containers are MelmedexFilterBoxItem so that clicks run SelectCommand.
            return item is MelmedexFilterBoxItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexFilterBoxItem();
        }

        /// <summary>
        /// e.Parameter is the clicked container's DataContext, so this relies on that DataContext
        /// being the data item.
        /// </summary>
        private void SelectCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedItem = e.Parameter;
            IsDropDownOpen = false;
        }

        /// <summary>
        /// Pushes SelectedIndex to its source after a click in the result list, only for an active,
        /// dirty binding.
        /// </summary>
        private void HandleResultsMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BindingExpression bindingExpression = GetBindingExpression(MelmedexComboBox.SelectedIndexProperty);
            if (bindingExpression != null && bindingExpression.Status == BindingStatus.Active)
            {
                if (bindingExpression.IsDirty)
                {
                    bindingExpression.UpdateSource();
                }
            }
            return;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexFilterBoxAutomationPeer(this);
        }

        /// <summary>
        /// Pairs with AutoFocusPropertyChanged, which skips focusing before load.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (AutoFocus)
            {
                Focus();
            }
        }

        #endregion
    }
}
