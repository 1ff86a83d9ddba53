/*
 * Declares the managed view of a dual COM interface for a spot weld group object, so .NET code can
 * call an object created by native code through a runtime callable wrapper. No member has a C#
 * body. Each member is marked InternalCall, and the runtime forwards the call to the COM object.
 * Strings cross the boundary as BSTR. Object-valued results are marshaled as IDispatch and arrive
 * as plain object, which callers must cast or call late-bound. Settings are read and written
 * through properties, and work is started through the void methods.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the interface ID the COM server answers to in QueryInterface, or casting
    /// the wrapper to this interface throws InvalidCastException. Because the interface is dual,
    /// each member's vtable slot comes from its declaration order after the IDispatch slots.
    /// Members must therefore not be reordered, and none may be inserted or removed in the middle.
    /// </summary>
    [Guid("063c0463-725a-4bff-b93b-797aa71808b7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSSpotWeldGroupAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1, as a COM property get and put do. The string
        /// travels as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The object comes back as an untyped IDispatch reference, so callers must cast it or call
        /// it late-bound.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DispId 7 is declared before DispId 6, and that order is intentional. Vtable position
        /// follows declaration order, not DispId, so the two must not be sorted.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(11)]
        object Comments { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// No PreserveSig is applied, so a failing HRESULT from the COM object surfaces as a
        /// COMException rather than a return code. This holds for every member here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(13)]
        object Images { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Together with set_Tag, this forms one indexed COM property under DispId 0x2716. It is
        /// written as two methods because a C# property cannot take a parameter outside an indexer.
        /// The index is unsigned, like TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text itself rather than an index, each
        /// with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This is a parameterized property getter expressed as a method, so it is called with the
        /// tag string as an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The enum-typed value crosses as its underlying integer. Any value the COM object returns
        /// that the enum does not name still arrives, as an unnamed enum value.
        /// </summary>
        [DispId(15)]
        Melmedex.Common.Interop.DSObjectTypes.DSSpotWeldTypes SpotWeldType { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x10)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType WeldUnits { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSpotWeldConnectionObject();

        [DispId(0x12)]
        string SpotWeldInputFile { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x13)]
        double WeldRadius { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(20)]
        double SearchDistance { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        /// <summary>
        /// GroupBy is a raw int rather than an enum, so no named values constrain what is passed.
        /// </summary>
        [DispId(0x15)]
        int GroupBy { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        /// <summary>
        /// Takes no arguments and returns nothing. Any result has to be observed through other
        /// members, such as NumConnections or Children.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void GenerateOnRefresh();

        [DispId(0x17)]
        string MaterialName { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x18)]
        Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior StiffnessBehavior { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x19)]
        bool ShellThicknessEffect { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x1a)]
        double PenetrationTolerance { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x1b)]
        bool Suppressed { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x1c)]
        double AngleTol { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x1d)]
        int NumLayers { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(30)]
        Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior ConnectionBehavior { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        [DispId(0x1f)]
        double SnapToEdgeTol { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        /// <summary>
        /// The getter and setter have different DispIds, 100 and 0x65, so to IDispatch they are two
        /// separate methods, not one property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        int GetLargestSpotWeldID();

        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void SetLargestSpotWeldID([In] int pVal);

        [DispId(0x20)]
        int NumConnections { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x21)]
        int NumWeldPoints { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The dispid argument is a plain int, and the other get_*ByDispid members take the same
        /// kind of argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        bool get_CanParameterize([In] int dispid);

        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(0x26)]
        Melmedex.Common.Interop.DSObjectTypes.DSSpotWeldConnectionCreationMethod ChildrenCreationMethod { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
            set; }

        /// <summary>
        /// The file name is passed in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        void ExportToFile([In, MarshalAs(UnmanagedType.BStr)] string pFileName);

        /// <summary>
        /// Unlike ExportToFile, this takes no path. Which file is read is therefore decided by the
        /// COM object, not by any argument passed here.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        void ImportFromFile();
    }
}
