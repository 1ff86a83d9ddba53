/*
 * Exposes two COM classes to .NET. Each class is marked ComImport with a Guid, so constructing it
 * asks COM to create the registered object. Every member is extern with InternalCall and the
 * Runtime code type, so the runtime forwards each call through the COM interface instead of
 * running a managed body. _OrphanGeometryClass builds points, curves and surfaces from integer and
 * double collections and returns uint ids; the Get, ReCreate, Copy, Delete and query methods take
 * those ids, and the four id-list methods return ids in collections. _TopoCellCollClass wraps a
 * COM collection of IABrTopoCell with a count, an indexer, Add, and an enumerator bridged from COM
 * so foreach works.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members only through IABrOrphanGeometry. The Guid must stay equal to the registered class
    /// id, or COM creation of the object fails.
    /// </summary>
    [TypeLibTypeAttribute(((short)(2)))]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("20e45c93-8f3b-4285-8023-f4bfe41c11ea")]
    [ComImportAttribute()]
    public class _OrphanGeometryClass : IABrOrphanGeometry
    {
        /// <summary>
        /// EditorBrowsableState.Never hides Load and Save from editor completion, but both stay
        /// public and callable. Each DispId is the number that late-bound callers dispatch on, and
        /// it must match the type library.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load();
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The returned uint is the id that GetPoint, ReCreatePoint and CopyPoint take. The double
        /// collection goes in one way only ([In]), as a COM interface pointer.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint CreatePoint([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        /// <summary>
        /// cType picks an eABrCurveType member, and the integer and double collections carry that
        /// type's data. The returned id feeds GetCurve, ReCreateCurve and CopyCurve.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(12)]
        public virtual extern uint CreateCurve([In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveType cType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        /// <summary>
        /// Follows the same pattern as CreateCurve, with an eABrSurfaceType. This call has no error
        /// output, while ReCreateSurface2 reports failures as eABrGeometryCreationError.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(13)]
        public virtual extern uint CreateSurface([In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        /// <summary>
        /// The IAnsXYZ comes back as a COM interface wrapped for managed use. pointId is an id from
        /// CreatePoint, CopyPoint or the OrphanPointIds list.
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ GetPoint([In()] uint pointId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispIdAttribute(15)]
        public virtual extern IABrCurve GetCurve([In()] uint curveId);
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IABrSurface GetSurface([In()] uint surfaceId);
        
        /// <summary>
        /// Takes an existing id and returns nothing, so callers keep using curveId after supplying
        /// the new type and data. ReCreateSurface and ReCreatePoint have the same shape.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(21)]
        public virtual extern void ReCreateCurve([In()] uint curveId, [In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveType cType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReCreateSurface([In()] uint surfaceId, [In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReCreatePoint([In()] uint pointId, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);
        
        /// <summary>
        /// DispId and DispIdAttribute are the same attribute, and the order of attributes has no
        /// effect. Each of the four id-list methods returns its ids as an IAnsUINTColl.
        /// </summary>
        [DispId(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanGeometryIds();
        
        [DispId(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanPointIds();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanCurveIds();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(33)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanSurfaceIds();
        
        [DispIdAttribute(41)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int OrphanGeometryDimension([In()] uint geomId);
        
        /// <summary>
        /// The type comes back as eABrTopoType, not eAnsABrTopoType. The two enums give different
        /// numbers to like names, so this result must not be cast to the other enum.
        /// </summary>
        [DispId(42)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType OrphanGeometryType([In()] uint geomId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(43)]
        public virtual extern void DeleteOrphanGeometry([In()] uint primitiveId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(44)]
        public virtual extern void ClearGeometricData([In()] uint geomId);
        
        /// <summary>
        /// C# cannot omit an out argument, so Optional and DefaultParameterValue matter only to
        /// callers in languages that honour them. In C#, pass out and read eABrError:
        /// kABrGeometry_NoError (0) means success, and 51 to 54 are the cap error codes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(46)]
        public virtual extern void ReCreateSurface2([In()] uint surfaceId, [In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles, [Optional()] [DefaultParameterValue(Melmedex.Common.Interop.MelmedexBRepTypes.eABrGeometryCreationError.kABrGeometry_NoError)] [Out()] out Melmedex.Common.Interop.MelmedexBRepTypes.eABrGeometryCreationError eABrError);
        
        /// <summary>
        /// Each Copy method takes the id of an existing primitive of its kind and returns a uint
        /// id, which the matching Get and ReCreate methods accept.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(51)]
        public virtual extern uint CopyPoint([In()] uint sourcePrimitiveId);
        
        [DispIdAttribute(52)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint CopyCurve([In()] uint sourcePrimitiveId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(53)]
        public virtual extern uint CopySurface([In()] uint sourcePrimitiveId);
    }
    
    /// <summary>
    /// Implementing the non-generic System.Collections.IEnumerable lets foreach walk the cells
    /// through GetEnumerator. Each item is typed object, and foreach casts it to the loop
    /// variable's type.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("c0b65f2b-ddf4-42c9-bd67-c467c73eaae7")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(2)))]
    public class _TopoCellCollClass : IABrTopoCellColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is a read-only COM property with DispId 1. The getter carries the InternalCall
        /// attribute because the runtime forwards the accessor, not the property itself.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the COM default member, so late-bound callers also treat this
        /// as the indexer. The COM side decides which values of lNum are valid relative to Count.
        /// </summary>
        [DispIdAttribute(0)]
        public virtual extern IABrTopoCell this[[In()] uint lNum]
        {
            [DispIdAttribute(0)]
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the IEnumVARIANT that COM
        /// returns into a .NET IEnumerator, and its assembly-qualified name must resolve when the
        /// call is made, or the call throws.
        /// </summary>
        [DispIdAttribute(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add hands the cell to the COM collection as an interface pointer.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParam);
    }
}
