/*
 * Declares two COM coclass wrappers whose members are all extern, so every property read, property
 * write and method call on an instance is forwarded by the runtime to an unmanaged COM object
 * rather than running managed code. Each class is bound to its coclass by the Guid attribute and
 * implements one interface. Each member's DispId identifies which interface operation it maps to.
 * Strings cross the boundary as BSTRs and object-typed results come back as IDispatch pointers
 * wrapped in runtime callable wrappers, so callers must cast or late-bind them before use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Because of ComImport with this Guid, constructing the class with new asks COM to create the
    /// coclass with that CLSID, and creation fails with a COMException if it is not registered on
    /// the machine.
    /// </summary>
    [ComImport]
    [Guid("ac2e7a04-3a7f-49d4-9f38-5302cb11f9ba")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSGapToolAutoClass : IDSGapToolAuto
    {
        /// <summary>
        /// The DispId on the property is repeated on each accessor so that the get and the put both
        /// resolve to the same dispatch member 1.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // The returned BSTR is turned into a managed string by the marshaler.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // In marks the value as one-way: it is marshaled to the COM object as a BSTR and
            // nothing is copied back after the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only here: there is no setter, so assigning ID does not compile and the value can
        /// only change on the COM side.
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
        /// The parent arrives as a bare IDispatch wrapped in an object, so its concrete interface
        /// must be obtained by a cast, which throws InvalidCastException if the COM object does not
        /// support it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// Children, Parameters and the other IDispatch-typed getters below follow the same
        /// pattern: a fresh wrapper per read, typed only as object.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// The enum is marshaled through its underlying integer.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// The managed bool is marshaled with the default rules for this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetSuppressedStateAll([In] bool bVal);

        /// <summary>
        /// No arguments and no return value, so any failure reported by the COM object surfaces
        /// only as an exception from the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void InvertSuppressedStateAll();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void DeleteAll();

        /// <summary>
        /// Suppressed is declared after DispIds 10 to 12 but carries DispId 17; the DispId, not the
        /// declaration order, decides which dispatch member is used.
        /// </summary>
        [DispId(17)]
        public virtual extern uint Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        /// <summary>
        /// AddComment and its sibling Add methods return the new item as an untyped IDispatch
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(14)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(16)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            get;
        }

        /// <summary>
        /// The gap-settings properties from here through GapRefresh are plain value round trips to
        /// the COM object; any range checking happens there, not in this wrapper.
        /// </summary>
        [DispId(18)]
        public virtual extern uint GapBetween
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        [DispId(40)]
        public virtual extern uint GapDefinedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }

        /// <summary>
        /// The min and max parameter names are strings marshaled as BSTR in both directions, unlike
        /// MinimumGap and MaximumGap, which carry doubles.
        /// </summary>
        [DispId(41)]
        public virtual extern string GapDistanceMinParameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(42)]
        public virtual extern string GapDistanceMaxParameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(43)]
        public virtual extern double MinimumGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }

        [DispId(44)]
        public virtual extern double MaximumGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }

        [DispId(45)]
        public virtual extern uint GapAspectRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        [DispId(46)]
        public virtual extern uint GapDensity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        [DispId(47)]
        public virtual extern uint GapRefresh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }

        /// <summary>
        /// Progress is passed as a COM interface pointer. If the caller supplies a managed
        /// IAnsProgress implementation, the runtime wraps it in a COM callable wrapper so the
        /// unmanaged side can call back into it during the operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void AutoGapSize(
            [MarshalAs(UnmanagedType.Interface)] [In] IAnsProgress Progress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddGapSize();

        /// <summary>
        /// Read-only flag computed on the COM side.
        /// </summary>
        [DispId(51)]
        public virtual extern bool ValidParameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        /// <summary>
        /// DispId 8 sits numerically between State and the suppress methods even though it is
        /// declared here near the end.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(52)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(52)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they form one indexed property.
        /// C# cannot declare a named indexed property, so the getter and setter appear as separate
        /// methods that take the index explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// The index comes first and the new value last, matching the put-accessor layout of an
        /// indexed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index,
            [MarshalAs(UnmanagedType.BStr)] [In] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text as a BSTR and identify tags by
        /// value, while get_Tag and set_Tag address them by uint position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr)] [In] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr)] [In] string tagToRemove);

        /// <summary>
        /// The get_ prefix marks a parameterized property getter exposed as a method, for the same
        /// reason as get_Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)] [In] string tagToCheck);

        /// <summary>
        /// TagCount is read-only here.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }

    /// <summary>
    /// Same creation rules as the gap-tool wrapper, but bound to a different CLSID and implementing
    /// IDSGasketAuto. DispIds 1 through 7 and the tag members from 10002 to 10006 reuse the same
    /// numbers as the first class, so code written against those shared members reads the same on
    /// either object.
    /// </summary>
    [ComImport]
    [Guid("4efaada5-7e65-4ac3-a8c4-3bc1dd1a53f8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSGasketAutoClass : IDSGasketAuto
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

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

        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// MeshMethod and FaceMeshType are exchanged as raw ints with no managed validation.
        /// </summary>
        [DispId(10)]
        public virtual extern int MeshMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [DispId(15)]
        public virtual extern int FaceMeshType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        /// <summary>
        /// Struct- or enum-typed properties such as SrcTrgSelection and ElementOrder are marshaled
        /// by value using their default layout.
        /// </summary>
        [DispId(14)]
        public virtual extern DSSourceTargetSelection SrcTrgSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(13)]
        public virtual extern DSElementOrder ElementOrder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        /// <summary>
        /// The getter returns a BSTR while the setter's parameter is marshaled as an IDispatch
        /// pointer, so the read and write directions of this property use different marshaling.
        /// </summary>
        [DispId(11)]
        public virtual extern string SourceGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// TargetGeometry uses the same asymmetric get/set marshaling as SourceGeometry.
        /// </summary>
        [DispId(12)]
        public virtual extern string TargetGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Tag access on the gasket wrapper mirrors the gap-tool wrapper, with the same DispIds and
        /// parameter marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index,
            [MarshalAs(UnmanagedType.BStr)] [In] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr)] [In] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr)] [In] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)] [In] string tagToCheck);

        /// <summary>
        /// TagCount is read-only here.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
