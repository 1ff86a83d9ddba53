/*
 * Numeric inputs with a default value and a check box or radio button in front.
 * CheckBoxTextInputBase builds the check item in its constructor, returns it as the optional item,
 * and at Initialize enables the value controls to match its checked state. RadioButtonTextInput
 * draws the item as a radio button, binds it to a UI command named by the caller, and takes its
 * label from that command's text.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class RadioButtonTextInput : CheckBoxTextInputBase

    /// <exclude/>
    {
        /// <summary>
        /// The command name is kept so Initialize can bind the radio item after construction.
        /// </summary>
        private readonly string checkboxUICommandName;

        public static RadioButtonTextInput Create(IInputBaseParent parent,
            DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, OptionValueType valueType,
            IHasIsActive handler, int index, string checkboxUICommandName)
        {
            UICommandManager manager = UICommandManager.Instance;
            // The command is looked up once. The label delegate reads command.Text on each call,
            // so the label follows later changes to the command's text.
            UICommand command = manager.GetUICommand(checkboxUICommandName);
            var result = new RadioButtonTextInput(parent, parentSubItemsCollection, valueType, handler, index, checkboxUICommandName
                , (delegate()
                {
                    return command.Text;
                }));
            result.Initialize();
            return result;
        }

        private RadioButtonTextInput(IInputBaseParent parent, DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, OptionValueType valueType,
            IHasIsActive handler, int index, string checkboxUICommandName, OptionTextDelegate labelTextDelegate)
            : base(parent, parentSubItemsCollection, valueType, handler, index, labelTextDelegate, false, true)
        {
            this.checkboxUICommandName = checkboxUICommandName;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Binds the radio item to the named command once the base has built the controls.
            UICommandManager.Instance.SetUICommand(CheckBoxItem, checkboxUICommandName);
        }

        public bool Checked
        {
            get
            {
                return CheckBoxItem.Checked;
            }
            set
            {
                CheckBoxItem.Checked = value;
            }
        }
    }

    internal abstract class CheckBoxTextInputBase : TextInputWithDefault

    /// <exclude/>
    {
        private readonly CheckBoxItem checkBoxItem;

        protected CheckBoxTextInputBase(IInputBaseParent parent,
            DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, 
            OptionValueType valueType,
            IHasIsActive hasIsActive, int index, OptionTextDelegate labelTextDelegate, bool isCheckBoxTextVisible,
            bool isRadio)
            : base(parent, parentSubItemsCollection, valueType, hasIsActive, index, 0, labelTextDelegate)
        {
            // Created in the constructor, which runs before Create calls Initialize, so the item
            // already exists when GetOptionalItem and Initialize need it.
            this.checkBoxItem = new InputCheckBoxItem(this);
            this.checkBoxItem.ThemeAware = true;
            this.checkBoxItem.TextVisible = isCheckBoxTextVisible;
            // isRadio only changes how the item is drawn. The class and its events stay the same
            // for both styles.
            this.checkBoxItem.CheckBoxStyle = isRadio ? eCheckBoxStyle.RadioButton : eCheckBoxStyle.CheckBox;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The initial enable/disable state of the value item needs to be set after the check box has been created
            this.EnableControls(this.checkBoxItem.Checked);
        }

        protected CheckBoxItem CheckBoxItem
        {
            get { return checkBoxItem; }
        }

        protected override BaseItem GetOptionalItem()
        {
            return CheckBoxItem;
        }

        public event EventHandler CheckBoxChanged;

        protected virtual void OnCheckBoxChanged(EventArgs e)
        {
            if (CheckBoxChanged != null)
                CheckBoxChanged(this, e);
        }
    }
}
