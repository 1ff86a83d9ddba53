/*
 * Exposes a COM class to managed code: creating it starts the native object registered under the
 * GUID, and each extern member passes its call to that object, so nothing here has a managed body.
 * Members read or set the object's name and state, manage text tags, add child objects and hold
 * frequency settings. Child objects come back as late-bound IDispatch references typed as object.
 * Tags are reached by index through the get_Tag/set_Tag pair and by text through AddTag, RemoveTag
 * and get_IsTagInUse, with TagCount reporting how many exist.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with FCanCreate lets callers use new on this class to create the COM object.
    /// ClassInterface None means no class interface is generated, so members are reached through
    /// IDSResponsePSDToolAuto.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("529971d6-3efa-4ccc-90f6-d360060c747f")]
    public class _DSResponsePSDToolAutoClass : IDSResponsePSDToolAuto
    {
        /// <summary>
        /// The getter and setter share dispatch ID 1, as a COM property get/put pair does, and the
        /// string crosses as a BSTR both ways.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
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
        /// ID, Class and State below have only getters, so managed code cannot assign them.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Comes back as an IDispatch reference typed object, so callers must cast it or use late
        /// binding to reach its members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// C# has no named indexed properties, so the indexed Tag property is split into get_Tag
        /// and set_Tag, which share dispatch ID 10006 and take an unsigned index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Named like a property getter but declared as a method, so it can take the tag text as
        /// its argument and check a tag by value rather than by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(11)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return the created object as an
        /// IDispatch reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(14)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Takes a selection manager as an IDispatch reference and a DSProbeResultType that picks
        /// the probe kind, and returns the new probe as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultProbe([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSProbeResultType probeType);

        /// <summary>
        /// This flag and IncludeUserDefinedFrequencies are separate get/set properties, so each is
        /// changed on its own.
        /// </summary>
        [DispId(17)]
        public virtual extern bool IncludeAllExcitationFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        public virtual extern bool IncludeUserDefinedFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// Dispatch ID 22 is out of order among its neighbours, but late-bound calls resolve by ID,
        /// so declaration order does not change which native member runs.
        /// </summary>
        [DispId(22)]
        public virtual extern uint FreqSpacingResolution
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In]
            set;
        }

        /// <summary>
        /// Comes back as a raw native-sized pointer, not a managed array. Reading it needs Marshal
        /// methods, and this declaration does not show the layout or ownership of that memory.
        /// </summary>
        [DispId(19)]
        public virtual extern IntPtr UserDefinedFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

        /// <summary>
        /// A frequency point is named by its double value in both AddFrequencyPoint and
        /// RemoveFrequencyPoint, with no index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void AddFrequencyPoint([In] double dUserFrequency);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void RemoveFrequencyPoint([In] double dUserFrequency);
    }
}
