/*
 * Makes replacing the clipboard held on a block context undoable. Apply stores the new list, and
 * the redo action is the same swap with old and new exchanged.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    public class SetClipboardAction : IFeatureTrackUndoAction
    {
        /// <summary>
        /// The lists are kept by reference, so later changes to them show through on undo or redo.
        /// </summary>
        private readonly IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> _newList;
        private readonly IFeatureTrackBlockContext _context;

	    private readonly IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> _oldList;

        private SetClipboardAction(IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> newList,
            IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> oldList, IFeatureTrackBlockContext context)
        {
            _newList = newList;
            _oldList = oldList;
            _context = context;
        }

        public IUndoAction GetRedoAction()
        {
            return new SetClipboardAction(_oldList, _newList, _context);
        }

        public void Apply()
        {
            _context.Clipboard = _newList;
        }

        /// <summary>
        /// Takes the active scripting context and its current clipboard as the old list and applies
        /// the new one. It then pushes the inverse, so an undo restores the previous clipboard.
        /// </summary>
        public static void ApplyAndAdd(IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> newList)
        {
            var context = Session.Current.ScriptingContext.ActiveContext;
            var action = new SetClipboardAction(newList, context.Clipboard, context);
            action.Apply();
            UndoManager.Instance.AddUndoAction(action.GetRedoAction());
        }
    }
}
