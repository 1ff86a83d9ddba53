/*
 * Declares a managed wrapper class for a COM object identified by the class id in its Guid
 * attribute, so constructing it with new asks COM to create that object and each member call is
 * forwarded into it. No member has a managed body: every one is extern with InternalCall, and the
 * attributes tell the interop marshaler how to convert strings, variants and dispatch pointers. A
 * public virtual set of members is followed by explicit IAQWAObjectCommonHelper implementations
 * that carry the same dispatch ids as their public twins. No state is kept on the managed side,
 * and no call order is enforced in this code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Because the class is ComImport, this Guid is used as the class id passed to COM creation
    /// when the class is instantiated; changing it points the wrapper at a different COM class.
    /// </summary>
    [Guid("ee4b087f-9175-4539-af6f-8bb22cb3c8b9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _AQWAResultsPressuresMotionsClass : IAQWAResultsPressuresMotions, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId binds a member to a dispatch id on the COM side; the same ids are repeated
        /// on the accessors and on the explicit helper members below, and editing one without the
        /// others makes late-bound and interface calls reach different members.
        /// </summary>
        [DispId(51)]
        public extern virtual uint ID
        {
            // InternalCall leaves the accessor without a body; the runtime supplies the transition
            // into the COM object when it is invoked.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        public extern virtual KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        /// <summary>
        /// Name is read and written as a BSTR: the marshaler converts between the managed string
        /// and a COM string allocation in each direction, and the setter marks the value In only,
        /// so nothing is copied back.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName are read-only; a value can only change through
        /// the COM object itself.
        /// </summary>
        [DispId(64)]
        public extern virtual bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }

        [DispId(65)]
        public extern virtual bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }

        [DispId(63)]
        public extern virtual string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        public extern virtual string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hash is readable and writable through this class, and its value is passed through as an
        /// opaque string with no checking here.
        /// </summary>
        [DispId(6)]
        public extern virtual string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// On the public surface Image has a setter, while the IAQWAObjectCommonHelper version
        /// further down exposes only the getter, so code holding the helper interface cannot assign
        /// it.
        /// </summary>
        [DispId(53)]
        public extern virtual string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        public extern virtual string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ChildrenCount is the count to loop against when calling get_Children; the valid range of
        /// the index is decided by the COM object.
        /// </summary>
        [DispId(55)]
        public extern virtual int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }

        [DispId(56)]
        public extern virtual int PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }

        /// <summary>
        /// The object argument is marshaled as an IDispatch pointer, so it must be a COM-visible
        /// object, and the int is passed through unchanged.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// UpdateType and ShowIfBetaOnly are read-write; the enum value is passed as its underlying
        /// integer.
        /// </summary>
        [DispId(4)]
        public extern virtual KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        public extern virtual bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// Named like the accessor of a parameterized property, this takes an int dispatch id and
        /// returns the BSTR result as a managed string.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Like get_ParamNameByDispid, the dispid argument is passed as is and the result is
        /// returned as the KAQWAType enum.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual KAQWAType get_UnitType([In] int dispid);

        [DispId(60)]
        public extern virtual KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }

        [DispId(61)]
        public extern virtual bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }

        [DispId(62)]
        public extern virtual bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }

        /// <summary>
        /// The return is marshaled as a VARIANT, so the caller receives a boxed value or COM object
        /// as object and must cast it to the expected type.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_Children([In] int i);

        /// <summary>
        /// ClearResults takes no arguments and returns nothing; any outcome is visible only through
        /// the object's other members afterwards.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ClearResults();

        /// <summary>
        /// NoOfSubtitles is unsigned and pairs with GetSubtitle, whose Subtitle argument is also a
        /// uint.
        /// </summary>
        [DispId(118)]
        public extern virtual uint NoOfSubtitles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
        }

        /// <summary>
        /// The text comes back through the out BSTR parameter rather than a return value; C#
        /// callers that omit pos pass -1, the default written here.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetSubtitle([In] uint Subtitle, [MarshalAs(UnmanagedType.BStr)] out string pBSTR, int pos = -1);

        /// <summary>
        /// Min and Max are read-only doubles taken straight from the COM object, with no ordering
        /// or range check on the managed side.
        /// </summary>
        [DispId(121)]
        public extern virtual double Min
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
        }

        [DispId(122)]
        public extern virtual double Max
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
        }

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations from here on use the same dispatch
        /// ids as the public members above, so a call through that interface reaches the same
        /// underlying member as the public one.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }

        /// <summary>
        /// Visibility carries no DispId attribute, unlike its neighbours, and is read and written
        /// as a string; only the getter declares BSTR marshaling.
        /// </summary>
        public extern virtual string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This mirrors the public ButtonPress with the same dispatch id and the same IDispatch
        /// marshaling of its second argument.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }

        /// <summary>
        /// ParentID is a read-only unsigned id and, like Visibility, has no DispId attribute.
        /// </summary>
        public extern virtual uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
