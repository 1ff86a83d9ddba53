// Stand-in for the Windows Forms syntax editor's IntelliPrompt: the member list, parameter info, code snippet
// sessions and smart tags of one editor, each kept as state that the editor shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class IntelliPromptMemberListItem
    {
        public IntelliPromptMemberListItem(string text, int imageIndex) : this(text, imageIndex, null) { }

        public IntelliPromptMemberListItem(string text, int imageIndex, object tag)
        {
            Text = text;
            ImageIndex = imageIndex;
            Tag = tag;
        }

        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public override string ToString() => Text;
    }

    /// <summary>The completion list: shown over a range; completing replaces the range with the selected item.</summary>
    public class IntelliPromptMemberList : IEnumerable
    {
        private readonly SyntaxEditor _editor;
        private readonly List<IntelliPromptMemberListItem> _items = new List<IntelliPromptMemberListItem>();
        private TextRange _range;

        internal IntelliPromptMemberList(SyntaxEditor editor)
        {
            _editor = editor;
        }

        public int Count => _items.Count;
        public bool Visible { get; private set; }
        public ImageList ImageList { get; set; }
        public bool RequiresExactMatch { get; set; }
        public IntelliPromptMemberListItem SelectedItem { get; set; }

        /// <summary>True when no item matches the typed text, so the selection is only a guess.</summary>
        public bool IsSelectionVirtual
        {
            get
            {
                var typed = _editor.Document.Text.Substring(_range.FirstOffset, Math.Max(0, Math.Min(_editor.Caret.Offset, _editor.Document.Length) - _range.FirstOffset));
                return SelectedItem == null || !SelectedItem.Text.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public void Add(IntelliPromptMemberListItem item) => _items.Add(item);
        public void Remove(IntelliPromptMemberListItem item) => _items.Remove(item);
        public void Clear() => _items.Clear();
        public IEnumerator GetEnumerator() => _items.ToList().GetEnumerator();

        public void Show(int offset, int length)
        {
            _range = new TextRange(offset, offset + length);
            if (SelectedItem == null || !_items.Contains(SelectedItem)) SelectedItem = _items.FirstOrDefault();
            Visible = true;
            _editor.Invalidate();
        }

        public void Complete()
        {
            if (!Visible) return;
            var args = new System.ComponentModel.CancelEventArgs();
            _editor.RaiseMemberListClosing(args);
            if (args.Cancel) return;
            if (SelectedItem != null)
                _editor.Document.ReplaceText(DocumentModificationType.Default, new TextRange(_range.FirstOffset, Math.Max(_range.LastOffset, _editor.Caret.Offset)), SelectedItem.Text);
            Visible = false;
            _editor.RaiseMemberListClosed(new System.ComponentModel.CancelEventArgs());
        }

        public void Abort()
        {
            if (!Visible) return;
            Visible = false;
            _editor.RaiseMemberListClosed(new System.ComponentModel.CancelEventArgs(true));
        }
    }

    public class IntelliPromptParameterInfo
    {
        public List<string> Info { get; } = new List<string>();
        public bool Visible { get; private set; }
        public int SelectedIndex { get; set; }
        public int Offset { get; private set; }
        public char CloseDelimiterCharacter { get; set; } = ')';
        public char ParameterDelimiterCharacter { get; set; } = ',';
        public bool ArrowKeySelectionEnabled { get; set; } = true;

        public void Show(int offset)
        {
            Offset = offset;
            Visible = Info.Count > 0;
        }

        public void Hide() => Visible = false;
    }

    /// <summary>The snippet being filled in: its declarations are the fields that Tab walks through.</summary>
    public class IntelliPromptCodeSnippets
    {
        private readonly SyntaxEditor _editor;
        private readonly Dictionary<string, TextRange> _fields = new Dictionary<string, TextRange>();
        private int _field;

        internal IntelliPromptCodeSnippets(SyntaxEditor editor)
        {
            _editor = editor;
        }

        public CodeSnippet ActiveCodeSnippet { get; private set; }
        public bool IsActive => ActiveCodeSnippet != null;

        /// <summary>Inserts the snippet at the selection, its literals replaced by their defaults, and activates its first field.</summary>
        public void Activate(CodeSnippet snippet)
        {
            if (snippet?.CodeText == null) return;
            var args = new CodeSnippetEventArgs(snippet);
            _editor.RaiseCodeSnippetActivating(args);
            if (args.Cancel || args.CodeText == null) return;
            var selection = _editor.SelectedView.Selection;
            var start = selection.StartOffset;
            var text = args.CodeText.Replace("$selected$", _editor.SelectedView.SelectedText ?? string.Empty);
            var end = text.IndexOf("$end$", StringComparison.Ordinal);
            text = text.Replace("$end$", string.Empty);
            _fields.Clear();
            foreach (CodeSnippetDeclaration declaration in snippet.Declarations)
            {
                var token = "$" + declaration.ID + "$";
                var at = text.IndexOf(token, StringComparison.Ordinal);
                text = text.Replace(token, declaration.Default ?? declaration.ID);
                if (at >= 0) _fields[declaration.ID] = new TextRange(start + at, start + at + (declaration.Default ?? declaration.ID).Length);
            }
            _editor.Document.ReplaceText(DocumentModificationType.Default, selection.TextRange, text);
            ActiveCodeSnippet = snippet;
            _field = -1;
            if (!GotoNextField() && end >= 0) _editor.Caret.Offset = start + end;
        }

        public TextRange GetTextRangeForDeclaration(string id) => id != null && _fields.TryGetValue(id, out var range) ? range : new TextRange(-1, -1);

        public bool GotoNextField()
        {
            if (!IsActive || ActiveCodeSnippet.Declarations.Count == 0) return false;
            if (_field >= 0) _editor.RaiseCodeSnippetFieldDeactivating(new CodeSnippetFieldEventArgs(ActiveCodeSnippet, ActiveCodeSnippet.Declarations[_field].ID));
            _field = (_field + 1) % ActiveCodeSnippet.Declarations.Count;
            var range = GetTextRangeForDeclaration(ActiveCodeSnippet.Declarations[_field].ID);
            if (range.StartOffset >= 0) _editor.SelectedView.Selection.TextRange = range;
            _editor.RaiseCodeSnippetFieldActivated(new CodeSnippetFieldEventArgs(ActiveCodeSnippet, ActiveCodeSnippet.Declarations[_field].ID));
            return true;
        }

        public void Cancel()
        {
            if (!IsActive) return;
            var snippet = ActiveCodeSnippet;
            ActiveCodeSnippet = null;
            _fields.Clear();
            _editor.RaiseCodeSnippetDeactivated(new CodeSnippetEventArgs(snippet));
        }

        /// <summary>Lists the folders' snippets in the member list at the offset; choosing one inserts it.</summary>
        public void ShowInsertSnippetPopup(int offset, string title, CodeSnippetFolderCollection folders, CodeSnippetTypes types)
        {
            var list = _editor.IntelliPrompt.MemberList;
            list.Clear();
            void AddAll(CodeSnippetFolderCollection all)
            {
                foreach (CodeSnippetFolder folder in all)
                {
                    foreach (CodeSnippet snippet in folder.CodeSnippets) list.Add(new IntelliPromptMemberListItem(snippet.Title, 0, snippet));
                    AddAll(folder.ChildFolders);
                }
            }
            AddAll(folders);
            if (list.Count > 0) list.Show(offset, 0);
        }

        /// <summary>Lists the snippets of the root folder and of all its child folders, as the collection form does.</summary>
        public void ShowInsertSnippetPopup(int offset, string title, CodeSnippetFolder rootFolder, CodeSnippetTypes types)
        {
            var folders = new CodeSnippetFolderCollection();
            if (rootFolder != null) folders.Add(rootFolder);
            ShowInsertSnippetPopup(offset, title, folders, types);
        }
    }

    public class SmartTag
    {
        public SmartTag(string name, Image image, string toolTipText)
        {
            Name = name;
            Image = image;
            ToolTipText = toolTipText;
        }

        public string Name { get; }
        public Image Image { get; }
        public string ToolTipText { get; }
    }

    public class IntelliPromptSmartTag
    {
        private readonly List<KeyValuePair<SmartTag, TextRange>> _tags = new List<KeyValuePair<SmartTag, TextRange>>();

        public bool ClearOnDocumentModification { get; set; }
        public SmartTag ActiveSmartTag { get; internal set; }
        public Rectangle Bounds { get; internal set; }

        public void Add(SmartTag smartTag, TextRange textRange) => _tags.Add(new KeyValuePair<SmartTag, TextRange>(smartTag, textRange));

        public void Clear()
        {
            _tags.Clear();
            ActiveSmartTag = null;
        }

        internal SmartTag At(int offset) => _tags.FirstOrDefault(t => t.Value.FirstOffset <= offset && offset <= t.Value.LastOffset).Key;
    }

    public class IntelliPrompt
    {
        internal IntelliPrompt(SyntaxEditor editor)
        {
            MemberList = new IntelliPromptMemberList(editor);
            CodeSnippets = new IntelliPromptCodeSnippets(editor);
        }

        public IntelliPromptMemberList MemberList { get; }
        public IntelliPromptParameterInfo ParameterInfo { get; } = new IntelliPromptParameterInfo();
        public IntelliPromptCodeSnippets CodeSnippets { get; }
        public IntelliPromptSmartTag SmartTag { get; } = new IntelliPromptSmartTag();

        /// <summary>Text made safe to put in tip markup.</summary>
        public static string EscapeMarkupText(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
    }
}
