/*
 * Keeps one lazily created GraphicStatic, obtained through SingleCall.Create on first access to
 * Instance. CreateGraphic converts the style and unwraps the primitives, child graphics and
 * transform into internal objects, builds an internal graphic from them, and wraps it back as an
 * API Graphic.
 */
namespace OblaLio.Api.V11.Display
{
    using System;
    using System.Collections.Generic;
    using Geometry;
    
    #region Generated Code
#pragma warning disable 1591

    [CLSCompliant(false)]
    internal class GraphicStatic : RemoteStatic
    {
        static GraphicStatic instance;
    
        public static GraphicStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<GraphicStatic>()); }
        }

        public Graphic CreateGraphic(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform)
        {
            // The internal graphic is always built with the Taper mesh edge display; no parameter
            // selects another mode.
            return RemoteObject.Result<Graphic>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                () => Graphic.Wrap(new OblaLio.Display.Graphic(style.ToInternal(), Primitive.Unwrap("primitives", primitives), Graphic.Unwrap("graphics", graphics), Matrix.Unwrap("transform", transform), OblaLio.Display.MeshEdgeDisplay.Taper)));
        }
    }

#pragma warning restore 1591
    #endregion
}
