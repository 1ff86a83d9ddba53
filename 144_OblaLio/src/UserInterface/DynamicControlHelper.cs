/*
 * Makes DotNetBar items with a common setup: each turns on ThemeAware, and buttons and check boxes
 * are also bound to a UI command through UICommandManager. Container and indented-container
 * builders lay items out horizontally or vertically. The list builders call the single-item
 * builders once per name, keep the input order, and never start a group. DynamicItemContainer uses
 * these builders before adding the results to its SubItems.
 */
using System.Collections.Generic;
using OblaLio.UICommands;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    internal static class DynamicControlHelper
    {
        /// <summary>
        /// Width of the blank label that CreateIndentedContainer puts in front of an item.
        /// </summary>
        private const int Indent = 15;

        public static ItemContainer CreateItemContainer(eOrientation orientation)
        {
            return new ItemContainer
            {
                ThemeAware = true,
                LayoutOrientation = orientation
            };
        }

        public static LabelItem CreateLabel(string text)
        {
            var lb = new LabelItem();
            lb.Text = text;
            lb.ThemeAware = true;
            return lb;
        }

        public static ButtonItem CreateButton(string uiCommandName, eButtonStyle style, bool isGroup)
        {
            var bt = new ButtonItem
            {
                ThemeAware = true,
                ButtonStyle = style,
                BeginGroup = isGroup
            };
            // The command is attached after the visual properties are set. Binding by name here
            // and by UICommand object in the next overload is the only difference between the two.
            UICommandManager.Instance.SetUICommand(bt, uiCommandName);
            return bt;
        }

        public static ButtonItem CreateButton(UICommand uiCommand, eButtonStyle style, bool isGroup)
        {
            var bt = new ButtonItem
            {
                ThemeAware = true,
                ButtonStyle = style,
                BeginGroup = isGroup
            };
            UICommandManager.Instance.SetUICommand(bt, uiCommand);
            return bt;
        }

        /// <summary>
        /// A button that does not begin a group.
        /// </summary>
        public static ButtonItem CreateButton(string uiCommandName, eButtonStyle style)
        {
            return CreateButton(uiCommandName, style, false);
        }

        /// <summary>
        /// Binds by UICommand object and, like the name-based overload above, never begins a group.
        /// </summary>
        public static ButtonItem CreateButton(UICommand uiCommand, eButtonStyle style)
        {
            return CreateButton(uiCommand, style, false);
        }

        public static ButtonItem[] CreateButtons(IList<string> uiCommandNames, eButtonStyle style)
        {
            // The array is sized from Count before the loop fills it, so it holds one button per
            // name in list order. An empty list yields an empty array.
            var items = new ButtonItem[uiCommandNames.Count];
            int i = 0;
            foreach (var uiCommandName in uiCommandNames)
                items[i++] = CreateButton(uiCommandName, style, false);
            return items;
        }

        public static CheckBoxItem CreateCheckBox(string uiCommandName, bool isGroup)
        {
            var bt = new CheckBoxItem
            {
                ThemeAware = true,
                BeginGroup = isGroup
            };
            UICommandManager.Instance.SetUICommand(bt, uiCommandName);
            return bt;
        }

        public static CheckBoxItem[] CreateCheckBoxes(IList<string> uiCommandNames)
        {
            var items = new CheckBoxItem[uiCommandNames.Count];
            int i = 0;
            foreach (var uiCommandName in uiCommandNames)
                items[i++] = CreateCheckBox(uiCommandName, false);
            return items;
        }

        /// <summary>
        /// Builds an ordinary command-bound check box and then switches its style, so radio buttons
        /// keep the same theme, group and command setup as check boxes.
        /// </summary>
        public static CheckBoxItem CreateRadioButton(string uiCommandName, bool isGroup = false)
        {
            var bt = CreateCheckBox(uiCommandName, isGroup);
            bt.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            return bt;
        }

        public static CheckBoxItem[] CreateRadioButtons(IList<string> uiCommandNames)
        {
            var items = new CheckBoxItem[uiCommandNames.Count];
            int i = 0;
            // Uses the default isGroup of false, so none of the radio buttons in the array starts
            // a group.
            foreach (var uiCommandName in uiCommandNames)
                items[i++] = CreateRadioButton(uiCommandName);
            return items;
        }

        public static SliderItem CreateSlider()
        {
            return new SliderItem { ThemeAware = true };
        }

        /// <summary>
        /// The result is a horizontal row holding a blank label Indent wide followed by the item.
        /// This shifts the item 15 units to the right of the other items in a vertical list.
        /// </summary>
        public static ItemContainer CreateIndentedContainer(BaseItem item)
        {
            var ic = new ItemContainer
            {
                LayoutOrientation = eOrientation.Horizontal,
            };
            var lb = new LabelItem();
            lb.ThemeAware = true;
            lb.Width = Indent;
            ic.SubItems.Add(lb);
            ic.SubItems.Add(item);
            return ic;
        }
    }
}
