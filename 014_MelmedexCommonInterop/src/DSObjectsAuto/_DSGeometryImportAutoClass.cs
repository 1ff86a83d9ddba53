/*
 * Exposes a native COM geometry-import object to .NET as a creatable wrapper class whose members
 * all forward to that object. Every member is an extern InternalCall declaration, so the runtime
 * routes each call through the IDSGeometryImportAuto interface and marshals the arguments and
 * results: strings cross as BSTRs, and object-valued members come back as IDispatch references.
 * The class has no fields, so all state lives in the native object. Every property is get-only, so
 * the only writes this wrapper declares are methods such as Put_Name, AddTag and RemoveTag.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means no managed body exists and the Guid is the class identifier the runtime uses
    /// when this type is constructed with new. ClassInterfaceType.None suppresses a generated class
    /// interface, so the object is reached only through the interface it implements. FCanCreate
    /// marks the coclass as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("bad5320a-a8f5-4340-9a28-66705ccbe9cb"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _DSGeometryImportAutoClass : IDSGeometryImportAuto
    {
        /// <summary>
        /// Each DispId is the dispatch identifier used for late-bound IDispatch calls, and the
        /// property and its getter carry the same value. The BStr marshalling turns the returned
        /// BSTR into a managed string.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An IDispatch result arrives typed as object, so callers must cast it to a known
        /// interface or use late binding to reach its members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The value the native side returns is handed back as a member of the eObjectState enum
        /// rather than as a bare integer.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// 0x271a is 10010. The tag members occupy 10010 through 10014 (0x271a to 0x271e), close to
        /// DisplayName at 10001 and well away from the 1 to 7 range of the basic identity members.
        /// </summary>
        [DispId(0x271a)]
        public virtual extern uint TagCount { [DispId(0x271a), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Written as a method because the COM member is a parameterised getter, and C# cannot
        /// declare an indexed property with a name. The tag is passed in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271d)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tag);
        /// <summary>
        /// The position is an unsigned int, so a negative index cannot be passed from managed code.
        /// The result is marshalled back from a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271e)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// Name has only a getter here, so renaming goes through this method instead of a property
        /// setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_Name([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x271b)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string tag);
        [DispId(0x271c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tag);
        /// <summary>
        /// Comments, Figures and Images are returned as untyped IDispatch objects. AddComment,
        /// AddFigure and AddImage further down return their results the same way.
        /// </summary>
        [DispId(0x65)]
        public virtual extern object Comments { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x66)]
        public virtual extern object Figures { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x67)]
        public virtual extern object Images { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x68)]
        public virtual extern bool IsPrimarySource { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x69)]
        public virtual extern bool HasValidGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; }

        [DispId(0x6a)]
        public virtual extern bool ImportSolids { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x6b)]
        public virtual extern bool ImportSheets { [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x6c)]
        public virtual extern bool ImportWires { [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This and the other uint-typed options are passed through as raw unsigned values with no
        /// enum mapping, so their meaning depends on the native side.
        /// </summary>
        [DispId(110)]
        public virtual extern uint UseParamProcessing { [DispId(110), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x6f)]
        public virtual extern string ParameterKey { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x70)]
        public virtual extern bool UseCADAttribTrans { [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x71)]
        public virtual extern string CADAttribPrefixes { [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x74)]
        public virtual extern bool UseCADNamedSelTrans { [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x75)]
        public virtual extern string CADNamedSelPrefixes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x72)]
        public virtual extern bool MaterialPropTrans { [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x6d)]
        public virtual extern bool UseCADAssociativity { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; }

        [DispId(0x79)]
        public virtual extern bool ImportCoordinateSystems { [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x7f)]
        public virtual extern string CoordinateSystemKey { [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x73)]
        public virtual extern bool ReaderSaveFile { [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x7a)]
        public virtual extern bool UseInstances { [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x76)]
        public virtual extern bool DoSmartUpdate { [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x80)]
        public virtual extern bool CleanBodiesOnImport { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)] get; }

        [DispId(0x81)]
        public virtual extern uint StitchSurfacesOnImport { [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The only floating-point member, marshalled as a double.
        /// </summary>
        [DispId(130)]
        public virtual extern double StitchTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] get; }

        [DispId(0x7d)]
        public virtual extern uint ComparePartsOnUpdate { [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x7e)]
        public virtual extern uint ComparePartsTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)] get; }

        [DispId(0x77)]
        public virtual extern uint AnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] get; }

        [DispId(120)]
        public virtual extern uint SecondaryImportPref { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; }

        [DispId(0x7b)]
        public virtual extern bool ImportEnclosureAndSymmetry { [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The object returned by each Add method comes back as an IDispatch reference typed as
        /// object, like the collection properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        public virtual extern object AddImage();
        /// <summary>
        /// MethodCodeType.Runtime states explicitly that the runtime supplies the implementation.
        /// It marks only this member and the two after it, and changes nothing for callers compared
        /// with the bare InternalCall members.
        /// </summary>
        [DispId(10001)]
        public virtual extern string DisplayName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10001)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Unlike the other object-valued members, this is marshalled as a typed interface, so
        /// callers get IAnsUINTColl members directly without casting.
        /// </summary>
        [DispId(106)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PrototypeIds { [return: MarshalAs(UnmanagedType.Interface)] [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(134)]
        public virtual extern uint ImportFacetQuality { [DispId(134)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
