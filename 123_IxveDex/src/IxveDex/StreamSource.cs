namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// These flags can be specified to SetStreamSourceFrequency
        /// </summary>
        public enum StreamSource
        {
            /// <summary>
            /// This stream stores indexed data for multiple instances of this mesh.
            /// </summary>
            IndexedData = 0x40000000,

            /// <summary>
            /// This stream stores instance data.
            /// </summary>
            InstanceData = unchecked((int)0x80000000)
        }
    }
}
