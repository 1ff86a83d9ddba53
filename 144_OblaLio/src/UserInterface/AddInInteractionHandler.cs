/*
 * Wraps an add-in tool's interaction handler, stepping in only at the start of a click and passing
 * every other mouse, key, rendering and event call straight to the wrapped handler. StartClick
 * checks the tool's selected handle first. An add-in handle swallows the click. A problem-area
 * handle has its selection flipped and the tool is told. Anything else reaches the wrapped
 * handler. Event subscriptions are attached to the wrapped handler itself, and Alt key calls are
 * forwarded only when the wrapped handler supports them.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using Geometry;

    internal class AddInInteractionHandler : IAddInInteractionHandler
    {
        /// <summary>
        /// Owner whose SelectedHandle decides whether StartClick is consumed here; it also receives
        /// the problem-area selection notification.
        /// </summary>
        private readonly AddInTool tool;
        /// <summary>
        /// Target of every forwarded call, held as the add-in interface so members beyond the base
        /// interaction handler can be reached.
        /// </summary>
        private readonly IAddInInteractionHandler handler;

        public AddInInteractionHandler(AddInTool tool, IInteractionHandler handler)
        {
            this.tool = tool;
            // The handler passed in must also implement IAddInInteractionHandler, or this cast
            // throws InvalidCastException during construction.
            this.handler = (IAddInInteractionHandler)handler;
        }

        /// <summary>
        /// Exposes the wrapped handler itself, so callers can reach past this wrapper.
        /// </summary>
        public IClickInteractionHandler OriginalHandler
        {
            get { return this.handler; }
        }

        public void StartClick(ILine cursorRay)
        {
            // Clicking an add-in handle does nothing here, and the wrapped handler never sees the
            // start of that click.
            if (tool.SelectedHandle is AddInHandle)
            {
                return;
            }

            // A problem-area handle works as a toggle: a selected area becomes unselected and the
            // reverse. OnProblemAreasSelected then lets the tool react, and the click is consumed.
            if (tool.SelectedHandle is IProblemArea problemArea)
            {
                problemArea.Selected = !problemArea.Selected;
                tool.OnProblemAreasSelected();
                return;
            }

            this.handler.StartClick(cursorRay);
        }

        /// <summary>
        /// Forwarded in every case, even when StartClick consumed the click for a handle.
        /// </summary>
        public void Click(ILine cursorRay)
        {
            this.handler.Click(cursorRay);
        }

        public bool IsClicked
        {
            get { return this.handler.IsClicked; }
        }

        public bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            return this.handler.DoubleClick(e);
        }

        public bool TripleClick(System.Windows.Forms.MouseEventArgs e)
        {
            return this.handler.TripleClick(e);
        }

        public bool IsEnabled
        {
            get { return this.handler.IsEnabled; }
            set { this.handler.IsEnabled = value; }
        }

        public void MouseDown(ILine cursorRay)
        {
            this.handler.MouseDown(cursorRay);
        }

        public bool MouseMoved(ILine cursorRay)
        {
            return this.handler.MouseMoved(cursorRay);
        }

        public void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            this.handler.GetDragThresholdParameters(ref pixels, ref milliseconds);
        }

        public void EndDrag(ILine cursorRay)
        {
            this.handler.EndDrag(cursorRay);
        }

        public bool AbortMouseOperation()
        {
            return this.handler.AbortMouseOperation();
        }

        public MouseOperation MouseOperation
        {
            get { return this.handler.MouseOperation; }
        }

        public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return this.handler.GetRendering(render, pixelSize);
        }

        public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            return this.handler.GetRendering(render, pixelSize, out renderingType);
        }

        public Box GetRenderingBoundBox(Matrix trans)
        {
            return this.handler.GetRenderingBoundBox(trans);
        }

        public IInteractionContext CurrentContext
        {
            get { return this.handler.CurrentContext; }
        }

        public IInteractionHandler GetSurvivor()
        {
            return this.handler.GetSurvivor();
        }

        public bool UsesSnapManager
        {
            get { return this.handler.UsesSnapManager; }
        }

        /// <summary>
        /// Listeners are added to and removed from the wrapped handler, so the delegate is stored
        /// there and not in this wrapper.
        /// </summary>
        public event EventHandler DragStarted
        {
            add { this.handler.DragStarted += value; }
            remove { this.handler.DragStarted -= value; }
        }

        public event DragEventHandler Dragged
        {
            add { this.handler.Dragged += value; }
            remove { this.handler.Dragged -= value; }
        }

        public event EventHandler MouseOperationCompleted
        {
            add { this.handler.MouseOperationCompleted += value; }
            remove { this.handler.MouseOperationCompleted -= value; }
        }

        public event EventHandler MouseOperationAborted
        {
            add { this.handler.MouseOperationAborted += value; }
            remove { this.handler.MouseOperationAborted -= value; }
        }

        public bool IsDragging
        {
            get { return this.handler.IsDragging; }
        }

        public bool Render(IGraphics render, double pixelSize, bool highlight)
        {
            return this.handler.Render(render, pixelSize, highlight);
        }

        public bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            return this.handler.ProcessKeyDown(e);
        }

        public bool ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            return this.handler.ProcessKeyPress(e);
        }

        public bool ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            return this.handler.ProcessKeyUp(e);
        }

        public void ProcessAltKeyDown()
        {
            // A wrapped handler without IKeyboardHandlerWithAlt never receives Alt presses, and
            // nothing else is done in its place.
            if (this.handler is IKeyboardHandlerWithAlt altKeys)
            {
                altKeys.ProcessAltKeyDown();
            }
        }

        public void ProcessAltKeyUp()
        {
            if (this.handler is IKeyboardHandlerWithAlt altKeys)
            {
                altKeys.ProcessAltKeyUp();
            }
        }

        public bool ProcessEscape()
        {
            return this.handler.ProcessEscape();
        }

        public bool OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            return this.handler.OnMouseWheel(e);
        }
    }
}
