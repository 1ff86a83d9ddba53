namespace OblaLio.UserInterface;

using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using RalvoLio.ViewModels.Immersive;

/// <summary>
/// Dragger for rotating a reference image.
/// </summary>
public class RefImageRotator : IDragger, IRefImageRotator, ICustomRender
{
    /// <summary>
    /// Stores the grab state for RotateRefImageCommand, which receives this rotator and the image
    /// on each move.
    /// </summary>
    private readonly IInteractionWindow window;
    private readonly ILine startRay;
    private readonly IRefImage firstImage;
    private readonly RefImage2DTransformType resizeControlHandle;
    private bool useLastAngle;
    private double lastAngle;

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
    public bool UseLastAngle => useLastAngle;

    /// <summary>
    /// Gets or sets the angle of the previous drag.
    /// </summary>
    public double LastAngle
    {
        get => lastAngle;

        // Setting the angle also arms useLastAngle, so later drags build on this angle; nothing
        // shown resets it.
        set
        {
            lastAngle = value;
            useLastAngle = true;
        }
    }

    /// <summary>
    /// Constructor for the RefImageRotator
    /// </summary>
    /// <param name="window">Interaction window</param>
    /// <param name="resizeControlHandle">RefImage2DTransformType</param>
    /// <param name="firstImage">The real RefImage</param>
    /// <param name="startRay">The selecting line</param>
    public RefImageRotator(IInteractionWindow window, RefImage2DTransformType resizeControlHandle, IRefImage firstImage, ILine startRay)
    {
        this.window = window;
        this.startRay = startRay;
        this.resizeControlHandle = resizeControlHandle;
        this.firstImage = firstImage;
    }

    /// <summary>
    /// Returns an empty collection, so the image is not reported as a dragged entity; the command
    /// is given the image directly.
    /// </summary>
    public ICollection<IEvaluation> HandledEntities => OblaLio.Collections.EmptyCollection<IEvaluation>.Default;

    /// <summary>
    /// Gets the command that will be used to drag the evaluations.
    /// </summary>
    /// <param name="ray">The ray defining the distance to drag.</param>
    /// <returns>The drag command.</returns>
    public ICommand Drag(ILine ray)
    {
        // Every move builds a command from the fixed start ray, so the angle is measured from the
        // grab point rather than the last move.
        return new RotateRefImageCommand(this, ray, firstImage);
    }

    public bool NoMultiDrag => false;

    public bool UsesSnapManager => true;

    /// <summary>
    /// Draw point
    /// </summary>
    /// <param name="render">The render.</param>
    /// <param name="pixelSize">Pixel size</param>
    /// <param name="highLight">The arg highlight.</param>
    /// <returns>Whether the render was successful.</returns>
    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
        // Draws nothing and still reports success.
        return true;
    }
}
