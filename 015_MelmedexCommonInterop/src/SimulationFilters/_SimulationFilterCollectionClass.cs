/*
 * Creatable COM class for a simulation filter collection. Each member is forwarded to the native
 * ISimulationFilterCollection implementation, and the collection's contents are never held on the
 * managed side.
 */
namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  // Summary:
  //     Class of a SimulationFilter collection
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EC500FC0-D57F-45D8-B2FB-775E073BCC39")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _SimulationFilterCollectionClass : ISimulationFilterCollection
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The ref IDispatch argument must be assigned before the call, even to null; the native
        /// object overwrites it with the item at index.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_Item(int index, [MarshalAs(UnmanagedType.IDispatch)] ref object pVal);

        /// <summary>
        /// Each call goes to native code to add a filter, and the result is returned as an
        /// IDispatch object for the caller to cast.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSimulationFilter();
    }
}
