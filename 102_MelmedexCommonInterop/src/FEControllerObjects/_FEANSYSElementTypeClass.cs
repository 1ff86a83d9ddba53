/*
 * Wraps a native COM object whose members all run in native code: each extern InternalCall member
 * forwards its call to that object, and the C# side holds no data or logic of its own. One
 * instance serves two roles. As IFEANSYSElementType it exposes Name, Description, an integer value
 * indexed by lKeyOpt, Shape and an integer Init. As IAnsMultiplatformStream it offers a typed
 * binary stream with matched read and write calls for scalars, strings, variants and counted runs
 * of values. It can also be set up for sectioning and have its backing storage assigned.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// The Guid is the class ID the runtime uses to create the native object when this class is
    /// constructed, and FCanCreate marks the coclass as creatable. ClassInterfaceType.None means no
    /// class interface is generated, so callers reach the members through the two implemented
    /// interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8E049393-774A-41AE-868D-72F213DDEFA3"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FEANSYSElementTypeClass : IFEANSYSElementType, IAnsMultiplatformStream
    {
        /// <summary>
        /// Read-only. The marshaler turns the returned BSTR into a managed string, and DispId 1 is
        /// the dispatch ID a late-bound IDispatch caller uses.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only like Name, under its own dispatch ID 2.
        /// </summary>
        [DispId(2)]
        public virtual extern string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Getter half of an indexed property. It and set_KeyOpt share DispId 3, so a late-bound
        /// caller sees one property indexed by lKeyOpt. C# has no named indexed properties, so the
        /// property is declared as two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int get_KeyOpt([In] int lKeyOpt);
        /// <summary>
        /// The index comes first and the new value second, matching the getter's single index
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void set_KeyOpt([In] int lKeyOpt, [In] int lValue);
        /// <summary>
        /// Read-write integer whose getter and setter share dispatch ID 4.
        /// </summary>
        [DispId(4)]
        public virtual extern int Shape { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        /// <summary>
        /// Overloads the stream's Init(string, stream type). C# picks between them by argument
        /// types, so Init(3) binds here, to dispatch ID 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Init(int type);

        /// <summary>
        /// The stream is passed as a raw IntPtr. The marshaler does no conversion or reference
        /// counting on it, so keeping it valid for the call is up to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutDSStreamAsLONG(IntPtr st);
        /// <summary>
        /// The stream pointer comes back through pSt as a bare IntPtr, again without any managed
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDSStreamAsLONG(ref IntPtr pSt);
        /// <summary>
        /// Stream-side Init. It takes the file name as a BSTR and the stream kind as a
        /// _eAnsStreamType value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] _eAnsStreamType eStreamType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Commit();

        /// <summary>
        /// Only a setter is declared, so code that reads this property does not compile.
        /// </summary>
        public virtual extern string HeaderStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Write-only in the same way as HeaderStreamName.
        /// </summary>
        public virtual extern string BodyStreamName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Each single-value pair from here moves one value of the managed type shown. CHAR is
        /// sbyte, UCHAR is byte, SHORT and USHORT are 16-bit, INT, LONG and their unsigned forms
        /// are 32-bit, and FLOAT and DOUBLE are float and double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string readBSTR();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeBSTR([In, MarshalAs(UnmanagedType.BStr)] string val);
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
        /// LONG maps to C# int because a COM LONG is 32 bits. readLONG and readINT therefore return
        /// the same managed type, though they are separate native calls.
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
        /// The VARIANT is marshaled to and from object, so the managed type depends on the
        /// variant's type tag; a VT_I4 arrives as a boxed int, for example.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object readVARIANT();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeVARIANT([In, MarshalAs(UnmanagedType.Struct)] object val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);
        /// <summary>
        /// Counted forms take a reference to the first value plus iCount. For blittable element
        /// types the reference reaches native code as a pointer, so callers pass a slot such as ref
        /// buf[0] of an array holding at least iCount items. An example is ref buf[0] with iCount
        /// 16 for a 16-item buffer.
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
        public virtual extern void readVARIANTS([In, MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeVARIANTS([In, MarshalAs(UnmanagedType.Struct)] ref object pVal, [In] int iCount);

        #region IAnsMultiplatformStream Members

        /// <summary>
        /// EditorBrowsable Never hides this member, Init3 and InitForSectioning from IntelliSense.
        /// It does not stop them from being called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Init2([In] _eAnsStreamType eStreamType);
        /// <summary>
        /// Marshaled as IUnknown in both directions, so managed code sees an untyped object.
        /// Casting that object to a specific COM interface performs a QueryInterface on it.
        /// </summary>
        public virtual extern object Storage
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Both flags are plain bools in C#. COM interop marshals them by default as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void InitForSectioning([In] bool bForSave, [In] bool bCompressed);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init3([In] _eAnsStreamType eStreamType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupForSectioning();

        /// <summary>
        /// Adds a 64-bit unsigned scalar pair alongside the 32-bit ULONG pair above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong readUINT64();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeUINT64([In] ulong val);
        /// <summary>
        /// Same pointer-plus-count shape as readLONGS, but the count is a ulong. Runs longer than
        /// int.MaxValue values can therefore be requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readLONGS2([In] ref int pVal, [In] ulong iCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void writeLONGS2([In] ref int pVal, [In] ulong iCount);

        #endregion
    }
}
