/*
 * Declares the dual COM interface for the argument object of an export operation. It carries three
 * BSTR paths, an int environment id, a bool flag and a collection of environments, all read-write
 * and each reached by DispId 1 to 6 or by vtable order. The interface holds no logic, so the
 * meaning of each value is decided by whatever native code reads it.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  //  Interface of a ExportDBArgs object
    [ComImport()]
    [Guid("eac2c2fd-b856-4834-a93c-c5bba5b148c8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExportDBArgs
    {
        /// <summary>
        /// The string getters and setters here use BStr marshaling. Setters are marked In, so
        /// strings only travel toward native code.
        /// </summary>
        [DispId(1)]
        string FilePath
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
        string ModelDirectory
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
        string ProjectDirectory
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
        /// A single int id; the collection at DispId 6 carries a list, and how the two relate is
        /// left to the reader of these arguments.
        /// </summary>
        [DispId(4)]
        int EnvironmentIdToKeep
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// bool is marshaled as VARIANT_BOOL in COM interop, not as a one-byte managed value.
        /// </summary>
        [DispId(5)]
        bool CleanSetup
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The name EnviromentsListToKeep is part of the COM contract and must stay as spelled. The
        /// collection is passed as an IAnsVARIANTColl interface pointer rather than through
        /// IDispatch.
        /// </summary>
        [DispId(6)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl EnviromentsListToKeep
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

    }
}
