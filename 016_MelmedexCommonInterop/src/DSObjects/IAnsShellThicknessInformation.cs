/*
 * Declares an IUnknown COM interface that reports shell thickness data for a DSThicknessDataType:
 * whether the data is uniform, the uniform value for a layer, per-node values, and a layer's
 * offset type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("c2004664-a6aa-4368-9636-caf386afd420")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsShellThicknessInformation
    {
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isThicknessDataUniform([In] DSThicknessDataType eDataType, out sbyte blIsUniform);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUniformThicknessData([In] DSThicknessDataType eDataType, [In] int iLayer, out double dUniformData);
        
		/// <summary>
		/// Node ids go in as an unmanaged pointer to iNumNodes entries, and iArraySize is passed in
		/// both directions. The data comes back as a raw pointer, which must be read with
		/// Marshal.Copy or unsafe code.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getThicknessDataAtNodes([In] DSThicknessDataType eDataType, [In] int bodyRefId, [In] int iLayer, [In] int iNumNodes, [In] IntPtr iaNodeIds, [In,Out] ref int iArraySize, out IntPtr daThicknessData);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getOffsetType([In] int iLayer, out DSShellOffsetType eOffsetType);
    }
}
