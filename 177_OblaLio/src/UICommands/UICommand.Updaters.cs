using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio;
using System.Drawing.Design;
using DevComponents.DotNetBar;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.UICommands
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// The class describes an updater for the UI command.
    /// </summary>
    public abstract class UICommandUpdater
    {
        /// <summary>
        /// Indicates that the UI updater is active.
        /// </summary>
        /// <remarks>
        /// An inactive UI updater is not fired.
        /// </remarks>
        public virtual bool IsActive { get { return true; } }

        /// <summary>
        /// Begins the complete update if available.
        /// </summary>
        /// <returns>
        /// True if updater has a complete update,
        /// otherwise false.
        /// </returns>
        public virtual bool BeginCompleteUpdate()
        {
            // By default no complete update is offered, so callers do not call EndCompleteUpdate.
            return false;
        }

        /// <summary>
        /// Ends the complete update.
        /// </summary>
        public virtual void EndCompleteUpdate()
        {
            // An override that returns true from BeginCompleteUpdate must also override this
            // method. Otherwise this assertion fires in debug builds.
            Debug.Assert(false, "BeginCompleteUpdate returned true but EndCompleteUpdate is not overridden.");
        }

        /// <summary>
        /// This method is called before updating the UI command.
        /// </summary>
        /// <param name="command">the UI command to update</param>
        public virtual void PreUpdate(UICommand command)
        {
        }

        /// <summary>
        /// This method is called after updating the UI command.
        /// </summary>
        /// <param name="command">the UI command to update</param>
        public virtual void PostUpdate(UICommand command)
        {
        }
    }

    /// <summary>
    /// The class presents an updater for the set of the UI command in a tab.
    /// </summary>
    /// <remarks>
    /// The UI commands assigned a Click event or added a Popup event
    /// are activated by this updater.
    /// </remarks>
    /// <example>
    /// Creating a UI command set updater class
    /// <code>
    ///     class SetUpdaterForDemoedit : UICommandSetUpdaterForTab
    ///     {
    ///         public SetUpdaterForDemoedit()
    ///             : base(
    ///                 "Demo.LineMode",
    ///                 "Demo.CircleMode",
    ///                 "Demo.Settings")
    ///         {
    ///         }
    ///     }
    /// </code>
    /// </example>
    public abstract class UICommandSetUpdaterForTab : UICommandSetUpdater
    {
        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="isActive">true for activating the UI commands</param>
        /// <param name="commands">the names of the UI commands to activate</param>
        protected UICommandSetUpdaterForTab(bool isActive, params string[] commands)
            : this(isActive, new List<string>(), commands)
        {
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="isActive">true for activating the UI commands</param>
        /// <param name="excludeCommands">the names of the UI commands not to activate</param>
        /// <param name="commands">the names of the UI commands to update</param>
        protected UICommandSetUpdaterForTab(bool isActive, List<string> excludeCommands, params string[] commands)
            : base(commands)
        {
            // An inactive updater keeps only the initial command names and collects nothing from
            // the ribbon.
            if (!isActive)
                return;
            foreach (string commandName in InitialCommands)
            {
                UICommand command = UICommandManager.Instance.GetUICommand(commandName);
                // Unknown command names are ignored rather than treated as errors.
                if (command == null)
                    continue;
                foreach (IComponent component in command.Components)
                {
                    if (!(component is BaseItem))
                        continue;
                    // Only ribbon tab components are searched. Other components of the same
                    // command contribute nothing.
                    if (!(component is RibbonTabItem))
                        continue;
                    ICollection<UICommand> allCommands = new List<UICommand>();
                    foreach (Control control in (component as RibbonTabItem).Panel.Controls)
                    {
                        // Only ribbon bars on the tab panel are searched. Other controls on the
                        // panel are ignored.
                        if (!(control is RibbonBar))
                            continue;
                        foreach (BaseItem item in (control as RibbonBar).Items)
                        {
                            // The buffer is reused for each top-level item, so it must be cleared
                            // before each item is collected.
                            allCommands.Clear();
                            GetUICommands(item, allCommands);
                            foreach (UICommand c in allCommands)
                            {
                                // Only commands bound to exactly one component are added, so a
                                // command also placed on another tab or menu is left to its own
                                // updater. Commands named in excludeCommands are always skipped.
                                if ((!excludeCommands.Contains(c.CommandName))
                                    && (c.Components.Count == 1))
                                    AddCommand(c.CommandName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Constructs an active instance for the named UI commands, as the example above does.
        /// </summary>
        /// <param name="commands">the names of the UI commands to activate</param>
        protected UICommandSetUpdaterForTab(params string[] commands)
            : this(true, commands)
        {
        }

        /// <summary>
        /// Walks the item and all nested sub-items depth first, collecting every non-empty command
        /// bound to them. The same command may be collected more than once if it is bound to
        /// several items in the tree.
        /// </summary>
        private static void GetUICommands(BaseItem item, ICollection<UICommand> commands)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(item as IComponent);
            if (!UICommandHelper.IsNullOrEmpty(command))
                commands.Add(command);
            foreach (BaseItem subItem in item.SubItems)
            {
                GetUICommands(subItem, commands);
            }
        }
    }
}
