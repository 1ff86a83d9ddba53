using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Factory for display primitives; each method checks its arguments on the calling side before
  /// the internal object is built inside RemoteObject.Result.
  /// </summary>
  internal class PrimitiveStatic : RemoteStatic
  {
    static PrimitiveStatic instance;

    public CurvePrimitive CreateCurvePrimitive(ITrimmedCurve segment)
    {
      Argument.ObjectIsNotNull("segment", segment);

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        CurvePrimitive.Wrap(new OblaLio.Display.CurvePrimitive(TrimmedCurve.Unwrap("segment", segment)))
      );
    }

    public static PrimitiveStatic Instance
    {
      // Lazily created on first use with no locking, so concurrent first calls may each create an
      // instance.
      get { return instance ?? (instance = SingleCall.Create<PrimitiveStatic>()); }
    }
  }
}
