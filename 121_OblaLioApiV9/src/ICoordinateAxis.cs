using System;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// One axis of a coordinate system, with a line shape.
  /// </summary>
  public interface ICoordinateAxis : IHasCurveShape<Line>, IHasShape
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate axis has been disassociated from its original. If this axis is associated with its original, the coordinate axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<ICoordinateAxis> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate axis has been disassociated from its original. If this axis is associated with its original, the coordinate axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new CoordinateAxis Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the coordinate axis has been disassociated from its original. If this axis is associated with its original, the coordinate axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new ICoordinateAxis Original { get; }

    /// <inheritdoc/>
    new ICoordinateAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new ICoordinateAxis GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new ICoordinateAxis GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Owning coordinate system; AxisType tells which of its three axes this is.
    /// </summary>
    ICoordinateSystem Parent { get; }
    AxisType AxisType { get; }
    /// <summary>
    /// Label shown for the axis; it can be changed.
    /// </summary>
    String Label { get; set; }
  }
}
