namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


    // Summary:
    //     Interface implemented by consumer classes which need access to the SimulationFilters
    //     collection  
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6FC002C2-EDB3-433A-8F3B-F55C76FA1363")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ISimulationFilterConsumer_DUMMYClass : ISimulationFilterConsumer
    {
        /// <summary>
        /// Creatable coclass wrapper for the consumer interface; the call goes straight to the
        /// native implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplySimulationFilterCollection([In()] [MarshalAs(UnmanagedType.IDispatch)] object ppDisp);
    }
}
