using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// A control drawn in a Dialog over a graphics scene. Its location is relative to the dialog;
    /// the dialog hands it mouse points in the same frame. It is a component so that a UICommand
    /// can bind to it (Enabled, Visible, Checked, Image, Click by name).
    /// </summary>
    public class Control : Disposable, System.ComponentModel.IComponent
    {
        protected Dialog parentDialog;
        protected ControlType controlType;
        protected Rectangle boundingBox;
        protected readonly List<Element> elementList = new List<Element>();
        protected bool isMouseOver;
        protected bool hasFocus;
        protected Size imageSize;
        private bool visible = true;
        private bool enabled = true;
        private Point location;
        private Size size;

        public Control(Dialog parent)
        {
            parentDialog = parent;
        }

        public Dialog Parent
        {
            get { return parentDialog; }
            set { parentDialog = value; }
        }

        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The size the control's icon is drawn at; an empty size draws it at the control's size.
        /// </summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        public System.ComponentModel.ISite Site { get; set; }

        public event EventHandler Disposed;

        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public Point Location
        {
            get { return location; }
            set
            {
                location = value;
                UpdateRectangles();
            }
        }

        public Size Size
        {
            get { return size; }
            set
            {
                size = value;
                UpdateRectangles();
            }
        }

        public Rectangle BoundingBox
        {
            get { return boundingBox; }
        }

        /// <summary>
        /// The control's rectangle in the scene: its bounding box moved by the dialog's location.
        /// </summary>
        public Rectangle ComponentRectangle
        {
            get
            {
                Rectangle rect = boundingBox;
                if (parentDialog != null)
                    rect.Offset(parentDialog.Location);
                return rect;
            }
        }

        /// <summary>
        /// The element of the given index; setting past the end grows the list.
        /// </summary>
        public Element this[int index]
        {
            get { return elementList[index]; }
            set
            {
                while (elementList.Count <= index)
                    elementList.Add(null);
                elementList[index] = value;
            }
        }

        protected virtual void UpdateRectangles()
        {
            boundingBox = new Rectangle(location, size);
        }

        public virtual bool ContainsPoint(Point pt)
        {
            return boundingBox.Contains(pt);
        }

        public virtual void Render(Device device, double elapsedTime)
        {
        }

        /// <summary>
        /// Asks the dialog to be drawn again.
        /// </summary>
        public virtual void Invalidate()
        {
            if (parentDialog != null)
                parentDialog.Invalidate();
        }

        public virtual bool OnLeftButtonDown(Point pt)
        {
            return false;
        }

        public virtual bool OnLeftButtonUp(Point pt)
        {
            return false;
        }

        public virtual void OnMouseMove(Point pt)
        {
        }

        public virtual void OnMouseEnter()
        {
            isMouseOver = true;
        }

        public virtual void OnMouseExit()
        {
            isMouseOver = false;
        }

        public virtual void OnFocusIn()
        {
            hasFocus = true;
        }

        public virtual void OnFocusOut()
        {
            hasFocus = false;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    EventHandler handler = Disposed;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
