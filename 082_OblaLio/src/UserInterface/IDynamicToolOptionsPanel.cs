using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Host panel for a tool's dynamic options; groups are made with CreateGroup and shown through
    /// AddGroupItems.
    /// </summary>
    public interface IDynamicToolOptionsPanel
    {
        /// <summary>
        /// Takes untyped items, so the panel itself decides which item kinds it accepts.
        /// </summary>
        void AddGroupItems(params object[] groupItems);

        void Clear();

        bool Visible
        {
            get;
            set;
        }

        void Refresh();

        event EventHandler Loaded;

        /// <summary>
        /// Call after adding or resizing items so that inputs registered with AddAlignmentGroup
        /// line up again.
        /// </summary>
        void UpdateAlignment();

        /// <summary>
        /// Creates a single IDynamicToolOptionsPanelGroup that has a
        /// caption bar containing the provided text as well as as border.
        /// </summary>
        /// <param name="header">The header text for the caption bar used to group items created from this group.</param>
        /// <param name="image">The image for the header icon.</param>
        /// <param name="imageKey">A lookup for the image.</param>
        /// <param name="index">The position at which to place the group.</param>
        IDynamicToolOptionsPanelGroup CreateGroup(string header, Image image, string imageKey, int? index = null);

        /// <summary>
        /// Returns an IDynamicToolOptionsPanelGroup for this panel.
        /// This group will not have a caption bar and its layout will be independent from other groups.
        /// Must be used to correctly organize a single IDynamicToolOptionsPanelGroup that has no caption bar.
        /// </summary>
        IDynamicToolOptionsPanelGroup CreateGroup(bool hideOnCommandDisabled = false);
    }

    /// <summary>
    /// A disposable options container whose Create methods both build controls and add them to this
    /// group.
    /// </summary>
    public interface IDynamicToolOptionsPanelGroup : IDisposable, IOptionGroup, IOption
    {
        /// <summary>
        /// Sets the Header for a group that is created with a header, otherwise returns 'Group'
        /// </summary>
        string HeaderTextValue { get; set; }

        /// <summary>
        /// Width and height are optional; when null the control picks its own size.
        /// </summary>
        IImageOption CreateImage(Image bitmap, string imageResource = null, double? width = null, double? height = null);

        /// <summary>
        /// Adds a spacing label to option item container
        /// Size preset can be adjusted for your needs
        /// </summary>
        ILabelOption CreateVerticalSpacer(int height = 3);

        /// <summary>
        /// Builds a checkbox bound by name to a UI command; isGroup makes it usable as a container.
        /// </summary>
        ICheckBoxOption CreateCheckBox(string uiCommandName, bool isGroup = false);

        /// <summary>
        /// The subItems collection receives the new input, and index sets its place there.
        /// hasIsActive decides whether the input is selectable. A non-null journalActionName names
        /// the action recorded for value changes.
        /// </summary>
        INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index = 0, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null, UICommands.UICommand imageAssociatedUiCommand = null);
        /// <summary>
        /// rightOffset, height, fontSize and fontName are optional; null leaves the control's
        /// defaults in place.
        /// </summary>
        ITextInputOption CreateStringTextInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = default, float? fontSize = default, string fontName = null);
        /// <summary>
        /// The checkbox named by checkboxUICommandName sits inside the same control as the input.
        /// </summary>
        IInputOptionWithCheck CreateSelfContainedCheckBoxTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName);
        /// <summary>
        /// Same as CreateSelfContainedCheckBoxTextInput, but the input also shows a default value
        /// as a watermark.
        /// </summary>
        INumericInputOptionWithDefault CreateSelfContainedCheckBoxTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName);
        /// <summary>
        /// Inputs that share groupName act as one radio set, so only one can be checked at a time.
        /// </summary>
        IInputOptionWithCheck CreateSelfContainedRadioButtonTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName, string groupName = null);
        ILabelOption CreateLabel(OptionTextDelegate textDelegate);
        /// <summary>
        /// When isLayoutIndependent is true, this container's layout does not depend on other
        /// groups.
        /// </summary>
        IOptionGroup CreateItemContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false);

        /// <summary>
        /// Lays out its children in a single row.
        /// </summary>
        IOptionGroup CreateRowContainer();

        /// <summary>
        /// Takes the same orientation and layout arguments as CreateItemContainer but returns a
        /// rollover group.
        /// </summary>
        IRolloverOptionGroup CreateRolloverContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false);

        /// <summary>
        /// Adds a slider to the currently active item container.
        /// Creation of an item container must precede the use of this method
        /// Dynamic tool option items are by default added to the currently active item container.
        /// </summary>
        ISliderOption<int> CreateSliderDropdownButton(IHasIsActive hasIsActive, int index, Image image = null, int imagePaddingHorizontal = 8, bool canExtend = true);

        /// <summary>
        /// Makes a container whose items are shown indented under item.
        /// </summary>
        IOptionGroup CreateIndentedContainer(IOption item);

        /// <summary>
        /// Radio buttons that share a groupName are exclusive with each other.
        /// </summary>
        ICheckBoxOption CreateRadioButton(string uiCommandName, string groupName = null);
        IDropdownButtonOption CreateDropdownButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Default);
        IButtonOption CreateButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Default, string groupName = null);
        /// <summary>
        /// Same as the overload above, but with an explicit image size for the button.
        /// </summary>
        IButtonOption CreateButton(string uiCommandName, OptionImageSize size, OptionButtonStyle style = OptionButtonStyle.Default, string groupName = null);
        ILabelOption CreateHorizontalSpacer(int width = 10);
        /// <summary>
        /// Combo entries come from values, shown in list order.
        /// </summary>
        IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0);

        /// <summary>
        /// Adds a slider to the currently active item container.
        /// Creation of an item container must precede the use of this method
        /// Dynamic tool option items are by default added to the currently active item container.
        /// </summary>
        ISliderOption<int> CreateSlider(IHasIsActive hasIsActive, int index);

        /// <summary>
        /// A null minVal or maxVal leaves that end of the range open.
        /// </summary>
        ISpinInputOption CreateIntegerSpinInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int? minVal, int? maxVal, int indent = 0);
        /// <summary>
        /// The values list holds double?, so an entry may be null.
        /// </summary>
        IComboOption<double?> CreateNumericComboInput(ICollection<IOption> parentSubItemsCollection, NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0);
        INumericInputOptionWithDefault CreateTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false);

        /// <summary>
        /// Parameter order differs from CreateIntegerSpinInput: min and max come before index here.
        /// </summary>
        ISpinInputOptionWithDefault CreateIntegerSpinInputWithDefault(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent = 0);
        /// <summary>
        /// TEnum is limited to struct, and typeConverter turns enum values into the shown strings.
        /// </summary>
        IEnumComboOption<TEnum> CreateEnumComboInput<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, System.ComponentModel.TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct;

        IColorOption CreateColorDropdown(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, string CustomActionUiCommandName = null);

        /// <summary>
        /// When canDeselect is true, the user can clear the chosen command.
        /// </summary>
        IComboExtendedOption<UICommands.UICommand> CreateCommandListInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<UICommands.UICommand> commands, IHasIsActive hasIsActive, int index = 0, int indent = 0, bool canDeselect = false);
        /// <summary>
        /// Each tuple pairs a display label with a value; the values may be left out and set later through the option's Values.
        /// </summary>
        IExpanderOption CreateExpanderOption(string header, IList<Tuple<string, object>> values = null);

        /// <summary>
        /// Each tuple holds two strings, an IDerivedValue and a flag, for each measure entry.
        /// </summary>
        IMeasureOption CreateMeasureOption(IList< Tuple<string, string, IDerivedValue, bool> > values);

        IExternalScriptInputOption CreateExternalScriptInputOption(IInputHelperExternalOptions options);

        /// <summary>
        /// A notification handler for listeners of changes to the validation status of this container.
        /// </summary>
        event InputValueChangedEventHandler ValueChanged;
        /// <summary>
        /// Fires when the container's validation status changes, separately from value changes in
        /// ValueChanged.
        /// </summary>
        event InputValueChangedEventHandler ValidationChanged;
        /// <summary>
        /// Fires before input is validated, so listeners can inspect or adjust the value first.
        /// </summary>
        event EventHandler<InputPreValidationEventArgs> PreValidateInput;

        /// <summary>
        /// The given inputs are aligned with each other when UpdateAlignment runs.
        /// </summary>
        void AddAlignmentGroup(params IOption[] inputs);

        void Refresh();
    }
}
