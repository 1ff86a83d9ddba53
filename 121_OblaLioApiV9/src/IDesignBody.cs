using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Solid or sheet body in a part, with faces, edges, mass properties and style.
  /// </summary>
  public interface IDesignBody : IHasTrimmedSpace, IHasShape, IHasVisibility, ITransformable, IScalable, IHasMassProperties
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design body has been disassociated from its original. If this body is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDesignBody> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design body has been disassociated from its original. If this body is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DesignBody Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design body has been disassociated from its original. If this body is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDesignBody Original { get; }

    /// <inheritdoc/>
    new IDesignBody GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDesignBody GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDesignBody GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design body has been disassociated from its original.  If this design body is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    IPart Parent { get; }
    
    /// <summary>
    /// Faces bounding the body.
    /// </summary>
    ICollection<IDesignFace> Faces { get; }

    /// <summary>
    /// Edges of the body.
    /// </summary>
    ICollection<IDesignEdge> Edges { get; }

    /// <summary>
    /// Display style of the body.
    /// </summary>
    BodyStyle Style { get; }
  }
}
