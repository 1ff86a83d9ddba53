/*
 * Declares a managed wrapper for a COM class that the runtime activates using the Guid below as
 * its CLSID. No member has a managed body, so the runtime interop layer forwards every call to the
 * native object. The members fall into two groups: element-type data (Name, the read-only
 * Description, Shape and Init(int)) and a typed binary stream. In the stream, each scalar read or
 * write moves one value per call, and each plural form moves iCount values starting at a ref to
 * the first element. Only Name, Description, Shape and Init(int) carry DispIds, so only they can
 * also be reached through late-bound IDispatch calls by those numbers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// Because of ComImport and FCanCreate, new _FEABAQUSElementTypeClass() activates the native
    /// class through COM instead of running a managed constructor, and it throws a COMException if
    /// that CLSID is not registered.
    /// </summary>
    [ComImport]
    [Guid("74ab7abc-11f3-40cb-836e-ee06e84933c3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _FEABAQUSElementTypeClass : IFEABAQUSElementType, IAnsMultiplatformStream
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        public virtual extern int Shape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// This shares its name with the stream Init below, and the compiler picks the overload by
        /// argument types: Init(5) reaches this one, and Init(path, streamType) reaches the stream
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Init(int type);

        /// <summary>
        /// The IntPtr is passed as a raw pointer. The marshaller neither pins nor frees what it
        /// points to, so the caller must keep that memory valid for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutDSStreamAsLONG(IntPtr st);

        /// <summary>
        /// The native side can overwrite the caller's variable with a pointer, and the marshaller
        /// does not release whatever it points to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDSStreamAsLONG(ref IntPtr pSt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] _eAnsStreamType eStreamType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Commit();

        /// <summary>
        /// This property and BodyStreamName have setters only, so managed code can assign these
        /// names but cannot read them back.
        /// </summary>
        public virtual extern string HeaderStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string BodyStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaller, so
        /// callers receive an ordinary string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string readBSTR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeBSTR([In] [MarshalAs(UnmanagedType.BStr)] string val);

        /// <summary>
        /// CHAR maps to the signed sbyte (-128 to 127) and UCHAR to byte (0 to 255). A byte value
        /// of 200 written through writeCHAR would therefore need a cast to -56.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte readCHAR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeCHAR([In] sbyte val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte readUCHAR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUCHAR([In] byte val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short readSHORT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeSHORT([In] short val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ushort readUSHORT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUSHORT([In] ushort val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int readINT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeINT([In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint readUINT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUINT([In] uint val);

        /// <summary>
        /// In COM, LONG is 32 bits, so these methods use the same int and uint managed types as
        /// readINT and readUINT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int readLONG();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeLONG([In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint readULONG();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeULONG([In] uint val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float readFLOAT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeFLOAT([In] float val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double readDOUBLE();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeDOUBLE([In] double val);

        /// <summary>
        /// With UnmanagedType.Struct, the object is marshalled as a VARIANT. For example, a boxed
        /// int becomes VT_I4 and a string becomes VT_BSTR, and on read the VARIANT is converted
        /// back into a boxed managed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object readVARIANT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeVARIANT([In] [MarshalAs(UnmanagedType.Struct)] object val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readBSTRS([In] [MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeBSTRS([In] [MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);

        /// <summary>
        /// Passing ref arr[0] hands native code the address of that element. The array must hold at
        /// least iCount elements from there, because no length check happens here, and a ref to a
        /// lone variable only fits an iCount of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readCHARS([In] ref sbyte pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeCHARS([In] ref sbyte pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readUCHARS([In] ref byte pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUCHARS([In] ref byte pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readSHORTS([In] ref short pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeSHORTS([In] ref short pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readUSHORTS([In] ref ushort pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUSHORTS([In] ref ushort pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readINTS([In] ref int pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeINTS([In] ref int pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readUINTS([In] ref uint pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUINTS([In] ref uint pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readLONGS([In] ref int pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeLONGS([In] ref int pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readULONGS([In] ref uint pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeULONGS([In] ref uint pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readFLOATS([In] ref float pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeFLOATS([In] ref float pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readDOUBLES([In] ref double pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeDOUBLES([In] ref double pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readVARIANTS([In] [MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeVARIANTS([In] [MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        /// <summary>
        /// EditorBrowsableState.Never only hides this member from IntelliSense. It still compiles
        /// and can be called like any other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Init2([In] _eAnsStreamType eStreamType);

        /// <summary>
        /// Any COM object or runtime callable wrapper can be assigned here and is passed as a raw
        /// IUnknown. The getter returns an object that callers must cast to a specific interface
        /// before using it.
        /// </summary>
        public virtual extern object Storage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// In COM interop, these bool parameters marshal by default as VARIANT_BOOL, so true
        /// crosses as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void InitForSectioning([In] bool bForSave, [In] bool bCompressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Init3([In] _eAnsStreamType eStreamType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupForSectioning();

        /// <summary>
        /// These methods are the full 64-bit unsigned counterparts of readUINT and writeUINT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong readUINT64();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUINT64([In] ulong val);

        /// <summary>
        /// This matches readLONGS, except that iCount is a 64-bit unsigned value. The buffer rule
        /// is the same: the memory starting at pVal must hold iCount ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readLONGS2([In] ref int pVal, [In] ulong iCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeLONGS2([In] ref int pVal, [In] ulong iCount);
    }
}
