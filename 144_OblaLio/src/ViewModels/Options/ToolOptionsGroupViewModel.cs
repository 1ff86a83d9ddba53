/*
 * Builds the view model for one titled group in a tool options panel and serves as the factory for
 * every control placed inside it. Each Create method builds a child view model and hooks its
 * Dispose onto this group's Disposed event, so disposing the group tears down everything it
 * created. Input-style factories also add the child to the caller's subItems collection. They
 * subscribe the group to the child's change, validation or pre-validation events, which are
 * re-raised as the group's own ValueChanged, ValidationChanged and PreValidateInput with the group
 * as sender. Whether a group is expanded is kept in a static table per active tool type and group
 * name, so it carries across instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DrawingImage = System.Drawing.Image;

namespace OblaLio.ViewModels.Options
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    /// <summary>
    /// Panel group that lays its rows out vertically. It owns every child it creates through its
    /// factory methods: their disposal is bound to this group's Disposed event. Text, spin, combo,
    /// color and slider children report through it, since their events are forwarded as the group's
    /// own events with the group as sender.
    /// </summary>
    internal class ToolOptionsGroupViewModel : ToolOptionsContainerViewModel, IToolOptionsGroupViewModel, IDynamicToolOptionsPanelGroup, IOptionGroup, IOption
    {
        /// <summary>
        /// Backing field for Name, which also serves as the header text and as the key for
        /// remembered expansion state.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Pattern for text input journal action names: index 3 gives "EnterTextAction3", the same
        /// form the text input factories build with an inline literal.
        /// </summary>
        private const string TextInputJournalActionFormat = "EnterTextAction{0}";

        /// <summary>
        /// Pattern for combo journal action names, for example "EnterComboAction0" for index 0.
        /// </summary>
        private const string ComboBoxJournalActionFormat = "EnterComboAction{0}";

        /// <summary>
        /// Pattern for integer spin journal action names, for example "IntegerSpinInputAction5" for
        /// index 5.
        /// </summary>
        private const string IntegerSpinJournalActionFormat = "IntegerSpinInputAction{0}";

        /// <summary>
        /// Pattern for color picker journal action names, for example "SelectColorAction1" for
        /// index 1.
        /// </summary>
        private const string ColorPickJournalActionFormat = "SelectColorAction{0}";

        /// <summary>
        /// Pattern for slider journal action names, for example "SliderAction2" for index 2.
        /// </summary>
        private const string SliderJournalActionFormat = "SliderAction{0}";

        /// <summary>
        /// A panel group under the given header, its rows stacked vertically; the header image, if
        /// any, is shown converted to a WPF image.
        /// </summary>
        public ToolOptionsGroupViewModel(string header, DrawingImage image, string imageKey)
            : base(System.Windows.Controls.Orientation.Vertical)
        {
            // Goes through the Name setter, so a change notification for Name is raised during
            // construction.
            Name = header;
            // Only a System.Drawing.Bitmap is converted. Any other Image subtype, or null, leaves
            // the group with no image.
            Image = image is System.Drawing.Bitmap bitmap ? CommandViewModel.Convert(bitmap) : null;
            // An image key can be supplied alone, for a resource-based image, while Image stays
            // null.
            ImageKey = imageKey;
        }

        /// <summary>
        /// A panel group read from tool options markup: its label is the header and each element
        /// becomes its option view model.
        /// </summary>
        public ToolOptionsGroupViewModel(OblaLio.Xsd.CT_Group group)
            : this(group.label, null, null)
        {
            // A null Items array from the markup is treated as empty. Elements that the helper
            // converts to null are dropped, so unsupported markup elements produce no row. Items
            // is assigned after the chained constructor has already set the header.
            Items = new ObservableCollection<IToolOptionsBaseViewModel>((group.Items ?? new object[0]).Select(ToolOptionsXmlHelper.Convert).Where(i => i != null));
        }

        /// <summary>
        /// Raises a change notification only when the value actually differs. Setting the same
        /// string again is silent.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    Notify("Name");
                }
            }
        }

        /// <summary>
        /// Alias for Name. Writing it raises the Name notification, not one for HeaderTextValue.
        /// </summary>
        public string HeaderTextValue
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// Maps the panel's image size to the view model scale, where Normal becomes Medium. Any
        /// value outside the four listed cases throws ArgumentException.
        /// </summary>
        private static RalvoLio.ViewModels.Options.ImageSize Convert(OptionImageSize size)
        {
            switch (size)
            {
                case OptionImageSize.Small:
                    return RalvoLio.ViewModels.Options.ImageSize.Small;
                case OptionImageSize.Normal:
                    return RalvoLio.ViewModels.Options.ImageSize.Medium;
                case OptionImageSize.Large:
                    return RalvoLio.ViewModels.Options.ImageSize.Large;
                case OptionImageSize.ExtraLarge:
                    return RalvoLio.ViewModels.Options.ImageSize.ExtraLarge;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Translates the option orientation into the WPF orientation. Any value other than
        /// Horizontal or Vertical throws ArgumentException.
        /// </summary>
        private System.Windows.Controls.Orientation Convert(OptionGroupOrientation orientation)
        {
            switch (orientation)
            {
                case OptionGroupOrientation.Horizontal:
                    return System.Windows.Controls.Orientation.Horizontal;
                case OptionGroupOrientation.Vertical:
                    return System.Windows.Controls.Orientation.Vertical;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Returns an image option carrying the bitmap, resource key and optional size. It is not
        /// added to any collection, so the caller places it; its disposal still follows the group.
        /// </summary>
        public IImageOption CreateImage(DrawingImage bitmap, string imageResource = null, double? width = null, double? height = null)
        {
            ToolOptionsImageViewModel image = new ToolOptionsImageViewModel();
            // Captures the local image in the closure, so the group's Disposed event keeps the
            // option alive until the group is disposed.
            base.Disposed += delegate
            {
                image.Dispose();
            };
            image.Value = bitmap;
            image.ImageKey = imageResource;
            image.Width = width;
            image.Height = height;
            return image;
        }

        /// <summary>
        /// A vertical spacer is an empty label with a minimum height, 3 by default. It takes the
        /// group's current HideOnDisabled value at creation.
        /// </summary>
        public ILabelOption CreateVerticalSpacer(int height = 3)
        {
            ToolOptionsLabelViewModel option = new ToolOptionsLabelViewModel((string)null)
            {
                MinHeight = height,
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Creates a plain checkbox bound to the named UI command, with radio-button mode off. The
        /// caller places the returned option.
        /// </summary>
        public ICheckBoxOption CreateCheckBox(string uiCommandName, bool isGroup = false)
        {
            ToolOptionsCheckBoxViewModel option = new ToolOptionsCheckBoxViewModel(uiCommandName, isRadioButton: false)
            {
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Builds a numeric text box. The journal name is the custom one when given; otherwise it
        /// is built from the index, so index 2 gives "EnterTextAction2". The label delegate is
        /// invoked once, here, so the label is a snapshot and a null delegate throws. The option is
        /// added to subItems, and its value, validation and pre-validation events are forwarded
        /// through the group.
        /// </summary>
        public INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string customJournalActionName = null, UICommand imageAssociatedCommand = null)
        {
            string journalActionName = (string.IsNullOrEmpty(customJournalActionName) ? string.Format("EnterTextAction{0}", index) : customJournalActionName);
            ToolOptionsNumericInputViewModel option = new ToolOptionsNumericInputViewModel(valueType, labelTextDelegate(), showSlider, updateOnSlide, journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            option.PreValidate += option_PreValidate;
            // Detaches the group's handlers before disposing the option, so the group's events
            // stop being raised for it.
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.PreValidate -= option_PreValidate;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Explicit interface version of the numeric text input that always derives its journal
        /// name from the index. It returns the same numeric input view model typed as an option
        /// with a default.
        /// </summary>
        INumericInputOptionWithDefault IDynamicToolOptionsPanelGroup.CreateTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent, bool showSlider, bool updateOnSlide)
        {
            string journalActionName = string.Format("EnterTextAction{0}", index);
            ToolOptionsNumericInputViewModel option = new ToolOptionsNumericInputViewModel(valueType, labelTextDelegate(), showSlider, updateOnSlide, journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            option.PreValidate += option_PreValidate;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.PreValidate -= option_PreValidate;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a free-text input. Only value and validation changes are forwarded here; no
        /// pre-validation hookup is made for string input.
        /// </summary>
        public ITextInputOption CreateStringTextInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = null, float? fontSize = null, string fontName = null)
        {
            string journalActionName = string.Format("EnterTextAction{0}", index);
            ToolOptionsTextInputViewModel option = new ToolOptionsTextInputViewModel(labelTextDelegate(), journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a checkbox paired with a numeric text box, with no label. The composite is added
        /// to subItems, and its own events are forwarded.
        /// </summary>
        public IInputOptionWithCheck CreateSelfContainedCheckBoxTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            string journalActionName = string.Format("EnterTextAction{0}", index);
            ToolOptionsCheckedTextBoxViewModel option = new ToolOptionsCheckedTextBoxViewModel(valueType, null, showSlider: false, updateOnSlide: false, checkboxUICommandName, journalActionName, hasIsActive, isRadioButton: false);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            option.PreValidate += option_PreValidate;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.PreValidate -= option_PreValidate;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Unlike the plain checked variant, this subscribes to the inner text box rather than the
        /// composite. The inner box is returned while the composite goes into subItems. The cast
        /// throws InvalidCastException if the composite's TextBox is not a numeric input view
        /// model.
        /// </summary>
        public INumericInputOptionWithDefault CreateSelfContainedCheckBoxTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
        {
            string journalActionName = string.Format("EnterTextAction{0}", index);
            ToolOptionsCheckedTextBoxViewModel option = new ToolOptionsCheckedTextBoxViewModel(valueType, null, showSlider: false, updateOnSlide: false, checkboxUICommandName, journalActionName, hasIsActive, isRadioButton: false);
            ToolOptionsNumericInputViewModel textbox = (ToolOptionsNumericInputViewModel)option.TextBox;
            textbox.ValueChanged += option_ValueChanged;
            textbox.ValidationChange += option_ValidateChange;
            textbox.PreValidate += option_PreValidate;
            base.Disposed += delegate
            {
                textbox.ValueChanged -= option_ValueChanged;
                textbox.ValidationChange -= option_ValidateChange;
                textbox.PreValidate -= option_PreValidate;
                // Disposing the composite is expected to cover the inner text box; only the
                // handlers were attached to the box directly.
                option.Dispose();
            };
            subItems.Add(option);
            return textbox;
        }

        /// <summary>
        /// Same as the checked text input, but the selector is created in radio-button mode.
        /// </summary>
        public IInputOptionWithCheck CreateSelfContainedRadioButtonTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName, string groupName = null)
        {
            string journalActionName = string.Format("EnterTextAction{0}", index);
            ToolOptionsCheckedTextBoxViewModel option = new ToolOptionsCheckedTextBoxViewModel(valueType, null, showSlider: false, updateOnSlide: false, checkboxUICommandName, journalActionName, hasIsActive, isRadioButton: true);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            option.PreValidate += option_PreValidate;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.PreValidate -= option_PreValidate;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Creates a label whose text is read once from the delegate at creation. It is not added
        /// to any collection.
        /// </summary>
        public ILabelOption CreateLabel(OptionTextDelegate textDelegate)
        {
            ToolOptionsLabelViewModel option = new ToolOptionsLabelViewModel(textDelegate());
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Creates a nested container with the requested orientation. When isLayoutIndependent is
        /// set, the container is marked as its own layout scope.
        /// </summary>
        public IOptionGroup CreateItemContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            ToolOptionsContainerViewModel option = new ToolOptionsContainerViewModel(Convert(orientation))
            {
                IsLayoutScope = isLayoutIndependent,
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// A row is a horizontal container flagged as a row. Unlike the other containers, it does
        /// not take HideOnDisabled from the group.
        /// </summary>
        public IOptionGroup CreateRowContainer()
        {
            ToolOptionsContainerViewModel option = new ToolOptionsContainerViewModel(System.Windows.Controls.Orientation.Horizontal)
            {
                IsRow = true
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Creates an expandable rollover container with the converted orientation and the same
        /// layout-scope and HideOnDisabled handling as CreateItemContainer.
        /// </summary>
        public IRolloverOptionGroup CreateRolloverContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
        {
            ToolOptionsRolloverExpandViewModel option = new ToolOptionsRolloverExpandViewModel
            {
                Orientation = Convert(orientation),
                IsLayoutScope = isLayoutIndependent,
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Builds an integer slider behind a dropdown button. With canExtend false the range is
        /// fixed to 0 through 100; otherwise the slider is marked Infinite and no bounds are set.
        /// Only value changes are forwarded, and the option is returned without being added to a
        /// collection.
        /// </summary>
        public ISliderOption<int> CreateSliderDropdownButton(IHasIsActive hasIsActive, int index, DrawingImage image = null, int imagePaddingHorizontal = 8, bool canExtend = true)
        {
            string journalActionName = string.Format("SliderAction{0}", index);
            ToolOptionsDropdownSliderViewModel<int> option = new ToolOptionsDropdownSliderViewModel<int>(journalActionName, hasIsActive);
            if (!canExtend)
            {
                option.Minimum = 0;
                option.Maximum = 100;
            }
            else
            {
                option.Infinite = true;
            }
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Wraps a single item in a horizontal container flagged as indented. The item becomes the
        /// container's only sub item.
        /// </summary>
        public IOptionGroup CreateIndentedContainer(IOption item)
        {
            ToolOptionsContainerViewModel option = new ToolOptionsContainerViewModel(System.Windows.Controls.Orientation.Horizontal, isIndented: true);
            base.Disposed += delegate
            {
                option.Dispose();
            };
            option.SubItems.Add(item);
            return option;
        }

        /// <summary>
        /// Creates a checkbox view model in radio-button mode, bound to the named UI command.
        /// </summary>
        public ICheckBoxOption CreateRadioButton(string uiCommandName, string groupName = null)
        {
            ToolOptionsCheckBoxViewModel option = new ToolOptionsCheckBoxViewModel(uiCommandName, isRadioButton: true)
            {
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Delegates to CreateDropdownButton, so every plain button is the same button view model
        /// type that also implements the dropdown interface.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.NormalWithImageAndText, string groupName = null)
        {
            return CreateDropdownButton(uiCommandName, style);
        }

        /// <summary>
        /// Creates a command button with the given style. HideOnDisabled is taken from the group at
        /// creation.
        /// </summary>
        public IDropdownButtonOption CreateDropdownButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.NormalWithImageAndText)
        {
            ToolOptionsButtonViewModel option = new ToolOptionsButtonViewModel(uiCommandName, style)
            {
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Same as the plain button, but the image size is mapped through Convert, which throws
        /// ArgumentException for an unknown size.
        /// </summary>
        public IButtonOption CreateButton(string uiCommandName, OptionImageSize size, OptionButtonStyle style = OptionButtonStyle.NormalWithImageAndText, string groupName = null)
        {
            ToolOptionsButtonViewModel option = new ToolOptionsButtonViewModel(uiCommandName, style)
            {
                ImageSize = Convert(size),
                HideOnDisabled = HideOnDisabled
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// A horizontal spacer is an empty label with a minimum width, 10 by default.
        /// </summary>
        public ILabelOption CreateHorizontalSpacer(int width = 10)
        {
            ToolOptionsLabelViewModel option = new ToolOptionsLabelViewModel((string)null)
            {
                MinWidth = width
            };
            base.Disposed += delegate
            {
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Builds a string combo box over the given values. The journal name comes from the index,
        /// so index 4 gives "EnterComboAction4". Only value changes are forwarded to the group.
        /// </summary>
        public IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            string journalActionName = string.Format("EnterComboAction{0}", index);
            ToolOptionsTextComboBoxViewModel option = new ToolOptionsTextComboBoxViewModel(values, labelTextDelegate(), journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a combo box whose entries are UI commands, with journal names in the same
        /// EnterComboAction form as other combos. The index defaults to 0.
        /// </summary>
        public IComboExtendedOption<UICommand> CreateCommandListInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<UICommand> commands, IHasIsActive hasIsActive, int index = 0, int indent = 0, bool canDeselect = false)
        {
            string journalActionName = string.Format("EnterComboAction{0}", index);
            ToolOptionsCommandComboBoxViewModel option = new ToolOptionsCommandComboBoxViewModel(commands, labelTextDelegate(), journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a combo box of nullable numbers interpreted according to valueType, adds it to
        /// subItems and forwards its value changes.
        /// </summary>
        public IComboOption<double?> CreateNumericComboInput(ICollection<IOption> subItems, NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            string journalActionName = string.Format("EnterComboAction{0}", index);
            ToolOptionsNumericComboBoxViewModel option = new ToolOptionsNumericComboBoxViewModel(values, valueType, labelTextDelegate(), journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a plain integer slider fixed to 0 through 100. It is returned without being added
        /// to a collection.
        /// </summary>
        public ISliderOption<int> CreateSlider(IHasIsActive hasIsActive, int index)
        {
            string journalActionName = string.Format("SliderAction{0}", index);
            ToolOptionsSliderViewModel<int> option = new ToolOptionsSliderViewModel<int>(journalActionName, hasIsActive);
            option.Minimum = 0;
            option.Maximum = 100;
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            return option;
        }

        /// <summary>
        /// Builds an integer spin box with optional bounds; a null minVal or maxVal is passed
        /// through unchanged. Value and validation changes are forwarded.
        /// </summary>
        public ISpinInputOption CreateIntegerSpinInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int? minVal, int? maxVal, int indent = 0)
        {
            string journalActionName = string.Format("IntegerSpinInputAction{0}", index);
            ToolOptionsSpinViewModel option = new ToolOptionsSpinViewModel(labelTextDelegate(), journalActionName, hasIsActive, minVal, maxVal);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Explicit interface form of the spin input. Its parameters come in a different order,
        /// with the bounds before the index, and it returns the same spin view model.
        /// </summary>
        ISpinInputOptionWithDefault IDynamicToolOptionsPanelGroup.CreateIntegerSpinInputWithDefault(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent)
        {
            string journalActionName = string.Format("IntegerSpinInputAction{0}", index);
            ToolOptionsSpinViewModel option = new ToolOptionsSpinViewModel(labelTextDelegate(), journalActionName, hasIsActive, minVal, maxVal);
            option.ValueChanged += option_ValueChanged;
            option.ValidationChange += option_ValidateChange;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.ValidationChange -= option_ValidateChange;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// Builds a combo box for an enum type, using the supplied TypeConverter for display. TEnum
        /// is only constrained to a struct, so the constraint alone does not limit it to enums.
        /// </summary>
        public IEnumComboOption<TEnum> CreateEnumComboInput<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct
        {
            string journalActionName = string.Format("EnterComboAction{0}", index);
            ToolOptionsEnumComboBoxViewModel<TEnum> option = new ToolOptionsEnumComboBoxViewModel<TEnum>(labelTextDelegate(), typeConverter, journalActionName, hasIsActive);
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        /// <summary>
        /// The custom action command is looked up by name only when one is given; otherwise the
        /// color picker has none. A label is created only when a delegate is supplied, so this is
        /// the one input factory that accepts a null label delegate.
        /// </summary>
        public IColorOption CreateColorDropdown(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, string CustomActionUiCommandName = null)
        {
            string journalActionName = string.Format("SelectColorAction{0}", index);
            UICommand customCommand = (string.IsNullOrEmpty(CustomActionUiCommandName) ? null : UICommandManager.Instance.GetUICommand(CustomActionUiCommandName));
            ToolOptionsColorViewModel option = new ToolOptionsColorViewModel(journalActionName, hasIsActive, customCommand)
            {
                Label = ((labelTextDelegate == null) ? null : new ToolOptionsLabelViewModel((string)null)
                {
                    Value = labelTextDelegate()
                })
            };
            option.ValueChanged += option_ValueChanged;
            base.Disposed += delegate
            {
                option.ValueChanged -= option_ValueChanged;
                option.Dispose();
            };
            subItems.Add(option);
            return option;
        }

        public IExpanderOption CreateExpanderOption(string header, IList<Tuple<string, object>> values = null)
        {
            // Like the external script option, the expander is returned to the caller, which places
            // it; it is not hooked to the group's events.
            return new ToolOptionsExpanderViewModel(header, values);
        }

        /// <summary>
        /// Returns a new measure view model built from the given values. It is not tracked or
        /// disposed by this group.
        /// </summary>
        public IMeasureOption CreateMeasureOption(IList<Tuple<string, string, IDerivedValue, bool>> values)
        {
            return new ToolOptionsMeasureViewModel(values);
        }

        /// <summary>
        /// Returns a new external script input view model for the given options. It is not tracked
        /// or disposed by this group.
        /// </summary>
        public IExternalScriptInputOption CreateExternalScriptInputOption(IInputHelperExternalOptions options)
        {
            return new ExternalScriptInputViewModel(options);
        }

        public void AddAlignmentGroup(params IOption[] inputs)
        {
        }

        /// <summary>
        /// Raised with this group as sender whenever a hooked child's value changes. The event
        /// arguments identify the child.
        /// </summary>
        public event InputValueChangedEventHandler ValueChanged;

        /// <summary>
        /// Raised with this group as sender when a hooked child's validation state changes.
        /// </summary>
        public event InputValueChangedEventHandler ValidationChanged;

        /// <summary>
        /// Raised before a hooked child validates input. The arguments carry the child and its
        /// original pre-validation arguments.
        /// </summary>
        public event EventHandler<InputPreValidationEventArgs> PreValidateInput;

        public void Refresh()
        {
        }

        /// <summary>
        /// Re-raises a child's value change as this group's event, wrapping the child as the
        /// source. Nothing happens when no one is subscribed.
        /// </summary>
        private void option_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, new InputValueChangedEventArgs(sender));
            }
        }

        /// <summary>
        /// Re-raises a child's validation change in the same way, with the group as sender and the
        /// child wrapped in the arguments.
        /// </summary>
        private void option_ValidateChange(object sender, EventArgs e)
        {
            if (this.ValidationChanged != null)
            {
                this.ValidationChanged(this, new InputValueChangedEventArgs(sender));
            }
        }

        /// <summary>
        /// Wraps the child's pre-validation arguments together with the child, so subscribers to
        /// the group can inspect the original arguments.
        /// </summary>
        private void option_PreValidate(object sender, PreValidationEventArgs args)
        {
            if (this.PreValidateInput != null)
            {
                this.PreValidateInput(this, new InputPreValidationEventArgs(sender, args));
            }
        }

        /// <summary>
        /// Static table shared by every group instance: outer key is the active tool's type, inner
        /// key is the group name. Expansion chosen in one group therefore applies to any later
        /// group with the same name under the same tool type.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, bool>> ExpansionMemory = new Dictionary<Type, Dictionary<string, bool>>();

        public bool Expanded
        {
            get
            {
                // With no active window or tool there is nowhere to look up state, so the group
                // reports collapsed.
                if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.ActiveTool == null)
                {
                    return false;
                }
                Type toolType = InteractionWindow.ActiveWindow.ActiveTool.GetType();
                if (!ExpansionMemory.ContainsKey(toolType))
                {
                    // Creates the per-tool table on first access, so the getter can change the
                    // shared table.
                    ExpansionMemory.Add(toolType, new Dictionary<string, bool>());
                }
                Dictionary<string, bool> settings = ExpansionMemory[toolType];
                if (string.IsNullOrEmpty(Name))
                {
                    // An unnamed group cannot be remembered, so it always reads as expanded.
                    return true;
                }
                if (!settings.ContainsKey(Name))
                {
                    // A name seen for the first time defaults to expanded, and that default is
                    // stored.
                    settings[Name] = true;
                }
                return settings[Name];
            }
            set
            {
                // With no active window or tool there is nowhere to store the value, so the
                // write is ignored.
                if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.ActiveTool == null)
                {
                    return;
                }
                Type toolType = InteractionWindow.ActiveWindow.ActiveTool.GetType();
                if (!ExpansionMemory.ContainsKey(toolType))
                {
                    ExpansionMemory.Add(toolType, new Dictionary<string, bool>());
                }
                Dictionary<string, bool> settings = ExpansionMemory[toolType];
                // Writes are ignored for an unnamed group. A notification is raised only when the
                // stored value is new or changes; for example, writing true for a name never read
                // before stores it and notifies.
                if (!string.IsNullOrEmpty(Name) && (!settings.ContainsKey(Name) || settings[Name] != value))
                {
                    settings[Name] = value;
                    Notify("Expanded");
                }
            }
        }

        private System.Windows.Media.ImageSource _Image;

        /// <summary>
        /// WPF image shown in the group header, set by the constructor from a converted bitmap. It
        /// raises a notification only on a real change.
        /// </summary>
        public System.Windows.Media.ImageSource Image
        {
            get
            {
                return _Image;
            }
            set
            {
                if (_Image != value)
                {
                    _Image = value;
                    Notify("Image");
                }
            }
        }

        private string _ImageKey;

        /// <summary>
        /// Resource key for the header image, kept alongside Image. It notifies only when the value
        /// differs.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return _ImageKey;
            }
            set
            {
                if (_ImageKey != value)
                {
                    _ImageKey = value;
                    Notify("ImageKey");
                }
            }
        }

        /// <summary>
        /// Rebuilds Items wholesale from SubItems on any collection change, rather than applying
        /// the individual change. Each sub item must be an IToolOptionsBaseViewModel, or the cast
        /// throws InvalidCastException when Items is enumerated.
        /// </summary>
        private void OnSubItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            Items = new ObservableCollection<IToolOptionsBaseViewModel>(SubItems.Cast<IToolOptionsBaseViewModel>());
        }
    }
}
