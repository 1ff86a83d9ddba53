using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A <see cref="IBoltDef"/> defines IBolt evaluation/geometric object. This is used in MELMEDEX Simulation.
  /// </summary>
  public interface IBoltDef : IHasLayerDef, IHasMasterColorDef, IHasVisibilityDef
  {
    /// <summary>
    /// Returns the evaluation associated to this definition
    /// </summary>
    /// <param name="context">Context<see cref="IEvalContext"/></param>
    /// <returns>Bolt associated to the definition</returns>
    IBolt GetEvaluation(IEvalContext context);

    /// <summary>
    /// The definition of the parent of this IBolt.
    /// </summary>
    IPartDef Parent { get; set; }

    /// <summary>
    /// The Name of the Bolt
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// The part the Bolt is fastened to.
    /// </summary>
    ObjectId BoltSource { get; set; }

    /// <summary>
    /// Head location of the Bolt.
    /// </summary>
    Point3D Head { get; set; }

    /// <summary>
    /// Tail location of Bolt.
    /// </summary>
    Point3D Tail { get; set; }

    /// <summary>
    /// Monikers and Selections to the edge loop on the bolt head.
    /// </summary>
    IEnumerable<IMoniker<IEvaluation>> HeadEdgeLoop { get; set; }

    /// <summary>
    /// Monikers and Selections to the edge loop on the bolt tail.
    /// </summary>
    IEnumerable<IMoniker<IEvaluation>> TailEdgeLoop { get; set; }

    /// <summary>
    /// Monikers and Selections to circles defining bolt locations.
    /// </summary>
    IEnumerable<IMoniker<IEvaluation>> Locations { get; set; }

    /// <summary>
    /// Whether the Bolt is Blind.
    /// </summary>
    bool IsBlind { get; set; }
  }
}
