using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Edge of a design body with a trimmed curve shape.
  /// </summary>
  public interface IDesignEdge : IHasTrimmedCurve, IHasShape, IHasCurveShape
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design face has been disassociated from its original edge. If this edge is associated with its original, the design edge returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDesignEdge> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design edge has been disassociated from its original. If this edge is associated with its original, the design edge returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DesignEdge Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design edge has been disassociated from its original. If this edge is associated with its original, the design edge returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDesignEdge Original { get; }

    /// <inheritdoc/>
    new IDesignEdge GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDesignEdge GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDesignEdge GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design edge has been disassociated from its original design face.  If this design face is associated with its original, the design face returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    IDesignBody Parent { get; }

    /// <summary>
    /// Returns the parent face of a design edge on a body
    /// </summary>
    ICollection<IDesignFace> Faces { get; }
  }
}
