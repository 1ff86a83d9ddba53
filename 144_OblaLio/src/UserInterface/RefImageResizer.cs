namespace OblaLio.UserInterface;

using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using RalvoLio.ViewModels.Immersive;

/// <summary>
/// Dragger for resizing a reference image.
/// </summary>
public class RefImageResizer : IDragger, IRefImageResizer
{
    /// <summary>
    /// Holds the resize state for ResizeRefImageCommand; no image is kept, so the command is
    /// expected to find the image itself.
    /// </summary>
    private IInteractionWindow window;
    private RefImage2DTransformType resizeControlHandle;
    private ILine startRay;
    private bool uselastScale;
    private ParamUV lastScale;
    private bool useOrigin;
    private ParamUV origin;

    /// <summary>
    /// Gets the interaction window.
    /// </summary>
    public IInteractionWindow Window => window;

    /// <summary>
    /// Gets the control handle being dragged.
    /// </summary>
    public RefImage2DTransformType ResizeControlHandle => resizeControlHandle;

    /// <summary>
    /// Gets the starting grabbed ray.
    /// </summary>
    public ILine StartRay => startRay;

    /// <summary>
    /// Gets a value indicating whether the end should be anchored relative to the previous drag value.
    /// </summary>
    public bool UseLastScale => uselastScale;

    /// <summary>
    /// Gets or sets a value specifying the scale to be used. This is only valid if Use Start is true.
    /// </summary>
    public ParamUV LastScale
    {
        get => lastScale;

        // Setting the scale also arms uselastScale, so later drags scale relative to it; nothing
        // shown clears it.
        set
        {
            lastScale = value;
            uselastScale = true;
        }
    }

    /// <summary>
    /// Unlike LastScale, setting Origin does not arm UseOrigin; the two must be set separately.
    /// </summary>
    public bool UseOrigin
    {
         get => useOrigin;

         set => useOrigin = value;
    }

    public ParamUV Origin
    {
        get => origin;

        set => origin = value;
    }

    public RefImageResizer(IInteractionWindow window, RefImage2DTransformType resizeControlHandle, ILine cursorRay)
    {
        this.window = window;
        this.resizeControlHandle = resizeControlHandle;
        this.startRay = cursorRay;
    }

    #region IDragger members

    /// <summary>
    /// Gets the collection of evaluations contained by the dragger.
    /// </summary>
    public ICollection<IEvaluation> HandledEntities => OblaLio.Collections.EmptyCollection<IEvaluation>.Default;

    /// <summary>
    /// Gets the command that will be used to drag the evaluations.
    /// </summary>
    /// <param name="ray">The ray defining the distance to drag.</param>
    /// <returns>The drag command.</returns>
    public ICommand Drag(ILine ray)
    {
        // Each move builds a new command from the fixed start ray.
        return new ResizeRefImageCommand(this, ray);
    }

    /// <summary>
    /// Gets a bool value if its need to do multi drag
    /// </summary>
    public bool NoMultiDrag => false;

    /// <summary>
    /// Gets a bool to judge if its need to do snap manager
    /// </summary>
    public bool UsesSnapManager => true;

    #endregion
}
