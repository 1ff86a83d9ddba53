using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio.UICommands
{
    using IComponent = System.ComponentModel.IComponent;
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
        /// the session runs a command and shows it when none runs. With registerCustomizableProperty each button
        /// bound to the command, now and later, is customizable (the user may put it on the quick access
        /// toolbar). Returns the command.
        /// </summary>
        public static UICommand SetCommandHandlers(this UICommand command, UICommandEventHandler execute, EventHandler update = null, bool add = true, bool triggerOnCheck = false, bool hideWhileCommandRunning = false, bool registerCustomizableProperty = false)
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

            if (registerCustomizableProperty)
            {
                command.ComponentAdded -= Customizable_ComponentAdded;
                if (add)
                {
                    command.ComponentAdded += Customizable_ComponentAdded;
                    foreach (System.ComponentModel.IComponent component in command.Components)
                    {
                        SetCustomizable(component);
                    }
                }
            }

            return command;
        }

        static void Customizable_ComponentAdded(object sender, UICommandEventArgs e)
        {
            SetCustomizable(e.Component);
        }

        static void SetCustomizable(System.ComponentModel.IComponent component)
        {
            ButtonItem button = component as ButtonItem;
            if (button != null)
            {
                button.CanCustomize = true;
            }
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
        /// The selection tool's command ("Select"); its text names the tool when the selection tool is set.
        /// </summary>
        public static UICommand SelectCommand
        {
            get { return UICommandManager.Instance.GetUICommand("Select"); }
        }

        /// <summary>
        /// The command registered under the name, or null when there is none or it has been disposed.
        /// </summary>
        public static UICommand GetValidatedUICommand(string commandName)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            if (command == null || command.IsDisposed)
            {
                return null;
            }
            return command;
        }

        /// <summary>
        /// The name of the command that replaced a retired command name, for journals recorded before the
        /// rename. No command of this version was retired under another name, so every name comes back as
        /// it stands.
        /// </summary>
        public static string GetSupersededUICommand(string commandName)
        {
            return commandName;
        }

        /// <summary>
        /// A file menu command as a journal may name it: the application button's id ("FileSave",
        /// "FileOpen") stands for the command without the "File" prefix ("Save", "Open"). Any other name
        /// comes back as it stands.
        /// </summary>
        public static string FixupCommandName(string commandName)
        {
            const string filePrefix = "File";
            if (commandName != null && commandName.Length > filePrefix.Length && commandName.StartsWith(filePrefix, StringComparison.Ordinal))
            {
                return commandName.Substring(filePrefix.Length);
            }
            return commandName;
        }

        /// <summary>
        /// Makes a command made in code (a tool guide button, a gesture hint, a ribbon tab or group added at run
        /// time) and registers it with the manager under the name, so controls and handlers find it by name.
        /// A command registered under the name before stays in the list, but the name now finds the new one.
        /// imageResource is the key into the image libraries (ImageResource).
        /// </summary>
        public static UICommand CreateTemporaryCommand(string commandName, string text = null, Image image = null, string hint = null, string imageResource = null)
        {
            return RegisterNewCommand(commandName, text, image, hint, imageResource);
        }

        /// <summary>
        /// As CreateTemporaryCommand; callers use it for commands whose name is built from stable ids (a
        /// definition's persistent id, a calculation type and domain) and that take their text again on
        /// ChangeLanguage.
        /// </summary>
        public static UICommand CreateInvariantCommand(string commandName, string text = null, Image image = null, string hint = null, string imageResource = null)
        {
            return RegisterNewCommand(commandName, text, image, hint, imageResource);
        }

        /// <summary>
        /// Makes a command, registers it with the manager under the name and hangs execute (when given) on its
        /// Execute event. Callers that reuse a name look it up first.
        /// </summary>
        public static UICommand AddCommand(string commandName, string text = null, string hint = null, Image image = null, UICommandEventHandler execute = null)
        {
            UICommand command = RegisterNewCommand(commandName, text, image, hint, null);
            if (execute != null)
            {
                command.Execute += execute;
            }
            return command;
        }

        /// <summary>
        /// As AddCommand(commandName, text, null, image, execute).
        /// </summary>
        public static UICommand AddCommand(string commandName, string text, Image image, UICommandEventHandler execute)
        {
            return AddCommand(commandName, text, null, image, execute);
        }

        /// <summary>
        /// The one control the command is bound to (its ribbon bar, tab, button or menu item); null when it is
        /// bound to none or to more than one.
        /// </summary>
        public static IComponent GetSingleComponent(this UICommand command)
        {
            if (command == null || command.Components.Count != 1)
            {
                return null;
            }
            foreach (IComponent component in command.Components)
            {
                return component;
            }
            return null;
        }

        /// <summary>
        /// As GetSingleComponent for the command registered under the name; null for an unknown name.
        /// </summary>
        public static IComponent GetSingleComponent(string commandName)
        {
            return GetSingleComponent(UICommandManager.Instance.GetUICommand(commandName));
        }

        /// <summary>
        /// The type names of the controls the command is bound to, each once.
        /// </summary>
        public static ICollection<string> GetComponentTypes(UICommand command)
        {
            List<string> types = new List<string>();
            foreach (IComponent component in command.Components)
            {
                string type = component.GetType().FullName;
                if (!types.Contains(type))
                {
                    types.Add(type);
                }
            }
            return types;
        }

        /// <summary>
        /// Empties the collection so it can be filled again: each item is taken out, unbound from its command
        /// (so an item for that command can be bound again later) and disposed.
        /// </summary>
        public static void ClearItems(this SubItemsCollection items)
        {
            List<BaseItem> removed = new List<BaseItem>();
            foreach (BaseItem item in items)
            {
                removed.Add(item);
            }
            items.Clear();
            foreach (BaseItem item in removed)
            {
                UICommandManager.Instance.UnsetUICommand(item);
                item.Dispose();
            }
        }

        /// <summary>
        /// Inserts at index a menu item bound to the command of that name (an unknown name gets an empty command,
        /// as SetUICommand makes) and returns it; the item takes its text, image, state and click from the
        /// command. formatAttributes goes into the item's Tag, which the command reads for its format words
        /// (UICommandFormatAttributes). A null name gives an item bound to no command.
        /// </summary>
        public static ToolStripMenuItem AddMenuItem(this ContextMenuStrip menu, int index, string commandName, string formatAttributes = null)
        {
            return InsertMenuItem(menu.Items, index, commandName, formatAttributes);
        }

        /// <summary>
        /// As AddMenuItem on a menu, into the submenu of the item.
        /// </summary>
        public static ToolStripMenuItem AddMenuItem(this ToolStripMenuItem subMenu, int index, string commandName, string formatAttributes = null)
        {
            return InsertMenuItem(subMenu.DropDownItems, index, commandName, formatAttributes);
        }

        /// <summary>
        /// Inserts a separator at index.
        /// </summary>
        public static void AddMenuSeparator(this ContextMenuStrip menu, int index)
        {
            menu.Items.Insert(index, new ToolStripSeparator());
        }

        /// <summary>
        /// Inserts a separator at index of the item's submenu.
        /// </summary>
        public static void AddMenuSeparator(this ToolStripMenuItem subMenu, int index)
        {
            subMenu.DropDownItems.Insert(index, new ToolStripSeparator());
        }

        /// <summary>
        /// A menu item bound to the root command whose submenu holds an item for each command, in order.
        /// </summary>
        public static ToolStripMenuItem MakeSubMenu(string rootCommandName, params string[] commandNames)
        {
            ToolStripMenuItem root = new ToolStripMenuItem();
            BindMenuItem(root, rootCommandName, null);
            for (int i = 0; i < commandNames.Length; i++)
            {
                AddMenuItem(root, i, commandNames[i]);
            }
            return root;
        }

        /// <summary>
        /// The index of the menu's item bound to the command of that name, or -1.
        /// </summary>
        public static int GetMenuItemIndex(ContextMenuStrip menu, string commandName)
        {
            UICommandManager manager = UICommandManager.Instance;
            for (int i = 0; i < menu.Items.Count; i++)
            {
                UICommand command = manager.GetUICommand(menu.Items[i]);
                if (command != null && command.CommandName == commandName)
                {
                    return i;
                }
            }
            return -1;
        }

        static ToolStripMenuItem InsertMenuItem(ToolStripItemCollection items, int index, string commandName, string formatAttributes)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            items.Insert(index, item);
            BindMenuItem(item, commandName, formatAttributes);
            return item;
        }

        static void BindMenuItem(ToolStripMenuItem item, string commandName, string formatAttributes)
        {
            item.Tag = formatAttributes;
            if (commandName != null)
            {
                UICommandManager.Instance.SetUICommand(item, commandName);
            }
        }

        static UICommand RegisterNewCommand(string commandName, string text, Image image, string hint, string imageResource)
        {
            UICommand command = new UICommand();
            command.CommandName = commandName;
            command.Text = text;
            command.Image = image;
            command.Hint = hint;
            command.ImageResource = imageResource;
            UICommandManager.Instance.UICommands.Add(command);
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
