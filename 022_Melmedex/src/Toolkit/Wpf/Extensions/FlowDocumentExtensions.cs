using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extension methods for the <see cref="FlowDocument"/> class.
    /// </summary>
    /// <seealso href="https://stackoverflow.com/questions/13012855/wpf-richtextbox-copy-formatted-text"/>
    public static class FlowDocumentExtensions
    {
        /// <summary>
        /// Gets the @ mention symbol.
        /// </summary>
        public const string AtMentionSymbol = "@";

        /// <summary>
        /// Copies the <paramref name="flowDocument"/>.
        /// </summary>
        /// <param name="flowDocument">Original <see cref="FlowDocument"/> instance.</param>
        /// <returns>If <paramref name="flowDocument"/> is valid, returns a copy of the  <paramref name="flowDocument"/>.</returns>
        public static FlowDocument Copy(this FlowDocument flowDocument)
        {
            // The whole content range is serialized and then loaded into a fresh document, so the
            // copy shares no blocks or inlines with the original.
            var original = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
            var stream = new MemoryStream();
            original.Save(stream, DataFormats.XamlPackage);
            stream.Position = 0;

            // The target range of an empty new document spans its whole content, so Load replaces
            // all of it.
            var flowDocumentCopy = new FlowDocument();
            var clone = new TextRange(flowDocumentCopy.ContentStart, flowDocumentCopy.ContentEnd);
            clone.Load(stream, DataFormats.XamlPackage);

            return flowDocumentCopy;
        }

        /// <summary>
        /// Gets the 'at mention' name.
        /// </summary>
        /// <param name="flowDocument"><see cref="FlowDocument"/> containing <paramref name="parseElement"/>.</param>
        /// <param name="e">The changed arguments.</param>
        /// <param name="parseElement">Element parsed.</param>
        /// <returns>The parsed element's 'at mention' name.</returns>
        public static string GetMention(this FlowDocument flowDocument, TextChangedEventArgs e, DependencyObject parseElement)
        {
            // Get changes from the text changed event
            var change = e.Changes.FirstOrDefault();
            if (change == null)
            {
                return null;
            }

            // Find the new inserted text
            var caretPosition = change.Offset;
            // After a deletion the scan starts RemovedLength positions further back than the
            // change offset.
            if (change.RemovedLength > 0)
            {
                caretPosition = change.Offset - change.RemovedLength;
            }

            // Search the line in the paragraph for the @mention symbol        
            int offsetCaretPosition = caretPosition;
            bool found = false;
            do
            {
                // Walks backwards one symbol offset at a time, testing the one-symbol range
                // [offset, offset + 1] for the mention symbol.
                var textPointerEnd = flowDocument.ContentStart.GetPositionAtOffset(offsetCaretPosition);
                if (textPointerEnd == null)
                {
                    return null;
                }

                // The scan stops as soon as it leaves the given element, so a mention never spans
                // more than one parent.
                if (textPointerEnd.Parent != parseElement)
                {
                    return null;
                }

                TextPointer textPointerStart = flowDocument.ContentStart.GetPositionAtOffset(offsetCaretPosition + 1);
                if (textPointerStart == null)
                {
                    return null;
                }

                var range = new TextRange(textPointerEnd, textPointerStart);
                var text = range.Text;
                if (text == AtMentionSymbol)
                {
                    found = true;
                    break;
                }

                // We've got to the end of the text is empty
                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }

                offsetCaretPosition--;
            }
            while (offsetCaretPosition >= 0);

            // Didn't find the @mention symbol or we're at the beginning of the paragraph and expected the @mention symbol        
            if (!found)
            {
                return null;
            }

            // Check the char at the position of the @mention symbol, which we found        
            // If it isn't " " ot the beginning of the text => no @mention was found        
            TextPointer textPointerMentionStart = flowDocument.ContentStart.GetPositionAtOffset(offsetCaretPosition - 1);
            TextPointer textPointerMentionEnd = flowDocument.ContentStart.GetPositionAtOffset(offsetCaretPosition);
            var beforeAtMentionRange = new TextRange(textPointerMentionStart, textPointerMentionEnd);
            var rangeMentionText = beforeAtMentionRange.Text;
            // The symbol counts as a mention only at the start of the text or right after a space,
            // so "a@b" is not a mention.
            if (rangeMentionText != string.Empty && rangeMentionText != " ")
            {
                return null;
            }

            // One past the change offset takes in the character just typed; after a deletion the
            // end moves back by one.
            int caretPosition2 = change.Offset + 1;
            if (change.RemovedLength > 0)
            {
                caretPosition2 = caretPosition2 - 1;
            }

            // The returned name excludes the symbol itself and runs up to the caret, for example
            // "@bob" gives "bob".
            TextPointer pointerMentionStart = flowDocument.ContentStart.GetPositionAtOffset(offsetCaretPosition + 1);
            TextPointer pointerMentionEnd = flowDocument.ContentStart.GetPositionAtOffset(caretPosition2);
            return new TextRange(pointerMentionStart, pointerMentionEnd).Text;
        }

        /// <summary>
        /// Trims a <see cref="FlowDocument"/> by a number of lines.
        /// </summary>
        /// <param name="flowDocument">Original <see cref="FlowDocument"/> instance.</param>
        /// <param name="numberOfLines">Number of lines to keep.</param>
        /// <param name="ellipsis">Line break denoted by this string is excluded by default.</param>
        /// <returns>Bottom of the last line kept in the <paramref name="flowDocument"/>.</returns>
        public static double Trim(this FlowDocument flowDocument, int numberOfLines, string ellipsis)
        {
            double rectangleBottom = 0;
            int characterPointerOffset = 0;
            int lineCount = 0;
            // Visits every symbol offset until GetPositionAtOffset returns null past the end,
            // counting a new line each time a character's bottom goes below the last line seen.
            while (true)
            {
                TextPointer caretPosition = flowDocument.ContentStart.GetPositionAtOffset(characterPointerOffset, LogicalDirection.Forward);
                if (caretPosition == null)
                {
                    break;
                }

                characterPointerOffset++;
                Rect characterRectangle = caretPosition.GetCharacterRect(LogicalDirection.Forward);
                if (characterRectangle.Bottom > rectangleBottom)
                {
                    lineCount++;

                    // lineCount != 1 keeps at least the first line, even when numberOfLines is 0
                    // or negative.
                    if (lineCount > numberOfLines && lineCount != 1)
                    {
                        // Remove characters till previous position
                        do
                        {
                            // Walks back, replacing everything from the current offset to the end
                            // with the ellipsis, until the measured position no longer falls below
                            // the last kept line.
                            characterPointerOffset--;
                            var range = new TextRange(flowDocument.ContentStart.GetPositionAtOffset(characterPointerOffset, LogicalDirection.Forward), flowDocument.ContentEnd);
                            range.Text = ellipsis;
                            // caretPosition was taken before the edit; its rectangle is
                            // re-measured after each replacement to see whether the text has
                            // reflowed.
                            characterRectangle = caretPosition.GetCharacterRect(LogicalDirection.Forward);
                            if (!(characterRectangle.Bottom > rectangleBottom))
                            {
                                break;
                            }
                        }
                        while (characterPointerOffset > 0);

                        break;
                    }

                    rectangleBottom = characterRectangle.Bottom;
                }
            }

            // If the text fits within numberOfLines, nothing is removed and this is the bottom of
            // the last line.
            return rectangleBottom;
        }
    }
}
