/*
 * Base for one labelled input row in a tool options panel, which is laid out as a horizontal
 * ItemContainer added to the parent's sub-item collection. A subclass supplies the input item
 * through CreateControls and calls Initialize, which links the row to a named journal action so
 * that replayed executions reach the abstract ValueChanged. Label and tooltip text are re-read
 * from delegates, so UpdateLanguage can refresh them. Align and AlignmentWidth let a parent line
 * up the input columns of several rows by widening each label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Journal;
using OblaLio.Properties;
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    internal abstract class InputBase : OblaLio.Disposable, IToolOptionsPanelInput
    {
        protected InputBase(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate)
        {
            this.parent = parent;
            this.parentSubItemsCollection = parentSubItemsCollection;
            this.hasIsActive = hasIsActive;
            this.index = index;
            this.indent = indent;
            this.labelTextDelegate = labelTextDelegate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches this input from the shared journal action so that later executions no
                // longer call into a disposed row.
                enterTextAction.Execute -= new JournalActionEventHandler(enterTextAction_Execute);
            }
            base.Dispose(disposing);
        }

        #region IToolOptionsPanelInput Members

        public void Delete()
        {
            // The container is taken out of the parent first; then every sub-item that implements
            // IDisposable is disposed before the container itself.
            parentSubItemsCollection.Remove(container);
            foreach (BaseItem item in container.SubItems)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            container.Dispose();
        }

        public OptionTextDelegate Tooltip
        {
            get { return this.tooltipTextDelegate; }
            set
            {
                this.tooltipTextDelegate = value;
                // Setting a new delegate rebuilds the tooltip at once, using the current label
                // text as its header.
                UpdateTooltip();
            }
        }

        protected void AddItem(BaseItem item)
        {
            container.SubItems.Add(item);
        }

        public virtual bool Enabled
        {
            // Only the input item is read, but the setter below enables or disables the label as
            // well.
            get { return inputItem.Enabled; }
            set 
            { 
                labelItem.Enabled = value;
                inputItem.Enabled = value;
            }
        }

        public virtual bool HasFocus
        {
            get { return inputItem.Focused; }
        }

        public virtual void Focus()
        {
            inputItem.Focus();
        }

        /// <summary>
        /// Measures the label text with a Graphics from its container control, using the item's own
        /// font or else the control's font. It returns false when the item is disposed, with width
        /// set to the item's current Width, and also when there is no container control or no font.
        /// </summary>
        public static bool TryCalculateLabelWidth(LabelItem labelItem, out int width)
        {
            if (labelItem.IsDisposed)
            {
                width = labelItem.Width;
                return false;
            }

            Control control = labelItem.ContainerControl as Control;
            if (control == null)
                return TryGetHelper.Failed(out width);
            Font font = labelItem.Font ?? control.Font;
            if (font == null)
                return TryGetHelper.Failed(out width);
            Size size = Size.Empty;
            using (Graphics graphics = control.CreateGraphics())
                size = graphics.MeasureString(labelItem.Text, font).ToSize();
            width = size.Width;
            return true;
        }

        public static int CalculateAlignmentWidth(LabelItem labelItem, BaseItem optionalItem, int indent)
        {
            int width;
            // When the label can be measured, the indent is not added; only the optional item's
            // width is.
            if (TryCalculateLabelWidth(labelItem, out width))
            {
                // Really want + 2 (TopMargin, BottomMargin), but implementation
                // differs per control (the prefix label seems to add a bit)
                if (optionalItem != null)
                    width += optionalItem.Size.Width;
                return width;
            }
            else
            {
                // If the label cannot be measured, its width is reset to 0 and the item's
                // resulting Size width is used instead, plus the optional item and the indent.
                labelItem.Width = 0;
                width = labelItem.Size.Width;
                if (optionalItem != null)
                    width += optionalItem.Size.Width;
                width += indent;
                return width;
            }
        }

        public int AlignmentWidth
        {
            get { return CalculateAlignmentWidth(this.labelItem, GetOptionalItem(), this.indent); }
        }

        public void Align(int width)
        {
            // A width of 0 means nothing to align against, so the label keeps its current width.
            if (width == 0) return;
            int optionalWidth = 0;
            BaseItem optionalItem = GetOptionalItem();
            if (optionalItem != null)
                optionalWidth = optionalItem.Size.Width;
            // The optional item sits before the label, so its width is taken out. For example, a
            // width of 120 with a 20-pixel optional item and LabelMargin 0 gives a label 100
            // pixels wide.
            labelItem.Width = width - optionalWidth + LabelMargin;
        }

        public virtual void ResizeToFit(int containerWidth)
        {
            // do nothing
        }

        public void UpdateLanguage()
        {
            // Re-reads the label delegate, so the shown text follows whatever it returns now; this
            // also replaces any value set through Text.
            this.labelItem.Text = labelTextDelegate();
            UpdateTooltip();
        }

        public virtual bool Validate() => true;

        protected virtual LabelItem GetSuffixLabelItem() => null;

        protected virtual void Initialize()
        {
            // Inputs with the same JournalActionName share one action: an existing action is
            // reused, and a new one is created and registered only when none is found. Each input
            // adds its own handler, so every live input with that name receives each execution.
            this.enterTextAction = JournalManager.Instance.JournalActionManager.FindName(this.JournalActionName) as JournalExecutableAction;
            if (this.enterTextAction == null)
            {
                this.enterTextAction = new JournalExecutableAction(this.JournalActionName, false);
                JournalManager.Instance.JournalActionManager.Add(this.enterTextAction);
            }
            this.enterTextAction.Execute += new JournalActionEventHandler(this.enterTextAction_Execute);
        }

        protected virtual int TopMargin
        {
            get { return InputBase.containerMargin; }
        }

        protected virtual int BottomMargin
        {
            get { return InputBase.containerMargin; }
        }

        protected virtual int LabelMargin
        {
            get { return 0; }
        }

        public string Text
        {
            get { return this.labelItem.Text; }
            // Sets the label text directly; the next UpdateLanguage call overwrites it with the
            // delegate's text.
            set { this.labelItem.Text = value; }
        }

        public virtual bool Visible
        {
            get { return inputItem.Visible; }
            set
            {
                labelItem.Visible = value;
                inputItem.Visible = value;
                if (suffixLabelItem != null)
                    suffixLabelItem.Visible = value;
                // When hidden, the row's top and bottom margins drop to 0 so that it takes no
                // vertical space; showing it restores the virtual margins.
                SetContainerMargins(container, value ? TopMargin : 0, value ? BottomMargin : 0);
            }
        }
        #endregion

        /// <summary>
        /// Override this to integrate color or other picker boxes for your control. Defaults to null.
        /// </summary>
        protected virtual BaseItem GetOptionalItem()
        {
            return null;
        }

        protected IInputBaseParent Parent
        {
            get { return parent; }
        }

        protected SubItemsCollection ParentSubItemsCollection
        {
            get { return parentSubItemsCollection; }
        }

        protected int Index
        {
            get { return index; }
        }

        protected int Indent
        {
            get { return indent; }
        }

        protected JournalExecutableAction EnterTextAction
        {
            get { return enterTextAction; }
        }

        protected LabelItem ErrorLabelItem
        {
            get { return errorLabelItem; }
        }

        protected void SetLabelItem(LabelItem labelItem)
        {
            this.labelItem = labelItem;
        }

        /// <summary>
        /// Builds the row from left to right as the optional item, an indent spacer (only when
        /// Indent is above 0), the label and the input. It then adds the container to the parent
        /// and appends the suffix label, if any, and the hidden error label last.
        /// </summary>
        protected void CreateControls(BaseItem inputItem)
        {
            this.inputItem = inputItem;

            System.Collections.Generic.List<BaseItem> subItems = new System.Collections.Generic.List<BaseItem>();

            // The result is kept in a field here, but Align and AlignmentWidth call
            // GetOptionalItem again rather than reading this field.
            optionalItem = GetOptionalItem();
            if (optionalItem != null)
                subItems.Add(optionalItem);

            if (this.Indent > 0)
            {
                LabelItem indentLabelItem = new LabelItem();
                indentLabelItem.Name = "indentLabelItem";
                indentLabelItem.ThemeAware = true;
                // A blank label whose width equals Indent pushes the label and input to the right.
                indentLabelItem.Width = this.Indent;
                subItems.Add(indentLabelItem);
            }
            this.labelItem = new LabelItem();
            labelItem.ThemeAware = true;
            labelItem.Text = this.labelTextDelegate();
            UpdateTooltip();

            subItems.Add(labelItem);
            subItems.Add(inputItem);

            this.errorLabelItem = new LabelItem();
            this.errorLabelItem.ThemeAware = true;
            this.errorLabelItem.Image = ImageResources.Error16;
            this.errorLabelItem.Tooltip = string.Empty;
            // The error icon starts hidden with an empty tooltip; subclasses reach it through
            // ErrorLabelItem.
            this.errorLabelItem.Visible = false;


            container = new ItemContainer();
            container.LayoutOrientation = eOrientation.Horizontal;
            container.ItemSpacing = 0; // labels will fit nicer when inputItem button is directly under label
            SetContainerMargins(container, TopMargin, BottomMargin);

            container.SubItems.AddRange(subItems.ToArray());

            ParentSubItemsCollection.Add(container);

            // The suffix label is asked for only after the container has been added to the parent,
            // and it is placed after the input but before the error label.
            suffixLabelItem = GetSuffixLabelItem();
            if (suffixLabelItem != null)
                container.SubItems.Add(suffixLabelItem);

            container.SubItems.Add(errorLabelItem);
        }

        void UpdateTooltip()
        {
            // No tooltip is built until a tooltip delegate has been set, or when the application's
            // main form is not a MainForm.
            if (tooltipTextDelegate == null) return;
            MainForm mainForm = ApplicationHelper.Instance.MainForm as MainForm;
            if (mainForm == null) return;

            DevComponents.DotNetBar.SuperTooltip appSuperTooltip = mainForm.SuperToolTip;

            // Try to get tooltip already used for this control
            DevComponents.DotNetBar.SuperTooltipInfo controlSuperTooltip = appSuperTooltip.GetSuperTooltip(this.labelItem);
            // Create new tooltip for this control if it doesn't already have one
            if (controlSuperTooltip == null)
            {
                // The tooltip is keyed on the label item, so repeated updates edit the same info
                // object instead of registering a new one.
                controlSuperTooltip = new TooltipInfo();
                appSuperTooltip.SetSuperTooltip(this.labelItem, controlSuperTooltip);
            }
            controlSuperTooltip.HeaderText = labelTextDelegate();
            controlSuperTooltip.BodyText = tooltipTextDelegate();
        }

        public void EnableControls(bool enabled)
        {
            // Unlike the Enabled setter, this leaves the label alone and also switches the suffix
            // label.
            inputItem.Enabled = enabled;
            if (suffixLabelItem != null)
                suffixLabelItem.Enabled = enabled;
        }

        private void enterTextAction_Execute(object sender, JournalActionEventArgs e)
        {
            // Executions are ignored while an owner is set and reports itself inactive; with no
            // owner, every execution is taken.
            if (this.hasIsActive != null && this.hasIsActive.IsActive == false)
                return;
            // Only executions with exactly one parameter, the value string, are passed on; any
            // other parameter count is dropped silently.
            if (e.Parameters.Length == 1)
            {
                ValueChanged(e.Parameters[0]);
            }
        }

        /// <summary>
        /// The owner whose IsActive gates replayed input; null when input is always taken.
        /// </summary>
        public IHasIsActive Owner
        {
            get { return hasIsActive; }
            set { hasIsActive = value; }
        }

        protected abstract string JournalActionName { get; }

        protected abstract void ValueChanged(string valueString);

        /// <summary>
        /// The margins are set on the container's background style, which controls the vertical
        /// space around the row.
        /// </summary>
        protected static void SetContainerMargins(ItemContainer container, int topMargin, int bottomMargin)
        {
            container.BackgroundStyle.MarginTop = topMargin;
            container.BackgroundStyle.MarginBottom = bottomMargin;
        }

        private readonly IInputBaseParent parent;
        private readonly SubItemsCollection parentSubItemsCollection;
        /// <summary>
        /// Not readonly, because the Owner property can replace it after construction.
        /// </summary>
        private IHasIsActive hasIsActive;
        private readonly int index;
        private readonly int indent;
        private JournalExecutableAction enterTextAction;
        private ItemContainer container;
        private BaseItem optionalItem;
        private LabelItem labelItem;
        private BaseItem inputItem;
        private LabelItem errorLabelItem;
        private LabelItem suffixLabelItem;

        /// <summary>
        /// Default top and bottom margin, in pixels, for each row; subclasses can override it
        /// through TopMargin and BottomMargin.
        /// </summary>
        private const int containerMargin = 2;
        /// <summary>
        /// Called each time the label or tooltip header is built, not only once, so its result can
        /// change between calls.
        /// </summary>
        private readonly OptionTextDelegate labelTextDelegate;
        private OptionTextDelegate tooltipTextDelegate;

        /// <summary>
        /// A single static flag shared by all inputs; it starts false.
        /// </summary>
        public static Flag EscapePressed = (Flag)false;
    }
}
