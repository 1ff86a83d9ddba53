namespace OblaLio.UserInterface;

using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using RalvoLio.ViewModels.Immersive;

/// <summary>
/// Dragger for translating a reference image.
/// </summary>
public class RefImageDragger : IDragger, IRefImageDragger
{
    /// <summary>
    /// Fields are only read here; the getters below expose them to the drag command, which reads
    /// the dragger's state on each move.
    /// </summary>
    private IInteractionWindow window;
    private RefImage2DTransformType resizeControlHandle;
    private bool copy;
    private List<IEvaluation> list;
    private IRefImage firstImage;
    private ILine startRay;
    private bool useLastOrigin;
    private ParamUV lastOrigin;

    /// <summary>
    /// The dragged image is the one entity the dragger handles; the drag is a move, not a copy.
    /// </summary>
    public RefImageDragger(IInteractionWindow window, RefImage2DTransformType resizeControlHandle, IRefImage firstImage, ILine startRay)
    {
        this.window = window;
        this.resizeControlHandle = resizeControlHandle;
        this.firstImage = firstImage;
        this.startRay = startRay;
        list = new List<IEvaluation> { firstImage };
    }

    /// <summary>
    /// Gets the interaction window.
    /// </summary>
    public IInteractionWindow Window => window;

    /// <summary>
    /// Gets the control handle being dragged.
    /// </summary>
    public RefImage2DTransformType ResizeControlHandle => resizeControlHandle;

    /// <summary>
    /// Gets a value indicating whether to do the operation on a copy rather than the original entities.
    /// </summary>
    public bool Copy => copy;

    /// <summary>
    /// Gets the collection of evaluations contained by the dragger.
    /// </summary>
    public List<IEvaluation> List => list;

    /// <summary>
    /// Gets the image being dragged.
    /// </summary>
    public IRefImage FirstImage => firstImage;

    /// <summary>
    /// Gets the starting grabbed ray.
    /// </summary>
    public ILine StartRay => startRay;

    /// <summary>
    /// Gets a value indicating whether the end should be anchored relative to the previous drag value.
    /// </summary>
    public bool UselastOrigin => useLastOrigin;

    /// <summary>
    /// Gets or sets a value specifying the origin to be used. This is only valid if Use Start is true.
    /// </summary>
    public ParamUV LastOrigin
    {
        get => lastOrigin;

        // Setting the origin also arms useLastOrigin, so later drags anchor relative to this value
        // instead of the start ray; nothing shown clears the flag again.
        set
        {
            lastOrigin = value;
            useLastOrigin = true;
        }
    }

    /// <summary>
    /// Gets the collection of evaluations contained by the dragger.
    /// </summary>
    public ICollection<IEvaluation> HandledEntities => list;

    /// <summary>
    /// Gets the command that will be used to drag the evaluations.
    /// </summary>
    /// <param name="ray">The ray defining the distance to drag.</param>
    /// <returns>The drag command.</returns>
    public ICommand Drag(ILine ray)
    {
        // A new command is built for every mouse move, always from the same start ray, so each
        // drag is measured from where the grab began.
        return new DragRefImageCommand(this, ray);
    }

    /// <summary>
    /// Gets a bool value if its need to do multi drag
    /// </summary>
    public bool NoMultiDrag => false;

    /// <summary>
    /// Gets a bool to judge if its need to do snap manager
    /// </summary>
    public bool UsesSnapManager => true;
}
