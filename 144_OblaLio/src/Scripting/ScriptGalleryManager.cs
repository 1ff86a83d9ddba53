/*
 * Keeps the script buttons shown in the scripts gallery as an array of UI commands plus one
 * current command, held in a single lazily created instance. Any change to the array or to the
 * current command raises Changed, and the handler attached when the instance is created
 * repopulates the gallery with the run, edit and delete callbacks. Creating a button adds a
 * command, keeps the gallery sorted by button name and makes the new command current. Removing one
 * runs as a session command with an undo action and also strips matching quick toolbar items.
 * Running, editing and deleting are each recorded through a history action.
 */
#region Using directives

using System;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Scripting
{
    internal class ScriptGalleryManager : IScriptGalleryManager
    {

        private static ScriptGalleryManager _instance;
        /// <summary>
        /// Holds the last command handed to the gallery as current; the Changed handler compares it
        /// by reference.
        /// </summary>
        public static UICommand _lastCurrent;
        private UICommand _Current;
        private UICommand[] _Gallery;

        /// <summary>
        /// Registers the three history actions before the instance is first reached, so no callback
        /// can record before they exist.
        /// </summary>
        static ScriptGalleryManager()
        {
            Melmedex.HistoryTracking.Actions.ScriptRunButtonAction.Register();
            Melmedex.HistoryTracking.Actions.ScriptEditButtonAction.Register();
            Melmedex.HistoryTracking.Actions.ScriptDeleteButtonAction.Register();
        }

        private ScriptGalleryManager()
        {}

        public static ScriptGalleryManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScriptGalleryManager();
                    // The handler is attached before the first Notify, so the gallery is populated
                    // at once with the new instance's empty state.
                    _instance.Changed += delegate(object sender, EventArgs args)
                      {
                        // Current is passed only when it differs from the one passed last time,
                        // and null otherwise; for example, a new Gallery with an unchanged current
                        // command passes null.
                        CoreCommandContainer.Instance.PopulateScriptsGallery((_lastCurrent != _instance.Current) ? _instance.Current : null, 
                        _instance.Gallery, 
                        _instance.ExecuteCallBack, 
                        _instance.EditCallback, 
                        _instance.DeleteCallback, 
                        0.3333333333333333);
                        _lastCurrent = _instance.Current;
                      };
                    _instance.Notify();
                }
                return _instance;
            }
        }

        private void DeleteCallback(UICommand command)
        {
            DeleteButton(command.Tag as IScriptButton, command);
        }

        public void DeleteButton(IScriptButton button, UICommand command = null)
        {
            // With no command given, finds the gallery entry whose Tag is this very button object;
            // a button not in the gallery is neither recorded nor removed.
            command = command ?? (Gallery == null ? null : Gallery.FirstOrDefault(c => ReferenceEquals(c.Tag, button)));
            if (command == null) return;
            Melmedex.HistoryTracking.Actions.ScriptDeleteButtonAction.Instance.Record(button.Name);
            RemoveButton(button, command);
        }

        private void ExecuteCallBack(UICommand command)
        {
            // Current is set before the tag check, so even a command without a script button
            // becomes current and raises Changed.
            Current = command;
            IScriptButton button = command.Tag as IScriptButton;
            if (button != null)
            {
                Melmedex.HistoryTracking.Actions.ScriptRunButtonAction.Instance.Record(button.Name);
                // Runs only this one button, with an empty completion callback.
                Session.Current.ScriptingContext.ScriptButtonManager.RunPublishedScripts(ListHelper.List(button), delegate {});
            }
        }
        private void EditCallback(UICommand command)
        {
            Current = command;
            IScriptButton button = command.Tag as IScriptButton;
            if (button != null)
            {
                Melmedex.HistoryTracking.Actions.ScriptEditButtonAction.Instance.Record(button.Name);
                Session.Current.ScriptingContext.ScriptButtonManager.OpenPublishedScript(command.Tag as IScriptButton);
            }
        }

        public event EventHandler Changed;
        private void Notify()
        {
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        public UICommand Current
        {
            get { return _Current; }
            set
            {
                // Compared by reference, so setting the same command again raises nothing.
                if (!ReferenceEquals(_Current, value))
                {
                    _Current = value;
                    Notify();
                }
            }
        }

        public void ClearForJournal()
        {
            // Each setter notifies on its own, so clearing can raise Changed twice.
            Gallery = null;
            Current = null;
        }
        public void RemoveButton(IScriptButton button, UICommand command = null)
        {
            // Uses the same lookup as DeleteButton, but records no history action.
            command = command ?? (_Gallery == null ? null : _Gallery.FirstOrDefault(c => ReferenceEquals(c.Tag, button)));
            if (command == null) return;

            // Every step from script removal to toolbar cleanup runs inside one session command;
            // the finally block ends it even when a step throws.
            Session.Current.StartCommand("Remove Script Button", false, false, false);
            try
            {
                // The removal returns the undo action that is committed once the gallery is
                // updated.
                var undo = Session.Current.ScriptingContext.ScriptButtonManager.RemovePublishedScript(button);
                var list = _Gallery == null ? new System.Collections.Generic.List<UICommand>() : _Gallery.ToList();
                list.Remove(command);
                // If the removed command was current, the first remaining one becomes current, or
                // null when the list is now empty.
                if (ReferenceEquals(Current, command)) Current = list.FirstOrDefault();
                Gallery = list.ToArray();

                UndoManagerBase.Instance.AddUndoAction(undo, UndoActionType.Committed);

                CoreCommandContainer.Instance.ScriptsRibbonBar.Value.RecalcLayout();
                CoreCommandContainer.Instance.ScriptsRibbonBar.Value.Parent.PerformLayout();
                CoreCommandContainer.Instance.ScriptsRibbonBar.Value.Parent.Refresh();

                // Walks backward so that RemoveAt does not shift items still to be checked; an
                // item is removed when it maps to the command or its tooltip is the command text
                // plus " Edit Script" or " Remove".
                for (int i = MainForm.Instance.RibbonControl.QuickToolbarItems.Count - 1; i >= 0; i--)
                {
                    var item = MainForm.Instance.RibbonControl.QuickToolbarItems[i];
                    if (UICommandManager.Instance.GetUICommand(item) == command ||
                        item.Tooltip == command.Text + " Edit Script" ||
                        item.Tooltip == command.Text + " Remove")
                    {
                        MainForm.Instance.RibbonControl.QuickToolbarItems.RemoveAt(i);
                        MainForm.Instance.RibbonControl.QatLayoutChanged = true;
                        MainForm.Instance.RibbonControl.RecalcLayout();
                    }
                }
            }
            finally
            {
                Session.Current.EndCommand(false, false);
            }
        }

        /// <summary>
        /// The counter is static, so command names differ across calls: the first button gets
        /// suffix 0, the next one 1.
        /// </summary>
        private static int _count = 0;
        public void CreateButton(IScriptButton button)
        {
            var list = _Gallery == null ? new System.Collections.Generic.List<UICommand>() : _Gallery.ToList();
            string newCommand = "CustomScriptsGalleryTestCommand" + _count++; 
            bool newItem = false;
            // An existing command with that name is reused and gets no second Execute handler or
            // second registration.
            var command = UICommandManager.Instance.GetUICommand(newCommand);
            if (command == null)
            {
                command = new UICommand() { CommandName = newCommand };
                newItem = true;
            }
            command.Text = button.Name;
            command.Hint = button.Hint;
            command.Tag = button;
            if (button.Image != null)
                command.Image = button.Image;
            if (newItem)
            {
                command.Execute += delegate(object s, UICommandEventArgs a)
                                     {
                                         ExecuteCallBack(command);
                                     };
                UICommandManager.Instance.UICommands.Add(command);
            }
            list.Add(command);
            // The gallery is sorted by button name; setting Gallery and then Current can raise
            // Changed twice.
            Gallery = list.OrderBy(p=>(p.Tag as IScriptButton).Name).ToArray();
            Current = command;

            CoreCommandContainer.Instance.ScriptsRibbonBar.Value.RecalcLayout();
            CoreCommandContainer.Instance.ScriptsRibbonBar.Value.Parent.PerformLayout();
            CoreCommandContainer.Instance.ScriptsRibbonBar.Value.Parent.Refresh();
        }

        public UICommand[] Gallery
        {
            get { return _Gallery; }
            set
            {
                // Arrays are compared by reference, so a new array holding the same items still
                // raises Changed.
                if (_Gallery != value)
                {
                    _Gallery = value;
                    Notify();
                }
            }
        }
    }
}
