/*
 * Declares an IUnknown-based COM interface for one beam section: a double value for each
 * BeamVariableType, plus node coordinates and cell node indices held in shared arrays. Calls go
 * through vtable slots only, so declaration order, including getter before setter, fixes which
 * native method each member reaches.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostMesh {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("ae73f34b-1389-4630-94a0-47d407beb593")]
    public interface IMeshBeamSection {
        /// <summary>
        /// C# cannot declare a named property that takes a parameter, so the indexed accessor is
        /// written as a get_ and set_ method pair sharing DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        double get_BeamVariable([In] BeamVariableType varType);

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void set_BeamVariable([In] BeamVariableType varType, [In] double val);

        [DispId(2)]
        Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray NodeCoords {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            set;
        }

        [DispId(3)]
        Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray CellNodeIndices {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            set;
        }
    }
}
