/*
 * Builds DotNetBar toolbar content by adding items to its own SubItems in call order: fixed-size
 * blank labels as spacers, nested containers, labels, and controls bound to UI commands by name.
 * Most controls are made by DynamicControlHelper and appended here. Each Add method that creates a
 * single control returns it so the caller can adjust it further. Nested containers are also
 * DynamicItemContainer, so a caller can chain AddContainer calls to build horizontal and vertical
 * layouts.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace OblaLio
{
    using UserInterface;
    using UICommands;
    internal sealed class DynamicItemContainer : ItemContainer
    {
        public DynamicItemContainer()
        {
            // Set at construction so that every container made here, including the nested ones
            // from AddContainer, follows the current theme.
            ThemeAware = true;
        }

        public void AddHorizontalSpacer(int width = 3)
        {
            // An empty LabelItem takes up space without showing anything, so its Width alone sets
            // the gap, 3 by default.
            var lb = new LabelItem() { Width = width };
            SubItems.Add(lb);
        }

        public void AddVerticalSpacer(int height)
        {
            // The width is fixed at 3 and only the height is set by the caller, so in a vertical
            // stack the gap is as tall as height.
            var lb = new LabelItem() { Width = 3, Height = height };
            SubItems.Add(lb);
        }

        public void AddHorizontalSpacerWithSeparator(int width = 3)
        {
            // Adds two labels: a plain spacer and then one with BeginGroup set. The group boundary
            // therefore falls between them, so a width of 3 gives 6 units in total.
            AddHorizontalSpacer(width);
            var lb = new LabelItem() { Width = width, BeginGroup = true };
            SubItems.Add(lb);
        }

        public void AddVerticalSpacerWithSeparator(int height)
        {
            AddVerticalSpacer(height);
            var lb = new LabelItem() { Width = 3, Height = height, BeginGroup = true };
            SubItems.Add(lb);
        }

        public DynamicItemContainer AddContainer(eOrientation orientation)
        {
            // The child is added before it is returned, so any items the caller adds to it later
            // appear at this point in the parent's order.
            var ic = new DynamicItemContainer { Orientation = orientation };
            SubItems.Add(ic);
            return ic;
        }

        public LabelItem AddLabel(string text)
        {
            var lb = DynamicControlHelper.CreateLabel(text);
            SubItems.Add(lb);
            return lb;
        }

        public ButtonItem AddButton(string uiCommandName)
        {
            return AddButton(uiCommandName, false);
        }

        public ButtonItem AddButton(string uiCommandName, bool isGroup)
        {
            // Goes through the helper so that the new button gets the theme, the default style and
            // its command binding in one place.
            var bt = DynamicControlHelper.CreateButton(uiCommandName, eButtonStyle.Default, isGroup);
            SubItems.Add(bt);
            return bt;
        }

        public CheckBoxItem AddCheckBox(string uiCommandName, bool isGroup = false)
        {
            var bt = DynamicControlHelper.CreateCheckBox(uiCommandName, isGroup);
            SubItems.Add(bt);
            return bt;
        }

        public CheckBoxItem AddRadioButton(string uiCommandName, bool isGroup = false)
        {
            var bt = DynamicControlHelper.CreateRadioButton(uiCommandName, isGroup);
            SubItems.Add(bt);
            return bt;
        }

        public void AddButtons(IList<string> uiCommandNames)
        {
            // Adds every button in one AddRange call, in list order and with no group breaks. An
            // empty list adds nothing.
            SubItems.AddRange(DynamicControlHelper.CreateButtons(uiCommandNames, eButtonStyle.Default));
        }

        public ComboBoxItem AddComboBox(string uiCommandName, string initialValue)
        {
            var cb = new ComboBoxItem
            {
                ComboWidth = 70,
                DropDownHeight = 120,
                DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown,
                ItemHeight = 12
            };

            // While SpecialResultsActive is set, the combo box text is drawn in the system
            // ControlText colour.
            if (GraphicsSceneContext.SpecialResultsActive)
            {
                cb.ComboBoxEx.ForeColor = System.Drawing.SystemColors.ControlText;
            }

            // The command is bound before Text is set, and the initial value is applied only when
            // a command name was given. A null or empty name leaves the box empty.
            UICommandManager.Instance.SetUICommand(cb, uiCommandName);
            if (!string.IsNullOrEmpty(uiCommandName))
                cb.Text = initialValue;
            SubItems.Add(cb);
            return cb;
        }

        public ColorButton AddColorButton()
        {
            // Bound to the command named "Color" rather than to a name from the caller, so every
            // colour button added here shares that one command.
            var bt = new ColorButton(ColorButton.ButtonSize.Small, true, true, true, true, true, null);
            UICommandManager.Instance.SetUICommand(bt, "Color");
            SubItems.Add(bt);
            return bt;
        }

        public void AddStyleButton()
        {
            var bt = AddButton("StyleSameAs");
            // AutoExpandOnClick makes a click open the two sub-buttons added below instead of only
            // running StyleSameAs.
            bt.AutoExpandOnClick = true;
            bt.SubItems.Add(DynamicControlHelper.CreateButton("StyleTransparent", eButtonStyle.Default, false));
            bt.SubItems.Add(DynamicControlHelper.CreateButton("StyleOpaque", eButtonStyle.Default, false));
        }
    }
}
