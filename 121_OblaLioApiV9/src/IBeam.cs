using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a beam.
  /// </summary>
  public interface IBeam : IHasTrimmedCurve, IHasShape, IHasCurveShape, IHasVisibility
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the beam has been disassociated from its original. If this beam is associated with its original, the beam returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IBeam> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the Beam has been disassociated from its original. If this beam is associated with its original, the Beam returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Beam Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the beam has been disassociated from its original. If this beam is associated with its original, the beam returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IBeam Original { get; }

    /// <inheritdoc/>
    new IBeam GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IBeam GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IBeam GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Gets the parent.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; }

    /// <summary>
    /// Gets the shape source.
    /// </summary>
    /// <value>The shape source.</value>
    ICollection<IDocObject> ShapeSource { get; }

    /// <summary>
    /// Gets the section frame.
    /// </summary>
    /// <value>The section frame.</value>
    Frame SectionFrame { get; }
  }
}
