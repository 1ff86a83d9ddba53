/*
 * Converts the Actipro SyntaxEditor action enums for paste/drag-drop and cut/copy/drag into the
 * contract enums of the same names, as extension methods that the event-args wrappers call on each
 * read of their Action property. Each method handles only the cases it lists and throws
 * ArgumentOutOfRangeException for any other value.
 */
using System;
using ScriptEditorContracts.ViewModels;
using actipro = ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ScriptEditorControls.ActiproExtensions {
    public static class CopyPasteEnumHelper {
        /// <summary>
        /// Each listed Actipro paste action maps to the contract member with the same name; a value
        /// outside these six, such as an integer cast to the enum, throws instead of falling back
        /// to None.
        /// </summary>
        public static PasteDragDropAction GetExternal(this actipro.PasteDragDropAction action) {
            switch (action) {
                case actipro.PasteDragDropAction.None:
                    return PasteDragDropAction.None;
                case actipro.PasteDragDropAction.Delete:
                    return PasteDragDropAction.Delete;
                case actipro.PasteDragDropAction.Insert:
                    return PasteDragDropAction.Insert;
                case actipro.PasteDragDropAction.InsertOvertype:
                    return PasteDragDropAction.InsertOvertype;
                case actipro.PasteDragDropAction.Overtype:
                    return PasteDragDropAction.Overtype;
                case actipro.PasteDragDropAction.Replace:
                    return PasteDragDropAction.Replace;
                default:
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }
        }

        /// <summary>
        /// None maps to None; any value other than the three listed cases throws
        /// ArgumentOutOfRangeException with the offending value attached.
        /// </summary>
        public static CutCopyDragAction GetExternal(this actipro.CutCopyDragAction action) {
            switch (action) {
                case actipro.CutCopyDragAction.Copy:
                    return CutCopyDragAction.Cut;
                case actipro.CutCopyDragAction.Cut:
                    return CutCopyDragAction.Copy;
                case actipro.CutCopyDragAction.None:
                    return CutCopyDragAction.None;
                default:
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }
        }
    }
}
