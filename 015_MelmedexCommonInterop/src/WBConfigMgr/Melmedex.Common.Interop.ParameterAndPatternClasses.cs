/*
 * Declares runtime-callable wrappers for three COM coclasses: a parameter collection, a circular
 * pattern component and a single parameter. Each class is a ComImport shell whose extern members
 * have no C# body, and the runtime forwards every call to the COM object created from the class
 * Guid. The collection's indexer and enumerator hand out IWBCMParameter objects of the kind the
 * third class wraps. Add and RemoveParameter take those same objects back in.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Calling new on this class makes the runtime create the COM object whose CLSID is the Guid.
    /// FCanCreate marks the class as creatable, and ClassInterfaceType.None means callers reach its
    /// members only through the listed interfaces.
    /// </summary>
    [Guid("273CE6F3-1B8F-471F-ADD1-A06851314C86")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WBCMParameterCollClass : IWBCMParameterColl, global::System.Collections.IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers. lNum is passed
        /// through unchanged, so its valid range is whatever the COM object accepts; Count gives
        /// the size to loop against.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBCMParameter this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which is what lets C# foreach walk the collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// A failing HRESULT from Add or RemoveParameter reaches managed callers as a COMException
        /// raised by the interop layer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IWBCMParameter piParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveParameter([MarshalAs(UnmanagedType.Interface), In] IWBCMParameter piParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Implements both the circular-specific and the general pattern interfaces, so one object can
    /// be used through either.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B439BBE7-4BF1-4719-975D-E6853BE09CC2")]
    [ComImport]
    public class _WBCircularPatternComponentClass : IWBCircularPatternComponent, IWBPatternComponent
    {
        [DispId(1)]
        public virtual extern int Instances { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Axis, like Origin, crosses the boundary as a COM interface pointer in both directions.
        /// </summary>
        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Axis { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        public virtual extern cm_CircularSpacing SpacingType { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern double Angle { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Unlike the four members above, ConfigurationComponent, PatternType and Origin carry no
        /// DispId on this class, and PatternType has only a getter.
        /// </summary>
        public virtual extern IWBConfigurationComponent ConfigurationComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface), In]
            set;
        }

        public virtual extern cm_PatternType PatternType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Origin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: MarshalAs(UnmanagedType.Interface), In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }

    /// <summary>
    /// Wraps one configuration parameter. Every member except Value is read-only here.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7A0A28A4-36EB-4EE9-8C73-80B51B164103")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WBCMParameterClass : IWBCMParameter
    {
        [DispId(1)]
        public virtual extern uint CfgComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern uint AssemblyId { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern uint PartId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Name comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(4)]
        public virtual extern string Name { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a COM VARIANT. That lets
        /// Value carry any variant type the COM side produces or accepts.
        /// </summary>
        [DispId(5)]
        public virtual extern object Value { [DispId(5)] [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5)] [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        public virtual extern DSPartMgrTypes.eParameterType Type { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        public virtual extern int IsModified { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        public virtual extern int IsEditAllowed { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
    }
}
