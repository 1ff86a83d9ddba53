using System;
using System.Drawing.Drawing2D;
using OblaLio.Geometry;

namespace OblaLio;

/// <summary>
/// One copy of a reference image's 2D transform helper as seen through a single transform instance.
/// Its type comes from the master and its deleted state from the owning image.
/// </summary>
public class RefImage2DTransformHelperOcc : TransformOcc, IRefImage2DTransformHelperOcc
{
    public RefImage2DTransformHelperOcc(ITransformInstance instance, IRefImage2DTransformHelper eval)
        : base(instance, eval)
    {
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
        // Passing this occurrence as the wrapped helper lets a further instance produce an
        // occurrence of this copy, one level per instance.
        return new RefImage2DTransformHelperOcc((ITransformInstance)instance, this);
    }

    /// <summary>
    /// Gets the original object
    /// </summary>
    public new IRefImage2DTransformHelper Original => (IRefImage2DTransformHelper)base.Original;

    /// <summary>
    /// Gets the master object
    /// </summary>
    public new IRefImage2DTransformHelper Master => (IRefImage2DTransformHelper)base.Master;

    /// <summary>
    /// Gets the parent object
    /// </summary>
    public new IRefImage Parent => (IRefImage)base.Parent;

    /// <summary>
    /// Gets the type
    /// </summary>
    public RefImage2DTransformType Type => this.Master.Type;

    public void Delete()
    {
    }

    /// <summary>
    /// Gets whether the parent image has been deleted
    /// </summary>
    public bool IsDeleted => ((IDeleteStateProvider)this.Parent).IsDeleted;

    /// <summary>
    /// Gets the moniker in the target context
    /// </summary>
    public IMoniker<IRefImage2DTransformHelper> GetTargetMoniker(IEvalContext sourceContext)
    {
        return this.GetMoniker<IRefImage2DTransformHelper>(sourceContext);
    }
}
