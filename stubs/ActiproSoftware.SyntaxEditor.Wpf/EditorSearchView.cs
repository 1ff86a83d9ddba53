// Stand-in for the WPF syntax editor's find/replace panel: find and replace boxes and buttons that search the
// editor's document from the caret.
using System;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives
{
    public enum EditorSearchMode
    {
        Search,
        SearchAndReplace
    }

    public class EditorSearchOptions
    {
        public string FindText { get; set; } = string.Empty;
        public string ReplaceText { get; set; } = string.Empty;
        public bool MatchCase { get; set; }
    }

    public class EditorSearchView : ContentControl
    {
        private readonly TextBox _find = new TextBox { MinWidth = 200 };
        private readonly TextBox _replace = new TextBox { MinWidth = 200 };
        private readonly StackPanel _replacePanel = new StackPanel { Orientation = Orientation.Horizontal };
        private EditorSearchMode _mode;

        public EditorSearchView()
        {
            var findNext = new Button { Content = "Find Next" };
            findNext.Click += (s, e) => FindNext();
            var replace = new Button { Content = "Replace" };
            replace.Click += (s, e) => ReplaceNext();
            var replaceAll = new Button { Content = "Replace All" };
            replaceAll.Click += (s, e) => ReplaceAll();
            var findPanel = new StackPanel { Orientation = Orientation.Horizontal };
            findPanel.Children.Add(_find);
            findPanel.Children.Add(findNext);
            _replacePanel.Children.Add(_replace);
            _replacePanel.Children.Add(replace);
            _replacePanel.Children.Add(replaceAll);
            var panel = new StackPanel();
            panel.Children.Add(findPanel);
            panel.Children.Add(_replacePanel);
            Content = panel;
            _find.TextChanged += (s, e) => SearchOptions.FindText = _find.Text;
            _replace.TextChanged += (s, e) => SearchOptions.ReplaceText = _replace.Text;
            Mode = EditorSearchMode.Search;
        }

        public SyntaxEditor SyntaxEditor { get; set; }
        public EditorSearchOptions SearchOptions { get; } = new EditorSearchOptions();
        public bool IsFindAllButtonVisible { get; set; }
        public bool IsOptionsPanelExpanded { get; set; }

        public EditorSearchMode Mode
        {
            get => _mode;
            set
            {
                _mode = value;
                _replacePanel.Visibility = value == EditorSearchMode.SearchAndReplace ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public void FocusFindWhatTextBox()
        {
            _find.Text = SearchOptions.FindText;
            _find.Focus();
            _find.SelectAll();
        }

        private StringComparison Comparison => SearchOptions.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        private bool FindNext()
        {
            var view = SyntaxEditor?.ActiveView;
            var text = view?.CurrentSnapshot?.Text;
            if (text == null || string.IsNullOrEmpty(SearchOptions.FindText)) return false;
            var at = text.IndexOf(SearchOptions.FindText, view.Selection.EndOffset, Comparison);
            if (at < 0) at = text.IndexOf(SearchOptions.FindText, 0, Comparison);
            if (at < 0) return false;
            view.Selection.SelectRange(new TextRange(at, at + SearchOptions.FindText.Length));
            return true;
        }

        private void ReplaceNext()
        {
            var view = SyntaxEditor?.ActiveView;
            if (view == null) return;
            if (string.Equals(view.SelectedText, SearchOptions.FindText, Comparison))
                SyntaxEditor.Document.ReplaceText(TextChangeTypes.Replace, view.Selection.TextRange, SearchOptions.ReplaceText);
            FindNext();
        }

        private void ReplaceAll()
        {
            var document = SyntaxEditor?.Document;
            if (document == null || string.IsNullOrEmpty(SearchOptions.FindText)) return;
            var at = 0;
            while ((at = document.CurrentSnapshot.Text.IndexOf(SearchOptions.FindText, at, Comparison)) >= 0)
            {
                document.ReplaceText(TextChangeTypes.Replace, new TextRange(at, at + SearchOptions.FindText.Length), SearchOptions.ReplaceText);
                at += SearchOptions.ReplaceText.Length;
            }
        }
    }
}
