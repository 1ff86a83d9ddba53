/*
 * Declares two dual COM interfaces that let managed code read and write the settings, selections,
 * tags and attached objects of objects held by a COM server. Neither interface has a managed
 * implementation. ComImport makes the runtime cast a COM object to the interface by its Guid and
 * route each call through a generated stub, so every member is marked InternalCall and has no
 * body. Each member carries a DispId, so late-bound IDispatch callers reach the same entry point
 * that early-bound callers reach through the vtable. Strings cross as BSTRs, and object results
 * arrive as IDispatch pointers that callers cast or use late bound.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the IID the runtime passes to QueryInterface when a COM object is cast to this
    /// interface, so it must match the server's. Because the interface is ComImport, the order in
    /// which members are declared fixes the vtable slots. Moving or inserting a member shifts every
    /// later slot for early-bound calls, even when no DispId changes.
    /// </summary>
    [Guid("932b5a9e-34eb-4a7a-b68c-db86acb479ad")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPipeIdealizationAuto
    {
        /// <summary>
        /// Get and set share DispId 1, which is how IDispatch pairs a property's get and put. The
        /// string is marshaled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so assigning ID or Class from managed code fails at compile
        /// time rather than at run time.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent, Children and Parameters come back as IDispatch, typed only as object. A caller
        /// must cast to a known interface, which triggers QueryInterface, or call the object late
        /// bound. The runtime wraps the pointer in a runtime callable wrapper that holds a COM
        /// reference until it is released.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The DispIds jump from 7 to 16 here, and 10 to 15 follow later. DispIds are only dispatch
        /// identifiers and need not follow declaration order; declaration order alone sets the
        /// vtable layout.
        /// </summary>
        [DispId(16)]
        DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so the selection passed in cannot be read back through this
        /// interface. The value is marshaled as an IDispatch pointer, so the argument must be a
        /// COM-visible object.
        /// </summary>
        [DispId(17)]
        object GeometrySelection
        {
            [DispId(17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(18)]
        int ComponentSelection
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A bool in a COM interface marshals by default as VARIANT_BOOL, where true is -1 and
        /// false is 0. The runtime converts it to and from a managed bool.
        /// </summary>
        [DispId(19)]
        bool HasValidGeoSelection
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(20)]
        bool Suppressed
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The six FixedOrFree properties, DispIds 10 to 15, share one enum type and the same
        /// getter and setter pattern. The allowed values come from DSObjectTypes.FixedOrFree, not
        /// from these declarations.
        /// </summary>
        [DispId(10)]
        DSObjectTypes.FixedOrFree AllSectionDeformation
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(11)]
        DSObjectTypes.FixedOrFree RadialExpansion
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(12)]
        DSObjectTypes.FixedOrFree Ovalization
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(13)]
        DSObjectTypes.FixedOrFree Warping
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(14)]
        DSObjectTypes.FixedOrFree ShellRotationA
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(15)]
        DSObjectTypes.FixedOrFree ShellRotationT
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(22)]
        DSObjectTypes.DSGrowElbowElementsBy GrowElementsBy
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Factor, NumElements and Length pass by value with no marshaling attributes, so any range
        /// check happens in the COM server. The signatures are not PreserveSig, so a failing
        /// HRESULT from a setter surfaces as a managed exception instead of a return code.
        /// </summary>
        [DispId(23)]
        double Factor
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(24)]
        int NumElements
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(25)]
        double Length
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and together form one indexed Tag property keyed
        /// by a uint. C# cannot declare a named indexed property, so callers call these methods by
        /// name instead of using indexer syntax.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag([In] uint index);

        /// <summary>
        /// The new value follows the index, matching the COM convention that a property put's value
        /// is its last parameter.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tags are added, removed and checked by their text but read and written by position. How
        /// a duplicate or absent tag is handled is decided by the server.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This is declared as a method rather than a property because it takes an argument. Its
        /// bool result marshals as VARIANT_BOOL like the other bool members.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned like the index that get_Tag takes, so a loop over tags can use uint
        /// throughout without a cast.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// This interface repeats many members of the first, but it is a separate ComImport interface
    /// with its own IID and its own vtable order. Here ID sits after State, DispId 6 is not
    /// declared, and Comments takes DispId 11.
    /// </summary>
    [Guid("a8e0b2d4-e521-40e5-ac18-8578816031f2")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPlasticHeatingAuto
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ID keeps DispId 2 although it is declared after State. Late-bound calls use the number,
        /// while early-bound calls use this position in the vtable.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Comments is read-only and returned as IDispatch. This interface declares none of that
        /// object's members, so it is used late bound or cast to another interface.
        /// </summary>
        [DispId(11)]
        object Comments
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(13)]
        DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(14)]
        object GeometrySelection
        {
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(15)]
        int ComponentSelection
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16)]
        double HeatRateCoefficient
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Suppressed has DispId 12 here but 20 in the first interface. Late-bound code must
        /// therefore look up DispIds per interface, even for members with the same name.
        /// </summary>
        [DispId(12)]
        bool Suppressed
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and each returns an IDispatch
        /// object. The caller gets a runtime callable wrapper and works with the object through it.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();

        [DispId(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddFigure();

        [DispId(19)]
        object Images
        {
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();

        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The three ByDispid lookups each take an int argument and return an int, a BSTR and a
        /// BSTR respectively. Like get_Tag, they are declared as get_ methods because a C# property
        /// cannot take an argument.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid([In] int dispid);

        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// ParameterSet is declared last, with DispId 8, so it occupies the final vtable slot. Any
        /// member inserted before it moves its early-bound slot.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
