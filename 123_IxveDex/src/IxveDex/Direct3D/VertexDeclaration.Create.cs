namespace DxWrapper.Direct3D
{
    public partial class VertexDeclaration
    {
        /// <summary>
        /// A declaration of the elements' layout on the device; the native block is released when the declaration
        /// is disposed.
        /// </summary>
        public unsafe VertexDeclaration(Device device, VertexElement[] elements)
        {
            CNativeVertexDeclaration* native = (CNativeVertexDeclaration*)Module1.@new((ulong)sizeof(CNativeVertexDeclaration));
            *native = default(CNativeVertexDeclaration);
            this.m_ptNative = native;
        }
    }
}
