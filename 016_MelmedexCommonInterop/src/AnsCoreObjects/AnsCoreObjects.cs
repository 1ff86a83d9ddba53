/*
 * Declares managed views of COM interfaces so .NET code can call a native object model through
 * runtime callable wrappers. No logic lives here: every call goes to the native vtable slot given
 * by the member's position in its interface. The three IUnknown-based enumerators offer
 * Next/Skip/Reset/Clone cursors over unsigned integers, VARIANTs and IAnsXYZ objects. The dual
 * interfaces add IDispatch, so the same members can also be reached late-bound by DispId.
 * IAnsLegendStyle joins the rest: Rules yields an IAnsLegendRuleColl of IAnsLegendRule items,
 * UsedBy yields an IAnsBSTRColl, and SetValues takes an IAnsDoubleColl.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects {
    /// <summary>
    /// A vtable-only interface whose four methods follow QueryInterface, AddRef and Release in
    /// exactly this order. Reordering or inserting a member shifts every later slot, so calls would
    /// land in a different native method. DispIds carry no weight here, because the interface has
    /// no IDispatch. PreserveSig is not set, so a failing HRESULT is thrown as an exception instead
    /// of being returned.
    /// </summary>
    [Guid("24df239e-ec3f-4d43-8a4b-03a21807f9b8"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumULONGs {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [Out] out uint pdVals, [Out] out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IAnsEnumULONGs ppEnumDbls);
    }

    [Guid("e92e9192-ebd3-4875-b0a3-7daa7a476b72"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumVARIANTs {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [Out, MarshalAs(UnmanagedType.Struct)] out object pdVals, [Out] out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IAnsEnumVARIANTs ppEnumVars);
    }

    [Guid("c7c4a948-cccf-4491-93ed-8338d89c7a54"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumXYZs {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pdVals, [Out] out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IAnsEnumXYZs ppEnumXYZs);
    }

    /// <summary>
    /// As a dual interface, its slots start after IDispatch's seven methods and are also reachable
    /// through IDispatch::Invoke by DispId, so both the member order and the DispIds must match the
    /// native type.
    /// </summary>
    [Guid("0c4c04ae-5246-47db-b367-8d083741980b"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsEnumerable {
        /// <summary>
        /// IAnsEnumerator has a public bool MoveNext() and an object Current, so C# pattern-based
        /// foreach accepts an IAnsEnumerable even though neither type implements IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEnumerator GetEnumerator();
    }

    [Guid("a4070ef4-f20e-4414-8f2f-3c7698188de1"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IAnsEnumerator {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        bool MoveNext();
        /// <summary>
        /// Each item is marshaled as IDispatch and arrives as a plain object; casting it to a
        /// specific imported interface makes the runtime QueryInterface the native object.
        /// </summary>
        [DispId(2)]
        object Current { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(2)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
    }

    /// <summary>
    /// IEnumerable is inherited only so managed foreach works. The native layout comes from the
    /// members redeclared here, in this order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c54cce33-4b6a-4db3-97a7-f39d3852b9fa")]
    public interface IAnsIDispColl : IEnumerable {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// DispId(0) makes this the default member, so late-bound callers can index the collection
        /// without naming the property.
        /// </summary>
        [DispId(0)]
        object this[[In] uint lNum] {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            get;
        }
        /// <summary>
        /// DispId(-4) is DISPID_NEWENUM. The custom marshaler turns the native IEnumVARIANT into a
        /// managed IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so foreach calls
        /// this member and its own vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object dNewVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Clear();
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8615704b-96a4-4f2b-884f-4150f5e26396"), ComImport]
    public interface IAnsIntColl : IEnumerable {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        int this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In] int iNewVal);
        /// <summary>
        /// This is declared as an ordinary method rather than a property, so callers write
        /// get_FindItem(x) explicitly. It returns a uint, the same type the indexer takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        uint get_FindItem([In] int bszItem);
        /// <summary>
        /// Clear's DispId differs from IAnsIDispColl's, but only the declaration order decides its
        /// vtable slot.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// Each property accessor takes its own vtable slot, with the getter before the setter. This
    /// interface therefore has six slots after IDispatch's.
    /// </summary>
    [Guid("165c5a28-452c-41b5-902b-3be0510fae24"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IAnsLegendRule {
        [DispId(1)]
        LegendRuleType Type {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get;
            // [param: In] applies to the implicit value parameter of the setter, so the value
            // travels one way only, to the native side.
            [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set;
        }
        [DispId(2)]
        string TargetName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(3)]
        _eAnsLegendTargetType TargetType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get;
            [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set;
        }
    }

    /// <summary>
    /// Here Add and Remove come before Count, unlike in the other collections. Each interface's
    /// slot order is independent and must not be changed to match the others.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("fc5366f1-eaf4-4b71-ad1b-78f8c83a3ccb"), ComImport]
    public interface IAnsLegendRuleColl : IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsLegendRule pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsLegendRule pVal);
        [DispId(3)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(0)]
        IAnsLegendRule this[[In] uint index] {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            get;
        }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Of the members in this file, CreateRule is the only one that returns an IAnsLegendRule,
        /// which is the type that Add and Remove expect.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsLegendRule CreateRule();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Clear();
    }

    [Guid("0088c00a-e8b4-4fa9-a243-0e0dc35b1bd1"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IAnsLegendStyle {
        [DispId(1)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// GUID has only a getter, so the interface gives no slot for assigning it.
        /// </summary>
        [DispId(2)]
        string GUID {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }
        /// <summary>
        /// On COM interfaces, bool marshals by default as VARIANT_BOOL. This holds for every bool
        /// property and parameter below.
        /// </summary>
        [DispId(4)]
        bool Global {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }
        /// <summary>
        /// Value is indexed by three ints, and C# cannot declare a named indexed property. Its
        /// accessors are therefore explicit methods that share DispId(6), and late-bound callers
        /// tell them apart by the put/get invoke flag. The setter is declared first, so it owns the
        /// earlier vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void set_Value([In] int index, [In] int unitSystem, [In] int unitType, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        double get_Value([In] int index, [In] int unitSystem, [In] int unitType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void set_Color([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_Color([In] int index);
        /// <summary>
        /// Enum-typed properties pass the enum's underlying integer value across the boundary.
        /// </summary>
        [DispId(8)]
        LegendMode Mode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }
        [DispId(9)]
        LegendOrientation Orientation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In]
            set;
        }
        [DispId(10)]
        int NumContours {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In]
            set;
        }
        [DispId(11)]
        LegendIndBands IndependentBands {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            set;
        }
        [DispId(13)]
        LegendColorMode ColorMode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }
        [DispId(14)]
        AnsNumericMode NumericMode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In]
            set;
        }
        [DispId(15)]
        int SignificantDigits {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            set;
        }
        /// <summary>
        /// Rules has no setter, so callers can obtain the rule collection but cannot assign a
        /// different one.
        /// </summary>
        [DispId(17)]
        IAnsLegendRuleColl Rules {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            get;
        }
        [DispId(21)]
        bool Editable {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [param: In]
            set;
        }
        [DispId(22)]
        bool Log {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            [param: In]
            set;
        }
        /// <summary>
        /// Label follows the same pattern as Value: a per-index string exposed as a set_/get_
        /// method pair under one DispId, with BSTR marshaling both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        void set_Label([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Label([In] int index);
        /// <summary>
        /// AutomaticColor and AutomaticValue repeat that per-index pattern with a bool payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        void set_AutomaticColor([In] int index, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        bool get_AutomaticColor([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void set_AutomaticValue([In] int index, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        bool get_AutomaticValue([In] int index);
        [DispId(26)]
        bool NamedStyle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [param: In]
            set;
        }
        [DispId(27)]
        bool Transparency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            [param: In]
            set;
        }
        /// <summary>
        /// GetValue has its own DispId(50) and is distinct from get_Value. It also takes resultMin
        /// and resultMax along with the index and unit arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        double GetValue([In] int index, [In] double resultMin, [In] double resultMax, [In] int unitSystem, [In] int unitType);
        /// <summary>
        /// The whole value set is handed over as one IAnsDoubleColl interface pointer rather than
        /// element by element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        void SetValues([In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pVals);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        void InsertValue([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        void RemoveValue([In] int index);
        /// <summary>
        /// Clone returns a separate IAnsLegendStyle wrapper, so changing the copy is done through a
        /// different managed reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsLegendStyle Clone();
        /// <summary>
        /// FactoryStyle is read-only, and UsedBy below is read-only too.
        /// </summary>
        [DispId(70)]
        bool FactoryStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
        [DispId(71)]
        IAnsBSTRColl UsedBy {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
            get;
        }
        /// <summary>
        /// Both bounds come back through out parameters, and the method has no return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        void GetApplicableContours([In] double resultMin, [In] double resultMax, [Out] out int pStart, [Out] out int pEnd);
        [DispId(81)]
        bool EnhLinear {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            [param: In]
            set;
        }
        /// <summary>
        /// AutoUpdateCustom is the last slot in this interface, so any member declared after it
        /// would take the next vtable position.
        /// </summary>
        [DispId(82)]
        bool AutoUpdateCustom {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            [param: In]
            set;
        }
    }
}
