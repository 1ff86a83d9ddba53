using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio.UICommands
{
    /// <summary>
    /// Helpers for the UI commands that the ribbon, menus and tooltips share.
    /// </summary>
    public static class UICommandHelper
    {
        /// <summary>
        /// True for no command and for the collection's empty command, which stands where an item has none.
        /// </summary>
        public static bool IsNullOrEmpty(UICommand command)
        {
            return command == null || ReferenceEquals(command, UICommandCollection.EmptyCommand);
        }

        /// <summary>
        /// A command's text as a title shows it: without the ampersands that mark a menu mnemonic (a doubled
        /// ampersand stays as one) and without a trailing ellipsis. "Save &amp;As..." gives "Save As".
        /// </summary>
        public static string StripText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var stripped = new System.Text.StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '&')
                {
                    if (i + 1 < text.Length && text[i + 1] == '&')
                    {
                        stripped.Append('&');
                        i++;
                    }
                    continue;
                }
                stripped.Append(text[i]);
            }

            string result = stripped.ToString().TrimEnd();
            if (result.EndsWith("..."))
            {
                result = result.Substring(0, result.Length - 3).TrimEnd();
            }
            return result;
        }

        /// <summary>
        /// Hangs the handlers on the command of that name (add) or takes them off it (add false). A command the
        /// manager does not know yet is made and registered empty when handlers are added, so a control bound to
        /// that name later runs them; taking handlers off an unknown name does nothing and returns null.
        /// A null handler is skipped.
        /// </summary>
        public static UICommand SetCommandHandlers(string commandName, UICommandEventHandler execute, EventHandler update = null, bool add = true)
        {
            return SetCommandHandlers(FindCommand(commandName, add), execute, update, add);
        }

        /// <summary>
        /// As SetCommandHandlers(commandName, execute, update, add); when the handlers are added the command also
        /// goes into commands (a tool guide's group of buttons, which the caller clears before it sets them again).
        /// </summary>
        public static UICommand SetCommandHandlers(string commandName, UICommandEventHandler execute, EventHandler update, bool add, ICollection<UICommand> commands)
        {
            UICommand command = SetCommandHandlers(FindCommand(commandName, add), execute, update, add);
            if (add && command != null && commands != null)
            {
                commands.Add(command);
            }
            return command;
        }

        /// <summary>
        /// As SetCommandHandlers(commandName, execute, update, add), with a ComponentAdded handler as well.
        /// </summary>
        public static UICommand SetCommandHandlers(string commandName, UICommandEventHandler execute, EventHandler update, UICommandEventHandler componentAdded, bool add)
        {
            return SetCommandHandlers(FindCommand(commandName, add), execute, update, componentAdded, add);
        }

        /// <summary>
        /// Hangs the handlers on the command's Execute and Update events (add) or takes them off (add false);
        /// adding a handler that is already there does not add it twice. With triggerOnCheck the command also
        /// runs when a ribbon button bound to it becomes checked, as a ribbon tab's command does when its tab is
        /// selected. With hideWhileCommandRunning each update (after the update handler) hides the command while
        /// the session runs a command and shows it when none runs. Returns the command.
        /// </summary>
        public static UICommand SetCommandHandlers(this UICommand command, UICommandEventHandler execute, EventHandler update = null, bool add = true, bool triggerOnCheck = false, bool hideWhileCommandRunning = false)
        {
            if (command == null)
            {
                return null;
            }

            if (execute != null)
            {
                command.Execute -= execute;
                if (add)
                {
                    command.Execute += execute;
                }
            }

            if (update != null)
            {
                command.Update -= update;
                if (add)
                {
                    command.Update += update;
                }
            }

            if (hideWhileCommandRunning)
            {
                command.Update -= HideWhileCommandRunning;
                if (add)
                {
                    command.Update += HideWhileCommandRunning;
                }
            }

            if (triggerOnCheck)
            {
                command.ComponentAdded -= TriggerOnCheck_ComponentAdded;
                if (add)
                {
                    command.ComponentAdded += TriggerOnCheck_ComponentAdded;
                }
                foreach (System.ComponentModel.IComponent component in command.Components)
                {
                    SetTriggerOnCheck(component, add);
                }
            }

            return command;
        }

        /// <summary>
        /// As SetCommandHandlers(command, execute, update, add), with a ComponentAdded handler as well. When it
        /// is added, it is also called at once for each control the command is already bound to.
        /// </summary>
        public static UICommand SetCommandHandlers(this UICommand command, UICommandEventHandler execute, EventHandler update, UICommandEventHandler componentAdded, bool add)
        {
            if (command == null)
            {
                return null;
            }

            SetCommandHandlers(command, execute, update, add);

            if (componentAdded != null)
            {
                command.ComponentAdded -= componentAdded;
                if (add)
                {
                    command.ComponentAdded += componentAdded;
                    foreach (System.ComponentModel.IComponent component in new List<System.ComponentModel.IComponent>(command.Components))
                    {
                        componentAdded(command, new UICommandEventArgs(component));
                    }
                }
            }

            return command;
        }

        /// <summary>
        /// The command registered under the name; when create is set and there is none, an empty command of that
        /// name, registered with the manager.
        /// </summary>
        static UICommand FindCommand(string commandName, bool create)
        {
            UICommandManager manager = UICommandManager.Instance;
            UICommand command = manager.GetUICommand(commandName);
            if (command == null && create && commandName != null)
            {
                command = new UICommand();
                command.CommandName = commandName;
                manager.UICommands.Add(command);
            }
            return command;
        }

        static void HideWhileCommandRunning(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command != null)
            {
                command.Visible = Session.Current == null || Session.Current.CurrentCommand == null;
            }
        }

        static void TriggerOnCheck_ComponentAdded(object sender, UICommandEventArgs e)
        {
            SetTriggerOnCheck(e.Component, true);
        }

        /// <summary>
        /// A ribbon tab already runs its command when it is selected, so only other buttons are hooked.
        /// </summary>
        static void SetTriggerOnCheck(System.ComponentModel.IComponent component, bool add)
        {
            ButtonItem button = component as ButtonItem;
            if (button == null || button is RibbonTabItem)
            {
                return;
            }
            button.CheckedChanged -= RunCommandOnCheck;
            if (add)
            {
                button.CheckedChanged += RunCommandOnCheck;
            }
        }

        static void RunCommandOnCheck(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            if (button == null || !button.Checked)
            {
                return;
            }
            UICommand command = UICommandManager.Instance.GetUICommand(button);
            if (command != null)
            {
                command.OnExecute();
            }
        }
    }
}
