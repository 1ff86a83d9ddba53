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
