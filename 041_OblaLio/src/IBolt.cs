using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// A <see cref="IBolt"/> is the core evaluation concept which represents metallic
  /// body in simulation
  /// </summary>
  public interface IBolt : IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasColor
    , IClip, IHasMoniker<IBolt>, IHasName
  {
    /// <summary>
    /// Returns an <see cref="IMoniker{TBolt}"/> to the BoltMoniker.
    /// </summary>
    new IMoniker<IBolt> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this Bolt.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{TBolt}"/> that has BoltMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{TBolt}"/> that has BoltMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{TBolt}"/> that has the same BoltMode as the source context.</returns>
    IMoniker<IBolt> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Gets Bolt Definition.
    /// </summary>
    /// <returns>The Bolt Definition related to the IBolt Definition.</returns>
    IBoltDef Definition { get; }

    /// <summary>
    /// The IPart/it belongs to.
    /// </summary>
    new IPart Parent { get; set; }

    /// <summary>
    /// The part that the Bolt is fastened to.
    /// </summary>
    IPart BoltSource { get; set; }

    /// <summary>
    /// Gets the IBolt Head location.
    /// </summary>
    /// <returns>Returns the Head location of the IBolt.</returns>
    Point3D Head { get; set; }

    /// <summary>
    /// Gets the IBolt Tail Location.
    /// </summary>
    /// <returns>Returns the Tail Location of the IBolt.</returns>
    Point3D Tail { get; set; }

    /// <summary>
    /// Gets the IBolt Head Edge Loop.
    /// </summary>
    /// <returns>Returns the IBolt Head Edge Loop of the Bolt.</returns>
    IEnumerable<ISegment> HeadEdgeLoop { get; set; }

    /// <summary>
    /// Gets the IBolt Tail Edge Loop.
    /// </summary>
    /// <returns>Returns the Bolt Tail Edge Loop of the Bolt.</returns>
    IEnumerable<ISegment> TailEdgeLoop { get; set; }

    /// <summary>
    /// Gets whether the IBolt is Blind.
    /// </summary>
    /// <returns>Returns True if the Bolt is Blind else returns False.</returns>
    bool IsBlind { get; set; }

    /// <summary>
    /// Gets Locations for the IBolt.
    /// </summary>
    /// <returns>Returns the IBolt Locations for the Bolt.</returns>
    IEnumerable<IEvaluation> Locations { get; set; }

    /// <summary>
    /// Returns the Bolt properties assigned to the evaluation.
    /// </summary>
    /// <returns>Returns the BoltProperties object that includes all  properties.</returns>
    IBoltProperties GetProperties();
  }
}
