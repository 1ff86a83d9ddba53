/*
 * Adapts the toolkit-based option group to the OblaLio IOptionGroup contract: header and image are
 * forwarded to the backing expander, and the factory methods build toolkit option view models.
 * Most input factories add the new option to the caller's subItems collection and route its
 * ValueChanged, PreValidate and ValidationChange events through the group's private handlers.
 * Those handlers re-raise them as the group's own ValueChanged, PreValidateInput and
 * ValidationChanged, with the group as sender. Every subscription is paired with an unsubscribing
 * lambda on Disposed, so calling Dispose detaches all wired options at once. Buttons, containers,
 * labels and the other unwired factories simply return a new view model for the caller to place.
 */
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.ViewModels.Toolkit.Options
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    internal partial class MelmedexOptionGroupViewModel : OblaLio.UserInterface.IOptionGroup
    {
        /// <summary>
        /// A group has no UI command of its own, so this is null for every instance.
        /// </summary>
        public string CommandName { get { return null; } }

        /// <summary>
        /// Header of the option
        /// </summary>
        public string HeaderTextValue { get { return _expander.Text; } set { _expander.Text = value; } }

        /// <summary>
        /// Header image of the option
        /// </summary>
        public object ImageKeyValue { get { return _expander.ImageKey; } set { _expander.ImageKey = value; } }

        /// <summary>
        /// Hint of the option
        /// </summary>
        /// <remarks>Only displayed if there is a hint, otherwise the expander control does not display the tooltip.</remarks>
        public string Hint
        {
            // Returns the raw hint string; the visible tooltip is the separate ToolTip view model
            // built by the setter.
            get { return _hint; }
            // Reassigning an equal string does nothing, so setting "Grid" twice builds only one
            // tooltip view model.
            set
            {
                if (_hint != value)
                {
                    _hint = value;
                    // Null and empty hints both clear ToolTip, so the expander shows no tooltip
                    // rather than an empty one.
                    if (!string.IsNullOrEmpty(_hint))
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = _hint };
                    else
                        ToolTip = null;
                }
            }
        }

        /// <summary>
        /// List of sub-items in this container
        /// </summary>
        public ICollection<IOption> SubItems { get { return _SubItems; } }

        /// <summary>
        /// PreValidate Event.
        /// </summary>
        public event EventHandler<InputPreValidationEventArgs> PreValidateInput;

        #pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>
        /// Raised by OptionValidationChange whenever a wired spin or text input reports a
        /// validation change; the originating option travels inside the event args.
        /// </summary>
        public event InputValueChangedEventHandler ValidationChanged;
        #pragma warning restore CS0618

        #pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>
        /// Raised by OptionValueChanged for every option a factory below has wired, whichever
        /// collection the option was added to.
        /// </summary>
        public event InputValueChangedEventHandler ValueChanged;
        #pragma warning restore CS0618

        /// <summary>
        /// Each wiring factory appends a lambda here that removes its handlers, and Dispose raises
        /// this event to run them all.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Style maps to two flags: CheckedDropdownButton sets both, CheckButton only showCheck,
        /// PushButton and SimpleDropdown only showDrop. The button is returned unwired and not
        /// added to any collection.
        /// </summary>
        public IDropdownButtonOption CreateDropdownButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.PushButton)
        {
            var showDrop = style == OptionButtonStyle.PushButton || style == OptionButtonStyle.CheckedDropdownButton || style == OptionButtonStyle.SimpleDropdown;
            var showCheck = style == OptionButtonStyle.CheckedDropdownButton || style == OptionButtonStyle.CheckButton;

            return new MelmedexOptionSplitButtonViewModel(uiCommandName, showCheck, showDrop, _hideOnDisabled);
        }

        /// <summary>
        /// Forwards to the sized overload with the 16x16 image size and the same style.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.PushButton, string groupName = null)
        {
            return CreateButton(uiCommandName, OptionImageSize.Size16x16, style, null);
        }

        /// <summary>
        /// Convert maps the size to the toolkit enum and throws ArgumentOutOfRangeException for any
        /// value outside the four known sizes; the flag mapping matches CreateDropdownButton.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionImageSize size, OptionButtonStyle style = OptionButtonStyle.PushButton, string groupName = null)
        {
            var showDrop = style == OptionButtonStyle.PushButton || style == OptionButtonStyle.CheckedDropdownButton || style == OptionButtonStyle.SimpleDropdown;
            var showCheck = style == OptionButtonStyle.CheckedDropdownButton || style == OptionButtonStyle.CheckButton;

            return new MelmedexOptionSplitButtonViewModel(uiCommandName, showCheck, showDrop, _hideOnDisabled) { ImageSize = Convert(size) };
        }

        /// <summary>
        /// Like the buttons, the check box inherits the group's hide-on-disabled setting and is
        /// returned unwired.
        /// </summary>
        public ICheckBoxOption CreateCheckBox(string uiCommandName, bool isGroup = false)
        {
            return new MelmedexOptionCheckBoxViewModel(uiCommandName, _hideOnDisabled);
        }

        public IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            // The index makes the journal action name per control, e.g. index 3 gives
            // "EnterComboAction3".
            var actionName = string.Format(ComboBoxJournalActionFormat, index);
            // The label delegate is invoked once here, so the label is a snapshot and later
            // changes to its source are not picked up; values is copied to an array.
            var option = new MelmedexOptionComboBoxViewModel(actionName, hasIsActive, labelTextDelegate(), values.ToArray(), 0);
            subItems.Add(option);
            // Subscribe first, then register the matching unsubscribe on Disposed so Dispose
            // undoes exactly this wiring.
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IEnumComboOption<TEnum> CreateEnumComboInput<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct
        {
            var actionName = string.Format(ComboBoxJournalActionFormat, index);
            // The type converter is handed to the enum combo unchanged; naming and wiring follow
            // the string combo.
            var option = new MelmedexOptionEnumComboBoxViewModel<TEnum>(actionName, hasIsActive, labelTextDelegate(), typeConverter);
            subItems.Add(option);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IComboOption<double?> CreateNumericComboInput(ICollection<IOption> subItems, NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            var actionName = string.Format(ComboBoxJournalActionFormat, index);
            // Same naming and wiring as the string combo, with the nullable values copied to an
            // array.
            var option = new MelmedexOptionNumericComboBoxViewModel(actionName, hasIsActive, labelTextDelegate(), values.ToArray(), 0);
            subItems.Add(option);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IOptionGroup CreateItemContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            // Only orientation is carried over; an unknown orientation makes Convert throw
            // ArgumentOutOfRangeException.
            return new MelmedexOptionContainerViewModel { Orientation = Convert(orientation) };
        }

        public IOptionGroup CreateRowContainer()
        {
            // A row container is always horizontal, with no conversion step.
            return new MelmedexOptionContainerViewModel { Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal };
        }

        public IOptionGroup CreateIndentedContainer(IOption item)
        {
            // The collection initializer adds item to the new container's SubItems, giving a
            // one-item indented container.
            return new MelmedexOptionContainerViewModel { Indented = true, SubItems = { item } };
        }

        public ISpinInputOption CreateIntegerSpinInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int? minVal, int? maxVal, int indent = 0)
        {
            // Forwards to the WithDefault variant, which takes minVal and maxVal before index, so
            // the arguments are reordered here.
            return CreateIntegerSpinInputWithDefault(subItems, labelTextDelegate, hasIsActive, minVal, maxVal, index, indent);
        }

        public ISpinInputOptionWithDefault CreateIntegerSpinInputWithDefault(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent = 0)
        {
            // Index 2 gives "IntegerSpinInputAction2". All three events are wired before the
            // option is added to subItems, and one Disposed lambda removes all three.
            var actionName = string.Format(IntegerSpinJournalActionFormat, index);
            var option = new MelmedexOptionSpinBoxViewModel(actionName, hasIsActive, labelTextDelegate());
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }

        public INumericInputOptionWithDefault CreateTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false)
        {
            var actionName = string.Format(TextInputJournalActionFormat, index);
            var option = new MelmedexOptionNumericTextBoxViewModel(actionName, hasIsActive, labelTextDelegate(), valueType, showSlider, updateOnSlide);
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }

        public INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null, UICommand imageAssociatedCommand = null)
        {
            // A non-empty journalActionName is used as given; null or "" falls back to the index
            // format, e.g. index 5 gives "EnterTextAction5".
            if (string.IsNullOrEmpty(journalActionName))
                journalActionName = string.Format(TextInputJournalActionFormat, index);
            
            var option = new MelmedexOptionNumericTextBoxViewModel(journalActionName, hasIsActive, labelTextDelegate(), valueType, showSlider, updateOnSlide);
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds the same text-with-check view model as CreateSelfContainedCheckBoxTextInput and
        /// returns it through the with-default interface.
        /// </summary>
        public INumericInputOptionWithDefault CreateSelfContainedCheckBoxTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            var actionName = string.Format(TextInputJournalActionFormat, index);
            var option = new MelmedexOptionNumericTextBoxWithCheckViewModel(actionName, hasIsActive, checkboxUICommandName, valueType, false);
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// The check box is named by checkboxUICommandName, while the text part uses the
        /// index-based journal name.
        /// </summary>
        public IInputOptionWithCheck CreateSelfContainedCheckBoxTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            var actionName = string.Format(TextInputJournalActionFormat, index);
            var option = new MelmedexOptionNumericTextBoxWithCheckViewModel(actionName, hasIsActive, checkboxUICommandName, valueType, false);
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Same wiring as the check-box variant but builds the radio-button text view model.
        /// </summary>
        public IInputOptionWithCheck CreateSelfContainedRadioButtonTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName, string groupName = null)
        {
            var actionName = string.Format(TextInputJournalActionFormat, index);
            var option = new MelmedexOptionNumericTextBoxWithRadioViewModel(actionName, hasIsActive, checkboxUICommandName, valueType, false);
            option.ValueChanged += OptionValueChanged;
            option.PreValidate += OptionPreValidate;
            option.ValidationChange += OptionValidationChange;
            Disposed += (s, a) => { option.ValueChanged -= OptionValueChanged; option.PreValidate -= OptionPreValidate; option.ValidationChange -= OptionValidationChange; };
            subItems.Add(option);
            return option;
        }


        /// <summary>
        /// Radio buttons, like check boxes, are returned unwired and carry the group's
        /// hide-on-disabled setting.
        /// </summary>
        public ICheckBoxOption CreateRadioButton(string uiCommandName, string groupName = null)
        {
            return new MelmedexOptionRadioButtonViewModel(uiCommandName, _hideOnDisabled);
        }


        /// <summary>
        /// The rollover container is created with toolkit defaults; neither argument is applied.
        /// </summary>
        public IRolloverOptionGroup CreateRolloverContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            return new MelmedexOptionRolloverContainerViewModel();
        }

        public ILabelOption CreateLabel(OptionTextDelegate textDelegate)
        {
            // The label text is read once from the delegate at creation time.
            return new MelmedexOptionLabelViewModel { Text = textDelegate() };
        }

        public ILabelOption CreateHorizontalSpacer(int width = 10)
        {
            // A spacer is an invisible label; the group's Visible is true only while some sub-item
            // is visible, so spacers never keep a group shown.
            return new MelmedexOptionLabelViewModel { Visible = false };
        }

        public ILabelOption CreateVerticalSpacer(int height = 3)
        {
            // Same invisible label as the horizontal spacer.
            return new MelmedexOptionLabelViewModel { Visible = false };
        }

        public ITextInputOption CreateStringTextInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = null, float? fontSize = default(float?), string fontName = null)
        {
            var actionName = string.Format(TextInputJournalActionFormat, index);
            // This constructor takes the label before the action name, unlike the other input view
            // models.
            var option = new MelmedexOptionTextBoxViewModel(labelTextDelegate(), actionName, hasIsActive);
            subItems.Add(option);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public ISliderOption<int> CreateSlider(IHasIsActive hasIsActive, int index)
        {
            // The slider is wired but not added to any collection, so the caller must place it.
            var actionName = string.Format(SliderJournalActionFormat, index);
            var option = new MelmedexOptionSliderViewModel(actionName, hasIsActive);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public ISliderOption<int> CreateSliderDropdownButton(IHasIsActive hasIsActive, int index, Image image = null, int imagePaddingHorizontal = 8, bool canExtend = true)
        {
            var actionName = string.Format(SliderJournalActionFormat, index);
            // The dropdown slider shares the slider journal format and, like CreateSlider, is
            // returned without being added to a collection.
            var option = new MelmedexOptionDropdownSliderViewModel(actionName, hasIsActive);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IColorOption CreateColorDropdown(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, string CustomActionUiCommandName = null)
        {
            var actionName = string.Format(ColorPickJournalActionFormat, index);
            // Named with the colour-pick format, e.g. index 1 gives "SelectColorAction1".
            var option = new MelmedexOptionColorBoxViewModel(actionName, hasIsActive, labelTextDelegate());
            subItems.Add(option);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IImageOption CreateImage(Image bitmap, string imageResource = null, double? width = null, double? height = null)
        {
            var option = new MelmedexOptionImageViewModel();
            // A null bitmap leaves the view model's default Value untouched.
            if (bitmap != null)
                option.Value = bitmap;

            // ImageKey is always assigned, even when null.
            option.ImageKey = imageResource;
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IExternalScriptInputOption CreateExternalScriptInputOption(IInputHelperExternalOptions options)
        {
            // As the tool options group does: returned to the caller, not added to a collection.
            return new OblaLio.ViewModels.Options.ExternalScriptInputViewModel(options);
        }

        public IComboExtendedOption<UICommand> CreateCommandListInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<UICommand> commands, IHasIsActive hasIsActive, int index, int indent = 0, bool canDeselect = false)
        {
            // The tool options group's command combo, named and wired as this group's other combos.
            var actionName = string.Format(ComboBoxJournalActionFormat, index);
            // The label delegate is evaluated once here, as in the other combo factories.
            var option = new OblaLio.ViewModels.Options.ToolOptionsCommandComboBoxViewModel(commands, labelTextDelegate(), actionName, hasIsActive);
            subItems.Add(option);
            option.ValueChanged += OptionValueChanged;
            Disposed += (s, a) => option.ValueChanged -= OptionValueChanged;
            return option;
        }

        public IExpanderOption CreateExpanderOption(string header, IList<Tuple<string, object>> values)
        {
            // As the tool options group does: returned to the caller, which places it.
            return new OblaLio.ViewModels.Options.ToolOptionsExpanderViewModel(header, values);
        }

        public IMeasureOption CreateMeasureOption(IList<Tuple<string, string, IDerivedValue, bool>> values)
        {
            // The measure view model is returned unwired; the group does not subscribe to any of
            // its events.
            return new OblaLio.ViewModels.Options.ToolOptionsMeasureViewModel(values);
        }

        /// <summary>
        /// The body is empty, so calling it changes neither layout nor sub-items.
        /// </summary>
        public void AddAlignmentGroup(params IOption[] inputs)
        {
        }

        /// <summary>
        /// Handlers stay attached to Disposed, so a second call re-runs the unsubscribes, and in C#
        /// removing a handler that is not attached does nothing.
        /// </summary>
        public void Dispose()
        {
            Disposed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The body is empty; the view updates through SubItemsCollectionChanged and item property
        /// changes instead.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
