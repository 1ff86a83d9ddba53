/*
 * A COM builder for the line result node. Each of the five setters hands one value to the native
 * builder, and Build returns an IScenegraphLineTessellationResultNode whose getters mirror those
 * setters. The setters are write-only and take their arguments as input only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("471d9dfd-8f68-4328-94c8-48bcb1ce89b1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphLineTessellationResultNodeBuilder : IScenegraphNodeBuilder
    {
        /// <summary>
        /// Tag is marshaled as a BSTR, and a null string is passed as a null BSTR.
        /// </summary>
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Disps and Results come after Indices, in the same order as the node's getters. Inserting
        /// a member above them would move their vtable slots.
        /// </summary>
        ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphLineTessellationResultNode Build();
    }
}
