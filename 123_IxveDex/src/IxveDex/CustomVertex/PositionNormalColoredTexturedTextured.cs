/*
 * Describes a vertex with a position, a normal, a packed color and two sets of texture
 * coordinates. It also carries the vertex format flags and byte stride a device reads it with, and
 * its constructor fills every field from scalars.
 */
#region 引用命名空间
using DxWrapper.Direct3D;
#endregion 引用命名空间

namespace DxWrapper
{
    public static partial class CustomVertex
{
    public struct PositionNormalColoredTexturedTextured
    {
        public Vector3 Position;
        public Vector3 Normal;
        public uint Color; //颜色
        public float TextureU, TextureV;

        public float Texture2U, Texture2V;
        public PositionNormalColoredTexturedTextured(float xpos, float ypos, float zpos,
                                                     float xnor, float ynor, float znor,
                                                     int   color,
                                                     float uval,  float vval,
                                                     float uval2, float vval2)
        {
            Position.X = xpos;
            Position.Y = ypos;
            Position.Z = zpos;
            Normal.X = xnor;
            Normal.Y = ynor;
            Normal.Z = znor;
            // In the default unchecked context the cast keeps the int's bits, so a color with the
            // top bit set, such as full alpha, stays the same value.
            Color = (uint)color;
            TextureU = uval;
            TextureV = vval;
            Texture2U = uval2;
            Texture2V = vval2;
        }
        public static VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse | VertexFormats.Texture3;
        /// <summary>
        /// sizeof covers the whole struct, padding included, so this is the stride to use.
        /// </summary>
        public unsafe static int StrideSize = sizeof(PositionNormalColoredTexturedTextured);
    }
}
}
