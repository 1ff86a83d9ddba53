/*
 * Declares managed wrappers for three COM classes, so .NET code can create them with new and call
 * them through their interfaces. Every member is extern with InternalCall, so each call is
 * forwarded by the runtime to the registered COM object and no logic runs in managed code.
 * _FEGeneralDataClass exposes descriptive text fields. _FEImportedStressClass carries values
 * addressed by an in-plane point index and a through-thickness index. _FEImportedStressesClass
 * keeps such stress objects keyed by integer id.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class id the runtime uses to create the COM object, and FCanCreate marks it
    /// as creatable. ClassInterfaceType.None means no extra class interface is generated, so
    /// callers work through IFEGeneralData.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("0FBEF7F1-6514-4606-892D-2EDCAAFE46D3"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FEGeneralDataClass : IFEGeneralData
    {
        public virtual extern string Author
        {
            // BStr marshalling makes the runtime convert between a managed string and a COM BSTR
            // on every get and set.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string PreparedFor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Date has only a getter, so managed code can read it but cannot assign it.
        /// </summary>
        public virtual extern string Date
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Takes an _eDateInfo value and returns the matching text as a BSTR. The name follows the
        /// COM pattern for a property getter that takes an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DateFor(_eDateInfo eDateInfo);

        /// <summary>
        /// Marshalled as IDispatch, so the caller receives a late-bound object rather than a typed
        /// interface.
        /// </summary>
        public virtual extern object OnModified{ [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    /// <summary>
    /// The DispId on each member fixes the dispatch id sent to the COM side, so renumbering one
    /// would change which call runs.
    /// </summary>
    [ComImport, Guid("49785a38-a8ad-4db4-bcf8-c0e96336a303"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FEImportedStressClass : IFEImportedStress
    {
        /// <summary>
        /// Sends, in a single call for one point id and one thickness id, six values named like
        /// tensor components plus t and eps.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void AddStressAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong ThickId, [In] double sxx, [In] double syy, [In] double szz, [In] double sxy, [In] double syz, [In] double szx, [In] double t, [In] double eps);

        [DispId(2)]
        public virtual extern int NumberOfIntegrationPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int NumberOfThroughThicknessIntegrationPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>
        /// Both arguments are 64-bit integers passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void setIntegrationType([In] long nint, [In] long nthick);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern double get_ShellParametricCoordinateAtIntegrationPointAndInPlaneLocation([In] ulong PointId, [In] ulong ThickId);

        /// <summary>
        /// The result comes back through an out double that the runtime writes after the COM call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void getTensorAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong thickId, out double tensor);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void getEquivalentPlasticStrainAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong thickId, out double eps);
    }
 
    [ComImport, Guid("86847c79-987e-4b40-a8c5-8612b0722644"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FEImportedStressesClass : IFEImportedStresses
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// Returns an interface pointer for the given id. GetStressObj below has the same signature
        /// under DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEImportedStress get_ItemById([In] int lId);

        /// <summary>
        /// Passes the stress object to the COM side as an interface pointer together with the
        /// caller's id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In] int lId, [In, MarshalAs(UnmanagedType.Interface)] IFEImportedStress pIFEImportedStress);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEImportedStress GetStressObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void RemoveById([In] int lId);

		/// <summary>
		/// Because the int is passed by ref, the COM side receives the address of the caller's
		/// variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void getElementIds([In] ref int ppElementIds);
        
        /// <summary>
        /// Like Count, this value is fetched from the COM object on each access rather than cached.
        /// </summary>
        [DispId(8)]
        public virtual extern int TensorsCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
        }
    }
}
