/*
 * Describes a native COM interface so managed code can call a host object through it, either
 * through the vtable or by dispatch ID through IDispatch. Members fall into three properties with
 * dispatch IDs 1 to 3, a block of methods numbered from 101, and later blocks starting at 401 and
 * 501. Strings cross as BSTRs and object arguments as IDispatch or IUnknown pointers, so callers
 * pass and receive ordinary managed strings and runtime callable wrappers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The GUID must equal the native interface's IID, because the runtime asks for the interface
    /// by it through QueryInterface. InterfaceIsDual means slots 0 to 6 belong to IUnknown and
    /// IDispatch, and the members below follow in declaration order.
    /// </summary>
    [ComImport, Guid("05a3930f-c6fb-4130-9140-300b00a2b505"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFThirdPartyHost
    {
        /// <summary>
        /// Each property accessor takes its own vtable slot, with the getter before the setter.
        /// Moving a property or dropping an accessor shifts every later slot and sends calls to the
        /// wrong native method.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(2)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }

        [DispId(3)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// Queries like this return the raw int the native side gives, not a bool, so callers must
        /// decide which values count as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int IsGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int FeatureType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int ModelState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isDeleteable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        int getChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void setChange([In] int change);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isEditable();

        /// <summary>
        /// With [In] on a ref BSTR, the marshaller passes the string by pointer but does not copy
        /// any change the callee makes back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void Preview();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetListviewObject();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalizedProperty([In][MarshalAs(UnmanagedType.BStr)] string propName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void Reconnect([In][MarshalAs(UnmanagedType.IDispatch)] object piThirdPartyClient);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        int probGeomPresent();

        /// <summary>
        /// The profiles and indices outputs arrive as bare native pointers that the marshaller
        /// neither converts nor frees, so reading them needs Marshal calls. n_profiles is passed by
        /// reference, and ec returns an ansFeatureErrorType value alongside the pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        void CollectProfiles([In] int dim, [In][MarshalAs(UnmanagedType.IDispatch)] object baseobj, [In][MarshalAs(UnmanagedType.IDispatch)] object exclusion, [In] ref int n_profiles, out System.IntPtr profiles, out System.IntPtr indices, out Melmedex.Common.Interop.agmTypes.ansFeatureErrorType ec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void AddError([In][MarshalAs(UnmanagedType.BStr)] string message, [In][MarshalAs(UnmanagedType.BStr)] string context, [In][MarshalAs(UnmanagedType.BStr)] string moreInfo, [In] int severity, [In][MarshalAs(UnmanagedType.BStr)] string file, [In] int line);

        /// <summary>
        /// problem is marshaled as a plain IUnknown pointer, unlike the IDispatch object parameters
        /// elsewhere on this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        void AddProblematicGeom([In][MarshalAs(UnmanagedType.IUnknown)] object problem, [In] uint gp, [In][MarshalAs(UnmanagedType.BStr)] string message);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        int ValidateName([In][MarshalAs(UnmanagedType.BStr)] string featureName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        void MarkForRegen();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        void SetListviewType([In] int lvType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        int GetListviewType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        void DrawListview([In][MarshalAs(UnmanagedType.IDispatch)] object piDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        int HasClient();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);

        /// <summary>
        /// Unlike the int-returning queries above, this one hands its result back through an out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        void IsUnitChangeAllowedOnCreation(out int isAllowed);

        /// <summary>
        /// Dispatch IDs jump from 129 to 401 here. Late-bound callers depend on these exact
        /// numbers, while vtable callers depend only on declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In][MarshalAs(UnmanagedType.BStr)] string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(402)]
        void SetParameter([In][MarshalAs(UnmanagedType.BStr)] string propName, [In][MarshalAs(UnmanagedType.BStr)] string dimName, [In][MarshalAs(UnmanagedType.BStr)] string typeName, [In][MarshalAs(UnmanagedType.BStr)] string minDef, [In][MarshalAs(UnmanagedType.BStr)] string minVal, [In][MarshalAs(UnmanagedType.BStr)] string maxDef, [In][MarshalAs(UnmanagedType.BStr)] string maxVal, [In][MarshalAs(UnmanagedType.BStr)] string paramName, [In] bool _checked);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(403)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In][MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// SetParameter2 repeats SetParameter's arguments and appends readOnly. Both stay declared
        /// because each owns its own slot and dispatch ID. Bool arguments travel as VARIANT_BOOL by
        /// default in COM interop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(404)]
        void SetParameter2([In][MarshalAs(UnmanagedType.BStr)] string propName, [In][MarshalAs(UnmanagedType.BStr)] string dimName, [In][MarshalAs(UnmanagedType.BStr)] string typeName, [In][MarshalAs(UnmanagedType.BStr)] string minDef, [In][MarshalAs(UnmanagedType.BStr)] string minVal, [In][MarshalAs(UnmanagedType.BStr)] string maxDef, [In][MarshalAs(UnmanagedType.BStr)] string maxVal, [In][MarshalAs(UnmanagedType.BStr)] string paramName, [In] bool _checked, [In] bool readOnly);

        /// <summary>
        /// The bool return has no MarshalAs, so it uses COM interop's default VARIANT_BOOL
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(501)]
        bool IsDriven([In][MarshalAs(UnmanagedType.BStr)] string ext);
    }
}
