/*
 * Edit tool for reference images. On every mouse move it hit-tests the selected images' handle
 * points and stores the handle and image found, which its handler reads when the button goes down.
 * While enabled it installs itself as a selection post filter that admits only reference images. A
 * left press away from any handle, with no reference image preselected, cancels the tool.
 */
namespace OblaLio.UserInterface;

using System;
using System.Windows.Forms;
using OblaLio.Geometry;

internal class RefImageEditTool : WindowTool, ICustomCursor, IMessageFilter, ISelectionPostFilter
{
    private RefImageEditInteractionHandler handler;
    /// <summary>
    /// Stays null whenever the last hover test hit no handle.
    /// </summary>
    internal IRefImage? firstImage;
    /// <summary>
    /// Starts at NoHandle, so a press before any mouse move uses the handler's selection path.
    /// </summary>
    internal RefImage2DTransformType resizeControlHandle = RefImage2DTransformType.NoHandle;

    public RefImageEditTool(IInteractionWindow interactionWindow, object param)
        : base(interactionWindow)
    {
        handler = new RefImageEditInteractionHandler(interactionWindow, this);
    }

    public override bool IsEnabled
    {
        get => base.IsEnabled;

        set
        {
            if (value == this.IsEnabled)
            {
                return;
            }

            base.IsEnabled = value;

            // The handler is switched in step with the tool. The post filter is pushed on enable
            // and popped on disable, keeping the two calls paired.
            EnableHandler(handler, value);

            if (value)
            {
                this.Window.PushSelectionPostFilter(this, true);
            }
            else
            {
                this.Window.PopSelectionPostFilter(this, true);
            }
        }
    }

    public override bool CancelInteraction()
    {
        // Cancelling succeeds only if the handler consumes it, which its ProcessEscape currently
        // never does.
        return this.handler != null && this.handler.ProcessEscape();
    }

    /// <summary>
    /// Gets a value for the custom cursor interface
    /// </summary>
    /// <returns>The cursor</returns>
    public Cursor Cursor => Cursors.Default;

    #region WindowTool Members

    public override void OnMouseDown(MouseHandlerEventArgs e, ICursorRay cursorRay)
    {
        if (e.Button == MouseButtons.Left)
        {
            if (resizeControlHandle == RefImage2DTransformType.NoHandle)
            {
                // Cancels only when no handle is under the cursor and the preselection is missing
                // or is not a reference image. Otherwise the handler's drag proceeds.
                if (this.CurrentContext.Preselection == null || !(this.CurrentContext.Preselection is IRefImage))
                {
                    this.OnCancel(EventArgs.Empty);
                }
            }
        }
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
        // Recomputed on every move so the handle and image stay current for the next press.
        resizeControlHandle = GetControlHandle(cursorRay, out firstImage);
    }

    public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
    }

    /// <summary>
    /// Occurs when selection properties of the selection tool have changed.
    /// </summary>
    public event EventHandler? PropertiesChanged;

    /// <summary>
    /// Raises the <see cref="PropertiesChanged"/> event.
    /// </summary>
    /// <param name="e">The argument params.</param>
    public virtual void OnPropertiesChanged(EventArgs e)
    {
        if (PropertiesChanged != null)
        {
            PropertiesChanged(this, e);
        }
    }

    #endregion

    #region IMessageFilter Members

    /// <summary>
    /// Returning false lets every window message pass through unfiltered.
    /// </summary>
    public bool PreFilterMessage(ref Message m)
    {
        return false;
    }

    #endregion

    #region ISelectionPostFilter Members

    /// <inheritdoc/>
    public bool IsValid(IEvaluation target, bool preselection)
    {
        var retVal = false;

        // Only reference images are accepted, for both preselection and selection.
        if (target is IRefImage)
        {
            retVal = true;
        }

        return retVal;
    }

    #endregion

    /// <summary>
    /// Scans the selected images in the collection's order and stops at the first one with a handle
    /// under the cursor. If none is hit, NoHandle and a null image are returned.
    /// </summary>
    private RefImage2DTransformType GetControlHandle(ICursorRay cursorRay, out IRefImage? firstImage)
    {
        var retVal = RefImage2DTransformType.NoHandle;
        firstImage = null;

        if (Window.Selected.TryGetValue(typeof(RefImage), out var selectedImages))
        {
            foreach (var entity in selectedImages.Keys)
            {
                if (entity is IRefImage refImage)
                {
                    retVal = GetControlHandle(refImage, cursorRay);
                    if (retVal != RefImage2DTransformType.NoHandle)
                    {
                        firstImage = refImage;
                        break;
                    }
                }
            }
        }

        return retVal;
    }

    private RefImage2DTransformType GetControlHandle(IRefImage refImage, ICursorRay cursorRay)
    {
        var retVal = RefImage2DTransformType.NoHandle;

        // The frame transform is combined with TransformFromMaster for occurrences. Its inverse
        // carries the cursor ray into the image's local space, where the box coordinates are
        // expressed.
        var transform = Matrix.CreateTransformToFrame(refImage.Frame);

        if (refImage is ITransformOcc transformOcc)
        {
            transform = transformOcc.TransformFromMaster * transform;
        }

        var adjustedCursorRay = transform.Inverse * (CursorRay)cursorRay;

        // Converts 20 pixels into model length at the frame origin. With a pixel size of 0.5 this
        // gives 10, placing the first control point 10 units above the top edge midpoint.
        var radius = this.Window.ActiveView.GetPixelSizeAtOrigin(transform) * 20;

        var box = refImage.Box;
        // There are ten points, all at box.Min.Z. The list starts with the offset point above the
        // top edge and then the top edge midpoint. It then goes clockwise through the top-right
        // corner, the edge midpoints and the corners to the top-left corner, and ends with the
        // image's anchor.
        var controlPoints = new Point3D[]
        {
            new Point3D((box.Min.X + box.Max.X) / 2, box.Max.Y, box.Min.Z) + (radius * Direction.DirY),
            new Point3D((box.Min.X + box.Max.X) / 2, box.Max.Y, box.Min.Z),
            new Point3D(box.Max.X, box.Max.Y, box.Min.Z),
            new Point3D(box.Max.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z),
            new Point3D(box.Max.X, box.Min.Y, box.Min.Z),
            new Point3D((box.Min.X + box.Max.X) / 2, box.Min.Y, box.Min.Z),
            new Point3D(box.Min.X, box.Min.Y, box.Min.Z),
            new Point3D(box.Min.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z),
            new Point3D(box.Min.X, box.Max.Y, box.Min.Z),
            refImage.Anchor,
        };

        // The first point hit wins, so array order sets the priority. Its index is cast to the
        // enum value with that number.
        for (var i = 0; i < controlPoints.Length; ++i)
        {
            if (CursorRay.IsSelectPoint(adjustedCursorRay, controlPoints[i]))
            {
                retVal = (RefImage2DTransformType)i;
                break;
            }
        }

        return retVal;
    }
}
