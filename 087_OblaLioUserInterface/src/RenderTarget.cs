/*
 * Holds a texture and a surface; Delete releases both through Gx.Delete, which takes them by
 * reference.
 */
using DxWrapper;

namespace OblaLio.UserInterface
{
    internal struct Rendertarget
    {
        internal Texture Texture;
        internal Surface Surface;
        internal void Delete()
        {
            Gx.Delete(ref Texture);
            Gx.Delete(ref Surface);
        }
    }
}
