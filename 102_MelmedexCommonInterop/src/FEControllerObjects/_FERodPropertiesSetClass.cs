/*
 * Wraps a COM collection of rod-property objects as a creatable class whose extern members the
 * runtime forwards to the COM object, turning failing HRESULTs into exceptions. Entries are added
 * one at a time with Add, removed all at once with Clear, counted with Count, and looked up by
 * position (get_Item), by identifier (get_ItemById, GetRodPropertiesObj) or by object
 * (get_IndexOf). get_AllEqualTo and Grouped hand back their results as another
 * IFERodPropertiesSet, and CopyContentsFrom fills this set from a second one while passing
 * unit-system numbers through. SaveData and LoadData persist the whole set through a
 * caller-supplied IAnsMultiplatformStream.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
/// <summary>
/// As with the single rod-properties wrapper, ComImport plus the Guid make new create the COM class
/// with this CLSID, and ClassInterfaceType.None leaves the implemented interfaces as the only way
/// COM clients reach the members.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.GuidAttribute("EDB98D9D-E872-4815-A1D3-036A78CF7A72")]
public class _FERodPropertiesSetClass : IFERodPropertiesSet, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence {
    
    /// <summary>
    /// An argument-taking COM property exposed as a get_ method; the argument goes across as its
    /// IFERodProperties interface pointer and the matches come back as a set interface, so callers
    /// work with the result through IFERodPropertiesSet and can call Count or get_Item on it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern IFERodPropertiesSet get_AllEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
    
    /// <summary>
    /// Read-only: this wrapper offers no setter, so the count changes through calls such as Add and
    /// Clear rather than by assignment.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern int Count {
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Read-only property whose getter returns a set interface, marshaled as an interface pointer,
    /// and the getter runs again on every read, so two reads make two COM calls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern IFERodPropertiesSet Grouped {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Returns a position as int for the given object; what counts as a match, and what comes back
    /// when nothing matches, is decided inside the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern int get_IndexOf([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
    
    /// <summary>
    /// Position-based lookup: lIndex goes across by value, and an out-of-range index surfaces as an
    /// exception only if the COM side returns a failing HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern IFERodProperties get_Item([System.Runtime.InteropServices.In()] int lIndex);
    
    /// <summary>
    /// Looks up by identifier rather than by position, so get_ItemById(3) and get_Item(3) may
    /// return different entries.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern IFERodProperties get_ItemById([System.Runtime.InteropServices.In()] int lId);
    
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
    
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Clear();
    
    /// <summary>
    /// Takes the same kind of int identifier as get_ItemById but is a plain method with its own
    /// DispId 9, so late-bound callers reach it separately.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern IFERodProperties GetRodPropertiesObj([System.Runtime.InteropServices.In()] int lId);
    
    /// <summary>
    /// Fills this set from pIFERodPropertiesSet, passing the two unit-system integers by value;
    /// rodIn is passed by reference so the COM side reads the caller's variable, while rodOut is
    /// out, so the caller need not initialize it and receives its value from the COM side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void CopyContentsFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IFERodPropertiesSet pIFERodPropertiesSet, [System.Runtime.InteropServices.In()] int lMasterUnitSystem, [System.Runtime.InteropServices.In()] int lUnitSystem, [System.Runtime.InteropServices.In()] ref int rodIn, out int rodOut);
    
    /// <summary>
    /// As in the single-object wrapper, SaveData, LoadData and the read-only PID, Class and Version
    /// members below carry no DispId.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SaveData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void LoadData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [System.Runtime.InteropServices.In()] uint version);
    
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
