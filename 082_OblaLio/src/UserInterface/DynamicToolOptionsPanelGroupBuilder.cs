/*
 * Wraps one option group that the panel creates and forwards nearly every member to it, so a
 * derived builder gets a group with its own header, events and factory methods. The constructor
 * asks the panel for the group, taking the header text, image and image key from its arguments or
 * else from the overridable header properties. It then subscribes to the group's three events and
 * raises this builder's events with the builder as sender. Every Create method hands back the
 * option the group builds, and the group decides where it is placed; Dispose releases the group.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Derived classes supply HeaderText and may override HeaderImage, HeaderImageKey, the On
    /// methods and Dispose(bool); the rest is a thin pass-through to the wrapped group.
    /// </summary>
    public abstract class DynamicToolOptionsPanelGroupBuilder : IDynamicToolOptionsPanelGroup
    {
        /// <summary>
        /// The panel passed to the constructor, kept so derived builders can reach it; this class
        /// itself uses it only to create the group.
        /// </summary>
        protected IDynamicToolOptionsPanel Panel;
        /// <summary>
        /// The group every member delegates to; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly IDynamicToolOptionsPanelGroup group;

        protected const int Indent = 15;
        /// <summary>
        /// These two defaults are what CreateVerticalSpacer() and CreateHorizontalSpacer() pass
        /// when called with no argument, so an empty call gives a height of 3 and a width of 10.
        /// </summary>
        protected const int DefaultVerticalSpacerHeight = 3;
        protected const int DefaultHorizontalSpacerWidth = 10;

        #region Header
        /// <summary>
        /// It is read inside the base constructor, before the derived constructor body runs, so an
        /// override must not depend on fields that body sets.
        /// </summary>
        protected abstract string HeaderText { get; }

        #region Constructors
        /// <summary>
        /// A non-null argument wins over the matching override: headerText "Move" is used as given,
        /// while null falls back to HeaderText. The same holds for headerImage and headerImageKey.
        /// index is passed to the panel unchanged, and null leaves the placement to the panel.
        /// </summary>
        public DynamicToolOptionsPanelGroupBuilder(IDynamicToolOptionsPanel panel, int? index = null, string headerText = null, string headerImageKey = null, Image headerImage = null)
        {
            Panel = panel;
            // The panel is passed the image before the image key, which is not the order of this
            // constructor's parameters.
            group = panel.CreateGroup(headerText ?? HeaderText, headerImage ?? HeaderImage, headerImageKey ?? HeaderImageKey, index);
            // Forwarding through the virtual On methods lets a derived class intercept group
            // events. The source is cast with as, so a source that is not an IOption arrives as
            // null.
            group.ValueChanged += delegate(object sender, InputValueChangedEventArgs args)
            {
                OnValueChanged(args.Source as IOption);
            };
            group.ValidationChanged += delegate(object sender, InputValueChangedEventArgs args)
            {
                OnValidationChanged(args.Source as IOption);
            };
            group.PreValidateInput += delegate(object sender, InputPreValidationEventArgs args)
            {
                // The same PreValidationEventArgs instance is passed on, so changes handlers make
                // to NewValue or ForceValueChanged are seen by whoever raised the group's event.
                OnPreValidateInput(args.Source as IOption, args.OriginalArgs);
            };

        }

        private void SubItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // e.NewItems is iterated with no null check, and each item is cast to IOption; an item
            // of another type makes the loop throw InvalidCastException.
            foreach (IOption option in e.NewItems)
            {
                group.SubItems.Add(option);
            }
        }
        #endregion

        /// <summary>
        /// Reads and writes go straight to the group, so the header text shown is the group's own
        /// and this builder keeps no copy.
        /// </summary>
        public string HeaderTextValue
        {
            get
            {
                return group.HeaderTextValue;
            }
            set
            {
                group.HeaderTextValue = value;
            }
        }

        public void Refresh()
        {
            group.Refresh();
        }

        #endregion Header

        #region Disposable
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// The group is disposed on every call. Dispose(bool) receives true only on the first call
        /// and false after it, because IsDisposed is set to true only once that call returns.
        /// </summary>
        public void Dispose()
        {
            group.Dispose();
            Dispose(!IsDisposed);
            IsDisposed = true;
        }

        /// <summary>
        /// Override this to do nothing when you don't need to dispose and override the disposable pattern
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
        #endregion Disposable        

        #region IOption and IDeclaredInput implementation

        public string Hint
        {
            get
            {
                return group.Hint;
            }
            set
            {
                group.Hint = value;
            }
        }

        public event InputValueChangedEventHandler ValueChanged;
        public event InputValueChangedEventHandler ValidationChanged;
        public event System.EventHandler<InputPreValidationEventArgs> PreValidateInput;

        /// <summary>
        /// No event is raised when there are no subscribers. Otherwise a new
        /// InputValueChangedEventArgs is built with this builder as sender, so handlers never see
        /// the group as sender.
        /// </summary>
        public virtual void OnValueChanged([CanBeNull] IOption source)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new InputValueChangedEventArgs(source));
            }
        }

        /// <summary>
        /// Works as OnValueChanged but for validation changes; an override that skips the base call
        /// stops the event from reaching this builder's subscribers.
        /// </summary>
        public virtual void OnValidationChanged([CanBeNull] IOption source)
        {
            if (ValidationChanged != null)
            {
                ValidationChanged(this, new InputValueChangedEventArgs(source));
            }
        }

        /// <summary>
        /// The source is wrapped together with args in a new InputPreValidationEventArgs. Handlers
        /// therefore reach the caller's object through OriginalArgs, not a copy.
        /// </summary>
        public virtual void OnPreValidateInput([CanBeNull] IOption source, PreValidationEventArgs args)
        {
            if (PreValidateInput != null)
            {
                PreValidateInput(this, new InputPreValidationEventArgs(source, args));
            }
        }
        #endregion

        #region IOption implementation

        /// <summary>
        /// It is read in the constructor only when no headerImage argument is given; returning null
        /// means the header has no image.
        /// </summary>
        [CanBeNull]
        protected virtual Image HeaderImage { get { return null; } }

        /// <summary>
        /// It is read in the constructor only when no headerImageKey argument is given.
        /// </summary>
        [CanBeNull]
        protected virtual string HeaderImageKey { get { return null; } }

        /// <summary>
        /// Enabled and Visible hold no state of their own; each get and set goes to the group.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return group.Enabled;
            }
            set
            {
                group.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return group.Visible;
            }
            set
            {
                group.Visible = value;
            }
        }

        /// <summary>
        /// It is read-only here, and its value comes from the group the panel created.
        /// </summary>
        public string CommandName
        {
            get
            {
                return group.CommandName;
            }
        }

        #endregion IOption implementation

        #region IDynamicToolOptionsPanel and IOptionGroup implementation
        /// <summary>
        /// This is the group's own collection, so adding to it adds options to the group directly.
        /// </summary>
        public ICollection<IOption> SubItems
        {
            get
            {
                return group.SubItems;
            }
        }

        public ILabelOption CreateVerticalSpacer(int height = DefaultVerticalSpacerHeight)
        {
            return group.CreateVerticalSpacer(height);
        }

        public ICheckBoxOption CreateCheckBox(string uiCommandName, bool isGroup = false)
        {
            return group.CreateCheckBox(uiCommandName, isGroup);
        }

        /// <summary>
        /// The full overload forwards every argument unchanged; the shorter overloads below fill in
        /// index 0 and the defaults.
        /// </summary>
        public INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null, OblaLio.UICommands.UICommand imageAssociatedCommand = null)
        {
            return group.CreateTextInput(subItems, valueType, labelTextDelegate, hasIsActive, index, indent, showSlider, updateOnSlide, journalActionName, imageAssociatedCommand);
        }

        /// <summary>
        /// A length input in this group, first in it, with no owner yet (set Owner); with positive
        /// it takes only positive lengths.
        /// </summary>
        public INumericInputOption CreateLengthInput(OptionTextDelegate labelTextDelegate, bool positive)
        {
            // It passes this group's own SubItems and index 0 and no active state. positive true
            // gives PositiveLength, false gives Length.
            return group.CreateTextInput(SubItems, positive ? OptionValueType.PositiveLength : OptionValueType.Length, labelTextDelegate, null, 0);
        }

        /// <summary>
        /// Same as the full overload with index 0, indent 0, no slider, no update on slide, no
        /// journal action name and no image command.
        /// </summary>
        public INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive)
        {
            return group.CreateTextInput(subItems, valueType, labelTextDelegate, hasIsActive, 0);
        }

        public IInputOptionWithCheck CreateSelfContainedCheckBoxTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            return group.CreateSelfContainedCheckBoxTextInput(subItems, valueType, hasIsActive, index, checkboxUICommandName);
        }

        public INumericInputOptionWithDefault CreateSelfContainedCheckBoxTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            return group.CreateSelfContainedCheckBoxTextInputWithDefault(subItems, valueType, hasIsActive, index, checkboxUICommandName);
        }

        public IInputOptionWithCheck CreateSelfContainedRadioButtonTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName, string groupName = null)
        {
            return group.CreateSelfContainedRadioButtonTextInput(subItems, valueType, hasIsActive, index, checkboxUICommandName, groupName);
        }

        /// <summary>
        /// One check box is made per name in list order. ToList runs the query at once, so every
        /// option exists before the method returns; an empty list gives an empty collection, and a
        /// null list throws from Select.
        /// </summary>
        public ICollection<ICheckBoxOption> CreateCheckBoxes(IList<string> uiCommandNames)
        {
            return uiCommandNames.Select(name => group.CreateCheckBox(name)).ToList();
        }

        /// <summary>
        /// Each radio button is made with no group name, the default of CreateRadioButton; to give
        /// a group name, call CreateRadioButton per name.
        /// </summary>
        public ICollection<ICheckBoxOption> CreateRadioButtons(IList<string> uiCommandNames)
        {
            return uiCommandNames.Select(name => group.CreateRadioButton(name)).ToList();
        }

        public ILabelOption CreateLabel([CanBeNull]OptionTextDelegate textDelegate)
        {
            return group.CreateLabel(textDelegate);
        }

        /// <summary>
        /// By default the container is vertical and not layout independent; both values go to the
        /// group unchanged.
        /// </summary>
        public IOptionGroup CreateItemContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            return group.CreateItemContainer(orientation, isLayoutIndependent);
        }

        public IOptionGroup CreateRowContainer()
        {
            return group.CreateRowContainer();
        }

        /// <summary>
        /// By default the image padding is 8 and the button can extend; these defaults are set
        /// here, not by the group.
        /// </summary>
        public ISliderOption<int> CreateSliderDropdownButton(IHasIsActive hasIsActive, int index, Image image = null, int imagePaddingHorizontal = 8, bool canExtend = true)
        {
            return group.CreateSliderDropdownButton(hasIsActive, index, image, imagePaddingHorizontal, canExtend);
        }

        public IOptionGroup CreateIndentedContainer(IOption item)
        {
            return group.CreateIndentedContainer(item);
        }

        public ICheckBoxOption CreateRadioButton(string uiCommandName, string groupName = null)
        {
            return group.CreateRadioButton(uiCommandName, groupName);
        }

        public IDropdownButtonOption CreateDropdownButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Default)
        {
            return group.CreateDropdownButton(uiCommandName, style);
        }

        /// <summary>
        /// True shows only the command's image (the style the move tool's HUD gives the same
        /// orientation drop-down), false the default style.
        /// </summary>
        public IDropdownButtonOption CreateDropdownButton(string uiCommandName, bool imageOnly)
        {
            return group.CreateDropdownButton(uiCommandName, imageOnly ? OptionButtonStyle.ImageOnlyAlways : OptionButtonStyle.Default);
        }

        /// <summary>
        /// groupName defaults to null, as in CreateRadioButton.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Default, string groupName = null)
        {
            return group.CreateButton(uiCommandName, style, groupName);
        }

        public ILabelOption CreateHorizontalSpacer(int width = DefaultHorizontalSpacerWidth)
        {
            return group.CreateHorizontalSpacer(width);
        }

        /// <summary>
        /// The shorter overload at 689 forwards the same arguments with index 0.
        /// </summary>
        public IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            return group.CreateComboInput(subItems, labelTextDelegate, values, hasIsActive, index, indent);
        }

        public IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive)
        {
            return group.CreateComboInput(subItems, labelTextDelegate, values, hasIsActive, 0);
        }

        /// <summary>
        /// Every button gets the same style, and the group name is left at its default. The list is
        /// made at once, in the enumeration order of uiCommandNames.
        /// </summary>
        public ICollection<IButtonOption> CreateButtons(ICollection<string> uiCommandNames, OptionButtonStyle style = OptionButtonStyle.Default)
        {
            return uiCommandNames.Select(name => group.CreateButton(name, style)).ToList();
        }

        public ISliderOption<int> CreateSlider(IHasIsActive hasIsActive, int index)
        {
            return group.CreateSlider(hasIsActive, index);
        }

        public ITextInputOption CreateStringTextInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = null, float? fontSize = null, string fontName = null)
        {
            return group.CreateStringTextInput(subItems, labelTextDelegate, hasIsActive, index, indent, rightOffset, height, fontSize, fontName);
        }

        /// <summary>
        /// minVal and maxVal are nullable, and they come before indent here but after hasIsActive.
        /// CreateIntegerSpinInputWithDefault takes them before index, so check the order when
        /// changing a call.
        /// </summary>
        public ISpinInputOption CreateIntegerSpinInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int? minVal, int? maxVal, int indent = 0)
        {
            return group.CreateIntegerSpinInput(subItems, labelTextDelegate, hasIsActive, index, minVal, maxVal, indent);
        }

        /// <summary>
        /// Hands the given inputs to the group as one array; with no arguments it passes an empty
        /// array.
        /// </summary>
        public void AddAlignmentGroup(params IOption[] inputs)
        {
            group.AddAlignmentGroup(inputs);
        }

        public IComboOption<double?> CreateNumericComboInput(ICollection<IOption> parentSubItemsCollection, NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            return group.CreateNumericComboInput(parentSubItemsCollection, valueType, labelTextDelegate, values, hasIsActive, index, indent);
        }

        /// <summary>
        /// Forwards the same kind of call as CreateTextInput, but with no journal action name or
        /// image command.
        /// </summary>
        public INumericInputOptionWithDefault CreateTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false)
        {
            return group.CreateTextInputWithDefault(subItems, valueType, labelTextDelegate, hasIsActive, index, indent, showSlider, updateOnSlide);
        }

        public ISpinInputOptionWithDefault CreateIntegerSpinInputWithDefault(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent = 0)
        {
            return group.CreateIntegerSpinInputWithDefault(subItems, labelTextDelegate, hasIsActive, minVal, maxVal, index, indent);
        }

        public IEnumComboOption<TEnum> CreateEnumComboInput<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct
        {
            return group.CreateEnumComboInput<TEnum>(subItems, labelTextDelegate, typeConverter, hasIsActive, index, indent);
        }

        /// <summary>
        /// It forwards the same arguments to the same group method as CreateEnumComboInput above,
        /// so the two give the same result.
        /// </summary>
        public IEnumComboOption<TEnum> CreateEnumComboInputSub<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct
        {
            return group.CreateEnumComboInput<TEnum>(subItems, labelTextDelegate, typeConverter, hasIsActive, index, indent);
        }

        /// <summary>
        /// This overload adds an image size ahead of the style and group name; the other
        /// CreateButton forwards without one.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionImageSize size, OptionButtonStyle style = OptionButtonStyle.Default, string groupName = null)
        {
            return group.CreateButton(uiCommandName, size, style, groupName);
        }

        /// <summary>
        /// The custom action command name defaults to null and goes to the group unchanged.
        /// </summary>
        public IColorOption CreateColorDropdown(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, string CustomActionUiCommandName = null)
        {
            return group.CreateColorDropdown(subItems, labelTextDelegate, hasIsActive, index, CustomActionUiCommandName);
        }

        /// <summary>
        /// bitmap is passed as given, and imageResource, width and height default to null.
        /// </summary>
        public IImageOption CreateImage(Image bitmap, [CanBeNull] string imageResource = null, double? width = null, double? height = null)
        {
            return group.CreateImage(bitmap, imageResource, width, height);
        }

        public IRolloverOptionGroup CreateRolloverContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            return group.CreateRolloverContainer(orientation, isLayoutIndependent);
        }

        public IComboExtendedOption<OblaLio.UICommands.UICommand> CreateCommandListInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<OblaLio.UICommands.UICommand> commands, IHasIsActive hasIsActive, int index, int indent = 0, bool canDeselect = false)
        {
            return group.CreateCommandListInput(subItems, labelTextDelegate, commands, hasIsActive, index, indent, canDeselect);
        }

        public IExpanderOption CreateExpanderOption(string header, IList<System.Tuple<string, object>> values)
        {
            return group.CreateExpanderOption(header, values);
        }

        /// <summary>
        /// Each tuple holds two strings, a derived value and a flag, and the whole list goes to the
        /// group as it is.
        /// </summary>
        public IMeasureOption CreateMeasureOption(IList<System.Tuple<string, string, IDerivedValue, bool>> values)
        {
            return group.CreateMeasureOption(values);
        }
        /// <summary>
        /// The options object goes to the group unchanged, and the group creates the option from
        /// it.
        /// </summary>
        public IExternalScriptInputOption CreateExternalScriptInputOption(IInputHelperExternalOptions options)
        {
            return group.CreateExternalScriptInputOption(options);
        }
        #endregion
    }
}
