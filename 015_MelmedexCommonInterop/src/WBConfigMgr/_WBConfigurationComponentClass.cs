/*
 * Gives .NET code a typed handle on one component of a COM-side configuration: its part, name,
 * parent, child components, transform, bodies, attributes, mesh data and state flags. Every member
 * is extern with InternalCall under ComImport, so the runtime forwards each get, set or call to
 * the COM object by the DispId shown. Interface results come back as runtime-callable wrappers,
 * and BSTR results are copied into managed strings. Any ordering between calls, such as the state
 * and transform methods, is enforced only by the COM object, not here.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexBRep;
    using Melmedex.Common.Interop.DSPartMgr;
    using Melmedex.Common.Interop.DSPartMgrTypes;

    /// <summary>
    /// ClassInterface value 0 means no class interface is generated, so the callable surface is
    /// exactly IWBConfigurationComponent. The GUID is the CLSID the runtime uses when this class is
    /// created with new.
    /// </summary>
    [TypeLibType((short) 2), ClassInterface((short) 0), ComImport, Guid("17EC9A4A-3705-4F51-9969-88775457A104")]
    public class _WBConfigurationComponentClass : IWBConfigurationComponent
    {
        [DispId(3)]
        public virtual extern IWBConfigurationComponentColl ConfigurationComponents { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        public virtual extern IPmPart Part { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Parent is typed as object and marshaled as IDispatch, so the getter can return any
        /// dispatch-capable COM object; callers must cast to the interface they expect or use late
        /// binding.
        /// </summary>
        [DispId(9)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void RemoveComponent([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp);

        /// <summary>
        /// IsSuppressed, IsDirty and IsActive travel as 32-bit ints rather than bool, so test
        /// against zero instead of assuming only 0 or 1.
        /// </summary>
        [DispId(13)]
        public virtual extern int IsSuppressed { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern IWBConfigurationMgr ConfigurationMgr { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        /// <summary>
        /// Methods named get_ that take arguments are COM properties with parameters; C# can
        /// express only the default one as an indexer, so the rest appear as plain methods. Both
        /// int arguments pass through unchanged, and the COM object defines their accepted values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsXYZColl get_BoundingBox([In] int transform, [In] int UseVisibility);

        [DispId(0x11)]
        public virtual extern IWBConfiguration Configuration { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x13)]
        public virtual extern IAnsTransform Transform { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void Move([In, MarshalAs(UnmanagedType.Interface)] IAnsTransform ppiTransform);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void Clear();

        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PushState();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void PushOriginalState();

        [DispId(0x18)]
        public virtual extern IAnsDelegate OnStatePushed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Id, PersistentId and InternalId are three separate COM properties with distinct DispIds,
        /// so do not assume they hold the same value.
        /// </summary>
        [DispId(0x1b)]
        public virtual extern uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void Revert();

        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MakeCurrentTransformOriginal();

        /// <summary>
        /// Looks up a child by a uint id; which of Id, PersistentId or InternalId it expects is not
        /// fixed by this declaration.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBConfigurationComponent get_ConfigurationComponent([In] uint ulId);

        [DispId(0x1f)]
        public virtual extern IABrBRep BRep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x20)]
        public virtual extern IWBCMParameterColl Parameters { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x21)]
        public virtual extern bool IsMarked { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In] set; }

        [DispId(0x22)]
        public virtual extern IPmAssembly Assembly { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// attriType goes across as its underlying integer value and bsName as a BSTR; a null
        /// string is sent as a null BSTR.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICMAttributeColl get_AttributesByName([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName);

        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern ICMAttributeColl get_ExternalAttributes([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CADMaterialName([In] uint bodyId);

        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPosition([MarshalAs(UnmanagedType.Interface)] IAnsTransform pTransform);

        /// <summary>
        /// trVec is marshaled as a C-style array that the native signature declares as three
        /// doubles, so pass exactly the x, y and z components.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void Translate([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] trVec);

        /// <summary>
        /// rotVec uses the same three-double layout as Translate; angle is a plain double passed by
        /// value, and its unit is set by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void Rotate([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rotVec, double angle);

        [DispId(0x29)]
        public virtual extern string MaterialName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; }

        [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_BodyName([In] uint bodyRefId);

        [DispId(0x2e)]
        public virtual extern string CrossSectionName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_BodySuppressed and set_BodySuppressed share DispId 0x2b because they are the get and
        /// put halves of one COM property keyed by bodyRefId; the flag is an int in both
        /// directions.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_BodySuppressed([In] uint bodyRefId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void set_BodySuppressed([In] uint bodyRefId, [In] int isSuppressed);

        [DispId(0x2c)]
        public virtual extern ICMAttributeColl SheetThicknesses { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; }

        [DispId(0x2d)]
        public virtual extern ICMAttributeColl FaceThicknesses { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_BodyCrossSectionName([In] uint bodyRefId);

        [DispId(0x30)]
        public virtual extern ICMAttributeColl Alignments { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x31)]
        public virtual extern ICMAttributeColl Offsets { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(50)]
        public virtual extern cm_ComponentType ComponentType { [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x33)]
        public virtual extern uint PersistentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        /// <summary>
        /// MeshRegion comes back as a raw IntPtr with no marshaling, so the runtime neither wraps
        /// nor releases what it points to, unlike the interface-typed members.
        /// </summary>
        [DispId(0x34)]
        public virtual extern IntPtr MeshRegion { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        [DispId(0x35)]
        public virtual extern bool HasChildren { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x36)]
        public virtual extern uint MeshRegionId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        [DispId(0x37)]
        public virtual extern int IsDirty { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In] set; }

        /// <summary>
        /// Takes a body id and reports that body's flag, while IsDirty is the component-level flag;
        /// both use int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern int GetIsBodyDirty([In] uint bodyId);

        [DispId(0x39)]
        public virtual extern int IsActive { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x3a)]
        public virtual extern uint InternalId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; }

        [DispId(0x3b)]
        public virtual extern cm_AttachWeightClass AttachWeightClass { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; }
    }
}
