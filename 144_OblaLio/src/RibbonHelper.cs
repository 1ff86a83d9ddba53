/*
 * Reads the DotNetBar ribbon back as UI commands: one command per tab, and for each visible group
 * of a tab, its caption and the command names of every item nested inside it. GetUICommands walks
 * an item and its sub-items depth first, so each group's names come out in ribbon item order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
    internal static class RibbonHelper
    {
        /// <summary>
        /// Get the ribbon command for each ribbon tab, including any that may be hidden.
        /// </summary>
        public static ICollection<UICommand> GetRibbonTabs(RibbonControl ribbonControl)
        {
            List<UICommand> commands = new List<UICommand>();
            foreach (BaseItem item in ribbonControl.Items)
            {
                // Only tab items count; other top-level ribbon items are ignored.
                RibbonTabItem tab = item as RibbonTabItem;
                if (tab != null)
                {
                    UICommand command = UICommandManager.Instance.GetUICommand(tab);
                    commands.Add(command);
                }
            }
            return commands;
        }

        /// <summary>
        /// Get the ribbon commands for the visible groups on the given ribbon tab
        /// (returning an empty list if the tab command has no ribbon tab).
        /// </summary>
        public static ICollection<Tuple<string, ICollection<string>>> GetRibbonControls(RibbonControl ribbonControl, UICommand tabCommand)
        {
            List<Tuple<string, ICollection<string>>> allGroups = new List<Tuple<string, ICollection<string>>>();
            // If the command's component is not a ribbon tab, the empty list is returned.
            RibbonTabItem tab = UICommandHelper.GetSingleComponent(tabCommand) as RibbonTabItem;
            if (tab == null)
                return allGroups;
            foreach (System.Windows.Forms.Control groupControl in tab.Panel.Controls)
            {
                RibbonBar group = groupControl as RibbonBar;
                if (group != null)
                {
                    UICommand groupCommand = UICommandManager.Instance.GetUICommand(group);
                    // A group with no command is still listed; only groups whose command is hidden
                    // are skipped.
                    if (groupCommand == null || groupCommand.Visible)
                    {
                        ICollection<UICommand> buttonCommands = new List<UICommand>();
                        foreach (BaseItem item in group.Items)
                        {
                            GetUICommands(item, buttonCommands);
                        }

                        // Pairs the group caption with the command names in the order they were
                        // collected.
                        allGroups.Add(new Tuple<string, ICollection<string>>(group.Text, 
                            buttonCommands.Select(
                                command => command.CommandName
                                ).ToList()));
                    }
                }
            }
            return allGroups;
        }

        /// <summary>
        /// Appends to the caller's collection in pre-order. The item's own command, when not null
        /// or empty, comes before those of its sub-items, recursively to any depth.
        /// </summary>
        public static void GetUICommands(BaseItem item, ICollection<UICommand> commands)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(item);
            if (!UICommandHelper.IsNullOrEmpty(command))
                commands.Add(command);

            foreach (BaseItem subItem in item.SubItems)
            {
                GetUICommands(subItem, commands);
            }
        }
    }
}
