namespace Melmedex.Common.Interop.Gfx
{
    public interface IDSGraphics
    {
        void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

        void Attach(object pGfxWindow);

        void Draw2(int drawID);
    }
}
