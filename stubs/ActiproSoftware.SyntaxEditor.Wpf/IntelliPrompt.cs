// Stand-in for the WPF syntax editor's IntelliPrompt: completion, parameter info and quick info sessions (opened in
// an editor's session list and shown in a popup at the caret), their items and content providers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    public enum IntelliPromptSessionTypes
    {
        Completion,
        ParameterInfo,
        QuickInfo,
        CodeSnippetTemplate
    }

    public enum CompletionSelectionState
    {
        Partial,
        Full
    }

    public interface IContentProvider
    {
        object GetContent();
    }

    public interface IImageSourceProvider
    {
        ImageSource GetImageSource();
    }

    public interface IIntelliPromptSession
    {
        IntelliPromptSessionTypes SessionType { get; }
        IEditorView View { get; }
        bool IsOpen { get; }
        void Close(bool cancelled);
    }

    public interface ICompletionItem
    {
        string AutoCompletePostText { get; }
        string AutoCompletePreText { get; }
        IContentProvider DescriptionProvider { get; }
        IImageSourceProvider ImageSourceProvider { get; }
        object Tag { get; set; }
        string Text { get; }
    }

    public interface ICompletionFilter
    {
        bool IsActive { get; set; }

        /// <summary>True when the item is filtered out of the list.</summary>
        bool Filter(ICompletionSession session, ICompletionItem item);
    }

    public interface ICompletionItemMatcher
    {
        CompletionSelection Match(ICompletionSession session, IEnumerable<ICompletionItem> items, string text, bool isPartialMatch);
    }

    public interface ICompletionSession : IIntelliPromptSession
    {
        IList<ICompletionItem> Items { get; }
        CompletionSelection Selection { get; set; }
        IList<ICompletionFilter> Filters { get; }
        IList<ICompletionItemMatcher> ItemMatchers { get; }
        string TypedText { get; }
        void Open(IEditorView view);
    }

    public interface ISignatureItem
    {
        IContentProvider ContentProvider { get; }
        object Tag { get; set; }
    }

    public interface IParameterInfoSession : IIntelliPromptSession
    {
        IList<ISignatureItem> Items { get; }
        ISignatureItem Selection { get; set; }
        event EventHandler<CancelEventArgs> Closed;
        void Open(IEditorView view, TextRange textRange);
        void Reposition();
    }

    public interface IQuickInfoSession : IIntelliPromptSession
    {
        object Context { get; set; }
        object Content { get; set; }
        void Open(IEditorView view, TextRange textRange);
    }

    public interface ICompletionProvider
    {
        bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
    }


    public class CompletionSelection
    {
        public CompletionSelection(ICompletionItem item, CompletionSelectionState state)
        {
            Item = item;
            State = state;
        }

        public ICompletionItem Item { get; }
        public CompletionSelectionState State { get; }
    }

    /// <summary>The sessions open in one editor, one per kind.</summary>
    public class IntelliPromptSessionCollection
    {
        private readonly List<IIntelliPromptSession> _sessions = new List<IIntelliPromptSession>();

        public bool Contains(IntelliPromptSessionTypes type) => _sessions.Any(s => s.SessionType == type);
        public IIntelliPromptSession this[IntelliPromptSessionTypes type] => _sessions.FirstOrDefault(s => s.SessionType == type);
        public int Count => _sessions.Count;

        internal void Open(IIntelliPromptSession session)
        {
            this[session.SessionType]?.Close(true);
            _sessions.Add(session);
        }

        internal void Remove(IIntelliPromptSession session) => _sessions.Remove(session);
    }

    public class IntelliPromptManager
    {
        public IntelliPromptSessionCollection Sessions { get; } = new IntelliPromptSessionCollection();
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    // The callers name these two where the script host's own provider interfaces of the same names are not in scope.
    public interface IParameterInfoProvider
    {
        bool RequestSession(IEditorView view);
    }

    public interface IQuickInfoProvider
    {
        object GetContext(IEditorView view, int offset);
        object GetContext(IHitTestResult hitTestResult);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public enum CommonImage
    {
        None,
        Keyword,
        Namespace,
        ClassPublic,
        MethodPublic,
        PropertyPublic,
        FieldPublic,
        EventPublic,
        EnumerationPublic,
        InterfacePublic
    }

    public enum CommonImageSet
    {
        Office2013Light,
        Office2013Dark
    }

    /// <summary>One of the common images of the current image set; the stand-in has no image files, so the image is a drawn square.</summary>
    public class CommonImageSourceProvider : IImageSourceProvider
    {
        public CommonImageSourceProvider(CommonImage image)
        {
            Image = image;
        }

        public static CommonImageSet DefaultImageSet { get; set; }
        public CommonImage Image { get; }

        public ImageSource GetImageSource()
        {
            var brush = DefaultImageSet == CommonImageSet.Office2013Dark ? Brushes.LightGray : Brushes.DimGray;
            var drawing = new GeometryDrawing(brush, null, new RectangleGeometry(new System.Windows.Rect(0, 0, 16, 16)));
            return new DrawingImage(drawing);
        }
    }

    /// <summary>Shows HTML-like markup as plain text (tags dropped, entities decoded).</summary>
    public class HtmlContentProvider : IContentProvider
    {
        private readonly string _html;

        public HtmlContentProvider(string html)
        {
            _html = html;
        }

        public static string Escape(string text) => WebUtility.HtmlEncode(text ?? string.Empty);

        public object GetContent()
        {
            if (_html == null) return null;
            var text = Regex.Replace(_html, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            return new TextBlock { Text = text, TextWrapping = System.Windows.TextWrapping.Wrap, MaxWidth = 600 };
        }
    }

    /// <summary>A session shown in a popup under the caret of its view while open.</summary>
    public abstract class IntelliPromptSessionBase : IIntelliPromptSession
    {
        private Popup _popup;

        public abstract IntelliPromptSessionTypes SessionType { get; }
        public IEditorView View { get; private set; }
        public bool IsOpen { get; private set; }
        public event EventHandler<CancelEventArgs> Closed;

        protected void OpenIn(IEditorView view, object content)
        {
            if (view?.SyntaxEditor == null) return;
            View = view;
            view.SyntaxEditor.IntelliPrompt.Sessions.Open(this);
            IsOpen = true;
            _popup = new Popup
            {
                PlacementTarget = view.SyntaxEditor,
                Placement = PlacementMode.Mouse,
                Child = new Border { Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new System.Windows.Thickness(1), Child = content as System.Windows.UIElement ?? new TextBlock { Text = content?.ToString() } },
                IsOpen = true
            };
        }

        public void Close(bool cancelled)
        {
            if (!IsOpen) return;
            IsOpen = false;
            if (_popup != null) _popup.IsOpen = false;
            View?.SyntaxEditor?.IntelliPrompt.Sessions.Remove(this);
            Closed?.Invoke(this, new CancelEventArgs(cancelled));
        }
    }

    /// <summary>A list of completion items for the word being typed; committing replaces that word.</summary>
    public class CompletionSession : IntelliPromptSessionBase, ICompletionSession
    {
        private int _startOffset;

        public override IntelliPromptSessionTypes SessionType => IntelliPromptSessionTypes.Completion;
        public IList<ICompletionItem> Items { get; } = new List<ICompletionItem>();
        public CompletionSelection Selection { get; set; }
        public IList<ICompletionFilter> Filters { get; } = new List<ICompletionFilter>();
        public IList<ICompletionItemMatcher> ItemMatchers { get; } = new List<ICompletionItemMatcher>();
        public event EventHandler<CancelEventArgs> Committing;

        public string TypedText
        {
            get
            {
                var snapshot = View?.CurrentSnapshot;
                if (snapshot == null) return string.Empty;
                var caret = View.Selection.CaretOffset;
                return caret > _startOffset ? snapshot.GetSubstring(new TextRange(_startOffset, caret)) : string.Empty;
            }
        }

        public void Open(IEditorView view)
        {
            if (view == null) return;
            var caret = view.Selection.CaretOffset;
            var word = view.CurrentSnapshot.GetWordTextRange(Math.Max(0, caret - 1));
            _startOffset = caret > 0 && word.LastOffset == caret && char.IsLetterOrDigit(view.CurrentSnapshot.Text[caret - 1]) ? word.FirstOffset : caret;
            var list = new ListBox { ItemsSource = Items.Select(i => i.Text).ToList(), MaxHeight = 200 };
            list.MouseDoubleClick += (s, e) =>
            {
                if (list.SelectedIndex >= 0) Selection = new CompletionSelection(Items[list.SelectedIndex], CompletionSelectionState.Full);
                Commit();
            };
            OpenIn(view, list);
        }

        /// <summary>Replaces the typed text with the selected item's text.</summary>
        public void Commit()
        {
            var item = Selection?.Item;
            var args = new CancelEventArgs();
            Committing?.Invoke(this, args);
            if (args.Cancel || item == null || View == null) return;
            var text = (item.AutoCompletePreText ?? item.Text) + (item.AutoCompletePostText ?? string.Empty);
            View.SyntaxEditor.Document.ReplaceText(TextChangeTypes.AutoComplete, new TextRange(_startOffset, View.Selection.CaretOffset), text);
            Close(false);
        }
    }

    public class ParameterInfoSession : IntelliPromptSessionBase, IParameterInfoSession
    {
        public override IntelliPromptSessionTypes SessionType => IntelliPromptSessionTypes.ParameterInfo;
        public IList<ISignatureItem> Items { get; } = new List<ISignatureItem>();
        public ISignatureItem Selection { get; set; }

        public void Open(IEditorView view, TextRange textRange) => OpenIn(view, (Selection ?? Items.FirstOrDefault())?.ContentProvider?.GetContent());

        public void Reposition()
        {
            if (!IsOpen) return;
            var view = View;
            Close(false);
            Open(view, view.Selection.TextRange);
        }
    }

    public class QuickInfoSession : IntelliPromptSessionBase, IQuickInfoSession
    {
        public override IntelliPromptSessionTypes SessionType => IntelliPromptSessionTypes.QuickInfo;
        public object Context { get; set; }
        public object Content { get; set; }

        public void Open(IEditorView view, TextRange textRange) => OpenIn(view, Content);
    }
}
