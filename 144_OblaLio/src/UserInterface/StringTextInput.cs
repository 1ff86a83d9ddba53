/*
 * A free-text input whose committed value is held in cachedString, separate from the live text in
 * the box. The text is captured when the box gains focus. When focus leaves and the text differs,
 * it is committed through EnterTextAction. If Escape was pressed, the captured text is put back
 * instead. ValueChanged updates the cache and notifies the parent and OnValueChanged listeners
 * only when the string actually changed. SetValue and ClearValue write the cache and the box
 * directly without raising those notifications.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class StringTextInput : InputBase
    
    /// <exclude/>
    {
        /// <summary>
        /// Set by ClearValue and reset by ValueChanged.
        /// </summary>
        private bool isCleared = false;
        private DevComponents.DotNetBar.TextBoxItem textBoxItem;
        private string textOnGotFocus;
        private string fontName;
        private float? fontSize;
        private int? rightOffset;
        private int? height;

        /// <summary>
        /// The lower limit ResizeToFit applies, so a narrow container still leaves a usable box.
        /// </summary>
        private const int minTextWidth = 25;
        /// <summary>
        /// Construction and Initialize are split so the text box is created only after the
        /// constructor has stored the size and font settings.
        /// </summary>
        public static StringTextInput Create(IInputBaseParent parent,
            DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, OptionTextDelegate labelTextDelegate,
            IHasIsActive hasIsActive, int index, int indent = 0, int? rightOffset = null, int? height = null, float? fontSize = null, string fontName = null)
        {
            StringTextInput result = new StringTextInput(parent, parentSubItemsCollection, hasIsActive, index,
                indent, labelTextDelegate, rightOffset, height, fontSize, fontName);
            result.Initialize();
            return result;
        }

        /// <summary>
        /// The committed value that Value and String return. It can lag behind the box while the
        /// user is typing.
        /// </summary>
        private string cachedString = string.Empty;

        protected StringTextInput(IInputBaseParent parent,
            DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate, int? rightOffset = null, int? height = null, float? fontSize = null, string fontName = null)
            : base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate)
        {
            this.rightOffset = rightOffset;
            this.height = height;
            this.fontName = fontName;
            this.fontSize = fontSize;
            // The input registers with its parent during construction, before Initialize has
            // created its text box.
            parent.AddInput(this);
        }

        bool bold = false;

        /// <summary>
        /// The first switch to bold captures the box's current font and makes a bold copy. Later
        /// switches reuse both fonts. Turning bold off puts the captured font back.
        /// </summary>
        public bool Bold
        {
            get { return bold; }
            set
            {
                if (value == bold) { return; }

                bold = value;
                if (bold)
                {
                    if (boldFont == null)
                    {
                        var normalFont = textBoxItem.TextBox.Font;
                        baseFont = normalFont;
                        boldFont = new Font(normalFont, bold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    textBoxItem.TextBox.Font = boldFont;
                    return;
                }
                else if (baseFont != null)
                {
                    textBoxItem.TextBox.Font = baseFont;
                }
            }
        }

        Font baseFont;
        Font boldFont;

        internal int Width
        {
            get { return textBoxItem.TextBox.Width; }
            set { textBoxItem.TextBox.Width = value; }
        }

        internal int Height
        {
            get { return textBoxItem.TextBox.Height; }
            set { textBoxItem.TextBox.Height = value; }
        }

        internal bool ReadOnly
        {
            get { return textBoxItem.TextBox.ReadOnly; }
            set { textBoxItem.TextBox.ReadOnly = value; }
        }

        internal System.Drawing.Color BackColor
        {
            get { return textBoxItem.TextBox.BackColor; }
            set { textBoxItem.TextBox.BackColor = value; }
        }

        internal System.Drawing.Color ForeColor
        {
            get { return textBoxItem.TextBox.ForeColor; }
            set { textBoxItem.TextBox.ForeColor = value; }
        }

        /// <summary>
        /// Pass add as false with the same handler to remove it again.
        /// </summary>
        internal void SetMouseEnterEventHandler(EventHandler handler, bool add = true)
        {
            if (add)
            {
                textBoxItem.TextBox.MouseEnter += handler;
                return;
            }

            textBoxItem.TextBox.MouseEnter -= handler;
        }

        internal void SetMouseLeaveEventHandler(EventHandler handler, bool add = true)
        {
            if (add)
            {
                textBoxItem.TextBox.MouseLeave += handler;
                return;
            }

            textBoxItem.TextBox.MouseLeave -= handler;
        }

        protected override void Initialize()
        {
            // The box starts 75 wide until ResizeToFit sets the real width. A missing height
            // becomes 0.
            textBoxItem = new DevComponents.DotNetBar.TextBoxItem()
            {
                ThemeAware = true,
                TextBoxWidth = 75,
                TextBoxHeight = height ?? 0
            };

            textBoxItem.LostFocus += textBoxItem_LostFocus;
            textBoxItem.GotFocus += textBoxItem_GotFocus;

            // A font is built only when a name or size is given, and any missing part comes from
            // the box's current font. For example, fontSize 12 with no name gives the current
            // family at 12.
            if ((!string.IsNullOrEmpty(fontName)) || fontSize.HasValue)
            {
                baseFont = new Font(string.IsNullOrEmpty(fontName) ?
                    textBoxItem.TextBox.Font.FontFamily : new System.Drawing.FontFamily(fontName), fontSize ?? textBoxItem.TextBox.Font.Size);
                textBoxItem.TextBox.Font = baseFont;
            }

            if (Parent is MiniToolbar)
            {
                // No tabling in MiniToolbar
                textBoxItem.TextBox.KeyPress += textBoxItem_KeyPress;
            }

            textBoxItem.Text = string.Empty;
            CreateControls(textBoxItem);
            base.Initialize();
        }

        void textBoxItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter releases focus instead of being typed into the box, and it is marked handled
            // so the box does not process it further.
            if (e.KeyChar == '\r')
            {
                textBoxItem.ReleaseFocus();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                textBoxItem.LostFocus -= textBoxItem_LostFocus;
                textBoxItem.GotFocus -= textBoxItem_GotFocus;
                if(boldFont != null)
                {
                    boldFont.Dispose();
                }
                // baseFont is disposed only when Initialize created it. Otherwise it is the box's
                // own font captured by Bold and is not owned here. boldFont is always created
                // here, so it is always disposed.
                if (baseFont != null && ((!string.IsNullOrEmpty(fontName)) || fontSize.HasValue))
                {
                    baseFont.Dispose();
                }
                if (Parent is MiniToolbar)
                {
                    // No tabling in MiniToolbar
                    textBoxItem.TextBox.KeyPress -= textBoxItem_KeyPress;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the string inside the textbox.
        /// </summary>
        public string Value
        {
            get
            {
                return cachedString;
            }
        }

        /// <summary>
        /// Returns the string inside the textbox.
        /// </summary>
        public string String
        {
            get
            {
                return cachedString;
            }
        }

        /// <summary>
        /// Also resets the focus snapshot, so losing focus afterwards does not commit the empty
        /// text. No change notifications are raised.
        /// </summary>
        public void ClearValue()
        {
            cachedString = string.Empty;
            textBoxItem.Text = cachedString;
            this.textOnGotFocus = cachedString;
            isCleared = true;
            ErrorLabelItem.Visible = false;
            ErrorLabelItem.Tooltip = string.Empty;
            this.Parent.Refresh();
        }

        /// <summary>
        /// Updates the cache, box and focus snapshot together. It raises no notifications and does
        /// not refresh the parent.
        /// </summary>
        public void SetValue(string value)
        {
            cachedString = value;
            textBoxItem.Text = cachedString;
            this.textOnGotFocus = cachedString;
        }

        public override void ResizeToFit(int containerWidth)
        {
            // For example, if the text box's left edge is at 20 it moves to 25 after the inset. A
            // container width of 200 leaves 175, and subtracting the default right offset of 10
            // gives 165. A container width of 40 gives 5, which is raised to 25.
            Rectangle rectangle = textBoxItem.DisplayRectangle;
            rectangle.Inflate(-5, -3);

            int availableWidth = containerWidth - rectangle.Left;

            int width = Math.Max(minTextWidth, availableWidth - (rightOffset ?? 10));
            this.textBoxItem.TextBoxWidth = width;
            this.textBoxItem.RecalcSize();
        }

        public override bool Validate()
        {
            string valueString = textBoxItem.Text;
            try
            {
                // A failed check is thrown as a FormatException so it shares the error display
                // below. That exception carries the standard message.
                if (!Validate(valueString))
                {
                    throw new FormatException();
                }
                ErrorLabelItem.Visible = false;
                ErrorLabelItem.Tooltip = string.Empty;
                Parent.Refresh();
            }
            catch (FormatException e)
            {
                ErrorLabelItem.Visible = true;
                ErrorLabelItem.Tooltip = e.Message;
                Parent.Refresh();
                return false;
            }
            return true;
        }

        public override void Focus()
        {
            base.Focus();
            textBoxItem.TextBox.SelectAll();
        }

        protected override string JournalActionName
        {
            get
            {
                // The index is part of the name, so inputs in the same parent get separate journal
                // actions.
                return "EnterTextAction" + this.Index;
            }
        }

        /// <summary>
        /// The base check accepts any text, so Validate fails only when a subclass rejects the
        /// text.
        /// </summary>
        protected virtual bool Validate(string value)
        {
            return true;
        }

        protected DevComponents.DotNetBar.TextBoxItem TextBoxItem
        {
            get { return textBoxItem; }
        }

        protected override void ValueChanged(string valueString)
        {
            bool hasValueChanged = true;

            try
            {
                // The comparison is ordinal. For example, receiving "abc" twice notifies listeners
                // only the first time, although the error label and the cleared flag are reset
                // both times.
                hasValueChanged = cachedString != valueString;
                cachedString = valueString;
                ErrorLabelItem.Visible = false;
                ErrorLabelItem.Tooltip = string.Empty;
                isCleared = false;
                Parent.Refresh();
            }
            catch (FormatException e)
            {
                ErrorLabelItem.Visible = true;
                ErrorLabelItem.Tooltip = e.Message;
                Parent.Refresh();
            }

            if (hasValueChanged)
            {
                // The parent is notified before the event listeners.
                Parent.OnValueChanged(this);
                if (OnValueChanged != null)
                    OnValueChanged(this, new EventArgs());
            }
        }

        public event EventHandler OnValueChanged;

        private void textBoxItem_GotFocus(object sender, EventArgs e)
        {
            // This snapshot is what LostFocus compares against and what Escape restores.
            textOnGotFocus = textBoxItem.Text;
        }

        void textBoxItem_LostFocus(object sender, EventArgs e)
        {
            if (EscapePressed)
            {
                textBoxItem.Text = textOnGotFocus;
                return;
            }

            // The comparison depends on case and culture. Text that is equal by that comparison is
            // not committed.
            if (string.Compare(textOnGotFocus, textBoxItem.Text) != 0)
            {
                EnterTextAction.OnExecute(new string[] { textBoxItem.Text });
            }
        }

        public void EnterText(string value)
        {
            string state = value;
            // Commits through the same action as typed text, even if the value is unchanged.
            EnterTextAction.OnExecute(new string[] { state });
        }
    }
}
