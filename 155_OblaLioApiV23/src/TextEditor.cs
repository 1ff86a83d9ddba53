using OblaLio.Annotations;
using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Index-based editing over an IText. Public indices are 0-based, while the subject's positions
    /// start at 1, so each task adds 1 before use.
    /// </summary>
    internal abstract class TextEditor
    {
        private readonly IText subject;

        protected abstract void Apply(Task task);

        protected TextEditor(IText subject)
        {
            this.subject = subject;
        }

        public IText Text
        {
            get
            {
                return this.subject;
            }
        }

        /// <summary>
        /// Index 0 with length 3 becomes selection 1..4 on the subject.
        /// </summary>
        public void DeleteText(int index, int length)
        {
            this.ClampTextRange(ref index, ref length);
            if (length == 0)
                return;
            this.Apply((Task)(() =>
            {
                int index1 = index;
                index = index1 + 1;
                this.subject.SetSelection(index, index + length);
                this.subject.DeleteSelected();
                this.subject.ClearSelection();
            }));
        }

        /// <summary>
        /// No clamping here, unlike the other ranged edits. The index goes through as given, plus
        /// 1.
        /// </summary>
        public void InsertText(int index, string text)
        {
            this.Apply((Task)(() =>
            {
                int index1 = index;
                index = index1 + 1;
                this.subject.InsertText(index, text);
            }));
        }

        /// <summary>
        /// Insert first, then delete the old range, which has shifted right by text.Length. Index
        /// 0, length 2 and "ab" insert at 1 and then delete 3..5.
        /// </summary>
        public void ReplaceText(int index, int length, string text)
        {
            this.ClampTextRange(ref index, ref length);
            if (length == 0 && string.IsNullOrEmpty(text))
                return;
            this.Apply((Task)(() =>
            {
                int index1 = index;
                index = index1 + 1;
                this.subject.InsertText(index, text);
                if (length == 0)
                    return;
                this.subject.SetSelection(index + text.Length, index + length + text.Length);
                this.subject.DeleteSelected();
                this.subject.ClearSelection();
            }));
        }

        /// <summary>
        /// Null or empty text leaves the cell unchanged rather than clearing it.
        /// </summary>
        public void ReplaceText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            this.Apply((Task)(() =>
            {
                this.subject.DeleteAll();
                this.subject.InsertText(1, text);
            }));
        }

        public void SetFontProperties(FontProperties props)
        {
            this.Apply((Task)(() => this.subject.SetFontProperties((IFontProperties)props)));
        }

        public void SetFontProperties(FontProperties props, int index, int length)
        {
            this.ClampTextRange(ref index, ref length);
            if (length == 0)
                return;
            this.Apply((Task)(() =>
            {
                int index1 = index;
                index = index1 + 1;
                this.subject.SetSelection(index, index + length);
                this.subject.ChangeSelectionFontProperties((IFontProperties)props);
                this.subject.ClearSelection();
            }));
        }

        /// <summary>
        /// Limits the range to 0..TextLength and swaps the ends if they cross. Index -2 with length
        /// 5 on a 10-character text gives index 0 and length 3.
        /// </summary>
        private void ClampTextRange(ref int index, ref int length)
        {
            int start = Math.Min(Math.Max(index, 0), this.subject.TextLength);
            int end = Math.Min(index + length, this.subject.TextLength);
            if (end < start)
                Variables.Swap<int>(ref start, ref end);
            index = start;
            length = end - start;
        }

        /// <summary>
        /// Sums run lengths to find the start of the matching run, compared by reference. Nothing
        /// happens if the run is not found.
        /// </summary>
        public void SetFontProperties(FontProperties props, IRegularTextRun calloutTextRun)
        {
            int val1 = 0;
            foreach (ITextParagraph paragraph in this.subject.Paragraphs)
            {
                foreach (ITextRun run in paragraph.Runs)
                {
                    int textRunLength = TextEditor.GetTextRunLength(run);
                    if ((object)run == (object)calloutTextRun)
                    {
                        this.SetFontProperties(props, val1, textRunLength);
                        return;
                    }
                    val1 += textRunLength;
                }
            }
        }

        /// <summary>
        /// Line breaks and reference runs count as one character. Other runs are counted by their
        /// text length, which has to match TextLength.
        /// </summary>
        private static int GetTextRunLength(ITextRun textRun)
        {
            if (textRun is ILineBreakTextRun)
                return 1;
            IRegularTextRun regularTextRun = (IRegularTextRun)textRun;
            if (regularTextRun is IReferenceTextRun)
                return 1;
            return regularTextRun.Text.Length;
        }
    }
}
