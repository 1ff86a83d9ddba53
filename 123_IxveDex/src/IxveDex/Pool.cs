using System.Linq;

namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Identifies the memory pool the resource should be created in
        /// </summary>
        public enum Pool
        {
            /// <summary>
            /// Creates the resource in a device-dependent memory pool. Resources in this pool have to 
            /// recreated when the device is lost.
            /// </summary>
            Default = 0,

            /// <summary>
            /// Creates the resource in a device-dependent memory pool but are manages internally and need not be recreated
            /// </summary>
            Managed = 1,

            /// <summary>
            /// Creates the resource in memory that is not limited to the device but is not directly accessible by the device 
            /// and has to be copied to and from device pools.
            /// </summary>
            SystemMemory = 2,

            /// <summary>
            /// This pool allows you to lock the surfaces in it.
            /// </summary>
            Scratch = 3
        };
    }
}
