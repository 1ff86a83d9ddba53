/*
 * Declares four COM coclass wrappers whose members have no managed bodies: each extern member is
 * marked as implemented by the runtime, so a call on an instance is forwarded by the COM interop
 * layer to the native object. Creating one with new asks COM to instantiate the class whose CLSID
 * is given in its Guid attribute, and member calls are then routed through the interface the class
 * lists. Strings cross as BSTRs, object values as VARIANTs or interface pointers, and the bulk
 * stream members take a single element by reference together with a count. The wrappers hold no
 * managed state of their own: every value read or written lives in the native object, and no call
 * order is enforced on the managed side.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Stream wrapper whose read and write members come in typed pairs, both single-value and
    /// counted bulk forms, plus setup, commit and sectioning members. ClassInterfaceType.None means
    /// no class interface is generated for it, so the runtime reaches the native object through the
    /// interface it implements, and the DispId numbers identify each member for late-bound callers.
    /// </summary>
    [ComImport()]
    [Guid("bacd9fe5-d03b-401a-8595-c6a32e75e947")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsMultiplatformStreamClass : IAnsMultiplatformStream
    {

        /// <summary>
        /// IntPtr is 4 bytes in a 32-bit process and 8 in a 64-bit one, so native code receives a
        /// value of the process's pointer width, passed through unchanged by the marshaler.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PutDSStreamAsLONG(System.IntPtr st);

        /// <summary>
        /// ref hands native code the address of the caller's IntPtr variable, so whatever it writes
        /// there is what the caller sees after the call; C# still requires the variable to be
        /// assigned before it is passed.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetDSStreamAsLONG(ref System.IntPtr pSt);

        /// <summary>
        /// The file name is copied into a temporary BSTR that the marshaler frees after the call,
        /// and a null string reaches native code as a null BSTR; the enum crosses as its underlying
        /// integral value.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, 
                                        [In] _eAnsStreamType eStreamType);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Commit();

        /// <summary>
        /// Write-only: no getter is declared, so managed code can assign this name but cannot read
        /// it back through this wrapper.
        /// </summary>
        [DispId(5)]
        public virtual extern string HeaderStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same write-only BSTR shape as HeaderStreamName.
        /// </summary>
        [DispId(6)]
        public virtual extern string BodyStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The returned BSTR is copied into a managed string and the native BSTR is then freed by
        /// the marshaler, so the caller holds only the managed copy.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string readBSTR();

        /// <summary>
        /// The value is passed as a temporary BSTR freed after the call; a null string arrives as a
        /// null BSTR.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeBSTR([In, MarshalAs(UnmanagedType.BStr)] string val);

        /// <summary>
        /// sbyte is a signed 8-bit value spanning -128 to 127, so a native byte of 0xFF comes back
        /// as -1 here but as 255 from readUCHAR.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern sbyte readCHAR();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeCHAR([In] sbyte val);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern byte readUCHAR();

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUCHAR([In] byte val);

        /// <summary>
        /// short and ushort are both 16 bits wide; a stored 0x8000 reads as -32768 through
        /// readSHORT and 32768 through readUSHORT.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short readSHORT();

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeSHORT([In] short val);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ushort readUSHORT();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUSHORT([In] ushort val);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int readINT();

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeINT([In] int val);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint readUINT();

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUINT([In] uint val);

        /// <summary>
        /// The LONG members use the same 32-bit int and uint types as the INT members, matching the
        /// 32-bit width of a Windows LONG, so readLONG and readINT return the same C# type.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int readLONG();

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeLONG([In] int val);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern uint readULONG();

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeULONG([In] uint val);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern float readFLOAT();

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeFLOAT([In] float val);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double readDOUBLE();

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeDOUBLE([In] double val);

        /// <summary>
        /// The native VARIANT is converted to a managed object according to its variant type: VT_I4
        /// becomes a boxed int, VT_BSTR a string, and VT_EMPTY comes back as null.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object readVARIANT();

        /// <summary>
        /// The managed value is converted to a VARIANT from its runtime type, so a boxed int
        /// becomes VT_I4, a string VT_BSTR and null VT_EMPTY.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeVARIANT([In, MarshalAs(UnmanagedType.Struct)] object val);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        /// <summary>
        /// For blittable element types such as sbyte, int or double, a ref parameter is pinned and
        /// its address passed directly, so passing ref buffer[0] of an array gives native code the
        /// start of that array's contiguous memory. Because nothing is copied, values native code
        /// writes through that pointer land in the caller's memory even though the parameter
        /// carries [In]. The managed side does no bounds check of iCount against the buffer.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readCHARS([In] ref sbyte pVal, [In] int iCount);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeCHARS([In] ref sbyte pVal, [In] int iCount);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readUCHARS([In] ref byte pVal, [In] int iCount);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUCHARS([In] ref byte pVal, [In] int iCount);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readSHORTS([In] ref short pVal, [In] int iCount);

        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeSHORTS([In] ref short pVal, [In] int iCount);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readUSHORTS([In] ref ushort pVal, [In] int iCount);

        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUSHORTS([In] ref ushort pVal, [In] int iCount);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readINTS([In] ref int pVal, [In] int iCount);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeINTS([In] ref int pVal, [In] int iCount);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readUINTS([In] ref uint pVal, [In] int iCount);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUINTS([In] ref uint pVal, [In] int iCount);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readLONGS([In] ref int pVal, [In] int iCount);

        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeLONGS([In] ref int pVal, [In] int iCount);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readULONGS([In] ref uint pVal, [In] int iCount);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeULONGS([In] ref uint pVal, [In] int iCount);

        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readFLOATS([In] ref float pVal, [In] int iCount);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeFLOATS([In] ref float pVal, [In] int iCount);

        /// <summary>
        /// Each double element is 8 bytes wide, against 4 for the float and 32-bit integer forms,
        /// so the same count spans twice as much memory here.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readDOUBLES([In] ref double pVal, [In] int iCount);

        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeDOUBLES([In] ref double pVal, [In] int iCount);

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readVARIANTS([In, MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeVARIANTS([In, MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable(Never) but still public and callable; unlike
        /// Init it takes only the stream type and no file name.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Init2([In] _eAnsStreamType eStreamType);

        /// <summary>
        /// Marshaled as IUnknown in both directions: the getter returns a runtime callable wrapper
        /// around the stored native object, and the setter passes the assigned object's IUnknown
        /// pointer, or a null pointer when null is assigned.
        /// </summary>
        [DispId(56)]
        public virtual extern object Storage
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Hidden from IntelliSense like Init2. Both bools marshal as VARIANT_BOOL by default in
        /// COM interop, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void InitForSectioning([In] bool bForSave, [In] bool bCompressed);

        /// <summary>
        /// UnmanagedType.Interface on an object parameter behaves like IUnknown, so an RCW passes
        /// its native pointer, and a purely managed object is given a COM callable wrapper for the
        /// call.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Init3(
            [In, MarshalAs(UnmanagedType.Interface)] object ansStream,
            [In] _eAnsStreamType eStreamType);

        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CleanupForSectioning();

        /// <summary>
        /// ulong is 64-bit unsigned, reaching 18446744073709551615, twice the width of the ULONG
        /// members.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ulong readUINT64();

        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeUINT64([In] ulong val);

        /// <summary>
        /// Same pinned element form as readLONGS, but the count is 64-bit unsigned, so it can
        /// express values above int.MaxValue (2147483647) that the int-count form cannot.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void readLONGS2([In] ref int pVal, [In] ulong iCount);

        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void writeLONGS2([In] ref int pVal, [In] ulong iCount);
    }

    /// <summary>
    ///Exposed methods.
    /// </summary>
    [ComImport()]
    [Guid("1f79df7f-f324-487b-acba-d8abb49fe230")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsProgressClass : IAnsProgress
    {

        /// <summary>
        /// DispIds in this class are not in declaration order (SetProgress is 50, Progress is 1);
        /// late-bound callers find members by these numbers, so changing one changes which native
        /// member a dispatch call reaches. Both strings go in as temporary BSTRs freed after the
        /// call, and the two uint arguments are plain by-value inputs with nothing copied back.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetProgress([In] uint uiProgress, 
                                               [MarshalAs(UnmanagedType.BStr)] string uiMessage, 
                                               uint uiSubProgress, 
                                               [MarshalAs(UnmanagedType.BStr)] string uiSubMessage);

        /// <summary>
        /// This wrapper declares no setters for Progress, Message, SubProgress or SubMessage;
        /// SetProgress is the member here that takes values for all four.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(2)]
        public virtual extern string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        public virtual extern uint SubProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(4)]
        public virtual extern string SubMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Update();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();

        /// <summary>
        /// The native interface pointer is wrapped as an IAnsDelegate; a null pointer comes back as
        /// null. OnStop and OnInterrupt have the same shape.
        /// </summary>
        [DispId(30)]
        public virtual extern IAnsDelegate OnProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(31)]
        public virtual extern IAnsDelegate OnStop
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A raw pointer-sized value with no SafeHandle around it, so the runtime neither closes it
        /// nor tracks its lifetime.
        /// </summary>
        [DispId(32)]
        public virtual extern System.IntPtr StopWaitHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Interrupt();

        [DispId(33)]
        public virtual extern IAnsDelegate OnInterrupt
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same raw pointer-sized form as StopWaitHandle.
        /// </summary>
        [DispId(34)]
        public virtual extern System.IntPtr ProgressHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearReferences();

        /// <summary>
        /// Takes two 32-bit unsigned ids by value; the getters below read them back separately, one
        /// per index.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddReference([In] uint partId, [In] uint topoId);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint GetNumReferences();

        /// <summary>
        /// The index is a signed 32-bit int while GetNumReferences returns an unsigned one, so a
        /// loop bounded by that count needs a cast, as in for (int i = 0; i &lt; (int)n; i++);
        /// GetReferenceTopo takes its index the same way.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint GetReferencePart([In] int index);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint GetReferenceTopo([In] int index);

        /// <summary>
        /// Read-write BSTR property: the getter yields a managed copy and frees the native string,
        /// and the setter passes a temporary BSTR freed after the call.
        /// </summary>
        [DispId(40)]
        public virtual extern string Status
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    ///Exposed methods.
    /// </summary>
    [ComImport()]
    [Guid("50c9ed15-ad2d-4afe-9f95-7981c1b90ffd")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsPropertyBagClass : IAnsPropertyBag
    {

        /// <summary>
        /// The value is converted to a VARIANT from its runtime type, so a boxed double arrives as
        /// VT_R8 and a string as VT_BSTR; the name crosses as a temporary BSTR.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] object propertyValue);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// Declared as a method rather than a property on this wrapper; the bool result is read
        /// from a VARIANT_BOOL, where 0 gives false and any other value true.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_HasProperty([In, MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// The returned VARIANT is converted to a managed object, so callers must cast or unbox to
        /// the expected type, for example (int) for a VT_I4 value; a VT_EMPTY result reads as null.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropertyValue([In, MarshalAs(UnmanagedType.BStr)] string propertyName);

        /// <summary>
        /// Each access calls the native getter again, since the wrapper keeps no field to cache the
        /// count in.
        /// </summary>
        [DispId(5)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
    }

    /// <summary>
    ///Exposed methods.
    /// </summary>
    [ComImport()]
    [Guid("43536b57-d50c-4059-8213-1918d1b666d2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsPropertyChangeEventArgsClass : IAnsPropertyChangeEventArgs
    {

        /// <summary>
        /// Both properties are 32-bit unsigned values whose getter and setter forward straight to
        /// the native object; reading back goes to the native object again rather than to a managed
        /// field.
        /// </summary>
        [DispId(1)]
        public virtual extern uint DispID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern uint Data
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
