using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    using DSObjectTypes;

    /// <summary>
    /// COM interface bound by its GUID; the method order defines the vtable layout, so members must
    /// not be reordered.
    /// </summary>
    [ComImport]
    [Guid("c2004664-a6aa-4368-9636-caf386afd420")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsShellThicknessInformation
    {
        /// <summary>
        /// The flag comes back as an sbyte, where zero means false and any other value means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isThicknessDataUniform([In] DSThicknessDataType eDataType, [Out] out sbyte blIsUniform);

        // Use this function if the result of "isThicknessDataUniform" is uniformed
        // if unuiform, it will return the min/max value across the surface which is undefined
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniformThicknessData([In] DSThicknessDataType eDataType, [In] int iLayer, [Out] out double dUniformData);

        // Use this to get the thickness at specific node location
        // The Thickness Data accepts a non-homogeneous thickness data
        // 
        // bodyRefId - the GeometrySimSheetbody->GeometrySimBodyRefId
        // iNumNodes - the number of entries for iaNodeIds
        // iaNodeIds - the list of node index id
        // iArraySize - the size of the input array. it will return the actual number of entries of the returned thickness array
        // daThicknessData - the thickness data at the iaNodeIds list
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThicknessDataAtNodes([In] DSThicknessDataType eDataType, [In] int bodyRefId, [In] int iLayer, 
            [In] int iNumNodes, [In] IntPtr iaNodeIds, [In, Out] ref int iArraySize, [Out] out IntPtr daThicknessData);
        
        /// <summary>
        /// Takes the same layer index that the thickness getters use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOffsetType([In] int iLayer, [Out] out DSShellOffsetType eOffsetType);
    }

    /// <summary>
    /// Reads and writes scoping ID strings for the whole object or for one numbered subset; strings
    /// cross as BSTR.
    /// </summary>
    [ComImport]
    [Guid("d2674495-a35b-4f6a-b804-eac4160320d1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsScopingInformation
    {
        /// <summary>
        /// Valid subset numbers come from getNumberofSubsets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAnsScopingIdBySubset([In] int subset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAnsScopingId();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAnsScopingIdBySubset([In] int subset, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAnsScopingId([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Fills the caller's list instead of returning a new one, so the caller creates the list
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAllAnsScopingIds([MarshalAs(UnmanagedType.Interface)]IDSListWrapper idlist);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getNameForSubset([In] int subset);
        /// <summary>
        /// Gives the count that bounds the subset argument of the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumberofSubsets();
        /// <summary>
        /// Like getAllAnsScopingIds, this adds to a list the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseAnsScopingIds([MarshalAs(UnmanagedType.Interface)]IDSListWrapper idlist);
    }
}
