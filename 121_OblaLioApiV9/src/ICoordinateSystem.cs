using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Coordinate system carrying a frame and three axes, with a point shape.
  /// </summary>
  public interface ICoordinateSystem : IHasFrame, IHasVisibility, ITransformable, IHasCurveShape<PointCurve>, IHasShape
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate system has been disassociated from its original. If this system is associated with its original, the coordinate returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<ICoordinateSystem> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate system has been disassociated from its original. If this system is associated with its original, the coordinate returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new CoordinateSystem Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate system has been disassociated from its original. If this system is associated with its original, the coordinate system returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new ICoordinateSystem Original { get; }

    /// <inheritdoc/>
    new ICoordinateSystem GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new ICoordinateSystem GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new ICoordinateSystem GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Part that contains this coordinate system.
    /// </summary>
    IPart Parent { get; }

    /// <summary>
    /// When true, the coordinate system cannot be edited.
    /// </summary>
    bool IsReadOnly { get; }

    /// <summary>
    /// All axes of the coordinate system.
    /// </summary>
    ICollection<ICoordinateAxis> Axes { get; }

    /// <summary>
    /// Returns the single axis matching the given type.
    /// </summary>
    ICoordinateAxis GetAxis(AxisType axisType);

    /// <summary>
    /// Is true if the coordinate system has a left-handed orientation, is false otherwise
    /// </summary>
    bool IsLeftHanded { get; set; }
  }
}
