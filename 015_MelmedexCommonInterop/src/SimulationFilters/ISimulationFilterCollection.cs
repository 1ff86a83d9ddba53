/*
 * Declares the dual COM interface of a simulation filter collection, exposing a read-only Count,
 * indexed access and a method that adds a filter and returns it.
 */
namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  // Summary:
  //     Interface of a SimulationFilters collection.   
    [ComImport()]
    [Guid("4068D3AF-2E70-4E64-A765-E425E46B4643")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationFilterCollection
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The item comes back through a ref IDispatch argument rather than a return value, so the
        /// caller passes an assigned variable, null included, which the native object replaces.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Item(int index, [MarshalAs(UnmanagedType.IDispatch)] ref object pVal);

        /// <summary>
        /// Returns the new filter as a plain IDispatch object. Casting it to ISimulationFilter
        /// queries the native object for that interface.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSimulationFilter();
    }
}
