/*
 * Lets managed code create a native simulation filter with new: ComImport with this Guid makes the
 * runtime instantiate that CLSID. Each property accessor is forwarded to the object's
 * ISimulationFilter implementation, so reads and writes go straight to native state with no
 * managed copy.
 */
namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("E56F6B55-32DB-4D77-AA68-55C381EF3417")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _SimulationFilterClass : ISimulationFilter
    {
        /// <summary>
        /// extern accessors have no managed body. Their DispIds and marshaling mirror
        /// ISimulationFilter so that early-bound calls through this class and late-bound IDispatch
        /// calls reach the same native members.
        /// </summary>
        [DispId(1)]
        public virtual extern string PhysicsType
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(2)]
        public virtual extern string AnalysisType
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        public virtual extern string SolverName
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Unlike the three string properties, Location needs no BStr marshaling because int is
        /// passed as is.
        /// </summary>
        [DispId(4)]
        public virtual extern int Location
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
