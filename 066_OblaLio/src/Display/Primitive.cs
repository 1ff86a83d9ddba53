using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// A leaf of a scene graph (lines, curves, text, notes, meshes): the graphic that holds it renders it, draws
    /// its overlay, hit-tests it and measures it through these members. A primitive that does not say otherwise
    /// has rendering, draws nothing, selects nothing, leaves box selection undecided (null) and has an empty box.
    /// </summary>
    [Serializable]
    public abstract class Primitive
    {
        internal virtual void Render(IGraphics render, double pixelSize, RenderState state, SceneGraphCache cache, int pass)
        {
        }

        internal virtual void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
        }

        internal virtual bool HasRendering(RenderState state)
        {
            return true;
        }

        internal virtual bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        internal virtual bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            return null;
        }

        public virtual Box GetBoundingBox(Matrix transform)
        {
            return Box.Empty;
        }
    }
}
