using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary>
  /// Builds the user-interface dimension geometries that the V9 wrappers' Create methods ask for and wraps them.
  /// </summary>
  internal class UIDimensionGeometryStatic : RemoteStatic
  {
    private static UIDimensionGeometryStatic instance;

    public static UIDimensionGeometryStatic Instance
    {
      get { return instance ?? (instance = SingleCall.Create<UIDimensionGeometryStatic>()); }
    }

    public ShortestDistanceUIDimensionGeometry CreateShortestDistance(Curve curve, bool doubleDistance)
    {
      Argument.ObjectIsNotNull("curve", curve);

      return RemoteObject.Result<ShortestDistanceUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return ShortestDistanceUIDimensionGeometry.Wrap(new OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry(Curve.Unwrap("curve", curve), doubleDistance));
        });
    }

    public DirectedDistanceUIDimensionGeometry CreateDirected(Point origin, Direction direction, bool followTarget, bool bothSides, bool absoluteValue)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<DirectedDistanceUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return DirectedDistanceUIDimensionGeometry.Wrap(new OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("direction", direction), followTarget, bothSides, absoluteValue));
        });
    }

    public AngleUIDimensionGeometry CreateAngle(Point origin, Direction direction)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("direction", direction)));
        });
    }

    /// <summary>
    /// The angle measured about dirZ, not doubled, wrapping around past a full turn.
    /// </summary>
    public AngleUIDimensionGeometry CreateAngle(Point origin, Direction direction, Direction dirZ)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("direction", direction), false, true, Direction.Unwrap("dirZ", dirZ)));
        });
    }

    /// <summary>
    /// The angle measured about dirZ, not following the target, negative angles as doNegative says, wrapping
    /// around past a full turn.
    /// </summary>
    public AngleUIDimensionGeometry CreateAngle(Point origin, Direction direction, Direction dirZ, bool doNegative)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry(Point.Unwrap("origin", origin), Direction.Unwrap("direction", direction), false, doNegative, true, Direction.Unwrap("dirZ", dirZ)));
        });
    }
  }
}
