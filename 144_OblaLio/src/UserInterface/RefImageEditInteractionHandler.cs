/*
 * Turns mouse gestures into reference image edit commands. On press it picks a dragger from the
 * handle the tool found under the cursor, or falls back to moving the first selected image. Each
 * move applies that dragger's command to the session. Ending the drag completes the command and
 * discards the dragger, so later moves do nothing until the next press.
 */
namespace OblaLio.UserInterface;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

internal class RefImageEditInteractionHandler : AbstractInteractionHandler, ICustomRender, IMouseHandler
{
    /// <summary>
    /// Shared with the tool, whose hover testing fills in resizeControlHandle and firstImage before
    /// a press reads them.
    /// </summary>
    private readonly RefImageEditTool tool;
    private IDragger dragger;
    private IPlane plane;

    public RefImageEditInteractionHandler(IInteractionWindow window, RefImageEditTool tool)
        : base(window)
    {
        this.tool = tool;
    }

    public override bool IsEnabled
    {
        get => base.IsEnabled;

        set
        {
            // The setter returns early when the value is unchanged, so the base setter only runs
            // on a real transition.
            if (value == this.IsEnabled)
            {
                return;
            }

            base.IsEnabled = value;
        }
    }

    /// <summary>
    /// Returning false leaves Escape unhandled here. The tool's CancelInteraction passes this value
    /// on.
    /// </summary>
    public virtual bool ProcessEscape()
    {
        return false;
    }

    public override void MouseDown(ILine cursorRay)
    {
        // The selection is looked up by the RefImage type. The fallback branch below only runs
        // when this lookup yields a set.
        this.Window.Selected.TryGetValue(typeof(RefImage), out var selectionSet);

        // A handle under the cursor takes priority over plain selection.
        if (tool.resizeControlHandle != RefImage2DTransformType.NoHandle)
        {
            var firstImage = tool.firstImage;

            // The plane spans the image frame's X and Y directions through its origin. For an
            // occurrence it is moved by TransformFromMaster into the same space as the image.
            plane = new Plane(firstImage.Frame.Origin, firstImage.Frame.DirX, firstImage.Frame.DirY);

            if (firstImage is ITransformOcc transformOcc)
            {
                plane = plane.CreateTransformedCopy(transformOcc.TransformFromMaster);
            }

            // The choice follows the enum's numeric order. Values above Anchor rotate, Anchor
            // itself moves the image, and the lower values resize it.
            if (tool.resizeControlHandle > RefImage2DTransformType.Anchor)
            {
                dragger = new RefImageRotator(this.Window, tool.resizeControlHandle, firstImage, cursorRay);
            }
            else if (tool.resizeControlHandle == RefImage2DTransformType.Anchor)
            {
                dragger = new RefImageDragger(this.Window, tool.resizeControlHandle, firstImage, cursorRay);
            }
            else
            {
                dragger = new RefImageResizer(this.Window, tool.resizeControlHandle, cursorRay);
            }
        }
        else if (selectionSet != null)
        {
            // Only the first member of the selection is dragged. If it is not an IRefImage, no
            // dragger is assigned.
            var firstImage = CollectionHelper.GetFirstMember(selectionSet.Keys) as IRefImage;

            if (firstImage != null)
            {
                plane = new Plane(firstImage.Frame.Origin, firstImage.Frame.DirX, firstImage.Frame.DirY);

                if (firstImage is ITransformOcc transform)
                {
                    plane = plane.CreateTransformedCopy(transform.TransformFromMaster);
                }

                dragger = new RefImageDragger(this.Window, RefImage2DTransformType.NoHandle, firstImage, cursorRay);
            }
        }
    }

    public override bool MouseMoved(ILine cursorRay)
    {
        var retVal = false;

        if (dragger != null)
        {
            // A fresh command is built from the dragger on every move. It is measured against the
            // ray stored when the dragger was created.
            this.Window.Session.ApplyCommand(dragger.Drag(cursorRay));
            retVal = true;
        }

        return retVal;
    }

    public override void EndDrag(ILine cursorRay)
    {
        if (dragger != null)
        {
            // Finishes the command built up by the moves. Disposing and clearing the dragger
            // afterwards stops MouseMoved from applying further commands.
            this.Window.Session.CompleteCommand(false, false);
            Disposable.DisposeIfPossible(dragger);
            dragger = null;
        }
    }

    #region IMouseHandler Members

    /// <summary>
    /// Run when the mouse button is pressed.
    /// </summary>
    /// <param name="eventArgs">The mouse event arguments.</param>
    /// <param name="cursorRay">The cursor ray.</param>
    public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
    }

    /// <summary>
    /// Run when the mouse moves.
    /// </summary>
    /// <param name="eventArgs">The mouse event arguments.</param>
    /// <param name="cursorRay">The cursor ray.</param>
    public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
    }

    /// <summary>
    /// Run when the mouse button is released.
    /// </summary>
    /// <param name="eventArgs">The mouse event arguments.</param>
    /// <param name="cursorRay">The cursor ray.</param>
    public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
    }

    public bool UpdateSelectionFirst => false;
    #endregion

    #region ICustomRender Members

    /// <summary>
    /// Renders any custom graphics on top of the model.
    /// </summary>
    /// <param name="render">The render surface.</param>
    /// <param name="pixelSize">The size of a pixel.</param>
    /// <param name="highLight">The arg highlight.</param>
    /// <returns>Whether the render was successful.</returns>
    public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
    {
        // Draws nothing and reports false.
        return false;
    }

    #endregion
}
