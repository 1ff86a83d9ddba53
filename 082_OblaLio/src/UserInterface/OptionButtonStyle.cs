/*
 * Display styles for option buttons, as plain sequential values rather than flags.
 */
namespace OblaLio.UserInterface
{
    public enum OptionButtonStyle
    {
        Default,
        TextOnlyAlways,
        ImageAndText,
        ImageOnlyAlways,
        ImageOnly,
        /// <summary>
        /// TextOnly is another name for TextOnlyAlways (1).
        /// </summary>
        TextOnly = TextOnlyAlways,
        /// <summary>
        /// CheckBox and CheckButton are set explicitly to 5 and 6, the values that follow ImageOnly
        /// (4), so Radio continues at 7.
        /// </summary>
        CheckBox = 5,
        Checkbox = CheckBox,
        CheckButton = 6,
        Radio,
        Toggle,
        PushButton,
        GroupButton,
        CheckedDropdownButton,
        SimpleDropdown,
        DefaultAndTextOption,
        DropDownRow,
        Button,
        ButtonAndText,
        Caption,
        Check,
        CheckString,
        Command,
        ContainsImage,
        Icon,
        Image,
        ImageSmall,
        ImageLeftTextBelow,
        NormalWithImageAndText,
        Text,
        /// <summary>
        /// All is only the last value (28), not a combination of the others.
        /// </summary>
        All
    }
}
