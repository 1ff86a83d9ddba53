/*
 * Wraps a native simulation-step object in a COM-imported class, and the runtime forwards every
 * extern InternalCall accessor and method to that object. Id, Description and AnalysisProcedure
 * are read-write and reached by dispatch IDs 1 to 3. SaveData writes the object to a stream, and
 * LoadData restores it from a stream along with a version number. PID, Class and Version are
 * read-only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport, Guid("36afeaac-964a-4d94-bbfe-7d089a8248c0"), TypeLibType(2), ClassInterface((short)0)]
    public class _FESimulationStepClass : IFESimulationStep, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        /// <summary>
        /// The getter and setter share DispId 1, so late-bound callers see Id as one property with
        /// a get and a put.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }
        [DispId(2)]
        public virtual extern string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// AnalysisProcedure crosses as an IDispatch pointer in both directions, so the managed
        /// side holds it only as object.
        /// </summary>
        [DispId(3)]
        public virtual extern object AnalysisProcedure
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// SaveData, LoadData, PID, Class and Version come from the persistence interface listed on
        /// the class rather than from IFESimulationStep, and they carry no DispId.
        /// </summary>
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
