/*
 * Declares methods that return nothing and whose parameters name mesher enums and structs, so
 * those types appear in the interface's signatures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("a1df578b-d265-41fa-9400-13c3767952ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSMESHER_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(Adapt_RefinementLevel _BIDL_NAME_0000, DSMeshElementOrderTypes _BIDL_NAME_0001);

        /// <summary>
        /// Each struct is passed by value, so every type listed must be marshalable as a struct.
        /// For example, ExteriorFacesStruct mixes IntPtr fields with an interface object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_STRUCT_REFERENCES(_crossSectionOrientationData _BIDL_NAME_0000, _sMesherCoordinateSystem _BIDL_NAME_0001, ExteriorFacesStruct _BIDL_NAME_0002, FailureOutput _BIDL_NAME_0003, MeshProblemCoordList _BIDL_NAME_0004, NodesElements _BIDL_NAME_0005, VolumeOutput _BIDL_NAME_0006);
    }
}
