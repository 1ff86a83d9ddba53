/*
 * Public body contract keyed by Key<IBody>. It shares a name with IBodyInternal's
 * Key<IBodyInternal>, so implementers supply both.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public interface IBody : ITopology, IBoundedSpatialWithExtremePointsAndSpan, IDebugToString, IBodyInternal, IHasAttributes
  {
    Key<IBody> Key { get; }
  }
}
