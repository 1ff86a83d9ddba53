/*
 * Declares a dual COM interface through which managed code reads and sets a COM object's name,
 * request count, range flag and frequency bounds, reaches its parent, child and collection
 * objects, adds alerts, comments, figures, images and results, and manages string tags. No managed
 * code implements these members; the runtime forwards each call to the COM object. Strings cross
 * as BSTRs, and child objects come back as IDispatch-wrapped object values. Early-bound calls use
 * the declaration order of the members as the vtable layout, so that order matters more than the
 * DispId numbers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ComImport with this Guid ties the interface to the COM interface with that IID.
    /// InterfaceIsDual lets the same object be called early through the vtable or late through
    /// IDispatch using the DispIds below. No member sets PreserveSig, so a failing HRESULT from any
    /// call is raised as an exception rather than returned.
    /// </summary>
    [ComImport, Guid("f95f24fe-a50f-442b-94c3-3ffe33b69385"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFrequencyGroupAuto
    {

        /// <summary>
        /// Name is marshalled as a BSTR in both directions; the runtime converts the returned BSTR
        /// into a managed string.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID and Class declare only getters, so assigning them does not compile.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent, Children and the other object-typed members return IDispatch-wrapped COM objects
        /// typed as object. Callers must cast them to a matching imported interface, or use late
        /// binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// DispIds jump from 7 to 10 here, and further down they leave numeric order (20, 21 and 22
        /// come before 14). Only late binding uses these numbers. Early-bound calls follow
        /// declaration order, so inserting a member mid-interface shifts every later vtable slot.
        /// </summary>
        [DispId(10)]
        int NumberRequested
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A bool without MarshalAs is marshalled by COM interop as a two-byte VARIANT_BOOL, as is
        /// SaveFilesForPSD below.
        /// </summary>
        [DispId(11)]
        bool RangeLimitOn
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }

        /// <summary>
        /// MinFrequency and MaxFrequency are plain doubles. Nothing here checks their range, or
        /// that the minimum lies below the maximum, before a value reaches the COM object.
        /// </summary>
        [DispId(12)]
        double MinFrequency
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }

        [DispId(13)]
        double MaxFrequency
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            set;
        }

        /// <summary>
        /// AddAlert, AddComment and AddFigure take no arguments and return an IDispatch-wrapped
        /// object that needs a cast before typed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(20)]
        object AddAlert();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(21)]
        object AddComment();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(22)]
        object AddFigure();

        [DispId(14)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        object Results
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        object Alerts
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(17)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// State and AnalysisType cross the boundary as the enum's underlying integer. A number the
        /// COM side returns outside the declared members still arrives unchanged, as an unnamed
        /// enum value.
        /// </summary>
        [DispId(7)]
        global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(18)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSAnalysisType AnalysisType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// AddResult passes piSelectMgr as an IDispatch pointer and resType as an unsigned 32-bit
        /// value, so a signed int argument needs an explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(23)]
        object AddResult([In(), MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

        [DispId(8)]
        object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(19)]
        bool SaveFilesForPSD
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In()]
            set;
        }

        [DispId(24)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(24)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(25)]
        object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the read and write halves of one indexed Tag
        /// property. They are declared as methods, so C# calls them as get_Tag(i) and set_Tag(i,
        /// value). Nothing here bounds the unsigned index against TagCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag members use DispIds 10002 to 10006, the same numbers IDSGapSizeAuto gives its
        /// tag members, so late-bound code can reach tags by the same ids on both kinds of object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In(), MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse looks a tag up by its text rather than by index, and the answer comes
        /// entirely from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In(), MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount has only a getter; on this interface, tags change only through AddTag,
        /// RemoveTag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
