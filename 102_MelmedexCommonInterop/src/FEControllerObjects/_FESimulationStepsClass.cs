/*
 * Exposes a native collection of simulation steps through a COM-imported class, and the runtime
 * forwards each of its extern members. Steps are read by position (get_Item) or by their Id
 * (get_ItemById), added one at a time, cleared, or copied in from another collection. The whole
 * set persists through the same stream-based SaveData and LoadData contract as the single step
 * type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport, TypeLibType(2), Guid("78d7bb1d-9d9a-40cc-9f93-7036d2cf4885"), ClassInterface((short)0)]
    public class _FESimulationStepsClass : IFESimulationSteps, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }
        /// <summary>
        /// Both lookups return the step as a typed interface pointer, not as the IDispatch object
        /// that the step itself uses for AnalysisProcedure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESimulationStep get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESimulationStep get_ItemById([In] int lId);
        /// <summary>
        /// Add takes any IFESimulationStep pointer, so a _FESimulationStepClass object can be
        /// passed directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFESimulationStep pIFESimulationStep);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Clear();
        /// <summary>
        /// CopyContentsFrom takes the source as an IFESimulationSteps interface, so another
        /// instance of this class can serve as the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void CopyContentsFrom([In, MarshalAs(UnmanagedType.Interface)] IFESimulationSteps pIFESimulationSteps);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);
        public virtual extern uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
