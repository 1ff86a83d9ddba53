namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using OblaLio.Api.V9;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// Runs host-side creation through RemoteObject, so the host objects are built where the host
  /// runs.
  /// </summary>
  internal class GraphicStatic : RemoteStatic
  {
    private static GraphicStatic instance;

    public static GraphicStatic Instance
    {
      // The lazy creation is not locked, so a race between threads can create more than one
      // instance, and the last assignment wins.
      get { return instance ?? (instance = SingleCall.Create<GraphicStatic>()); }
    }

    public Graphic CreateGraphic(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform)
    {
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate ()
      {
        // ImmutableValue access is used because the new graphic does not depend on any existing
        // state. Edge display is always the default (None, as the Graphic constructor takes it), and the style may be null.
        return Display.Graphic.Wrap(new OblaLio.Display.Graphic(style.ToInternal(), Primitive.Unwrap("primitives", primitives), Graphic.Unwrap("graphics", graphics), Matrix.Unwrap("transform", transform), OblaLio.Display.MeshEdgeDisplay.None));
      });
    }
  }
}
