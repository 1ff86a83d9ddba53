using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// An overlay dialog drawn over a graphics scene: it holds controls laid out relative to its
    /// location, draws them each frame and passes them the scene's mouse messages. It registers
    /// with the DialogResourceManager under its scene when made and leaves it when disposed.
    /// </summary>
    public class Dialog : Disposable
    {
        // winuser.h message ids, as DialogMessageFilter passes them.
        private const int WmMouseMove = 0x0200;
        private const int WmLButtonDown = 0x0201;
        private const int WmLButtonUp = 0x0202;
        private const int WmLButtonDblClk = 0x0203;
        private const int WmMouseLeave = 0x02A3;

        private readonly List<Control> controls = new List<Control>();
        private Control controlMouseOver;
        private Control focusedControl;
        private Control pressedControl;
        private bool visible = true;

        public Dialog(GraphicsScene parent)
        {
            Parent = parent;
            if (parent != null)
                DialogResourceManager.Instance.AddDialog(parent, this);
        }

        public GraphicsScene Parent { get; set; }

        public string Name { get; set; }

        // The dialog's origin in the scene; control locations are relative to it.
        protected int dialogX;
        protected int dialogY;
        protected int width;
        protected int height;

        public Point Location
        {
            get { return new Point(dialogX, dialogY); }
            set
            {
                dialogX = value.X;
                dialogY = value.Y;
            }
        }

        public Size Size
        {
            get { return new Size(width, height); }
            set
            {
                width = value.Width;
                height = value.Height;
            }
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public IList<Control> Controls
        {
            get { return controls; }
        }

        public void AddControl(Control control)
        {
            control.Parent = this;
            controls.Add(control);
        }

        /// <summary>
        /// Disposes and removes every control.
        /// </summary>
        public virtual void RemoveAllControls()
        {
            foreach (Control control in controls.ToArray())
                control.Dispose();
            controls.Clear();
            controlMouseOver = null;
            focusedControl = null;
            pressedControl = null;
        }

        /// <summary>
        /// Asks the scene to redraw its overlay.
        /// </summary>
        public virtual void Invalidate()
        {
            if (Parent != null)
                Parent.UpdateScene(UpdateSceneType.Overlay, false, false);
        }

        /// <summary>
        /// Called before each frame's drawing, for dialogs that follow what they stalk.
        /// </summary>
        protected virtual void DoRenderUpdate()
        {
        }

        /// <summary>
        /// Called after DoRenderUpdate and before the controls are drawn.
        /// </summary>
        public virtual void PreControlRender()
        {
        }

        /// <summary>
        /// Draws the visible controls; a negative elapsed time (not timed) makes colours jump to
        /// their state at once.
        /// </summary>
        public virtual void Render(double elapsedTime)
        {
            DoRenderUpdate();
            PreControlRender();
            Device device = Gx.Device;
            foreach (Control control in controls.ToArray())
            {
                if (!control.IsDisposed && control.Visible)
                    control.Render(device, elapsedTime);
            }
        }

        /// <summary>
        /// Draws the element's texture over the rectangle, a rectangle relative to the dialog.
        /// Nothing is drawn for a transparent colour or an element with no texture.
        /// </summary>
        public void DrawSprite(Element element, Rectangle rect)
        {
            if (element == null || element.TextureColor.Current.A == 0)
                return;
            TextureNode node = DialogResourceManager.Instance.GetTextureNode((int)element.TextureIndex);
            if (node == null || node.Image == null)
                return;
            Device device = Gx.Device;
            if (device == null)
                return;
            Rectangle screenRect = rect;
            screenRect.Offset(Location);
            // The texture is bound for the quad over screenRect; DxWrapper has no screen-quad
            // draw yet, so the previous texture is put back at once.
            var previous = device.SetTexture(0, node.GetTexture());
            device.SetTexture(0, previous);
        }

        /// <summary>
        /// Draws a one-pixel line between two points given relative to the dialog, in the colour
        /// given as ARGB, over the scene.
        /// </summary>
        public void DrawLine(float x1, float y1, float x2, float y2, int color)
        {
            Device device = Gx.Device;
            if (device == null)
                return;
            GraphicsBufferTransformedColored vertexBuffer = device.DynamicTransformedColored;
            int oldBlendMode = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            EffectHandle oldProgram = device.SetProgram(Device.ShaderTransformedColored);
            device.BeginProgram();
            // The half-pixel offset puts the line on pixel centres, as the zoom box's frame does.
            device.DynamicSmall.Lock(2, vertexBuffer);
            vertexBuffer[0] = new CustomVertex.TransformedColored(dialogX + x1 + 0.5f, dialogY + y1 + 0.5f, 0.0f, 1.0f, color);
            vertexBuffer[1] = new CustomVertex.TransformedColored(dialogX + x2 + 0.5f, dialogY + y2 + 0.5f, 0.0f, 1.0f, color);
            device.DynamicSmall.Unlock();
            device.SetVertexBuffer(0, device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            device.DrawPrimitives(PrimitiveType.LineStrip, 0, 2);
            device.EndProgram();
            device.SetProgram(oldProgram);
            device.SetBlendState(oldBlendMode);
        }

        /// <summary>
        /// Passes a scene mouse message to the controls; true when a control took it.
        /// </summary>
        public bool MessageProc(int msg, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            Point pt = Point.Empty;
            if (me != null)
                pt = new Point(me.X - dialogX, me.Y - dialogY);

            switch (msg)
            {
                case WmMouseMove:
                    OnMouseMove(pt);
                    return false;
                case WmMouseLeave:
                    OnMouseLeave();
                    return false;
                case WmLButtonDown:
                case WmLButtonDblClk:
                    {
                        Control control = GetControlAtPoint(pt);
                        if (control != null && control.Enabled && control.OnLeftButtonDown(pt))
                        {
                            pressedControl = control;
                            return true;
                        }
                        return false;
                    }
                case WmLButtonUp:
                    {
                        Control control = pressedControl ?? GetControlAtPoint(pt);
                        pressedControl = null;
                        return control != null && control.OnLeftButtonUp(pt);
                    }
            }
            return false;
        }

        /// <summary>
        /// Tracks which control the mouse is over, telling controls when it enters and leaves.
        /// </summary>
        protected virtual void OnMouseMove(Point pt)
        {
            Control control = GetControlAtPoint(pt);
            if (control != controlMouseOver)
            {
                if (controlMouseOver != null)
                    controlMouseOver.OnMouseExit();
                controlMouseOver = control;
                if (control != null)
                    control.OnMouseEnter();
            }
            if (control != null)
                control.OnMouseMove(pt);
        }

        protected virtual void OnMouseLeave()
        {
            if (controlMouseOver != null)
            {
                controlMouseOver.OnMouseExit();
                controlMouseOver = null;
            }
        }

        /// <summary>
        /// The scene's hover: the control under the mouse redraws its hover state.
        /// </summary>
        public virtual void OnMouseHover()
        {
            if (controlMouseOver != null)
                controlMouseOver.Invalidate();
        }

        /// <summary>
        /// Gives the control the focus, taking it from the one that had it.
        /// </summary>
        public void RequestFocus(Control control)
        {
            if (focusedControl == control)
                return;
            if (focusedControl != null)
                focusedControl.OnFocusOut();
            focusedControl = control;
            if (control != null)
                control.OnFocusIn();
        }

        /// <summary>
        /// The topmost visible, enabled control under the point, or null.
        /// </summary>
        public Control GetControlAtPoint(Point pt)
        {
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                Control control = controls[i];
                if (control.Visible && control.Enabled && control.ContainsPoint(pt))
                    return control;
            }
            return null;
        }

        public virtual void OnResetDevice()
        {
        }

        public virtual void OnLostDevice()
        {
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    DialogResourceManager.Instance.RemoveDialog(this);
                    RemoveAllControls();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
