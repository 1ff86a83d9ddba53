/*
 * COM callback that receives one mesh component per call: a component type, a name and a counted
 * array of ids.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("f9e53228-9773-4c60-bc3b-df3728121f9d")]
public interface IModelCreatorSinkCOM
{
    /// <summary>
    /// SizeParamIndex=2 points at iNumIds, so the marshaled length of ids comes from that count and
    /// the two must agree.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddMeshComponent([In]MeshComponentType componentType, [In][MarshalAs(UnmanagedType.BStr)] string componentName, [In]int iNumIds, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2)] int[] ids);

}
