/*
 * Declares managed views of four dual COM interfaces so .NET code can call native objects through
 * runtime callable wrappers, either by vtable or through IDispatch. Each interface repeats the
 * same base block: a settable Name, a read-only State of type ansFeatureState and a NumChildren
 * count at DispIds 1 to 3, then methods at DispIds 101 to 115 ending with Child, which returns
 * another native object as IDispatch. The last three interfaces add properties from DispId 4 and
 * one more method at DispId 116. None of the four inherits from another, so code holding one must
 * cast the object to whichever other interface it needs, and each Guid decides which interface
 * QueryInterface requests. For a dual interface, declaration order sets the vtable slots after
 * IDispatch's own, so members must stay in the native order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>Defines the IAnsFICPostMgr interface.</summary>
    [ComImport]
    [Guid("0ef8dddb-492f-4c95-b455-259525635c26")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFICPostMgr
    {
        /// <summary>
        /// Both accessors carry DispId 1, and IDispatch tells them apart by invoke kind (property
        /// get versus property put). For vtable calls, the getter and then the setter each take
        /// their own slot in that order, so swapping them or inserting a member between them shifts
        /// every later call onto the wrong native function.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The return is marshaled as a BSTR, and the wrapper converts it into a managed
            // string.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The new name is passed in as a BSTR built from the managed string for the duration
            // of the call.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so this property takes exactly one vtable slot. Adding a
        /// setter here without a matching native entry would misalign every member below it.
        /// </summary>
        [DispId(2)]
        ansFeatureState State
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This read-only count takes one slot. Child at DispId 115 is the only member shown that
        /// takes an index.
        /// </summary>
        [DispId(3)]
        int NumChildren
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds 101 to 115 follow the same order and signatures in all four interfaces. Most of
        /// them return a plain int with no bool marshaling, so callers have to interpret the number
        /// themselves.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        /// <summary>
        /// This is the only void method in the base block. It passes a by-value int inbound, as the
        /// [In] marks explicitly.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// The property name is passed by reference as a BSTR, and [In] limits marshaling to the
        /// inbound direction. A caller therefore needs a string variable, not a literal, to supply
        /// the argument.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        /// <summary>
        /// The result comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetIcon();

        /// <summary>
        /// The returned object is marshaled as an IDispatch pointer, so it reaches managed code as
        /// a plain object. Callers cast it to one of these interfaces or use late binding, and a
        /// failed cast surfaces as InvalidCastException once QueryInterface refuses.
        /// </summary>
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);
    }

    /// <summary>Defines the IAnsFICPreManager interface.</summary>
    [ComImport]
    [Guid("1dbfa401-7a9b-4bdf-815a-a29c8cd7a008")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFICPreManager
    {
        /// <summary>
        /// The base block here matches IAnsFICPostMgr member for member, but this interface's
        /// different Guid means an object answering one interface need not answer the other.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(2)]
        ansFeatureState State
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int NumChildren
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This getter is typed as ansICPreMgrOp, so the marshaler converts the native value to
        /// that type. It sits at DispId 4, the first slot after the shared properties.
        /// </summary>
        [DispId(4)]
        ansICPreMgrOp ICPreMgrOp
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This count and NumValveSeatFaces are read-only ints in consecutive slots after
        /// ICPreMgrOp.
        /// </summary>
        [DispId(5)]
        int NumValveHoleEdges
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        int NumValveSeatFaces
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the only writable property past the shared block in this interface. It is a
        /// double passed in by value. Binding goes by slot and DispId, so renaming it in C# changes
        /// only managed callers.
        /// </summary>
        [DispId(7)]
        double StemExtrudeLenght
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The shared methods start after all of this interface's properties, so the four extra
        /// property slots here come before IsGenerated in the vtable.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetIcon();

        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);

        /// <summary>
        /// This method appends after Child at DispId 116. A by-value int is inbound by default, so
        /// it marshals the same as the [In] parameters elsewhere.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection(int flag);
    }

    /// <summary>Defines the IAnsFIceEnclosure interface.</summary>
    [ComImport]
    [Guid("52ea7e1a-527d-43db-aa58-e3a83ffc240e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFIceEnclosure
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(2)]
        ansFeatureState State
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int NumChildren
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This read-only int is the only property this interface adds to the shared block, at
        /// DispId 4.
        /// </summary>
        [DispId(4)]
        int BodiesSelection
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This shared block follows after one extra property slot, so its vtable positions differ
        /// from those in IAnsFICPreManager even though the DispIds match.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetIcon();

        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);

        /// <summary>
        /// This method shares its name and DispId 116 with the one in IAnsFICPreManager, but it
        /// lives on a separate interface with its own Guid. A call through one wrapper cannot reach
        /// the other's implementation.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection([In] int selProp);
    }

    /// <summary>Defines the IAnsFIceFan interface.</summary>
    [ComImport]
    [Guid("2ef119f4-8ae8-4cee-ad5f-36a967d939c8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFIceFan
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(2)]
        ansFeatureState State
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int NumChildren
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This interface adds the most properties, DispIds 4 to 12, all before the shared methods.
        /// Every one of them except OverrideValues is get-only.
        /// </summary>
        [DispId(4)]
        int SelectBody
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The three casing values and the two diameters are read-only doubles in consecutive
        /// slots, DispIds 5 to 9.
        /// </summary>
        [DispId(5)]
        double CasingXDim
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        double CasingYDim
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        double CasingZDim
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        double OuterDia
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(9)]
        double InnerDia
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the only property past the shared block here with a setter, so it takes two
        /// slots, getter first.
        /// </summary>
        [DispId(10)]
        int OverrideValues
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This read-only int takes DispId 11, between OverrideValues and FlowDirection.
        /// </summary>
        [DispId(11)]
        int NumFacesForDia
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the only BSTR property besides Name, returned as a managed string.
        /// </summary>
        [DispId(12)]
        string FlowDirection
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The shared methods start after eleven slots for the nine extra properties, counting
        /// OverrideValues twice.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetIcon();

        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);

        /// <summary>
        /// DispId 116 on this interface is SelectionChanged, not ProcessSelection. Code that
        /// late-binds DispId 116 across several of these interfaces reaches a different method name
        /// here.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectionChanged([In] int selProp);
    }
}
