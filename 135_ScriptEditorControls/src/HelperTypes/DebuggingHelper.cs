/*
 * Finds and toggles editor breakpoints. GetNextBreakPoint scans the document's breakpoints for the
 * first enabled one whose range contains an offset. ToggleBreakpoint first asks
 * FindContainingStatement whether the line's start lies inside a parsed statement, and toggles a
 * breakpoint on that line only if it does. The static BreakPointsEnabled flag sets the enabled
 * state of each newly toggled breakpoint.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.Python.Ast.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ScriptEditorControls.ActiproExtensions.Tags;
using System.Linq;

namespace ScriptEditorControls.HelperTypes
{
    internal static class DebuggingHelper
    {
        /// <summary>
        /// Read only when a breakpoint is toggled, so changing it leaves existing breakpoints as
        /// they are.
        /// </summary>
        public static bool BreakPointsEnabled { get; set; } = true;

        /// <summary>
        /// Returns TextSnapshotRange.Deleted when the offset is deleted, the document or breakpoint
        /// list is missing, or no enabled breakpoint contains the offset.
        /// </summary>
        public static TextSnapshotRange GetNextBreakPoint(IEditorDocument document, TextSnapshotOffset startSnapshotOffset)
        {
            if (startSnapshotOffset.IsDeleted) return TextSnapshotRange.Deleted;
            var breakpoints = document?.IndicatorManager?.Breakpoints?.GetInstances();
            if (breakpoints == null) return TextSnapshotRange.Deleted;
            foreach (var breakpoint in breakpoints)
            {
                // The "!= true" test also skips breakpoints whose tag or enabled flag is null.
                if (breakpoint?.Tag?.IsEnabled != true) continue;
                // Breakpoint ranges are moved into the offset's snapshot so both positions refer
                // to the same text version before they are compared.
                var breakpointRange = breakpoint.VersionRange?.Translate(startSnapshotOffset.Snapshot);
                if (breakpointRange == null) continue;
                if(breakpointRange.Value.Contains(startSnapshotOffset))
                {
                    return breakpointRange.Value;
                }
            }
            return TextSnapshotRange.Deleted;
        }

        /// <summary>
        /// Does nothing unless the document has parse data from an LL parser and a statement with
        /// known start and end offsets contains the line start.
        /// </summary>
        public static void ToggleBreakpoint(TextSnapshotRange lineRange)
        {
            if (!(lineRange.Snapshot?.Document is IEditorDocument document)) return;
            if (!(document.ParseData is ILLParseData parseData)) return;
            var fullStatement = FindContainingStatement(parseData, lineRange);
            if (fullStatement == null || fullStatement.StartOffset == null || fullStatement.EndOffset == null) return;
            // Falls back to the line's own snapshot when the parse data has none.
            var snapshot = parseData.Snapshot ?? lineRange.Snapshot;
            // The toggled range is still the given line range, translated onto the parse snapshot;
            // the statement only decides whether a breakpoint is allowed.
            TextSnapshotRange range = lineRange.TranslateTo(snapshot, TextRangeTrackingModes.Default);
            BreakpointIndicatorTag breakpointIndicatorTag = new BreakpointIndicatorTag { IsEnabled = BreakPointsEnabled };
            var tag = document.IndicatorManager?.Breakpoints?.Toggle(range , breakpointIndicatorTag);
            if (tag != null)
            {
                // The content provider is built from the tag instance the toggle returns, so it is
                // attached only after the toggle and only when that instance is not null.
                breakpointIndicatorTag.ContentProvider = new BreakpointIndicatorTagContentProvider(tag);
            }
        }

        /// <summary>
        /// Moves the line start onto the parse snapshot so it matches the AST's offsets, then walks
        /// up from the node there to the nearest Statement, returning null if none exists.
        /// </summary>
        private static IAstNode FindContainingStatement(ILLParseData parseData, TextSnapshotRange lineRange)
        {
            int startOffset = lineRange.StartOffset;
            if(parseData.Snapshot != null)
            {
                startOffset = lineRange.TranslateTo(parseData.Snapshot, TextRangeTrackingModes.Default).StartOffset;
            }

            IAstNode node = parseData.Ast?.FindDescendantNode(startOffset);
            while (node != null)
            {
                if (node is Statement inStatement) return (inStatement);
                node = node.Parent;
            }
            return null;
        }
    }
}
