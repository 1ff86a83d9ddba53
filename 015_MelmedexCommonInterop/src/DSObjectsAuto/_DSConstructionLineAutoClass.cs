/*
 * Binds a COM coclass to managed code: constructing the class creates the COM object named by the
 * CLSID in its Guid attribute, and every member call is forwarded to that object by the runtime.
 * None of the members has a managed body, since each is declared extern with InternalCall, and the
 * DispId on each ties it to a dispatch identifier of the COM type. Callers work through the two
 * line interfaces the class implements, because ClassInterfaceType.None exposes no class interface
 * of its own. Collections, engines and trackers come back as COM object references that the caller
 * casts as needed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes the runtime treat this as a wrapper rather than an ordinary managed class,
    /// and TypeLibType FCanCreate marks the coclass as creatable; a failing HRESULT from any member
    /// surfaces as an exception such as COMException rather than as a return value.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("bcc2619d-b29c-4d7d-b050-4b333e387742"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSConstructionLineAutoClass : Melmedex.Common.Interop.DSLines.IDSConstructionLineAuto, Melmedex.Common.Interop.DSLines.IDSLinesPythonInteraction
    {
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        /// <summary>
        /// The tag members use DispIds 0x2712 to 0x2716 as one group: TagCount gives the number of
        /// entries, get_Tag and set_Tag address one entry by unsigned index, AddTag and RemoveTag
        /// change the set by value, and this method tests a single string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 because together they express one indexed COM
        /// property as a getter and a setter; the index is uint, so a negative int cast to it wraps
        /// to a large value, for example -1 becomes 4294967295, instead of failing in managed code.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// Name is declared read-only above, so renaming goes through this method, and unlike its
        /// neighbours it declares no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_Name([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Comments, Figures and Images return IDispatch references typed as object, and
        /// AddComment, AddFigure and AddImage below return objects the same way, so callers must
        /// cast before using members.
        /// </summary>
        [DispId(0x65)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x66)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x67)]
        public virtual extern object Images { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The wrapper holds no state of its own, so this flag is read from the COM object on every
        /// access and reflects any AddToGeometry or RemoveFromGeometry call made since.
        /// </summary>
        [DispId(0x68)]
        public virtual extern bool IsAddedToGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; }
        [DispId(0x69)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPythonOperation { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x6a)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PrototypeIds { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Marshaled as IUnknown rather than IDispatch, so nothing here promises a dispatch
        /// interface; casting the object to a known interface makes the runtime query the COM
        /// object for it.
        /// </summary>
        [DispId(0x6b)]
        public virtual extern object StraightLineBodyEngine { [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(0x6c)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsTransactionOperationTracker TransactionOperationTracker { [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        public virtual extern void AddToGeometry();
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnPythonOperation([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSLines.IDSConstructionLinePythonOperationData pOperationData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
        public virtual extern void RemoveFromGeometry();
        /// <summary>
        /// These four flags are plain reads; nothing in this wrapper checks them before
        /// WalkNextSketch or WalkPrevSketch run, so any guarding is left to the caller.
        /// </summary>
        [DispId(0xd8)]
        public virtual extern bool CanRedoStraightLine { [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0xd9)]
        public virtual extern bool CanUndoStraightLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)] get; }

        [DispId(0xdb)]
        public virtual extern bool CanWalkPrevSketch { [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0xda)]
        public virtual extern bool CanWalkNextSketch { [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(220)]
        public virtual extern uint CoordinateSystemSelection { [DispId(220), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0xdd)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)] get; }

        [DispId(0xde)]
        public virtual extern bool IsStraightLineEngineEmpty { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)] get; }

        /// <summary>
        /// CoordinateSystemSelection and GeometryDefineBy are read-only properties, so these two
        /// methods are the only way to write them, and like Put_Name they carry no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_CoordinateSystemSelection([In] uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_GeometryDefineBy([In] Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdf)]
        public virtual extern void ActivateCSysSketch([In] uint csysId);
        /// <summary>
        /// Both identifiers are uint, so swapping partId and topoId still compiles; the order of
        /// the arguments is the only thing that tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe0)]
        public virtual extern void ActivateGeomRefSketch([In] uint partId, [In] uint topoId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
        public virtual extern void ClearAll();
        /// <summary>
        /// The method returns nothing, so the collection the caller passes in is the only channel
        /// through which data can come back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe2)]
        public virtual extern void GetCoordinateSystemData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pdVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe3)]
        public virtual extern void WalkNextSketch();
        [DispId(0xe4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WalkPrevSketch();
    }
}
