namespace OblaLio.UserInterface.DxUI
{
    public enum ControlState
    {
        Normal,
        Disabled,
        Hidden,
        Focus,
        MouseOver,
        Pressed,
        /// <summary>
        /// LastState marks the end and gives the count of real states, six, for sizing per-state
        /// arrays.
        /// </summary>
        LastState,
        // Callers' spellings: a checked button is drawn in the pressed state, as ToolBarButton
        // draws it; Focused is Focus.
        Checked = Pressed,
        Focused = Focus,
    }

    public enum ControlType
    {
        StaticText,
        Button,
        CheckBox,
        RadioButton,
        ComboBox,
        Slider,
        ListBox,
        EditBox,
        Scrollbar,
        Custom,
        // The graphics window's own controls (088 DxUI), after the stock ones; None marks a
        // control of no type (CoordSysDialog's widget).
        None,
        Image,
        ToolBarButton,
        ToolBarButtonGroup,
        ToolGuideButtonGroup,
        OptionsButton,
    }

    public struct ElementHolder
    {
        public ControlType ControlType;
        /// <summary>
        /// Index of the element within the set of elements for its control type.
        /// </summary>
        public uint ElementIndex;
        public Element Element;
    }
}
