/*
 * Wraps a COM class for a frequency-group object so that managed code can use it. Creating it with
 * new activates the COM class registered under the Guid below. Every member is an extern stub, and
 * the runtime sends each call to that object through IDSFrequencyGroupAuto. Strings cross the
 * boundary as BSTRs. Members typed object return IDispatch references, which callers must cast or
 * call late-bound. Plain properties hold settings such as the requested count and the frequency
 * bounds. Add methods and collection properties give access to alerts, comments, figures, results
 * and images.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate and ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is generated and the COM-visible surface is
    /// the implemented interface; the Guid is the CLSID used for activation.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("aaeac344-30d0-4a07-9b7a-e0c9b9a411c3"), ClassInterface((short) 0)]
    public class _DSFrequencyGroupAutoClass : IDSFrequencyGroupAuto
    {
        /// <summary>
        /// Each DispId must match the dispatch ID that the COM side gives the member, because
        /// late-bound callers invoke by that number; a wrong value sends the call to a different
        /// member or makes it fail.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Parent and Children come back as IDispatch wrapped in object with no typed interface, so
        /// callers must cast or use late binding.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(10)]
        public virtual extern int NumberRequested { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }

        [DispId(11)]
        public virtual extern bool RangeLimitOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        [DispId(12)]
        public virtual extern double MinFrequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }

        [DispId(13)]
        public virtual extern double MaxFrequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

        /// <summary>
        /// AddAlert, AddComment and AddFigure take no arguments and return an IDispatch object, the
        /// same way as AddResult and AddImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAlert();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(14)]
        public virtual extern object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(15)]
        public virtual extern object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        [DispId(0x10)]
        public virtual extern object Results { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; }

        [DispId(0x11)]
        public virtual extern object Alerts { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        /// <summary>
        /// State and AnalysisType use enum types from DSObjectTypes, so the COM integer crosses as
        /// that enum's underlying value.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(0x12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAnalysisType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }

        /// <summary>
        /// AddResult passes piSelectMgr through as an IDispatch pointer and resType as an unsigned
        /// 32-bit value, so negative numbers cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [DispId(8)]
        public virtual extern object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(0x13)]
        public virtual extern bool SaveFilesForPSD { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }

        [DispId(0x18)]
        public virtual extern object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// Tag is a COM property that takes a parameter, which C# can only declare as an indexer,
        /// so its getter and setter appear as get_Tag and set_Tag sharing DispId 0x2716.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse is the getter of another parameterized property (0x2715) and takes the
        /// tag text to look up; it has no setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount together with get_Tag lets callers walk tags by index; the tag members use the
        /// same 0x2712–0x2716 IDs in _DSGapSizeAutoClass.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
    }
}
