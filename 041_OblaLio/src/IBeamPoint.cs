using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// A <see cref = "IBeamPoint"/> is a point on a <see cref="IBeam"/> that 
  /// can be modified and used to set pinpoints or supports
  /// </summary>
  public interface IBeamPoint : ISegmentPoint, IHasMoniker<IBeamPoint>, IClip
  {
    /// <summary>
    /// Returns an <see cref="IMoniker{TBeamPoint}"/> to the beam point.
    /// </summary>
    new IMoniker<IBeamPoint> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBeamPoint.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{TBeamPoint}"/> that has IBeamPointode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{TBeamPoint}"/> that has IBeamPointode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{TBeamPoint}"/> that has the same IBeamPointode as the source context.</returns>
    IMoniker<IBeamPoint> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The IBeam/it belongs to.
    /// </summary>
    new IBeam Parent { get; set; }
  }
}
