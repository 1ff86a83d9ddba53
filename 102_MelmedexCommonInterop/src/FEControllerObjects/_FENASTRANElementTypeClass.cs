/*
 * Exposes a native COM object to .NET: every member is an extern InternalCall stub, so the runtime
 * forwards each call to the native object, and constructing the class with new creates that object
 * from the CLSID in its Guid attribute. The class implements an element-type interface and a
 * multiplatform stream interface together, so one native instance answers both the typed read and
 * write calls and the Name, Description and Shape properties. With ClassInterfaceType.None no
 * class interface is generated. There are no fields, so all state lives in the native object, and
 * a failing HRESULT comes back as a COMException.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Represents a class wrapping the FENASTRANElementType coclass.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("9364b45f-657d-4134-95e0-6f3036540138")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FENASTRANElementTypeClass : IFENASTRANElementType, Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
		/// <summary>
		/// Commit takes no arguments and returns nothing, so a native failure can surface only as
		/// an exception thrown from its HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Commit();
		/// <summary>
		/// The marshaller converts the returned BSTR into a .NET string and then frees the BSTR, so
		/// the caller has nothing to release.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string readBSTR();
		/// <summary>
		/// The string is copied into a temporary BSTR for the call and freed afterwards by the
		/// marshaller; a null string crosses as a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void writeBSTR([In, MarshalAs(UnmanagedType.BStr)] string val);
		/// <summary>
		/// CHAR maps to sbyte and UCHAR to byte, so the same stored byte 0xFF reads as -1 through
		/// readCHAR and as 255 through readUCHAR.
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
		/// LONG maps to a 32-bit int, the same width as readINT, and ULONG likewise matches UINT;
		/// only the UINT64 pair below carries 64 bits.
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
		/// The VARIANT is converted to a boxed .NET object, for example VT_I4 to int and VT_BSTR to
		/// string, so callers must test or cast the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object readVARIANT();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void writeVARIANT([In, MarshalAs(UnmanagedType.Struct)] object val);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void readBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void writeBSTRS([In, MarshalAs(UnmanagedType.BStr)] ref string pVal, [In] int iCount);
		/// <summary>
		/// For blittable element types the runtime passes the address of the referenced value, so
		/// the usual call is readCHARS(ref buffer[0], count) with a buffer holding at least count
		/// elements.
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
		/// <summary>
		/// EditorBrowsableState.Never hides Init2, InitForSectioning and the single-argument Init3
		/// from IntelliSense, but they stay public and callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Init2([In] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
		/// <summary>
		/// With no MarshalAs, the two bools are marshalled as VARIANT_BOOL by default on a COM
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void InitForSectioning([In] bool bForSave, [In] bool bCompressed);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Init3([In] Melmedex.Common.Interop.AnsCoreObjects._eAnsStreamType eStreamType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CleanupForSectioning();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong readUINT64();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void writeUINT64([In] ulong val);
		/// <summary>
		/// Same element type as readLONGS, but the count is a ulong, so counts above int.MaxValue
		/// (2,147,483,647) can be expressed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void readLONGS2([In] ref int pVal, [In] ulong iCount);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void writeLONGS2([In] ref int pVal, [In] ulong iCount);

		// Properties
		[DispId(1)]
		public virtual extern string Name
		{
			// Name and Description have only getters, so this class offers no way to assign them;
			// Shape is the one DispId property with a setter.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		public virtual extern string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// DispIds 1 to 3 let late-bound IDispatch callers reach Name, Description and Shape by
		/// number.
		/// </summary>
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
		/// Overload resolution picks by argument types: Init(3) binds here, while Init(path,
		/// streamType) binds to the two-argument form; only this overload carries a DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Init(int type);
		/// <summary>
		/// An IntPtr crosses unchanged, with no conversion or reference counting by the marshaller,
		/// unlike the IUnknown-typed Storage property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutDSStreamAsLONG(IntPtr st);
		/// <summary>
		/// The native side writes the pointer through the ref argument, so the caller's IntPtr
		/// variable holds the result once the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDSStreamAsLONG(ref IntPtr pSt);

		/// <summary>
		/// The header and body stream names are set-only: they can be assigned but not read back
		/// through this class.
		/// </summary>
		public virtual extern string HeaderStreamName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern string BodyStreamName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Marshalled as IUnknown, so any COM object can be assigned; the getter returns a runtime
		/// callable wrapper that must be cast to a specific interface, and that cast performs
		/// QueryInterface.
		/// </summary>
		public virtual extern object Storage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}
        /// <summary>
        /// Unlike the hidden single-argument Init3, this overload is visible and takes an existing
        /// stream object marshalled as an interface pointer; a managed object passed here reaches
        /// native code through a COM callable wrapper.
        /// </summary>
        [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Init3([In,MarshalAs(UnmanagedType.Interface)] object ansStream, [In] _eAnsStreamType eStreamType);

	}
}
