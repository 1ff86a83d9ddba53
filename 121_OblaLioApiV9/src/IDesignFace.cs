using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Face of a design body with a trimmed surface shape and an area.
  /// </summary>
  public interface IDesignFace : IHasTrimmedSurface, IHasShape, IHasSurfaceShape, IHasArea
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design face has been disassociated from its original face. If this face is associated with its original, the design face returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDesignFace> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design face has been disassociated from its original. If this face is associated with its original, the design face returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DesignFace Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design face has been disassociated from its original. If this face is associated with its original, the design face returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDesignFace Original { get; }

    /// <inheritdoc/>
    new IDesignFace GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDesignFace GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDesignFace GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design face has been disassociated from its original design body.  If this design body is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    IDesignBody Parent { get; }

    /// <summary>
    /// Edges bounding this face.
    /// </summary>
    ICollection<IDesignEdge> Edges { get; }

    /// <summary>
    /// Faces that share an edge with this face.
    /// </summary>
    ICollection<IDesignFace> AdjacentFaces { get; }
  }
}
