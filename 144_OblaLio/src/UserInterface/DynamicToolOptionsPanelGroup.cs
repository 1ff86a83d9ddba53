/*
 * Base for a collapsible group in the options panel that holds a set of inputs and the layout
 * controls around them. Subclasses build their content with the Create* helpers. Inputs register
 * through AddInput (ComboInput does this in its constructor), and CreateLabel remembers each label
 * with its text delegate. Trees, list boxes and list views are recorded as resizable. After
 * building, AlignControls lines up inputs by group and ResizeControlsToFit stretches content to
 * the group width. PreValidate and AdvanceFocus move focus among enabled, visible inputs. When the
 * meshing integration option is on, an idle handler disables the enabled inputs while meshing runs
 * and restores them afterwards. UpdateLanguage reloads the header, label and input texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Melmedex.Common.Interop;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The expandable group in which controls sit in the ribbon.
	/// </summary>
	internal abstract class DynamicToolOptionsPanelGroup : ExplorerBarGroupItem, IInputBaseParent, ISupportLanguageChange
	{
		/// <summary>
		/// The parameterless constructor reads this before any derived constructor body runs, so an
		/// override must not depend on fields that a derived constructor sets.
		/// </summary>
		protected abstract string HeaderText { get; }

		protected const int Indent = 15;
		protected const int DefaultVerticalSpacerHeight = 3;
		protected const int DefaultHorizontalSpacerWidth = 10;

		/// <summary>
		/// Registration order, which is also the order that AdvanceFocus cycles through.
		/// </summary>
		private readonly List<IToolOptionsPanelInput> inputs = new List<IToolOptionsPanelInput>();
		/// <summary>
		/// Each entry is aligned on its own by AlignControls. Inputs that are in no group are
		/// aligned together as one more group.
		/// </summary>
		private readonly ICollection<ICollection<IToolOptionsPanelInput>> alignableInputGroups = new List<ICollection<IToolOptionsPanelInput>>();
		/// <summary>
		/// Controls whose width ResizeControlsToFit sets to the group width minus their X position.
		/// </summary>
		private readonly List<Control> resizableControls = new List<Control>();
		/// <summary>
		/// Enabled state seen on the last idle pass, so that only transitions trigger work.
		/// </summary>
		private bool prevEnabled = true;
		/// <summary>
		/// Inputs that were enabled when meshing began. Only these are re-enabled afterwards, so
		/// inputs that were already disabled stay disabled.
		/// </summary>
		private ICollection<IToolOptionsPanelInput> prevEnabledTextInputs;

		/// <summary>
		/// Lets UpdateLanguage re-run each delegate to refresh the label text.
		/// </summary>
		private Dictionary<LabelItem, OptionTextDelegate> labelsToTextDelegates = new Dictionary<LabelItem, OptionTextDelegate>();

		/// <summary>
		/// Initialize sets a default text and image, which are then replaced by the header and the
		/// given image scaled to the DPI.
		/// </summary>
		protected DynamicToolOptionsPanelGroup(string header, Image image)
		{
			Initialize();
			Text = header;
			Image = ImageOperations.ScaleImage(image, ApplicationHelper.Instance.DpiScale, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
		}

		protected DynamicToolOptionsPanelGroup()
		{
			Initialize();
			Text = HeaderText;
			Image = ImageOperations.ScaleImage(
				HeaderImage, ApplicationHelper.Instance.DpiScale, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
		}

		/// <summary>
		/// Detaches the idle handler under the same option check used to attach it, then disposes
		/// and forgets every registered input.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (IncubatorOptions.MelmedexMeshingIntegration)
					System.Windows.Forms.Application.Idle -= Application_Idle;

				foreach (IToolOptionsPanelInput input in inputs)
					input.Dispose();
				inputs.Clear();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Trace: when meshing starts, isEnabled is false and prevEnabled is true, so the currently
		/// enabled inputs are saved and disabled. Later passes see no change. When meshing ends,
		/// isEnabled is true and prevEnabled is false, so the same saved inputs are re-enabled
		/// without taking a new snapshot. prevEnabled starts true, so the first transition always
		/// saves a snapshot before it is used.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			bool isEnabled = IsEnabled;
			if (isEnabled != prevEnabled)
			{
				if (prevEnabled)
					prevEnabledTextInputs = inputs.Where(input => input.Enabled).ToList();
				foreach (IToolOptionsPanelInput input in prevEnabledTextInputs)
					input.Enabled = isEnabled;
			}
			prevEnabled = isEnabled;
		}

		private bool IsEnabled
		{
			get { return !AmiMeshHelper.IsMeshingInProgress(); }
		}

		/// <summary>
		/// The params array is stored as given. Build groups after the inputs exist and before
		/// calling AlignControls.
		/// </summary>
		protected void AddAlignmentGroup(params IToolOptionsPanelInput[] inputs)
		{
			alignableInputGroups.Add(inputs);
		}

		protected virtual Image HeaderImage
		{
			get { return ImageResources.OptionsPanelDefault; }
		}

		public void ResizeControlsToFit()
		{
			// Uses the parent's width when this group still reports zero width.
			int width = Size.Width;
			// Probably haven't rendered yet.
			if (width == 0 && Parent != null)
				width = Parent.Size.Width;

			foreach (IToolOptionsPanelInput input in inputs)
				input.ResizeToFit(width);

			foreach (Control ctrl in resizableControls)
			{
				// Example: group width 250 and a tree at X 15 give a tree width of 235.
				int newWidth = width - ctrl.Location.X;
				ctrl.Width = newWidth;
			}

			List<IAutoSizeItem> autoSizeItems = new List<IAutoSizeItem>();
			// Collects IAutoSizeItem items at any depth, not just direct children.
			GetItems<IAutoSizeItem>(this, autoSizeItems);
			foreach(IAutoSizeItem item in autoSizeItems)
				item.ResizeToFit(width);
		}

		private static void GetItems<T>(BaseItem rootItem, ICollection<T> foundItems) where T : class
		{
			// Depth-first: a child's descendants are added before the child itself.
			foreach (BaseItem childItem in rootItem.SubItems)
			{
				GetItems(childItem, foundItems);
				T item = childItem as T;
				if (item != null)
					foundItems.Add(item);
			}
		}

		/// <summary>
		/// Returns true only when some input has focus and that input passes Validate. currItem is
		/// not used.
		/// </summary>
		public bool PreValidate(BaseItem currItem)
		{
			int index = GetFocusedTextInputIndex();
			// No focused item
			if (index == -1)
				return false;

			// Won't pass validation
			if (inputs[index].Validate() == false)
				return false;

			return true;
		}

		/// <summary>
		/// Returns false when this group does not handle the move: fewer than two inputs, none
		/// focused, or no other enabled, visible input. Returns true when it handles it, including
		/// when validation fails and focus stays on the current input.
		/// </summary>
		public bool AdvanceFocus(BaseItem currItem, bool forward)
		{
			if (inputs.Count < 2)
				return false;

			int currIndex = GetFocusedTextInputIndex();
			// No focused item
			if (currIndex == -1)
				return false;

			// Find the next item to focus on.  Might just be the current one
			int nextIndex = GetNextIndex(currIndex, forward);
			// Only one text input is active
			if (nextIndex == currIndex)
				return false;

			// Won't pass validation
			if (inputs[currIndex].Validate() == false)
				return true;

			inputs[nextIndex].Focus();
			return true;
		}

		/// <summary>
		/// Walks at most Count - 1 steps away from currIndex, wrapping at both ends, and returns
		/// the first input that is enabled and visible. It returns currIndex when none qualifies.
		/// Example with 4 inputs: backward from 0 tries 3, then 2, then 1; forward from 3 tries 0,
		/// then 1, then 2.
		/// </summary>
		private int GetNextIndex(int currIndex, bool forward)
		{
			for (int i = 1; i < inputs.Count; i++)
			{
				int index;
				if (forward)
				{
					index = (currIndex + i) % inputs.Count;
				}
				else
				{
					index = currIndex - i;
					if (index < 0)
						index = inputs.Count - Math.Abs(index);
				}

				if (inputs[index].Enabled && inputs[index].Visible)
					return index;
			}
			return currIndex;
		}

		public void AddInput(IToolOptionsPanelInput input)
		{
			inputs.Add(input);
		}

		protected LabelItem CreateVerticalSpacer(int height = DefaultVerticalSpacerHeight)
		{
			return new LabelItem
			{
				ThemeAware = true,
				Width = 1,
				Height = height,
			};
		}

		protected LabelItem CreateHorizontalSpacer(int width = DefaultHorizontalSpacerWidth)
		{
			return new LabelItem
			{
				ThemeAware = true,
				Width = width,
			};
		}

		/// <summary>
		/// Calls the delegate once now for the initial text and records it, so UpdateLanguage can
		/// retranslate the label.
		/// </summary>
		protected LabelItem CreateLabel(OptionTextDelegate textDelegate)
		{
            LabelItem defaultLabel = DynamicControlHelper.CreateLabel(textDelegate());
			labelsToTextDelegates.Add(defaultLabel, textDelegate);
			return defaultLabel; 
		}

        protected ButtonItem CreateButton(string uiCommandName, eButtonStyle style = eButtonStyle.Default)
        {
            return DynamicControlHelper.CreateButton(uiCommandName, style, false);
        }

        protected ButtonItem[] CreateButtons(IList<string> uiCommandNames, eButtonStyle style = eButtonStyle.Default)
        {
            return DynamicControlHelper.CreateButtons(uiCommandNames, style);
        }

        protected CheckBoxItem CreateCheckBox(string uiCommandName, bool isGroup = false)
        {
            return DynamicControlHelper.CreateCheckBox(uiCommandName, isGroup);
        }

        protected CheckBoxItem[] CreateCheckBoxes(IList<string> uiCommandNames)
        {
            return DynamicControlHelper.CreateCheckBoxes(uiCommandNames);
        }

        protected CheckBoxItem CreateRadioButton(string uiCommandName, string groupName = null)
        {
            return DynamicControlHelper.CreateRadioButton(uiCommandName, false);
        }

        protected CheckBoxItem[] CreateRadioButtons(IList<string> uiCommandNames)
        {
            return DynamicControlHelper.CreateRadioButtons(uiCommandNames);
        }

        protected ItemContainer CreateIndentedContainer(BaseItem item)
        {
            return DynamicControlHelper.CreateIndentedContainer(item);
        }

        protected SliderItem CreateSlider()
        {
            return DynamicControlHelper.CreateSlider();
        }

        protected ItemContainer CreateItemContainer(DevComponents.DotNetBar.eOrientation orientation)
        {
            return DynamicControlHelper.CreateItemContainer(orientation);
        }

        public TextInput CreateTextInput(
            SubItemsCollection parentSubItemsCollection,
            OptionValueType valueType,
            OptionTextDelegate labelTextDelegate,
            IHasIsActive hasIsActive,
            int index,
            int indent = 0,
            bool showSlider = false,
            bool updateOnSlide = false,
            string journalActionName = null
            )
        {
            return TextInput.Create(this, parentSubItemsCollection, valueType, labelTextDelegate, hasIsActive, index, indent, showSlider, updateOnSlide, journalActionName);
        }

        public StringTextInput CreateStringTextInput(
            SubItemsCollection parentSubItemsCollection,
            OptionTextDelegate labelTextDelegate,
            IHasIsActive hasIsActive,
            int index,
            int indent = 0,
            int? rightOffset = null,
            int? height = null,
            float? fontSize = null,
            string fontName = null
            )
        {
            return StringTextInput.Create(this, parentSubItemsCollection, labelTextDelegate, hasIsActive, index, indent, rightOffset, height, fontSize, fontName);
        }

        public NumericComboInput CreateNumericComboInput(
            SubItemsCollection parentSubItemsCollection,
            NumericComboValueType valueType,
            OptionTextDelegate labelTextDelegate,
            IList<double?> values,
            IHasIsActive hasIsActive,
            int index,
            int indent = 0
            )
        {
            return NumericComboInput.Create(this, parentSubItemsCollection, valueType, labelTextDelegate, values, hasIsActive, index, indent);
        }

        protected CheckBoxTextInput CreateSelfContainedCheckBoxTextInput(
            SubItemsCollection parentSubItemsCollection,
            OptionValueType valueType,
            IHasIsActive hasIsActive,
            int index,
            string checkboxUICommandName
            )
        {
            return CheckBoxTextInput.CreateSelfContained(this, parentSubItemsCollection, valueType, hasIsActive, index, checkboxUICommandName);
        }

        protected ComboInput CreateComboInput(
            SubItemsCollection parentSubItemsCollection,
            OptionTextDelegate labelTextDelegate,
            IList<string> values,
            IHasIsActive hasIsActive,
            int index,
            int indent = 0
            )
        {
            return ComboInput.Create(this, parentSubItemsCollection, labelTextDelegate, values, hasIsActive, index, indent);
        }

        protected EnumComboInput<TEnum> CreateEnumComboInput<TEnum>(
            SubItemsCollection parentSubItemsCollection,
            OptionTextDelegate labelTextDelegate,
            TypeConverter typeConverter,
            IHasIsActive hasIsActive,
            int index,
            int indent = 0
            ) where TEnum : struct
        {
            return EnumComboInput<TEnum>.Create(this, parentSubItemsCollection, labelTextDelegate, typeConverter, hasIsActive, index, indent);
        }

        protected ControlContainerItem CreateTree<TAdvTree>(int height, out TAdvTree tree) where TAdvTree : AdvTree, new()
        {
            // Convenience overload for tree types that have a parameterless constructor.
            return CreateTree(height, () => new TAdvTree(), out tree);
        }

        protected SliderDropDownButton CreateSliderDropdownButton(Image image = null, int imagePaddingHorizontal = 8, bool canExtend = true)
        {
            return new SliderDropDownButton
            {
                Image = image != null ? image : ImageResources.dropdown,
                ImagePaddingHorizontal = imagePaddingHorizontal,
                CanExtend = canExtend,
            };
        }

        /// <summary>
        /// Builds a tree with one shared style, which is added to Styles and used as its node
        /// style. The tree is wrapped in a container item. It is registered as resizable, so its
        /// starting width of 200 is replaced once ResizeControlsToFit runs.
        /// </summary>
        protected ControlContainerItem CreateTree<TAdvTree>(int height, GetValue<TAdvTree> createTree, out TAdvTree tree) where TAdvTree : AdvTree
		{
			NodeConnector nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			ElementStyle elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			elementStyle1.Class = "";
			elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tree = createTree();
			tree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			tree.AllowDrop = true;
			tree.BackColor = System.Drawing.SystemColors.Window;
			tree.BackgroundStyle.Class = "TreeBorderKey";
			tree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tree.NodesConnector = nodeConnector1;
			tree.NodeStyle = elementStyle1;
			tree.PathSeparator = ";";
			tree.Location = new System.Drawing.Point(0, 0);
			tree.Size = new System.Drawing.Size(200, height);
			tree.Styles.Add(elementStyle1);
			resizableControls.Add(tree);
			elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;

			ControlContainerItem treeItem = new ControlContainerItem();
			treeItem.Control = tree;
			treeItem.ThemeAware = true;
			return treeItem;
		}

		protected ControlContainerItem CreateListBox(int height, out ListBox listBox)
		{
			// Starts 100 wide; ResizeControlsToFit later stretches it like the tree.
			listBox = new ListBox();
			listBox.FormattingEnabled = true;
			listBox.Location = new System.Drawing.Point(0, 0);
			listBox.Size = new System.Drawing.Size(100, height);
			listBox.TabIndex = 0;
			resizableControls.Add(listBox);

			ControlContainerItem listBoxItem = new ControlContainerItem();
			listBoxItem.Control = listBox;
			listBoxItem.AllowItemResize = true;
			listBoxItem.ThemeAware = true;
			return listBoxItem;
		}

		protected ControlContainerItem CreateListView(int height, out ListView listView)
		{
			// Starts 100 wide and is registered for resizing like the list box.
			listView = new ListView();
			listView.Location = new System.Drawing.Point(0, 0);
			listView.Size = new System.Drawing.Size(100, height);
			listView.TabIndex = 0;
			resizableControls.Add(listView);

			ControlContainerItem listViewItem = new ControlContainerItem();
			listViewItem.Control = listView;
			listViewItem.AllowItemResize = true;
			listViewItem.ThemeAware = true;
			return listViewItem;
		}

		/// <summary>
		/// Index of the first input in list order that reports focus, or -1 if none does.
		/// </summary>
		private int GetFocusedTextInputIndex()
		{
			for (int i = 0; i < inputs.Count; i++)
			{
				if (inputs[i].HasFocus)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Applies the default look and expands the group. The "Options" text and default image set
		/// here are overwritten by both constructors. The idle handler is attached only when the
		/// meshing integration option is on.
		/// </summary>
		private void Initialize()
		{
			this.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
			this.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BackStyle.BorderBottomWidth = 1;
			this.BackStyle.BorderColor = System.Drawing.Color.White;
			this.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BackStyle.BorderLeftWidth = 1;
			this.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BackStyle.BorderRightWidth = 1;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.ExpandBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
			this.ExpandBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
			this.Expanded = true;
			this.ExpandForeColor = System.Drawing.Color.White;
			this.ExpandHotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
			this.ExpandHotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
			this.ExpandHotForeColor = System.Drawing.Color.White;
			this.Image = ((System.Drawing.Image)(ImageResources.OptionsPanelDefault));
			this.Name = "explorerBarGroupItem1";
			this.Text = "Options";
			this.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
			this.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
			this.TitleHotStyle.CornerDiameter = 3;
			this.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
			this.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
			this.TitleStyle.CornerDiameter = 3;
			this.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.TitleStyle.TextColor = System.Drawing.Color.White;
			this.XPSpecialGroup = true;

			if (IncubatorOptions.MelmedexMeshingIntegration)
				System.Windows.Forms.Application.Idle += Application_Idle;
		}

		public event InputValueChangedEventHandler ValueChanged;
		/// <summary>
		/// Raises ValueChanged with the input that changed, so subscribers can tell which control
		/// fired.
		/// </summary>
		public virtual void OnValueChanged(IToolOptionsPanelInput source)
		{
			if (ValueChanged != null)
				ValueChanged(this, new InputValueChangedEventArgs(source));
		}

		/// <summary>
		/// Example: inputs A, B, C and D with one group {A, B}. A and B are aligned to each other,
		/// then C and D are aligned as the remainder. With no groups, all inputs are aligned
		/// together.
		/// </summary>
		public void AlignControls()
		{
			if (alignableInputGroups.Any())
			{
				List<IToolOptionsPanelInput> ignoredInputs = new List<IToolOptionsPanelInput>(inputs);
				foreach (ICollection<IToolOptionsPanelInput> alignableInputGroup in alignableInputGroups)
				{
					foreach (IToolOptionsPanelInput input in alignableInputGroup)
						ignoredInputs.Remove(input);
					AlignGroup(alignableInputGroup);
				}
				AlignGroup(ignoredInputs);
			}
			else
			{
				AlignGroup(inputs);
			}
		}

		private void AlignGroup(ICollection<IToolOptionsPanelInput> inputs)
		{
			// Determine how wide the widest input is
            var alignmentWidth = 0;
			// Only visible inputs set the width, but every input, hidden ones included, is aligned
			// to it. An all-hidden or empty group aligns to 0.
			foreach (IToolOptionsPanelInput input in inputs)
				if (input.Visible)
					alignmentWidth = Math.Max(input.AlignmentWidth, alignmentWidth);

			// Align everything to the widest input
			foreach (IToolOptionsPanelInput input in inputs)
			    input.Align(alignmentWidth);
		}

		public void UpdateLanguage()
		{
			// An empty header text keeps the current title.
			string translation = HeaderText;
			if (!string.IsNullOrEmpty(translation))
				Text = translation;
			foreach (KeyValuePair<LabelItem, OptionTextDelegate> pair in labelsToTextDelegates)
				pair.Key.Text = pair.Value();
			foreach (IToolOptionsPanelInput input in inputs)
				input.UpdateLanguage();
		}
	}
}
