/*
 * Holds nested types that MainForm uses for its status list, for per-window command check states,
 * for help and URL lookup results, and for a save-prompt scope. WindowSpecificCommandState
 * snapshots the Checked state of each command named in windowSpecificCommandNames when it is
 * built, and Apply writes those states back later. WindowSpecificCommandStateList keeps these
 * snapshots keyed by window and drops any entry whose window reads as null whenever it looks up,
 * adds or removes. SaveHandlerRememberPromptedDocuments creates the shared promptedDocuments set
 * for its lifetime and clears it on dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        public class ListViewItemData : ListViewItem
        {
            private readonly string text;

            private readonly StatusEventArgs status;

            private readonly int windowId;

            public StatusEventArgs Status
            {
                get
                {
                    return status;
                }
            }

            public int WindowId
            {
                get
                {
                    return windowId;
                }
            }

            /// <summary>
            /// Leaves status null, windowId 0 and the ToString text null.
            /// </summary>
            public ListViewItemData()
            {
            }

            /// <summary>
            /// An entry of the status list: the message of the status, raised in the window with
            /// the given id (-1 for none).
            /// </summary>
            public ListViewItemData(int windowId, StatusEventArgs status)
            {
                this.windowId = windowId;
                this.status = status;
                // The message is kept in its own field, so ToString keeps returning it even if
                // Text is changed later.
                text = status.Message;
                Text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }

        private class WindowSpecificCommandState
        {
            /// <summary>
            /// Snapshot of one command's check state; a null IsChecked means nothing was captured,
            /// and Apply then does nothing.
            /// </summary>
            private struct CommandState
            {
                private string commandName;

                private bool? isChecked;

                internal string CommandName
                {
                    get
                    {
                        return commandName;
                    }
                }

                internal bool? IsChecked
                {
                    get
                    {
                        return isChecked;
                    }
                }

                /// <summary>
                /// Takes the first component of the command whose Checked property reads as a bool.
                /// The state stays null if the command is unknown or no component has such a
                /// property.
                /// </summary>
                internal CommandState(string commandName)
                {
                    UICommand uICommand = UICommandManager.Instance.GetUICommand(commandName);
                    this.commandName = commandName;
                    isChecked = null;
                    if (uICommand != null)
                    {
                        foreach (System.ComponentModel.IComponent component in uICommand.Components)
                        {
                            if (FormHelper.TryGetPropertyValue(component, "Checked", out bool value))
                            {
                                isChecked = value;
                                break;
                            }
                        }
                    }
                }

                internal void Apply()
                {
                    UICommand uICommand = UICommandManager.Instance.GetUICommand(commandName);
                    // Commands without a captured state are left as they are, not unchecked.
                    if (uICommand != null && IsChecked.HasValue)
                    {
                        uICommand.Checked = IsChecked.Value;
                    }
                }
            }

            /// <summary>
            /// The window is held through a reference whose Target can become null. The list type
            /// relies on that null to find and drop stale entries.
            /// </summary>
            private WeakReference<IInteractionWindow> windowRef;

            private IList<CommandState> commandStateRecords = new List<CommandState>();

            internal IInteractionWindow InteractionWindow
            {
                get
                {
                    return windowRef.Target;
                }
            }

            internal WindowSpecificCommandState(IInteractionWindow window)
            {
                windowRef = new WeakReference<IInteractionWindow>(window);
                // Every snapshot covers the same command names, taken from the current UI state at
                // construction time.
                foreach (string windowSpecificCommandName in windowSpecificCommandNames)
                {
                    commandStateRecords.Add(new CommandState(windowSpecificCommandName));
                }
            }

            internal void Apply()
            {
                // Restores nothing once the window is gone.
                if (InteractionWindow != null)
                {
                    foreach (CommandState commandStateRecord in commandStateRecords)
                    {
                        commandStateRecord.Apply();
                    }
                }
            }
        }

        private class WindowSpecificCommandStateList : List<WindowSpecificCommandState>
        {
            internal WindowSpecificCommandState this[IInteractionWindow window]
            {
                get
                {
                    // Stale entries are purged first, so a lookup also shrinks the list. The match
                    // uses reference equality, and the result is null when no entry matches.
                    Clean();
                    foreach (WindowSpecificCommandState item in this)
                    {
                        if (item.InteractionWindow == window)
                        {
                            return item;
                        }
                    }
                    return null;
                }
            }

            internal void Add(WindowSpecificCommandState state)
            {
                if (state != null)
                {
                    IInteractionWindow interactionWindow = state.InteractionWindow;
                    // Entries whose window is already gone are ignored. Any earlier entry for the
                    // same window is replaced, so adds through this method keep one entry per
                    // window.
                    if (interactionWindow != null)
                    {
                        Remove(interactionWindow);
                        base.Add(state);
                    }
                }
            }

            internal bool Remove(IInteractionWindow window)
            {
                bool result = false;
                // The loop walks backward because RemoveQuick moves the last entry into the freed
                // slot. That entry has already been checked, so nothing is skipped. Dead entries
                // are removed along the way, but only a match sets the result.
                for (int num = Count - 1; num >= 0; num--)
                {
                    if (base[num].InteractionWindow == window)
                    {
                        this.RemoveQuick(num);
                        result = true;
                    }
                    else if (base[num].InteractionWindow == null)
                    {
                        this.RemoveQuick(num);
                    }
                }
                return result;
            }

            /// <summary>
            /// Removes the entry at the index by moving the last entry into its place, so the
            /// order is not kept; only the entry from the end moves.
            /// </summary>
            private void RemoveQuick(int index)
            {
                // Example: for [A, B, C, D] with index 1, D is copied over B and the last slot is
                // cut, giving [A, D, C]. Removing the last index only cuts it.
                int last = Count - 1;
                if (index != last)
                {
                    base[index] = base[last];
                }
                RemoveAt(last);
            }

            private void Clean()
            {
                for (int num = Count - 1; num >= 0; num--)
                {
                    if (base[num].InteractionWindow == null)
                    {
                        this.RemoveQuick(num);
                    }
                }
            }
        }

        private enum HelpType
        {
            Unknown,
            OblaLio,
            AddInSimpleChm,
            AddInMergedChm,
            AddInUrl
        }

        public enum URLSearchResult
        {
            URLFound,
            FullfillmentCountryFound,
            UsingDefault
        }

        /// <summary>
        /// Scope object: while one instance is alive, the static promptedDocuments set exists.
        /// Disposing it sets the field back to null.
        /// </summary>
        public class SaveHandlerRememberPromptedDocuments : Disposable
        {
            public SaveHandlerRememberPromptedDocuments()
            {
                // Only one scope may be open at a time. A second instance built before the first
                // is disposed throws ArgumentException.
                if (promptedDocuments != null)
                {
                    throw new ArgumentException();
                }
                promptedDocuments = new HashSet<IDocument>();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Resetting to null is what allows a new scope to be created afterwards.
                    MainForm.promptedDocuments = null;
                }
                base.Dispose(disposing);
            }
        }
    }
}
