/*
 * Declares the dual COM interface of a simulation filter, with four read-write properties: three
 * BSTR strings and the int Location. Each accessor is reached through the vtable slot set by its
 * declaration order, and through IDispatch by its DispId of 1 to 4. Reordering the members or
 * changing the ids breaks callers compiled against the current layout.
 */
namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  // Summary:
  //     Interface of a SimulationFilter object
    [ComImport()]
    [Guid("D044A462-946C-403C-AF7A-75F952A03311")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationFilter
    {
        /// <summary>
        /// The getter and setter share DispId 1 because IDispatch tells a property get from a put
        /// by call flags, not by id. The In attribute on the setter means the string is marshaled
        /// toward native code only.
        /// </summary>
        [DispId(1)]
        string PhysicsType
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(2)]
        string AnalysisType
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        string SolverName
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// int is blittable, so Location needs no MarshalAs in either direction.
        /// </summary>
        [DispId(4)]
        int Location
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
