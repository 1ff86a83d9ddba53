/*
 * Exposes a DotNetBar tool-options panel group through the option interfaces. Each Create method
 * has the base group, or an input type's static Create, build the DotNetBar item, then returns an
 * option wrapping it. GetSubItems resolves a caller's option collection back to the DotNetBar
 * collection that new inputs go into. Options ties panel inputs to their wrapping options, so base
 * value changes are re-raised with the option as source and alignment groups can be built from
 * options.
 */
using System;
using System.Collections.Generic;
using OblaLio.UICommands;
using DevComponents.DotNetBar;
using System.Collections.Specialized;
using System.ComponentModel;
using DevComponents.DotNetBar.Design;
using OblaLio.Core.Design;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
	internal class DynamicToolOptionsPanelGroupForm : DynamicToolOptionsPanelGroup, IDynamicToolOptionsPanelGroup
	{
		/// <summary>
		/// Maps each panel input to the option wrapping it; the value-changed handler looks inputs
		/// up here, and AddAlignmentGroup searches it in reverse by option reference.
		/// </summary>
		public readonly Dictionary<IToolOptionsPanelInput, IOption> Options;
		private readonly ICollection<IOption> _SubItems;

		public DynamicToolOptionsPanelGroupForm(string header, Image image) : base(header, image)
		{
			Options = new Dictionary<IToolOptionsPanelInput, IOption>();
			// Options added to SubItems have their DotNetBar items added to this group, as in
			// DynamicToolOptionsContainer.
			var items = new DynamicToolOptionsSubItemCollection(this);
			items.CollectionChanged += SubItems_CollectionChanged;
			_SubItems = items;
			// The inputs report to the base group; the handler re-raises with the wrapping option.
			base.ValueChanged += DynamicToolOptionsPanelGroupForm_ValueChanged;
		}

		/// <summary>
		/// Nothing is looked up when no handler is attached. Otherwise the event source must be a
		/// panel input present as a key in Options, or the dictionary indexer throws.
		/// </summary>
		private void DynamicToolOptionsPanelGroupForm_ValueChanged(object sender, InputValueChangedEventArgs e)
		{
			// The event source is a panel input, get a reference to the dynamic option and raise an event on it.
			if (ValueChanged != null)
			{
				IToolOptionsPanelInput scInput = e.Source as IToolOptionsPanelInput;
				IOption option = Options[scInput];

				ValueChanged(this, new InputValueChangedEventArgs(option));
			}
		}

		/// <summary>
		/// The header shows the group's own text and image, so setting HeaderTextValue changes the
		/// header.
		/// </summary>
		protected override string HeaderText
		{
			get { return base.Text; }
		}

		protected override System.Drawing.Image HeaderImage
		{
			get { return base.Image; }
		}

		void SubItems_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			// Remove and Reset change nothing in the DotNetBar collection. Add and any other
			// action append each new option's wrapped item to the base group, and each new option
			// must implement IBaseItemWrapper or the Cast throws.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Reset:
					break;
				case NotifyCollectionChangedAction.Add:
				default:
					foreach (var item in e.NewItems.Cast<IBaseItemWrapper>())
					{
						base.SubItems.Add(item.Item);
					}
					break;
			}
		}

		public ICollection<IOption> SubItems
		{
			get { return _SubItems; }
		}

		/// <summary>
		/// The wrapped item must be a panel group or an ItemContainer, and any other item throws
		/// NotImplementedException. A collection that is not an IBaseItemWrapper arrives as null,
		/// so reading Item throws.
		/// </summary>
		private SubItemsCollection GetSubItems(IBaseItemWrapper wrapper)
		{
			var gw = wrapper.Item as DynamicToolOptionsPanelGroup;
			var iw = wrapper.Item as ItemContainer;

			if (gw != null)
				return gw.SubItems;
			else if (iw != null)
				return iw.SubItems;

			throw new NotImplementedException();
		}

		public string Hint
		{
			get { return Tooltip; }
			set { Tooltip = value; }
		}

		/// <summary>
		/// Raised from the constructor-attached handler each time the base group reports an input
		/// change, with this group as sender.
		/// </summary>
		public event InputValueChangedEventHandler ValueChanged;

		public event InputValueChangedEventHandler ValidationChanged;

		public event EventHandler<InputPreValidationEventArgs> PreValidateInput;

		// IDynamicToolOptionsPanelGroup interface
		public INumericInputOption CreateTextInput(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null, UICommand imageAssociatedCommand = null)
		{
			// The base group builds the input inside the resolved collection, and the returned
			// option wraps it with this group as owner.
			var items = GetSubItems(subItems as IBaseItemWrapper);
			var nInput = base.CreateTextInput(items, valueType, labelTextDelegate, hasIsActive, index, indent, showSlider, updateOnSlide, journalActionName);

			return new DynamicToolOptionsTextInputOption<TextInput>(this, nInput);
		}

		public IInputOptionWithCheck CreateSelfContainedCheckBoxTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
		{
			var items = GetSubItems(subItems as IBaseItemWrapper);
			var nInput = base.CreateSelfContainedCheckBoxTextInput(items, valueType, hasIsActive, index, checkboxUICommandName);

			return new DynamicToolOptionsTextInputWithCheckOption(this, nInput);
		}

		public IInputOptionWithCheck CreateSelfContainedRadioButtonTextInput(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName, string groupName = null)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			// Radio, default-value and spin inputs are built by their types' static Create methods
			// with this group as owner, rather than through a base-group method.
			var nInput = RadioButtonTextInput.Create(this, items, valueType, hasIsActive, index, checkboxUICommandName);

			return new DynamicToolOptionsTextInputWithRadioOption(this, nInput);
		}

		public INumericInputOptionWithDefault CreateTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nInput = TextInputWithDefault.Create(this, items, valueType, labelTextDelegate, hasIsActive, index, indent);

			return new DynamicToolOptionsTextInputOptionWithDefault(this, nInput);
		}

		public ILabelOption CreateVerticalSpacer(int height = 3)
		{
			return new DynamicToolOptionsLabelOption(base.CreateVerticalSpacer(height));
		}

		public ICheckBoxOption CreateCheckBox(string uiCommandName, bool isGroup = false)
		{
			return new DynamicToolOptionsCheckBoxOption(base.CreateCheckBox(uiCommandName, isGroup));
		}

		public ILabelOption CreateLabel(OptionTextDelegate textDelegate)
		{
			return new DynamicToolOptionsLabelOption(base.CreateLabel(textDelegate));
		}

		public IOptionGroup CreateItemContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false)
		{
			// Horizontal maps to the horizontal DotNetBar orientation and any other value maps to
			// vertical; isLayoutIndependent is stored as the container's IsLayoutPass.
			var nItemContainer = base.CreateItemContainer(orientation == OptionGroupOrientation.Horizontal ? eOrientation.Horizontal : eOrientation.Vertical);
			nItemContainer.IsLayoutPass = isLayoutIndependent;

			return new DynamicToolOptionsContainer(nItemContainer);
		}

    /// <summary>
    /// This container is always horizontal, and its IsLayoutPass is left as the base group created
    /// it.
    /// </summary>
    public IOptionGroup CreateRowContainer() => new DynamicToolOptionsContainer(base.CreateItemContainer(eOrientation.Horizontal));

		public ISliderOption<int> CreateSliderDropdownButton(IHasIsActive hasIsActive, int index, System.Drawing.Image image = null, int imagePaddingHorizontal = 8, bool canExtend = true)
		{
			return new DynamicToolOptionsSliderDropDownButtonOption(base.CreateSliderDropdownButton(image, imagePaddingHorizontal, canExtend));
		}

		public IOptionGroup CreateIndentedContainer(IOption item)
		{
			// The item must implement IBaseItemWrapper; otherwise wrapper is null and reading Item
			// throws a NullReferenceException.
			var wrapper = item as IBaseItemWrapper;
			return new DynamicToolOptionsContainer(base.CreateIndentedContainer(wrapper.Item));
		}

		public ICheckBoxOption CreateRadioButton(string uiCommandName, string groupName = null)
		{
			return new DynamicToolOptionsCheckBoxOption(base.CreateRadioButton(uiCommandName, groupName));
		}

		public IDropdownButtonOption CreateDropdownButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Caption)
		{
			// CheckBox style becomes an image-and-text button with its text cleared, so only the
			// image shows. Styles ordered before CheckBox are cast straight to eButtonStyle, which
			// relies on their numeric values matching; later styles throw.
			if (style == OptionButtonStyle.CheckBox)
			{
				var item = base.CreateButton(uiCommandName, eButtonStyle.ImageAndText);
				item.Text = null;
				return new DynamicToolOptionsButtonOption(item);
			}
			else if (style < OptionButtonStyle.CheckBox)
				return new DynamicToolOptionsButtonOption(base.CreateButton(uiCommandName, (eButtonStyle)style));
			else
				throw new NotImplementedException();
		}

		public IButtonOption CreateButton(string uiCommandName, OptionButtonStyle style = OptionButtonStyle.Caption, string groupName = null)
		{
			// Plain buttons are built exactly as dropdown buttons, so the same style rules apply.
			return CreateDropdownButton(uiCommandName, style);
		}

		public ILabelOption CreateHorizontalSpacer(int width = 10)
		{
			return new DynamicToolOptionsLabelOption(base.CreateHorizontalSpacer(width));
		}

		public IComboOption<string> CreateComboInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nCombo = base.CreateComboInput(items, labelTextDelegate, values, hasIsActive, index, indent);

			return new DynamicToolOptionsComboOption(this, nCombo);
		}

		public ISliderOption<int> CreateSlider(IHasIsActive hasIsActive, int index)
		{
			return new DynamicToolOptionsSliderOption(base.CreateSlider());
		}

		public ITextInputOption CreateStringTextInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = null, float? fontSize = null, string fontName = null)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nTextInput = base.CreateStringTextInput(items, labelTextDelegate, hasIsActive, index, indent, rightOffset, height, fontSize, fontName);

			return new DynamicToolOptionsStringTextInputOption<StringTextInput>(this, nTextInput);
		}

		public ISpinInputOption CreateIntegerSpinInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int? minVal, int? maxVal, int indent = 0)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nIntegerSpinInput = IntegerSpinInput.Create(this, items, labelTextDelegate, hasIsActive, index, indent, minVal, maxVal);

			return new DynamicToolOptionsIntegerSpinOption<IntegerSpinInput>(this, nIntegerSpinInput);
		}

		public ISpinInputOptionWithDefault CreateIntegerSpinInputWithDefault(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent = 0)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nInput = IntegerSpinInputWithDefault.Create(this, items, labelTextDelegate, hasIsActive, minVal, maxVal, index, indent);

			return new DynamicToolOptionsIntegerSpinOptionWithDefault(this, nInput);
		}

		public IComboOption<double?> CreateNumericComboInput(ICollection<IOption> subItems, NumericComboValueType valueType, OptionTextDelegate labelTextDelegate, IList<double?> values, IHasIsActive hasIsActive, int index, int indent = 0)
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nNumeric = base.CreateNumericComboInput(items, valueType, labelTextDelegate, values, hasIsActive, index, indent);

			return new DynamicToolOptionsNumericComboOption(this, nNumeric);
		}

		public IEnumComboOption<TEnum> CreateEnumComboInput<TEnum>(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, TypeConverter typeConverter, IHasIsActive hasIsActive, int index, int indent = 0) where TEnum : struct
		{
      var items = GetSubItems(subItems as IBaseItemWrapper);
			var nEnum = base.CreateEnumComboInput<TEnum>(items, labelTextDelegate, typeConverter, hasIsActive, index, indent);

			return new DynamicToolOptionsEnumComboOption<TEnum>(this, nEnum, typeConverter);
		}

		public IComboExtendedOption<UICommand> CreateCommandListInput(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IList<UICommand> commands, IHasIsActive hasIsActive, int index, int indent = 0, bool canDeselect = false)
		{
			throw new System.NotImplementedException();
		}

		public IExpanderOption CreateExpanderOption(string header, System.Collections.Generic.IList<Tuple<string, object>> values)
		{
			throw new System.NotImplementedException();
		}

		public IMeasureOption CreateMeasureOption(System.Collections.Generic.IList<Tuple<string, string, IDerivedValue, bool>> values)
		{
			throw new System.NotImplementedException();
		}

		public IExternalScriptInputOption CreateExternalScriptInputOption(IInputHelperExternalOptions options)
		{
			throw new System.NotImplementedException();
		}

    // Interoperability layer compatible

    public string CommandName
    {
      get
      {
        // The command is looked up by this group itself, not by a wrapped item, and null is
        // returned when none is registered.
        var command = UICommandManager.Instance.GetUICommand(this);

        if (command == null)
          return null;
        return command.CommandName;
      }
    }

    public string HeaderTextValue
    {
      get
      {
        return this.Text;
      }
      set
      {
        this.Text = value;
      }
    }

    /// <summary>
    /// For each option, the first Options entry whose value is that same object supplies the input.
    /// Order follows the arguments. An option with no entry is skipped, so the base group can
    /// receive fewer inputs than were passed, or none.
    /// </summary>
    public void AddAlignmentGroup(params IOption[] inputs)
    {
      List<IToolOptionsPanelInput> items = new List<IToolOptionsPanelInput>();

      foreach (var item in inputs)
      {
        foreach (var entry in this.Options)
          if (ReferenceEquals(entry.Value, item))
          {
            items.Add(entry.Key);
            break;
          }
      }

      base.AddAlignmentGroup(items.ToArray());

    }

    public IButtonOption CreateButton(string uiCommandName, OptionImageSize size, OptionButtonStyle style = OptionButtonStyle.Caption, string groupName = null)
    {
			return CreateButton(uiCommandName, style); // ignore image size
    }

    public IColorOption CreateColorDropdown(ICollection<IOption> subItems, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, string CustomActionUiCommandName = null)
    {
      throw new NotImplementedException();
    }

    public IImageOption CreateImage(Image bitmap, string imageResource = null, double? width = null, double? height = null)
    {
      // A thumbnail is made only when height is given. It is owned here and disposed with the
      // label, while the caller's bitmap is not disposed here and is reused as the tooltip body.
      Image small = null;
      if (height != null)
      {
        small = ResizeImage(bitmap, (int)height);
      }

      var imageItem = new LabelItem
      {
        ThemeAware = true,
        Image = small ?? bitmap,
        BackColor = Color.White,
        BorderType = eBorderType.SingleLine
      };

      // The tooltip component is captured once so that the Disposed handler can clear this label's
      // registration; the handler also disposes the thumbnail when one was made.
      var tt = MainForm.Instance.SuperToolTip;
      imageItem.Disposed += (sender, args) =>
      {
        if (small != null)
          small.Dispose();

        tt.SetSuperTooltip(imageItem, null);
      };

      // The tooltip body is the full-size bitmap, so hovering the thumbnail shows the unscaled
      // image.
      var bigImage = new OblaLio.TooltipInfo 
      { 
        BodyImage = bitmap
      };
      tt.SetSuperTooltip(imageItem, bigImage);

      return new DynamicToolOptionsLabelOption(imageItem);
    }

    /// <summary>
    /// Keeps the aspect ratio and truncates the width: a 200 by 100 image at height 50 gets ratio
    /// 2.0 and width 100, and a 101 by 100 image at height 50 gets width 50. The new bitmap belongs
    /// to the caller.
    /// </summary>
    private static Image ResizeImage(Image image, int newHeight)
    {
      System.Drawing.Size oldSize = image.Size;
      var ratio = (double)oldSize.Width / oldSize.Height;
      int newWidth = (int)(newHeight * ratio);
      Bitmap newImage = new Bitmap(newWidth, newHeight);
      using (Graphics gr = Graphics.FromImage(newImage))
      {
        gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        gr.DrawImage(image, 0, 0, newWidth, newHeight);
        gr.Dispose();
      }
      return newImage;
    }

    public INumericInputOptionWithDefault CreateSelfContainedCheckBoxTextInputWithDefault(ICollection<IOption> subItems, OptionValueType valueType, IHasIsActive hasIsActive, int index, string checkboxUICommandName)
    {
      var items = GetSubItems(subItems as IBaseItemWrapper);
      // Builds the same check box text input as CreateSelfContainedCheckBoxTextInput, but wraps it
      // as an option that carries a default.
      var nInput = base.CreateSelfContainedCheckBoxTextInput(items, valueType, hasIsActive, index, checkboxUICommandName);

      return new DynamicToolOptionsTextInputOptionWithDefault(this, nInput);
    }

    public IRolloverOptionGroup CreateRolloverContainer(OptionGroupOrientation orientation = OptionGroupOrientation.Vertical, bool isLayoutIndependent = false) => throw new NotImplementedException();
  }
}
