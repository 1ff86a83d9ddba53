// Stand-in for DevComponents.DotNetBar.BaseItem (ribbon suite, no registry serves it): the base of every item that
// sits on a ribbon, bar, menu or item container. It holds its sub-items, its text, tag and state, and raises Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    [ToolboxItem(false)]
    public class BaseItem : Component
    {
        private string text = "";
        private bool visible = true;
        private bool enabled = true;
        private bool expanded;
        private SubItemsCollection subItems;

        public BaseItem() { }

        public BaseItem(string name) : this(name, "") { }

        public BaseItem(string name, string text)
        {
            Name = name;
            this.text = text ?? "";
        }

        public event EventHandler Click;
        public event EventHandler TextChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler EnabledChanged;
        public event EventHandler ExpandChange;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler MouseHover;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event KeyEventHandler KeyDown;

        private static int lastId;

        /// <summary>A number that tells this item from every other item made in this process.</summary>
        public int Id { get; } = System.Threading.Interlocked.Increment(ref lastId);

        public string Name { get; set; }

        public object Tag { get; set; }

        public virtual string Text
        {
            get => text;
            set
            {
                value = value ?? "";
                if (text == value) return;
                text = value;
                OnTextChanged();
            }
        }

        public virtual bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                OnVisibleChanged(value);
                VisibleChanged?.Invoke(this, EventArgs.Empty);
                Parent?.RecalcSize();
            }
        }

        public virtual bool Enabled
        {
            get => enabled;
            set
            {
                if (enabled == value) return;
                enabled = value;
                OnEnabledChanged();
                Refresh();
            }
        }

        public virtual bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                OnExpandChange();
            }
        }

        public BaseItem Parent { get; internal set; }

        /// <summary>The control or item that hosts this item: the parent's container when none is set.</summary>
        public object ContainerControl
        {
            get => containerControl ?? Parent?.ContainerControl;
            set => containerControl = value;
        }
        private object containerControl;

        public virtual SubItemsCollection SubItems => subItems ?? (subItems = new SubItemsCollection(this));

        public bool SystemItem { get; set; }

        public bool AllowMultiTouchDrag { get; set; } = true;

        public bool IsDisposed { get; private set; }

        public bool BeginGroup { get; set; }

        public bool CanCustomize { get; set; } = true;

        public bool ThemeAware { get; set; }

        public bool Stretch { get; set; }

        public bool GlobalItem { get; set; }

        public bool ClickAutoRepeat { get; set; }

        public int ClickRepeatInterval { get; set; } = 600;

        public bool AutoCollapseOnClick { get; set; } = true;

        public string Tooltip { get; set; } = "";

        public string Description { get; set; } = "";

        public string Category { get; set; } = "";

        public string KeyTips { get; set; } = "";

        public AccessibleRole AccessibleRole { get; set; } = AccessibleRole.Default;

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public eItemAlignment ItemAlignment { get; set; }

        public Cursor Cursor { get; set; }

        public bool ShowSubItems { get; set; } = true;

        public bool Displayed => Visible && ContainerControl != null;

        public bool Focused { get; set; }

        internal virtual bool IsContainer => false;

        public eOrientation Orientation { get; set; }

        public bool DesignMode => false;

        public bool SuspendLayout { get; set; }

        public Rectangle Bounds
        {
            get => bounds;
            set => bounds = value;
        }
        private Rectangle bounds;

        public Rectangle DisplayRectangle
        {
            get => bounds;
            set => bounds = value;
        }

        internal int LeftInternal { get => bounds.X; set => bounds.X = value; }

        internal int TopInternal { get => bounds.Y; set => bounds.Y = value; }

        public int WidthInternal { get => bounds.Width; set => bounds.Width = value; }

        internal int HeightInternal { get => bounds.Height; set => bounds.Height = value; }

        /// <summary>The item's width; setting it fixes the width the item takes.</summary>
        public virtual int Width
        {
            get => bounds.Width;
            set
            {
                FixedWidth = value;
                if (bounds.Width == value) return;
                bounds.Width = value;
                OnExternalSizeChange();
            }
        }

        public virtual int Height
        {
            get => bounds.Height;
            set
            {
                FixedHeight = value;
                if (bounds.Height == value) return;
                bounds.Height = value;
                OnExternalSizeChange();
            }
        }

        public Size Size
        {
            get => bounds.Size;
            set
            {
                FixedWidth = value.Width;
                FixedHeight = value.Height;
                if (bounds.Size == value) return;
                bounds.Size = value;
                OnExternalSizeChange();
            }
        }

        /// <summary>The width and height set from outside, which layout keeps; 0 where none is set.</summary>
        internal int FixedWidth { get; private set; }

        internal int FixedHeight { get; private set; }

        /// <summary>Collapses the item and every expanded item under it.</summary>
        public static void CollapseAll(BaseItem item)
        {
            if (item == null) return;
            foreach (BaseItem sub in item.SubItems)
            {
                if (sub != null && sub.Expanded) CollapseAll(sub);
            }
            (item as PopupItem)?.ClosePopup();
            item.Expanded = false;
        }

        /// <summary>Gives the keyboard focus back to the control that hosts the item.</summary>
        public virtual void ReleaseFocus()
        {
            Focused = false;
        }

        /// <summary>Raises Click as a mouse click on the item does.</summary>
        internal virtual void RaiseClick()
        {
            RaiseClick(eEventSource.Code);
        }

        internal virtual void RaiseClick(eEventSource source)
        {
            if (!Enabled) return;
            OnClick();
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnEnabledChanged()
        {
            EnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnVisibleChanged(bool newValue) { }

        /// <summary>Called when the item's size is set from outside: the host lays out again.</summary>
        protected virtual void OnExternalSizeChange()
        {
            Parent?.RecalcSize();
            Refresh();
        }

        protected virtual void OnTextChanged()
        {
            TextChanged?.Invoke(this, EventArgs.Empty);
            Refresh();
        }

        protected virtual void OnExpandChange()
        {
            ExpandChange?.Invoke(this, EventArgs.Empty);
        }

        public virtual void InternalMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);

        public virtual void InternalMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
            if (e.Button == MouseButtons.Left && Bounds.Contains(e.X, e.Y)) RaiseClick(eEventSource.Mouse);
        }

        public virtual void InternalMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);

        public virtual void InternalMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);

        public virtual void InternalMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);

        public virtual void InternalKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        /// <summary>Works out the item's size from its text.</summary>
        public virtual void RecalcSize()
        {
            if (SuspendLayout) return;
            Size s = TextRenderer.MeasureText(Text ?? "", SystemFonts.MenuFont);
            WidthInternal = FixedWidth > 0 ? FixedWidth : s.Width + 8;
            HeightInternal = FixedHeight > 0 ? FixedHeight : Math.Max(s.Height + 6, 22);
        }

        /// <summary>Asks the hosting control to lay out and repaint.</summary>
        public virtual void Refresh()
        {
            (ContainerControl as Control)?.Invalidate();
        }

        public virtual void Invalidate() => Refresh();

        public virtual void Paint(ItemPaintArgs p) { }

        public virtual BaseItem Copy()
        {
            BaseItem copy = (BaseItem)Activator.CreateInstance(GetType());
            CopyToItem(copy);
            return copy;
        }

        protected virtual void CopyToItem(BaseItem copy)
        {
            copy.Name = Name;
            copy.Text = Text;
            copy.Tag = Tag;
            copy.Visible = Visible;
            copy.Enabled = Enabled;
            copy.BeginGroup = BeginGroup;
            copy.Tooltip = Tooltip;
            foreach (BaseItem item in SubItems) copy.SubItems.Add(item?.Copy());
        }

        public Control GetOwner() => ContainerControl as Control;

        public virtual void Focus() => Focused = true;

        public override string ToString() => Text;

        protected override void Dispose(bool disposing)
        {
            if (disposing && subItems != null)
            {
                foreach (BaseItem item in subItems.ToArray()) item?.Dispose();
            }
            Parent?.SubItems.Remove(this);
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
