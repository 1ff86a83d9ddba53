namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

    // Summary:
    //     Interface implemented by consumer classes which need access to the SimulationFilters
    //     collection  
    [ComImport()]
    [Guid("ff06bd98-a290-4011-82bf-3a0e12fbb713")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulationFilterConsumer
    {
        /// <summary>
        /// IUnknown-only interface, so this method has no DispId and cannot be late-bound; the
        /// collection arrives as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ApplySimulationFilterCollection([In] [MarshalAs(UnmanagedType.IDispatch)] object ppDisp);
    }
}
