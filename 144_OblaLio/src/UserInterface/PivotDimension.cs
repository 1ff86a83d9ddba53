namespace OblaLio.UserInterface;

using OblaLio.Geometry;

/// <summary>
/// A dimension that rotates around a specific point.
/// </summary>
public abstract class PivotDimension : UIDimension
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PivotDimension"/> class.
    /// </summary>
    /// <param name="parent">The parent of the dimension.</param>
    /// <param name="dimensionGeometry">The geometry of the dimension.</param>
    public PivotDimension(RootUIObject parent, IUIDimensionGeometry dimensionGeometry)
        : base(parent, dimensionGeometry, true)
    {
    }

    /// <summary>
    /// Gets the new length given the new value.
    /// </summary>
    /// <param name="newValue">The new value.</param>
    /// <param name="selectedPoint">The 'grabbed' point.</param>
    /// <param name="dragTransformation">The transformation used while dragging.</param>
    /// <returns>The new length.</returns>
    public virtual double? GetLengthChange(double newValue, Point3D selectedPoint, Matrix dragTransformation)
    {
        // Returning null signals that this dimension has no length change to offer for the drag;
        // subclasses override this to map the new value to a length.
        return null;
    }

    /// <summary>
    /// Gets a value indicating whether the dimension can be dragged to a new position to adjust it.
    /// </summary>
    public override bool AllowReanchoring => false;

    /// <summary>
    /// Gets a value indicating whether the dimension can flip its dimension geometry direction by dragging the geometry.
    /// </summary>
    public override bool AllowChangingReferenceDirection => false;
}
