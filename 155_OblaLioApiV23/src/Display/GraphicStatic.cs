using System.Collections.Generic;
using System.IO;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  internal class GraphicStatic : RemoteStatic
  {
    private static GraphicStatic instance;
    
    public static GraphicStatic Instance
    {
      get
      {
        // The instance is made on first use; the null check has no lock, so two threads can each
        // create one.
        return instance ?? ( instance = SingleCall.Create<GraphicStatic> () );
      }
    }

    /// <summary>
    /// A null texture stream or style gives a graphic without texture; null inputs go to the
    /// internal Unwrap calls.
    /// </summary>
    public Graphic CreateGraphic(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform, MeshEdgeDisplay edgeDisplay, MemoryStream texture, TextureStyle textureStyle)
    { return RemoteObject.Result<Graphic>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<Graphic>)(() =>
    { return Graphic.Wrap(new OblaLio.Display.Graphic(GraphicStyleHelper.ToInternal(style), Primitive.Unwrap("primitives", primitives), Graphic.Unwrap("graphics", graphics), Matrix.Unwrap("transform", transform), MeshEdgeDisplayHelper.ToInternal(edgeDisplay), texture, TextureStyleHelper.ToInternal(textureStyle))); })); }
  }
}
