/*
 * Integer spin box for a tool options panel: a horizontal row of optional indent, label, up/down
 * integer control and a hidden error icon, added to the caller's item collection. Create
 * constructs the input, which registers with its parent, then runs Initialize to build the row.
 * Typed text goes through the EnterTextAction journal action, while ValueChanged parses and
 * range-checks a string. On success it stores the value, rewrites the text and notifies the parent
 * and OnValueChanged listeners; on failure it shows the error icon with the message as tooltip.
 * SetValue and ClearValue write the control text while suppressing the control's change handler,
 * so programmatic updates do not re-enter that path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using OblaLio.Journal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class IntegerSpinInput:InputBase
    {
        private readonly IInputBaseParent parent;
        private ItemContainer container;
        private BaseItem optionalItem;
        private LabelItem labelItem;
        private IntegerInput integerInputItem;
        private LabelItem errorLabelItem;
        private ControlContainerItem controlContainerItem;
        private readonly SubItemsCollection subItemsCollection;
        private readonly int index;
        private readonly int indent;
        /// <summary>
        /// Last accepted value; GetValue returns it unless the input is cleared and
        /// ValidateIsCleared is set.
        /// </summary>
        private int cachedValue;
        /// <summary>
        /// When true, GetValue reports 0 for a cleared input; the subclass with defaults turns this
        /// off.
        /// </summary>
        protected bool ValidateIsCleared = true;
        private string textOnGotFocus;
        private bool isCleared;
        /// <summary>
        /// Raised only around programmatic text writes, so integerInputItem_ValueChanged does not
        /// treat them as user edits.
        /// </summary>
        private Flag ignoreValueChanged = false;
        private IHasIsActive hasIsActive;
        /// <summary>
        /// Bounds checked by Validate(double); they are separate from the MinValue and MaxValue set
        /// on the control in Initialize.
        /// </summary>
        private int? minimumValue;
        private int? maximumValue;
        private readonly OptionTextDelegate labelTextDelegate;

        private const int maxTextWidth = 75;
        private const int minTextWidth = 25;
        
        /// <summary>
        /// Construction and Initialize are split so the virtual Initialize runs on a fully
        /// constructed object, including subclass constructor state such as ValidateIsCleared.
        /// </summary>
        public static IntegerSpinInput Create(IInputBaseParent parent, SubItemsCollection subItemsCollection, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent, int? minVal, int? maxVal)
        {
            IntegerSpinInput input = new IntegerSpinInput(parent, subItemsCollection, hasIsActive, index, indent, labelTextDelegate);
            input.Initialize(minVal, maxVal);
            return input;
        }

        protected IntegerSpinInput(IInputBaseParent parent, SubItemsCollection subItemsCollection, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate):
            base(parent, subItemsCollection, hasIsActive, index, indent, labelTextDelegate)
        {
            this.parent = parent;
            this.labelTextDelegate = labelTextDelegate;
            this.subItemsCollection = subItemsCollection;
            this.index = index;
            this.hasIsActive = hasIsActive;
            this.indent = indent;
            // The input registers with its parent before its controls exist, so the parent must
            // not read control state inside AddInput.
            parent.AddInput(this);
        }

        protected virtual void Initialize(int? minVal, int? maxVal)
        {
            // optional item
            List<BaseItem> subItems = new List<BaseItem>();
            this.optionalItem = GetOptionalItem();
            if (this.optionalItem != null)
            {
                subItems.Add(this.optionalItem);
            }

            // indent label
            if (indent > 0)
            {
                LabelItem indentLabel = new LabelItem();
                indentLabel.Name = "indentLabelItem";
                indentLabel.ThemeAware = true;
                indentLabel.Width = indent;
                subItems.Add(indentLabel);
            }

            // label
            this.labelItem = new LabelItem();
            labelItem.ThemeAware = true;
            labelItem.Text = labelTextDelegate();
            subItems.Add(labelItem);

            // text box
         
            integerInputItem = new IntegerInput();
            integerInputItem.ThemeAware = true;
            integerInputItem.ShowUpDown = true;

            // Bounds given here limit the spin control itself; MinimumValue and MaximumValue, used
            // in validation, are not set from them.
            if (minVal.HasValue)
            { 
                integerInputItem.MinValue = minVal.Value;
            }
            if (maxVal.HasValue)
            {
                integerInputItem.MaxValue = maxVal.Value;
            }

            integerInputItem.LostFocus += this.textBoxItem_LostFocus;
            integerInputItem.GotFocus += this.textBoxItem_GotFocus;
            integerInputItem.ValueChanged += integerInputItem_ValueChanged;
            integerInputItem.Size = new Size(35, 20);

            controlContainerItem = new ControlContainerItem();
            controlContainerItem.CanCustomize = false;
            controlContainerItem.MenuVisibility = eMenuVisibility.Overflow;
            controlContainerItem.Name = "integerSpinControlContainerItem";
            controlContainerItem.Control = integerInputItem;
            subItems.Add(controlContainerItem);

            // hidden error icon
            this.errorLabelItem = new LabelItem();
            this.errorLabelItem.ThemeAware = true;
            this.errorLabelItem.Image = Properties.ImageResources.Error16;
            this.errorLabelItem.Tooltip = string.Empty;
            this.errorLabelItem.Visible = false;

            // top level container
            container = new ItemContainer();
            container.LayoutOrientation = eOrientation.Horizontal;
            container.ItemSpacing = 0;
            container.BackgroundStyle.MarginTop = 2;
            container.BackgroundStyle.MarginBottom = 2;
            container.SubItems.AddRange(subItems.ToArray());
            // The container is added to the parent collection before the error icon is appended,
            // so the icon sits last in the row, after the input.
            subItemsCollection.Add(container);
            container.SubItems.Add(errorLabelItem);

            integerInputItem.Text = "1";
            SetLabelItem(labelItem);

            // Runs last because the base initialization may rely on the label set just before it.
            base.Initialize();
        }

        protected override int LabelMargin => 2;

        /// <summary>
        /// User edits are routed through the journal action with the current text instead of being
        /// parsed here.
        /// </summary>
        private void integerInputItem_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreValueChanged)
                return;

            if (EnterTextAction != null)
                EnterTextAction.OnExecute(integerInputItem.Text);
        }

        /// <summary>
        /// Re-validates the current text and updates the error icon. Success returns true and
        /// failure returns false. TryGetValue signals failure only by throwing FormatException, so
        /// the catch block is the failure path.
        /// </summary>
        public override bool Validate()
        {
            string valueString = integerInputItem.Text;
            try
            {
                if (TryGetValue(valueString, out _))
                {
                    errorLabelItem.Visible = false;
                    errorLabelItem.Tooltip = string.Empty;
                    this.parent.Refresh();
                    return true;
                }
            }
            catch (FormatException ex)
            {
                errorLabelItem.Visible = true;
                errorLabelItem.Tooltip = ex.Message;
                parent.Refresh();
            }

            return false;
        }
        
        public override bool HasFocus
        {
            get { return this.integerInputItem.Focused; }
        }

        public override void Focus()
        {
            integerInputItem.Focus();
        }

        public BaseItem GetOptionalItem()
        {
            return null; //default don't have any additional items
        }

        /// <summary>
        /// The index keeps journal action names distinct per input, e.g. index 3 gives
        /// "IntegerSpinInputAction3".
        /// </summary>
        protected override string JournalActionName
        {
            get { return string.Format("IntegerSpinInputAction{0}", index); }
        }

        protected void EnableControlsExceptLabelItem(bool enabled)
        {
            integerInputItem.Enabled = enabled;
        }
        protected void EnableLabelItem(bool enabled)
        {
            labelItem.Enabled = enabled;
        }

        private void EnableControls(bool enabled)
        {
            EnableLabelItem(enabled);
            EnableControlsExceptLabelItem(enabled);
        }


        private bool bold;

        public bool Bold
        {
            get { return bold; }
            // The bold font is built once from the font in use at the first switch, and that font
            // is kept so turning bold off restores it.
            set
            {
                if (value == bold)
                    return;
                bold = value;
                if (bold)
                {
                    if (boldFont == null)
                    {
                        Font font = integerInputItem.Font;
                        this.baseFont = font;
                        this.boldFont = new Font(font, bold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    integerInputItem.Font = boldFont;
                }
                else
                {
                    if (this.baseFont != null)
                    {
                        integerInputItem.Font = this.baseFont;
                    }
                }
            }
        }

        private Font baseFont;
        private Font boldFont;

        /// <summary>
        /// The getter reflects only the input control, while the setter changes the label and the
        /// control together.
        /// </summary>
        public override bool Enabled
        {
            get { return integerInputItem.Enabled; }
            set
            {
                labelItem.Enabled = value;
                integerInputItem.Enabled = value;
            }
        }

        /// <summary>
        /// The getter reads the label, but the setter also hides the whole container, so the
        /// indent, input and error icon disappear with it.
        /// </summary>
        public override bool Visible
        {
            get { return labelItem.Visible; }
            set
            {
                labelItem.Visible = value;
                container.Visible = value;
            }
        }

        public int? MinimumValue
        {
            get { return minimumValue; }
            set { minimumValue = value; }
        }

        public int? MaximumValue
        {
            get { return maximumValue; }
            set { maximumValue = value; }
        }

        protected IntegerInput IntegerInputItem
        {
            get { return this.integerInputItem; }
        }

        /// <summary>
        /// Throws FormatException with the formatted bound instead of returning false, e.g. 12 with
        /// MaximumValue 10 fails with the larger-than-maximum message filled with "10". Unset
        /// bounds are not checked.
        /// </summary>
        public virtual bool Validate(double value)
        {
           
            if (maximumValue.HasValue && value > maximumValue.Value)
            {
                throw new FormatException(string.Format(Resources.InvalidValueLargerThanMaximum, FormatValue(maximumValue.Value)));
            }
            if (minimumValue.HasValue && value < minimumValue.Value)
            {
                throw new FormatException(string.Format(Resources.InvalidValueSmallerThanMinimum, FormatValue(minimumValue.Value)));
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                integerInputItem.ValueChanged -= integerInputItem_ValueChanged;
                if (boldFont != null)
                {
                    // The control is switched back to the base font before the bold font is
                    // disposed, so it never holds a disposed font.
                    if (bold && baseFont != null)
                        integerInputItem.Font = baseFont;
                    boldFont.Dispose();
                    boldFont = null;
                }
               
            }
            base.Dispose(disposing);
        }

        public int GetValue()
        {
            if (ValidateIsCleared && isCleared)
            {
                return 0;
            }
            return cachedValue;
        }

        /// <summary>
        /// Returns true or throws. Text that int.Parse rejects, such as "abc", becomes a
        /// FormatException with the positive-integer message, keeping the parse error as inner
        /// exception. A range failure from Validate(double) passes through unchanged.
        /// </summary>
        private bool TryGetValue(string valueString, out int value)
        {
            try
            {
                var parsedValue = int.Parse(valueString);
                value = parsedValue;
            }
            catch (FormatException ex)
            {
                throw new FormatException(Resources.ValueMustBePositiveInt, ex);
            }
            
            Validate(value);
                
            return true;
        }

        private string FormatValue(int value)
        {
            return (value).ToString();
        }

        /// <summary>
        /// Empties the text without triggering the change handler, resets the cached value to 0,
        /// marks the input cleared and hides any error.
        /// </summary>
        public virtual void ClearValue()
        {
            string empty = string.Empty;
            using (new SetFlag(ignoreValueChanged, true))
            {
                integerInputItem.Text = empty;
            }
            textOnGotFocus = empty;
            cachedValue = 0;
            isCleared = true;
            errorLabelItem.Visible = false;
            errorLabelItem.Tooltip = string.Empty;
            this.parent.Refresh();
        }

        /// <summary>
        /// Stores the value and its text form together and clears the cleared flag; the error icon
        /// is left as it was.
        /// </summary>
        public virtual void SetValue(int value)
        {
            string valueString = FormatValue(value);
            using (new SetFlag(ignoreValueChanged, true))
            {
                integerInputItem.Text = valueString;
            }
            textOnGotFocus = valueString;
            cachedValue = value;
            isCleared = false;
        }

        private void textBoxItem_GotFocus(object sender, EventArgs e)
        {
            textOnGotFocus = integerInputItem.Text;
        }
        private void textBoxItem_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Notifies on value change
        /// </summary>
        public event EventHandler OnValueChanged;

        /// <summary>
        /// Compares against the cached value before overwriting it, then calls SetValue so the text
        /// shows the parsed form, e.g. "007" is shown as "7". The parent and OnValueChanged
        /// listeners are notified only when changed is true.
        /// </summary>
        protected override void ValueChanged(string valueString)
        {
            bool changed = true;
            try
            {
                int value;
                if (TryGetValue(valueString, out value))
                {
                    errorLabelItem.Visible = false;
                    errorLabelItem.Tooltip = string.Empty;
                    changed = !Accuracy.EqualDoubles(cachedValue, value);
                    cachedValue = value;
                    isCleared = false;
                    SetValue(value);
                    parent.Refresh();
                }
            }
            catch (FormatException ex)
            {
                errorLabelItem.Visible = true;
                errorLabelItem.Tooltip = ex.Message;
                parent.Refresh();
            }
            if (changed)
            {
                parent.OnValueChanged(this);
                if (OnValueChanged != null)
                    OnValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Ignores replays while the owner reports inactive, and uses only the first journal
        /// parameter as the text.
        /// </summary>
        private void enterTextAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (hasIsActive != null && !hasIsActive.IsActive)
                return;

            if (e.Parameters.Length > 0)
                ValueChanged(e.Parameters[0]);
        }

        public override void ResizeToFit(int containerWidth)
        {
            Rectangle rect = integerInputItem.DisplayRectangle;
            // Inflate(-5, -3) moves the left edge 5 pixels right. The width is then clamped to
            // 25..75: containerWidth 200 with Left 0 gives 195 and so 75; containerWidth 20 gives
            // 15 and so 25.
            rect.Inflate(-5, -3);
            int workingWidth = containerWidth - rect.Left;
            int textWidth = Math.Max(minTextWidth, Math.Min(maxTextWidth, workingWidth));
            integerInputItem.Width = textWidth;
        }
    }
}
