/*
 * Wraps a COM object that holds one set of rod properties, so managed code can create it with new
 * and use it like an ordinary class. Every member is extern with InternalCall, so the runtime
 * supplies the bodies and forwards each get, set and call to the COM object; a failing HRESULT
 * comes back as an exception because no member uses PreserveSig. Members with DispIds 1 to 8 can
 * also be reached by name through IDispatch, while SaveData, LoadData, PID, Class and Version
 * carry none. Two instances are compared through get_IsEqualTo, and state moves to and from
 * storage through SaveData and LoadData, which both take a caller-supplied
 * IAnsMultiplatformStream.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
/// <summary>
/// ComImport together with the Guid makes new _FERodPropertiesClass() create the COM class with
/// this CLSID instead of a managed object; ClassInterfaceType.None means no class interface is
/// generated, so COM clients reach the members through IFERodProperties and the persistence
/// interface.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.GuidAttribute("9C8E7277-503C-4E25-9214-AAB8098531D3")]
public class _FERodPropertiesClass : IFERodProperties, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence {
    
    /// <summary>
    /// Get and set share DispId 1, so a late-bound caller sees one read/write property; the value
    /// crosses as a plain 32-bit integer.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern int Id {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    /// <summary>
    /// The [In] on each setter's value only fixes the marshaling direction; a double is passed by
    /// value either way, and no range or unit check happens on the managed side, so whatever is
    /// assigned reaches the COM object unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern double Area {
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern double TorsionalConstant {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern double StressRecoveryCoefficient {
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern double NSM {
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    /// <summary>
    /// A bool without MarshalAs crosses COM as a VARIANT_BOOL (0 or -1), which the marshaler
    /// converts to false or true, so callers never see the raw value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    public virtual extern bool IsRigid {
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    /// <summary>
    /// A COM property that takes an argument surfaces as a get_ method because C# cannot declare a
    /// named property with parameters; pMat is handed over as its IFERodProperties interface
    /// pointer, the comparison runs inside the COM object, and its VARIANT_BOOL result comes back
    /// as bool.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFERodProperties pMat);
    
    /// <summary>
    /// A second read/write integer next to Id, with its own DispId 8 placed after get_IsEqualTo's
    /// 7; any link between OrigId and Id is kept by the COM object, not by this wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    public virtual extern int OrigId {
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    /// <summary>
    /// Persistence entry point from global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence. It carries no DispId, so it is
    /// reachable only through the vtable, not by late binding.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SaveData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    
    /// <summary>
    /// Counterpart of SaveData that takes the same stream interface plus an unsigned 32-bit version
    /// number, which is passed to the COM side unchanged; like SaveData it has no DispId.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void LoadData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [System.Runtime.InteropServices.In()] uint version);
    
    /// <summary>
    /// Read-only: no setter is declared, so PID, Class and Version can be queried but never
    /// assigned through this wrapper, and like SaveData none of the three has a DispId.
    /// </summary>
    public virtual extern uint PID {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    public virtual extern uint Class {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    public virtual extern uint Version {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
}
