/*
 * Declares managed views of four existing COM dual interfaces so that .NET code can call natively
 * implemented objects. The first is a typed binary stream that reads and writes scalars, strings,
 * VARIANTs and counted runs of values. The second is a progress object with stop and interrupt
 * members and a list of part and topology id pairs. The third is a string-keyed property bag of
 * VARIANT values, and the last holds a pair of settable unsigned values for property change
 * events. No code runs here: the runtime builds a wrapper from each Guid, the member order and the
 * marshaling attributes, and every call goes straight to the native object.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    /// <summary>
    /// ComImport with this Guid binds the interface to the native interface with that IID, so
    /// casting a COM object to it performs QueryInterface and throws InvalidCastException if the
    /// object lacks it. Dual means callers may bind through the vtable or through IDispatch by
    /// DispId, so members must stay in exactly the native vtable order; reordering, inserting or
    /// removing one silently routes calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("7f9e69d2-5246-4f4e-b94c-18e240963549")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsMultiplatformStream
    {
        /// <summary>
        /// The pointer crosses unchanged as a pointer-sized value; nothing here states who owns the
        /// memory it refers to or how long it must stay valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void PutDSStreamAsLONG(IntPtr st);

        /// <summary>
        /// Passing by ref lets the native side write a pointer back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void GetDSStreamAsLONG(ref IntPtr pSt);

        /// <summary>
        /// The file name is marshaled as a BSTR that the marshaller allocates for the call and
        /// frees afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Init([In,MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] _eAnsStreamType eStreamType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Commit();

        /// <summary>
        /// Set-only, like BodyStreamName below: there is no getter, so an assigned name cannot be
        /// read back through this interface.
        /// </summary>
        [DispId(5)]
        string HeaderStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In,MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string BodyStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In,MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaller. From
        /// here on each readX is followed by its matching writeX with the next DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string readBSTR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void writeBSTR([In,MarshalAs(UnmanagedType.BStr)] string val);

        /// <summary>
        /// CHAR maps to sbyte and UCHAR to byte, so a native value of 0xFF reads back as -1 from
        /// readCHAR and as 255 from readUCHAR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        sbyte readCHAR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void writeCHAR([In] sbyte val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        byte readUCHAR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void writeUCHAR([In] byte val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        short readSHORT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void writeSHORT([In] short val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        ushort readUSHORT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void writeUSHORT([In] ushort val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        int readINT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void writeINT([In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        uint readUINT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void writeUINT([In] uint val);

        /// <summary>
        /// COM LONG and ULONG are 32 bits on every platform, so these use int and uint and carry
        /// the same width as readINT and readUINT; 64-bit unsigned values need readUINT64.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        int readLONG();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void writeLONG([In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        uint readULONG();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void writeULONG([In] uint val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        float readFLOAT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void writeFLOAT([In] float val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        double readDOUBLE();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void writeDOUBLE([In] double val);

        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT: the marshaller converts the returned
        /// VARIANT to a boxed managed value, with VT_EMPTY becoming null, and writeVARIANT maps the
        /// managed type to a VARIANT type, for example an int to VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object readVARIANT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void writeVARIANT([In,MarshalAs(UnmanagedType.Struct)] object val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void readBSTRS([In,MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void writeBSTRS([In,MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        /// <summary>
        /// The counted forms take a ref to one element plus a count. With blittable element types a
        /// caller usually passes ref array[index], which pins the array for the call and hands the
        /// native side only that address and the count, so the array must hold at least iCount
        /// elements from that index. For example, with a 10-element array, ref a[2] and iCount 8
        /// covers a[2] through a[9].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void readCHARS([In] ref sbyte  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void writeCHARS([In] ref sbyte  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void readUCHARS([In] ref byte  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void writeUCHARS([In] ref byte  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void readSHORTS([In] ref short  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void writeSHORTS([In] ref short  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void readUSHORTS([In] ref ushort  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void writeUSHORTS([In] ref ushort  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void readINTS([In] ref int  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void writeINTS([In] ref int  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void readUINTS([In] ref uint  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void writeUINTS([In] ref uint  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void readLONGS([In] ref int  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void writeLONGS([In] ref int  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void readULONGS([In] ref uint  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void writeULONGS([In] ref uint  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void readFLOATS([In] ref float  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void writeFLOATS([In] ref float  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void readDOUBLES([In] ref double  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void writeDOUBLES([In] ref double  pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void readVARIANTS([In,MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void writeVARIANTS([In,MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        /// <summary>
        /// EditorBrowsable Never only hides Init2 from IntelliSense; it stays callable and still
        /// occupies its vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Init2([In] _eAnsStreamType eStreamType);

        /// <summary>
        /// Storage is exchanged as a raw IUnknown, so the managed side receives an untyped object
        /// and must cast it to a specific COM interface before calling anything on it.
        /// </summary>
        [DispId(56)]
        object Storage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In,MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// In COM interop, bool parameters marshal as VARIANT_BOOL by default, so true crosses as
        /// -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void InitForSectioning([In] bool bForSave, [In] bool bCompressed);

        /// <summary>
        /// The stream argument goes over as an interface pointer; a managed object passed here
        /// reaches native code through a COM-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        void Init3([In,MarshalAs(UnmanagedType.Interface)] object ansStream, [In] _eAnsStreamType eStreamType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void CleanupForSectioning();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        ulong readUINT64();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        void writeUINT64([In] ulong val);

        /// <summary>
        /// LONGS2 differs from readLONGS and writeLONGS only in its ulong count, which can express
        /// counts above int.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void readLONGS2([In] ref int pVal, [In] ulong iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void writeLONGS2([In] ref int pVal, [In] ulong iCount);
    }

    /// <summary>
    /// The same Guid and dual-interface rules apply here. The DispIds do not follow declaration
    /// order, since SetProgress is 50 and comes first: declaration order fixes the vtable slots,
    /// while DispIds serve late-bound calls, so both must be kept as they are.
    /// </summary>
    [ComImport]
    [Guid("dbe51d26-dffd-4311-85b7-6900849b8689")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsProgress
    {
        /// <summary>
        /// The string parameters without [In] still marshal in only, because a by-value string is
        /// not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void SetProgress([In] uint uiProgress, [MarshalAs(UnmanagedType.BStr)] string uiMessage, uint uiSubProgress, [MarshalAs(UnmanagedType.BStr)] string uiSubMessage);

        /// <summary>
        /// Progress, Message, SubProgress and SubMessage are get-only; this interface has no setter
        /// for them.
        /// </summary>
        [DispId(1)]
        uint Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        uint SubProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string SubMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Stop();

        /// <summary>
        /// OnProgress, OnStop and OnInterrupt are get-only, and each get returns a wrapped
        /// interface pointer.
        /// </summary>
        [DispId(30)]
        IAnsDelegate OnProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(31)]
        IAnsDelegate OnStop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// StopWaitHandle and ProgressHandle come back as raw pointer-sized values, not SafeHandle
        /// or WaitHandle objects, so nothing on the managed side tracks or closes them.
        /// </summary>
        [DispId(32)]
        IntPtr StopWaitHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void Interrupt();

        [DispId(33)]
        IAnsDelegate OnInterrupt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(34)]
        IntPtr ProgressHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void ClearReferences();

        /// <summary>
        /// GetNumReferences returns uint while GetReferencePart and GetReferenceTopo take an int
        /// index, so a loop over the count needs a cast, as in for (int i = 0; i &lt;
        /// (int)p.GetNumReferences(); i++).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void AddReference([In] uint partId, [In] uint topoId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        uint GetNumReferences();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        uint GetReferencePart([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        uint GetReferenceTopo([In] int index);

        /// <summary>
        /// Status is the only member of this interface with both a getter and a setter; the two
        /// accessors share DispId 40, as a COM property get and put pair does.
        /// </summary>
        [DispId(40)]
        string Status
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Same Guid and dual-interface rules as above; the bag is keyed by BSTR names and holds
    /// VARIANT values.
    /// </summary>
    [ComImport]
    [Guid("e89e8c83-b405-4b46-94c2-1b1d4b166d8e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsPropertyBag
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add([In,MarshalAs(UnmanagedType.BStr)] string propertyName, [In,MarshalAs(UnmanagedType.Struct)] object propertyValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Remove([In,MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// get_HasProperty and get_PropertyValue are declared as plain methods rather than
        /// properties, so callers invoke them by these names; the bool result marshals as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool get_HasProperty([In,MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// The returned VARIANT is converted to a boxed managed value, so callers cast the result
        /// to the type they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_PropertyValue([In,MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// Count is an int here, unlike the uint reference count in IAnsProgress.
        /// </summary>
        [DispId(5)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();
    }

    /// <summary>
    /// Both properties have a getter and a setter, and param: In marks each setter's value as
    /// passed in only.
    /// </summary>
    [ComImport]
    [Guid("23c0dfb1-f20f-4cd2-a8df-c1c60c70c5db")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsPropertyChangeEventArgs
    {
        [DispId(1)]
        uint DispID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        uint Data
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
}
