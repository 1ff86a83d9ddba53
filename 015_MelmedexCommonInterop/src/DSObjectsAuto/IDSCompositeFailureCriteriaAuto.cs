/*
 * Declares the early-bound .NET view of a COM dual interface for a composite failure criteria
 * object, so managed code can read and edit it through a runtime callable wrapper. Callers get an
 * instance from the COM side. They then use the shared object members (name, parent, children,
 * tags, comments, figures, images), a set of read-only per-criterion activity flags, and a table
 * of criterion items addressed by a criterion id and a property id. None of the members sets
 * PreserveSig, so a failing HRESULT becomes an exception, and each declared return value is the
 * COM retval parameter.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;


    /// <summary>
    /// The GUID must equal the interface ID the COM server exposes, because ComImport makes the
    /// runtime query for it; a mismatch makes the cast of a wrapper to this interface fail. Because
    /// the interface is dual, members bind to vtable slots in declaration order. Inserting,
    /// removing or reordering members shifts every later slot and breaks early-bound calls, even
    /// though the DispIds stay the same.
    /// </summary>
    [Guid("83dc0d04-189d-4995-9bfd-00267ab3563C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IDSCompositeFailureCriteriaAuto
    {
        /// <summary>
        /// Strings cross as BSTRs in both directions, and the setter's In attribute means the
        /// managed string is only passed in, never copied back.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)] get; [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)] set; }

        [DispId(2)]
        int ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)] get; }

        [DispId(3)]
        int Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)] get; }

        /// <summary>
        /// Members typed as IDispatch come back as plain object. Callers must cast them to a
        /// matching imported interface or use late binding, and each returned wrapper holds a COM
        /// reference until it is released or collected.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)] get; }

        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)] get; }

        [DispId(6)]
        object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)] get; }

        /// <summary>
        /// The state arrives as whatever number the COM side reports, with no range check, so it
        /// may not match a named eObjectState member.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)] get; }

        [DispId(8)]
        object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so late-bound callers see one indexed Tag
        /// property while early-bound callers call the two methods directly. The index is unsigned,
        /// and TagCount reports how many tags exist.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);

        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool result marshals as a COM VARIANT_BOOL. Being declared as a method, it is called
        /// early-bound with the tag string as an argument rather than indexed like a property.
        /// </summary>
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10002)] get; }

        /// <summary>
        /// AddComment, AddFigure and AddImage each hand back the new item as IDispatch. Their
        /// DispIds are not in numeric order; that affects only late-bound callers, while early
        /// binding follows declaration order.
        /// </summary>
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [DispId(17)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(17)] get; }

        [DispId(13)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)] get; }

        [DispId(14)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)] get; }

        [DispId(19)]
        bool GloballyAvailable { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)] get; [param: In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)] set; }

        /// <summary>
        /// Each activity flag is get-only in this interface, so managed code cannot switch one on
        /// or off through these properties.
        /// </summary>
        [DispId(21)]
        bool MaxStrainActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(21)] get; }

        [DispId(22)]
        bool MaxStressActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(22)] get; }

        [DispId(23)]
        bool TsaiWuActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(23)] get; }

        [DispId(24)]
        bool TsaiHillActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(24)] get; }

        [DispId(25)]
        bool HoffmanActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(25)] get; }

        [DispId(26)]
        bool HashinActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(26)] get; }

        [DispId(27)]
        bool PuckActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(27)] get; }

        [DispId(28)]
        bool LaRCActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(28)] get; }

        [DispId(29)]
        bool CuntzeActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(29)] get; }

        [DispId(30)]
        bool WrinklingActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(30)] get; }

        [DispId(31)]
        bool CoreFailureActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(31)] get; }

        [DispId(32)]
        bool VonMisesActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(32)] get; }

        [DispId(33)]
        bool CrimpingActive { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(33)] get; }

        /// <summary>
        /// Items are addressed by an unsigned criterion id and, in the calls below, an unsigned
        /// property id; the same pair selects an item's name, active flag and value.
        /// </summary>
        [DispId(41)]
        uint get_NumCriteriaItems([In()] uint idCriteria);

        [DispId(43)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CriteriaItemName([In()] uint idCriteria, [In()] uint idProperty);

        /// <summary>
        /// The active getter and setter share DispId 42, and the value getter and setter share
        /// DispId 44. To late-bound callers each pair is one property indexed by both ids, with the
        /// setter's last argument as the assigned value.
        /// </summary>
        [DispId(42)]
        bool get_CriteriaItemActive([In()] uint idCriteria, [In()] uint idProperty);

        [DispId(42)]
        void set_CriteriaItemActive([In()] uint idCriteria, [In()] uint idProperty, [In()] bool vbActive);

        [DispId(44)]
        double get_CriteriaItemValue([In()] uint idCriteria, [In()] uint idProperty);

        [DispId(44)]
        void set_CriteriaItemValue([In()] uint idCriteria, [In()] uint idProperty, [In()] double dValue);

        /// <summary>
        /// Takes only the criterion id, so it acts on a whole criterion rather than on a single
        /// item.
        /// </summary>
        [DispId(45)]
        void ResetCriterionToDefault([In()] uint idCriteria);

        [DispId(46)]
        string AuxInfo { [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(46)] get; [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(46)] set; }
    }
}
