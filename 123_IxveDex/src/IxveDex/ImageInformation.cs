namespace DxWrapper
{
    namespace Direct3D
    {
        public struct ImageInformation
        {
            /// <summary>
            /// Only this native pointer is stored; a default value holds null.
            /// </summary>
            internal unsafe CNativeTexture* m_ptNative; // Ptr for C++/CLI wrapper

        }
    }
}
