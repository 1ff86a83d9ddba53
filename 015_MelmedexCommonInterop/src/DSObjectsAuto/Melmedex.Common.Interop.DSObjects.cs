/*
 * Gives .NET code a typed view of a COM result object, so callers can read and set its names,
 * selections, time values, numbered entry and result slots, min/max figures and tags. The runtime
 * wraps the COM object and sends each InternalCall member straight to the matching COM vtable slot
 * or DispId; none of these members has a managed body. Strings cross as BSTRs, and object-typed
 * members cross as IDispatch pointers that callers cast or late-bind. No member sets PreserveSig,
 * so a failing HRESULT from the COM side is thrown as an exception rather than returned.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the IID the COM server answers to in QueryInterface, or casting a COM
    /// object to this interface throws InvalidCastException. Because the interface is dual,
    /// early-bound calls go through the vtable: the order in which members are declared here is the
    /// slot order and must match the native interface. Reordering or inserting a member shifts
    /// every later slot, while the DispIds only matter to IDispatch callers.
    /// </summary>
    [ComImport, Guid("3ecb4500-e072-4f12-949e-18854f47ec5d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSDAResultAuto
    {
        /// <summary>
        /// The DispId appears on the property and again on each accessor. The getter's BSTR becomes
        /// a managed string, and the setter sends its value as an In BSTR.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only int. With no setter there is no property-put entry, so assigning to it fails
        /// at compile time.
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Comes back as a raw IDispatch typed as object. Callers either use dynamic or cast it to
        /// an interface the object supports, and the reference they hold is a runtime callable
        /// wrapper.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Like Parent, this is an IDispatch wrapped as object, and no collection type is declared
        /// for it.
        /// </summary>
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// 0x51 is 81, so this id comes just after DisplayTime's decimal 80, even though
        /// DisplayTime is declared later. IDispatch callers bind by DispId, not by position. In COM
        /// interfaces a bool marshals as VARIANT_BOOL by default.
        /// </summary>
        [DispId(0x51)]
        bool CalculateTimeHistory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] [param: In] set; }

        [DispId(0x52)]
        DSObjectTypes.DSSetDriverStyle SetDriver { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] [param: In] set; }

        /// <summary>
        /// A uint maps to an unsigned 32-bit COM value. Values above int.MaxValue stay positive
        /// here and overflow if cast to int.
        /// </summary>
        [DispId(0x53)]
        uint SetNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)] [param: In] set; }

        [DispId(80)]
        double DisplayTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [param: In] set; }

        /// <summary>
        /// Time, LoadStep and Substep have only getters, so through this interface they can be read
        /// but never assigned.
        /// </summary>
        [DispId(0x79)]
        double Time { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] get; }

        [DispId(0x7a)]
        int LoadStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] get; }

        [DispId(0x7b)]
        int Substep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] get; }

        /// <summary>
        /// GroupType, GroupSubtype and ComponentSelection exchange uint codes, while GetGroupType,
        /// GetGroupSubtype and GetComponent further down return BSTRs. They use separate DispIds
        /// (for example 11 against 0x66), so they are distinct calls to the COM object.
        /// </summary>
        [DispId(11)]
        uint GroupType { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        [DispId(12)]
        uint GroupSubtype { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        [DispId(13)]
        uint ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        /// <summary>
        /// Get-only string at DispId 14, next to the settable uint ComponentSelection at 13.
        /// Setting that uint is the only way this interface offers to change the selection.
        /// </summary>
        [DispId(14)]
        string ComponentSelectionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        /// <summary>
        /// Set-only, with the argument marshaled as an IDispatch pointer. With no getter, the
        /// selection cannot be read back through this property.
        /// </summary>
        [DispId(0x10)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x11)]
        uint GeometrySelectionByName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }

        [DispId(0x12)]
        WBUnitTypes.WBUnitCategoryType OutputUnitType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }

        /// <summary>
        /// Name1 to Name10 take DispIds 0x15 to 0x1d and then decimal 30, which is 0x1e, so the run
        /// has no gap. The same pattern of hex ids ending in one decimal id closes each block of
        /// ten below.
        /// </summary>
        [DispId(0x15)]
        string Name1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x16)]
        string Name2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x17)]
        string Name3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x18)]
        string Name4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x19)]
        string Name5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1a)]
        string Name6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1b)]
        string Name7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1c)]
        string Name8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1d)]
        string Name9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(30)]
        string Name10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// EntryValue1 to EntryValue10 are strings at 0x1f to 0x27 and 40 (0x28). EntryValue11 to
        /// EntryValue20 switch to uint at 0x29 to 0x31 and 50 (0x32), so the property type changes
        /// midway through one numbered series.
        /// </summary>
        [DispId(0x1f)]
        string EntryValue1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x20)]
        string EntryValue2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x21)]
        string EntryValue3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x22)]
        string EntryValue4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x23)]
        string EntryValue5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x24)]
        string EntryValue6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x25)]
        string EntryValue7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x26)]
        string EntryValue8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x27)]
        string EntryValue9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(40)]
        string EntryValue10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// First of the uint entry slots. The COM call carries a 32-bit unsigned integer, so any
        /// text value needs converting on the caller's side before assigning.
        /// </summary>
        [DispId(0x29)]
        uint EntryValue11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [param: In] set; }

        [DispId(0x2a)]
        uint EntryValue12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In] set; }

        [DispId(0x2b)]
        uint EntryValue13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [param: In] set; }

        [DispId(0x2c)]
        uint EntryValue14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [param: In] set; }

        [DispId(0x2d)]
        uint EntryValue15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [param: In] set; }

        [DispId(0x2e)]
        uint EntryValue16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [param: In] set; }

        [DispId(0x2f)]
        uint EntryValue17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] [param: In] set; }

        [DispId(0x30)]
        uint EntryValue18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] [param: In] set; }

        [DispId(0x31)]
        uint EntryValue19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] [param: In] set; }

        [DispId(50)]
        uint EntryValue20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In] set; }

        /// <summary>
        /// ResultValue1 to ResultValue20 repeat the entry layout: strings at 0x33 to 0x3b and 60
        /// (0x3c), then uints at 0x3d to 0x45 and 70 (0x46).
        /// </summary>
        [DispId(0x33)]
        string ResultValue1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x34)]
        string ResultValue2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x35)]
        string ResultValue3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x36)]
        string ResultValue4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x37)]
        string ResultValue5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x38)]
        string ResultValue6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x39)]
        string ResultValue7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x3a)]
        string ResultValue8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x3b)]
        string ResultValue9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(60)]
        string ResultValue10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x3d)]
        uint ResultValue11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [param: In] set; }

        [DispId(0x3e)]
        uint ResultValue12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }

        [DispId(0x3f)]
        uint ResultValue13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [param: In] set; }

        [DispId(0x40)]
        uint ResultValue14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] [param: In] set; }

        [DispId(0x41)]
        uint ResultValue15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] [param: In] set; }

        [DispId(0x42)]
        uint ResultValue16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] [param: In] set; }

        [DispId(0x43)]
        uint ResultValue17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] [param: In] set; }

        [DispId(0x44)]
        uint ResultValue18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [param: In] set; }

        [DispId(0x45)]
        uint ResultValue19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)] [param: In] set; }

        [DispId(70)]
        uint ResultValue20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [param: In] set; }

        /// <summary>
        /// Minimum, Maximum and their body-name getters are four separate get-only calls. Reading a
        /// value and its name takes two round trips, and nothing here makes the pair atomic.
        /// </summary>
        [DispId(0x47)]
        double Minimum { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)] get; }

        [DispId(0x48)]
        double Maximum { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)] get; }

        [DispId(0x49)]
        string MinimumBodyName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x4a)]
        string MaximumBodyName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Takes an int named dispid and returns an int. The DispIds on this interface are ints in
        /// that same space, such as 0x47 (71) on Minimum. Which ids the COM object accepts is
        /// decided on its side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// Takes the same dispid argument as get_UnitTypeByDispid but returns a BSTR. It is
        /// declared as a method, so get_ is part of its name and callers write
        /// get_UnitStringByDispid(x), not a property access.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(0x4e)]
        bool IsSolved { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        int GetNumAttribututes();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupType();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupSubtype();

        /// <summary>
        /// GetComponent carries 0x73 and GetDisplayStyle and GetDisplayUnits carry 0x71 and 0x72,
        /// yet all three are declared among the 0x66 to 0x6c methods. DispIds here do not follow
        /// declaration order, while vtable slots always do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponent();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayType();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayStyle();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayUnits();

        /// <summary>
        /// GetAttributeName, GetEntryValue, GetEntryValueDataType and GetAttributeId each take an
        /// int index. The valid range is enforced by the COM object, not by this declaration, and a
        /// rejected index arrives as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttributeName([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEntryValue([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEntryValueDataType([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        int GetAttributeId([In] int index);

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and each return an IDispatch typed
        /// as object. The caller holds a runtime callable wrapper for whatever the COM side hands
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [DispId(0x4f)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Takes and returns nothing, so a failure is visible only as a thrown COM exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        void RenameBasedOnDefinition();

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, which is how IDispatch pairs the get and put of
        /// one indexed property. C# interfaces cannot declare named indexed properties, so these
        /// stay two methods, called as get_Tag(i) and set_Tag(i, value).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag at 0x2713, RemoveTag at 0x2714, get_IsTagInUse at 0x2715, the Tag pair at 0x2716
        /// and TagCount at 0x2712 form one contiguous block from 0x2712 to 0x2716. That block sits
        /// well above the 0x01 to 0x7c range of every other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// These four get-only doubles at 0x74 to 0x77 are declared among the tag methods for
        /// vtable order, but their ids sit just below Time at 0x79.
        /// </summary>
        [DispId(0x74)]
        double MinimumOfMinimumOverTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] get; }

        [DispId(0x75)]
        double MaximumOfMinimumOverTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] get; }

        [DispId(0x76)]
        double MinimumOfMaximumOverTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] get; }

        [DispId(0x77)]
        double MaximumOfMaximumOverTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Despite the get_ prefix this is a plain method: it takes a BSTR and returns a bool
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Returned as uint, the same type as the index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// The last declared member, so it holds the final vtable slot. A member added after it
        /// leaves existing slots unchanged, while one inserted earlier shifts this slot and every
        /// slot between.
        /// </summary>
        [DispId(0x7c)]
        string ResultLegendStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
