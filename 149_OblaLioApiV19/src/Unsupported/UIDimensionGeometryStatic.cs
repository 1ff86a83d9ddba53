/*
 * Provides one lazily created helper that validates arguments on the calling side and then builds
 * each internal dimension geometry inside RemoteObject.Result, with PermittedWrite access on any
 * thread. Inside that delegate, the public arguments are unwrapped and the new internal object is
 * wrapped in the matching public type. The Create methods of the public wrapper classes call into
 * these factories. CreateFunction puts the caller's converter inside a MarshalByRefObject shim,
 * and the internal object calls back through that shim.
 */
using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Unsupported;
namespace OblaLio.Api.V19.Unsupported
{
  internal class UIDimensionGeometryStatic : RemoteStatic
  {
    /// <summary>
    /// Holds the helper after its first creation and is shared by all callers.
    /// </summary>
    private static UIDimensionGeometryStatic instance;
    public static UIDimensionGeometryStatic Instance
    {
      get
      {
        // On the first read this creates the helper through SingleCall.Create and stores it, and
        // later reads return the stored object.
        return instance ??
          (instance = SingleCall.Create<UIDimensionGeometryStatic>());
      }
    }

    public ShortestDistanceUIDimensionGeometry CreateShortestDistance(OblaLio.Api.V19.Geometry.Curve curve, bool doubleDistance)
    {
      // Only the curve is checked; doubleDistance is forwarded as given.
      Argument.ObjectIsNotNull("curve", curve);

      return RemoteObject.Result<ShortestDistanceUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return ShortestDistanceUIDimensionGeometry.Wrap(new OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry( OblaLio.Api.V19.Geometry.Curve.Unwrap("curve",curve), doubleDistance));
        });
    }

    public AngleUIDimensionGeometry CreateAngle(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction)
    {
      // Only the direction is checked for a zero value; origin is handed to Point.Unwrap without a
      // check here.
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry( OblaLio.Api.V19.Geometry.Point.Unwrap("origin",origin), OblaLio.Api.V19.Geometry.Direction.Unwrap("direction",direction)));
        });
    }

    public AngleUIDimensionGeometry CreateAngle(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, OblaLio.Api.V19.Geometry.Direction dirZ)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // Passes the fixed flags false and true between direction and dirZ, and the internal
          // constructor decides their meaning.
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry( OblaLio.Api.V19.Geometry.Point.Unwrap("origin",origin), OblaLio.Api.V19.Geometry.Direction.Unwrap("direction",direction), false,true,OblaLio.Api.V19.Geometry.Direction.Unwrap("dirZ",dirZ)));
        });
    }

    public AngleUIDimensionGeometry CreateAngle(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, OblaLio.Api.V19.Geometry.Direction dirZ, bool doNegative)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<AngleUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // Same as the three-argument overload, except that doNegative is added as the middle
          // flag, giving false, doNegative, true before dirZ.
          return AngleUIDimensionGeometry.Wrap(new OblaLio.UserInterface.AngleUIDimensionGeometry( OblaLio.Api.V19.Geometry.Point.Unwrap("origin",origin), OblaLio.Api.V19.Geometry.Direction.Unwrap("direction",direction), false,doNegative ,true,OblaLio.Api.V19.Geometry.Direction.Unwrap("dirZ",dirZ)));
        });
    }

    public DirectedDistanceUIDimensionGeometry CreateDirected(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, bool followTarget, bool bothSides, bool absoluteValue)
    {
      Argument.DirectionIsNotZero("direction", direction);

      return RemoteObject.Result<DirectedDistanceUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // The three flags are forwarded in the same order as the public parameters.
          return DirectedDistanceUIDimensionGeometry.Wrap(new OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry( OblaLio.Api.V19.Geometry.Point.Unwrap("origin",origin), OblaLio.Api.V19.Geometry.Direction.Unwrap("direction",direction), followTarget, bothSides, absoluteValue));
        });
    }

    public CurveLengthUIDimensionGeometry CreateCurveLength(OblaLio.Api.V19.Geometry.ITrimmedCurve curve, double basePointParam)
    {
      // The curve is checked for null, but basePointParam is not range-checked here.
      Argument.ObjectIsNotNull("curve", curve);

      return RemoteObject.Result<CurveLengthUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // The ITrimmedCurve argument is unwrapped through TrimmedCurve.Unwrap.
          return CurveLengthUIDimensionGeometry.Wrap(new OblaLio.UserInterface.CurveLengthGeometry( OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("curve",curve), basePointParam));
        });
    }

    public DelegateUIDimensionGeometry CreateFunction(UIDimensionGeometry subject, Converter<double, double> customDelegate)
    {
      // Only subject is checked; a null customDelegate gets through and fails with
      // NullReferenceException when the shim is first invoked.
      Argument.ObjectIsNotNull("subject", subject);

      // The shim is built before the remote call and captured by the delegate below.
      ConverterShim shim = new ConverterShim(customDelegate);

      return RemoteObject.Result<DelegateUIDimensionGeometry>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // shim.Convert is handed over as the callback, so the internal object calls the shim,
          // which then calls the caller's converter.
          return DelegateUIDimensionGeometry.Wrap(new OblaLio.UserInterface.DelegateUIDimensionGeometry( UIDimensionGeometry.Unwrap("subject",subject), shim.Convert));
        });
    }

    /// <summary>
    /// Deriving from MarshalByRefObject makes the shim pass across an application-domain boundary
    /// by reference, so calls run against this object instead of a copy.
    /// </summary>
    private class ConverterShim : System.MarshalByRefObject
    {
      private readonly Converter<double, double> converter;

      public ConverterShim(Converter<double, double> converter)
      {
        this.converter = converter;
      }

      public double Convert(double value)
      {
        // Returns the caller's converter result unchanged; any exception it throws reaches the
        // internal caller.
        return converter(value);
      }
    }
  }
}
