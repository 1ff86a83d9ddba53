namespace Melmedex.Common.Interop.IcemInputs
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The interface IICEMINPUTS_DUMMY.
    /// </summary>
    [ComImport()]
    [Guid("E1B328B0-D677-417F-8FE6-B4E826A9F675")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IICEMINPUTS_DUMMY
    {
        
        // Methods
        
        /// <summary>
        /// Method DUMMY_STRUCT_REFERENCES.
        /// </summary>
        /// <param name="_BIDL_NAME_0000">_sIcemError value</param>
        /// <param name="_BIDL_NAME_0001">_sIcemInputs value</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_STRUCT_REFERENCES(
                        _sIcemError _BIDL_NAME_0000, 
                        _sIcemInputs _BIDL_NAME_0001);
        
        /// <summary>
        /// Method DUMMY_ENUM_REFERENCES.
        /// </summary>
        /// <param name="_BIDL_NAME_0000">eIcemErrorType value</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(
                        eIcemErrorType _BIDL_NAME_0000);
    }

    /// <summary>
    /// The structure _sIcemError.
    /// </summary>
    public struct _sIcemError
    {
        /// <summary>
        /// errNo field
        /// </summary>
        public eIcemErrorType errNo;

        /// <summary>
        /// line field
        /// </summary>
        public int line;

        /// <summary>
        /// file field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1000)]
        public char[] file;

        /// <summary>
        /// errStr field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1000)]
        public char[] errStr;

        /// <summary>
        /// problemTopoIdList field
        /// </summary>
        public IntPtr problemTopoIdList;

        /// <summary>
        /// problemTopoIdListSize field
        /// </summary>
        public int problemTopoIdListSize;

        /// <summary>
        /// ignoredMappedMeshingTopoIdList field
        /// </summary>
        public IntPtr ignoredMappedMeshingTopoIdList;

        /// <summary>
        /// ignoredMappedMeshingTopoIdListSize field
        /// </summary>
        public int ignoredMappedMeshingTopoIdListSize;

        /// <summary>
        /// ignoredFreeMeshingTopoIdList field
        /// </summary>
        public IntPtr ignoredFreeMeshingTopoIdList;

        /// <summary>
        /// ignoredFreeMeshingTopoIdListSize field
        /// </summary>
        public int ignoredFreeMeshingTopoIdListSize;

        /// <summary>
        /// pCoords field
        /// </summary>
        public IntPtr pCoords;

        /// <summary>
        /// numPoints field
        /// </summary>
        public int numPoints;
    }
}
