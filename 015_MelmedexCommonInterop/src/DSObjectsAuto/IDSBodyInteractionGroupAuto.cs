/*
 * Declares the managed view of a COM object that carries a name and ID, links to parent and child
 * objects, a set of numeric, flag and typed settings, and a list of string tags. The interface is
 * imported, not implemented: the runtime casts a COM object to it by querying for the Guid below,
 * and each member call is forwarded to that object. Being dual, it serves early-bound callers
 * through vtable slots laid out in the order the members are declared, and late-bound callers
 * through IDispatch using the DispId numbers. No state is kept here; every read and write goes to
 * the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for, so it must match the
    /// object's own definition exactly; if the object does not answer for it, the cast to this type
    /// fails with InvalidCastException.
    /// </summary>
    [ComImport]
    [Guid("d5bf8232-6689-446e-b13d-56758fa9766b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSBodyInteractionGroupAuto
    {
        [DispId(1)]
        string Name {
            // Strings cross as BSTR in both directions; since no member uses PreserveSig, a
            // failing HRESULT from the object is thrown as an exception instead of being returned.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int Class {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent and the other object-valued members come back as IDispatch pointers wrapped by
        /// the runtime, so callers must cast them to a known interface or use late binding to reach
        /// their members.
        /// </summary>
        [DispId(4)]
        object Parent {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State (DispId 7) is declared ahead of Parameters (DispId 6) on purpose: vtable slots
        /// follow declaration order, not DispId order, so sorting or moving members would shift
        /// every later slot and break early-bound calls while late-bound ones kept working.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        object Parameters {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(8)]
        object ParameterSet {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        object Comments {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(11)]
        object Figures {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        object Images {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// ContactDetection (21) likewise precedes Formulation (20); the [param: In] on each setter
        /// passes the value to the object only, and nothing is copied back to the caller.
        /// </summary>
        [DispId(21)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactDetection ContactDetection
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(20)]
        Melmedex.Common.Interop.DSObjectTypes.DSBodyInteractionFormulation Formulation
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain double settings such as this factor are passed as 8-byte floating values with no
        /// range check on the managed side; any limit is applied, or not, by the COM object.
        /// </summary>
        [DispId(25)]
        double ShellThicknessFactor
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(37)]
        Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled NodalShellThickness
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(38)]
        Melmedex.Common.Interop.DSObjectTypes.DSSlidingContact SlidingContact
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(39)]
        Melmedex.Common.Interop.DSObjectTypes.DSManualContactTreatment ManualContactTreatment
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(22)]
        double DetectionZoneSizeFactor
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(23)]
        double TimestepSafetyFactor
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(24)]
        double LimitingTimestepVelocity
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// A bool in a COM interface marshals by default as VARIANT_BOOL, so the object sees -1 for
        /// true and 0 for false.
        /// </summary>
        [DispId(26)]
        bool UseEdgeOnEdgeContact
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(27)]
        Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled UseBodySelfContact
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(28)]
        Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled UseElementSelfContact
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(29)]
        double ElementSelfContactTolerance
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(30)]
        bool UseContactRegion
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The region is given as six separate bounds, one min and one max per axis, each read or
        /// written by its own COM call; nothing here keeps a min at or below its max, so a caller
        /// setting a new box should write all six values.
        /// </summary>
        [DispId(31)]
        double ContactRegionXMin
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(32)]
        double ContactRegionXMax
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(33)]
        double ContactRegionYMin
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(34)]
        double ContactRegionYMax
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(35)]
        double ContactRegionZMin
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(36)]
        double ContactRegionZMax
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Each Add call returns the newly created object as an IDispatch wrapper; the caller gets
        /// no typed interface and must cast it as with the collection properties above.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// C# has no named indexed properties, so the Tag property is split into get_Tag and
        /// set_Tag methods that share DispId 10006; late-bound callers see a single indexed Tag,
        /// and early-bound callers call the two methods directly.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        /// <summary>
        /// The index is the same unsigned 32-bit value used by get_Tag, so callers looping up to
        /// TagCount can keep a uint counter and avoid casts.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// No duplicate or empty-string check happens on the managed side; what AddTag does with a
        /// tag already present is up to the COM object.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag is matched by string value, not by index; the result for a tag not in the list
        /// is decided by the COM object.
        /// </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Declared as a method with a get_ prefix because it is an indexed read-only property
        /// keyed by a string; late-bound callers reach it as IsTagInUse with DispId 10005.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned like the get_Tag index, so the two pair directly when walking the
        /// tag list.
        /// </summary>
        [DispId(10002)]
        uint TagCount {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
