/*
 * Wraps a COM element-type object that is also a typed binary stream. The element side (Name,
 * Description, Shape and the int Init, DispIds 1 to 4) describes the element and can be bound by
 * name. The stream side is a long run of read/write pairs, one per primitive type, plus bulk forms
 * that take a reference to a first element and a count. Setup calls (the Init overloads and the
 * hidden Init2, Init3 and InitForSectioning), Commit, set-only header and body stream names and a
 * Storage slot holding any COM object complete it. Every member is extern, so the runtime forwards
 * each call to the COM object and turns failing HRESULTs into exceptions.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
/// <summary>
/// ComImport plus the Guid make new create the COM class with this CLSID; unlike the rod wrappers,
/// which only accept an IAnsMultiplatformStream as an argument, this class implements that stream
/// interface itself.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.GuidAttribute("F11CA9CC-2279-4171-BDA0-826EE34A1FF5")]
public class _FESTLElementTypeClass : IFESTLElementType, Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream {
    
    /// <summary>
    /// The string crosses as a BSTR in both directions; assigning null passes a null BSTR rather
    /// than an empty one.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern string Name {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// Read-only: only a getter is declared, so Description can be queried but not assigned through
    /// this wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern string Description {
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Read/write integer with DispId 3; any meaning given to particular values is defined on the
    /// COM side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern int Shape {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
    
    /// <summary>
    /// Overload with DispId 4 taking a plain int; it differs from the stream Init below only in its
    /// parameters, so C# picks the overload from the arguments, Init(2) calling this one and
    /// Init(name, streamType) the other.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Init(int type);
    
    /// <summary>
    /// Hands over a pointer-sized raw value as IntPtr; the wrapper passes it through without
    /// checking what it refers to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void PutDSStreamAsLONG(System.IntPtr st);
    
    /// <summary>
    /// ref lets the COM side store a pointer-sized value into the caller's variable; unlike out,
    /// ref requires the caller to initialize the variable before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetDSStreamAsLONG(ref System.IntPtr pSt);
    
    /// <summary>
    /// Takes a BSTR string and a stream-type value from the shared _eAnsStreamType enum; both are
    /// marked [In], so nothing is copied back to the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Commit();
    
    /// <summary>
    /// Set-only: no getter is declared, so reading HeaderStreamName or BodyStreamName does not
    /// compile; the assigned value crosses as a BSTR.
    /// </summary>
    public virtual extern string HeaderStreamName {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    public virtual extern string BodyStreamName {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// Single-value reads return the value directly and each matching write takes it by value with
    /// [In]; the string forms marshal as BSTR like Name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string readBSTR();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeBSTR([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string val);
    
    /// <summary>
    /// readCHAR yields a signed sbyte (-128 to 127) while readUCHAR yields a byte (0 to 255); the
    /// same bit pattern 11001000 reads as -56 through sbyte and 200 through byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern sbyte readCHAR();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeCHAR([System.Runtime.InteropServices.In()] sbyte val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern byte readUCHAR();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUCHAR([System.Runtime.InteropServices.In()] byte val);
    
    /// <summary>
    /// SHORT maps to the signed 16-bit short (-32768 to 32767) and USHORT to the unsigned ushort (0
    /// to 65535).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern short readSHORT();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeSHORT([System.Runtime.InteropServices.In()] short val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern ushort readUSHORT();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUSHORT([System.Runtime.InteropServices.In()] ushort val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern int readINT();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeINT([System.Runtime.InteropServices.In()] int val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern uint readUINT();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUINT([System.Runtime.InteropServices.In()] uint val);
    
    /// <summary>
    /// LONG maps to the 32-bit int, as a C long is on Windows, so readLONG and readINT have the
    /// same C# type while remaining separate COM calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern int readLONG();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeLONG([System.Runtime.InteropServices.In()] int val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern uint readULONG();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeULONG([System.Runtime.InteropServices.In()] uint val);
    
    /// <summary>
    /// FLOAT is the 4-byte single-precision float, so a double passed to writeFLOAT must be cast
    /// first and loses precision, e.g. 0.1 becomes 0.100000001490116.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern float readFLOAT();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeFLOAT([System.Runtime.InteropServices.In()] float val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern double readDOUBLE();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeDOUBLE([System.Runtime.InteropServices.In()] double val);
    
    /// <summary>
    /// UnmanagedType.Struct marshals the object as a VARIANT, so a VT_I4 arrives as a boxed int and
    /// a VT_BSTR as a string; check the runtime type before casting.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object readVARIANT();
    
    /// <summary>
    /// The managed object is turned into a VARIANT according to its runtime type, so an int becomes
    /// VT_I4 and null becomes VT_EMPTY.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeVARIANT([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readBSTRS([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeBSTRS([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    /// <summary>
    /// Bulk forms for blittable element types get only a pointer to pVal; the marshaler pins the
    /// caller's memory and passes it directly, so passing ref buffer[0] with iCount equal to
    /// buffer.Length lets the COM side work on the whole array, e.g. a 10-element sbyte array with
    /// iCount 10, and iCount must not exceed the entries available from pVal onward.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readCHARS([System.Runtime.InteropServices.In()] ref sbyte pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeCHARS([System.Runtime.InteropServices.In()] ref sbyte pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readUCHARS([System.Runtime.InteropServices.In()] ref byte pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUCHARS([System.Runtime.InteropServices.In()] ref byte pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readSHORTS([System.Runtime.InteropServices.In()] ref short pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeSHORTS([System.Runtime.InteropServices.In()] ref short pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readUSHORTS([System.Runtime.InteropServices.In()] ref ushort pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUSHORTS([System.Runtime.InteropServices.In()] ref ushort pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    /// <summary>
    /// Same pattern with 4-byte elements: 100 ints passed as ref values[0] with iCount 100 cover
    /// 400 bytes of the caller's array.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readINTS([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeINTS([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readUINTS([System.Runtime.InteropServices.In()] ref uint pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUINTS([System.Runtime.InteropServices.In()] ref uint pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    /// <summary>
    /// Same element type as readINTS and writeINTS, since LONG is a 32-bit int here; only the COM
    /// call differs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readLONGS([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeLONGS([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readULONGS([System.Runtime.InteropServices.In()] ref uint pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeULONGS([System.Runtime.InteropServices.In()] ref uint pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readFLOATS([System.Runtime.InteropServices.In()] ref float pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeFLOATS([System.Runtime.InteropServices.In()] ref float pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    /// <summary>
    /// 8 bytes per element, so iCount 16 spans 128 bytes starting at the referenced double.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readDOUBLES([System.Runtime.InteropServices.In()] ref double pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeDOUBLES([System.Runtime.InteropServices.In()] ref double pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readVARIANTS([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeVARIANTS([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal, [System.Runtime.InteropServices.In()] int iCount);
    
    /// <summary>
    /// EditorBrowsable Never only hides Init2 from IntelliSense; it stays public and callable, and
    /// unlike the stream Init it takes only a stream type, with no string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void Init2([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
    
    /// <summary>
    /// Get and set pass a raw IUnknown, so any COM object can be assigned; the value read back is a
    /// plain object that the caller must cast to the interface it needs.
    /// </summary>
    public virtual extern object Storage {
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    /// <summary>
    /// Hidden like Init2; both flags are bools, which cross COM as VARIANT_BOOL because no
    /// MarshalAs states otherwise.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void InitForSectioning([System.Runtime.InteropServices.In()] bool bForSave, [System.Runtime.InteropServices.In()] bool bCompressed);
    
    /// <summary>
    /// Same shape as Init2 (a stream type only) but a separate COM call; the DispId 58 overload at
    /// the end of the class adds a stream object argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void Init3([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
    
    /// <summary>
    /// Unlike InitForSectioning it is not hidden from IntelliSense and takes no arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void CleanupForSectioning();
    
    /// <summary>
    /// ulong covers 0 to 18446744073709551615, past the 4294967295 limit of the 32-bit uint that
    /// readULONG returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern ulong readUINT64();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeUINT64([System.Runtime.InteropServices.In()] ulong val);
    
    /// <summary>
    /// Same as readLONGS but with a ulong count, so iCount can go beyond int.MaxValue (2147483647);
    /// the elements are still 32-bit ints, so a count of 3000000000 spans 12000000000 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void readLONGS2([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] ulong iCount);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void writeLONGS2([System.Runtime.InteropServices.In()] ref int pVal, [System.Runtime.InteropServices.In()] ulong iCount);
        /// <summary>
        /// This Init3 overload also takes a stream object, marshaled as an interface pointer, and
        /// carries DispId 58, the only DispId in this class outside 1 to 4; C# tells it apart from
        /// the other Init3 by its two arguments.
        /// </summary>
        [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Init3([In,MarshalAs(UnmanagedType.Interface)] object ansStream, [In] _eAnsStreamType eStreamType);

}
}
