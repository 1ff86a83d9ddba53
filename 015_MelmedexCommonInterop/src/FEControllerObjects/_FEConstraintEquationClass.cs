/*
 * Declares a COM-imported class whose extern members the runtime forwards to the COM object
 * created from the Guid, with no managed logic or state. Scalar values are properties whose
 * get/set pairs share a DispId. Per-term and per-node values are get_/set_ method pairs with an
 * int index. InitConstraintEquation and InitRBE3 take counts, while NumTerms and NumUMs are
 * read-only, so any sizing of the indexed data is decided inside the COM object rather than here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.FEControllerObjects 
{
	[Guid("0b04409b-dc54-4500-899f-174a78734e17")]
	[ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
	public class _FEConstraintEquationClass : IFEConstraintEquation
	{
		[DispId(1)]
		public extern virtual int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(2)]
		public extern virtual int Set { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void InitConstraintEquation(int numTerms);

		[DispId(4)]
		public extern virtual int NumTerms { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Each get_/set_ pair sharing a DispId (5, 6, 7, 14, 16 and 17) is one parameterized COM
		/// property split into two methods, because C# cannot declare named indexed properties. The
		/// uint values are marshalled as unsigned 32-bit integers, and the index is passed
		/// unchecked.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_NodeId(int index);

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_NodeId(int index, [In] uint newVal);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_DOF(int index);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_DOF(int index, [In] uint newVal);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double get_Coefficient(int index);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_Coefficient(int index, [In] double newVal);

		[DispId(8)]
		public extern virtual int CEtype { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(9)]
		public extern virtual double ConstTerm { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(10)]
		public extern virtual int WeightMethod { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(11)]
		public extern virtual uint MasterNode { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(12)]
		public extern virtual int OrigId { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(13)]
		public extern virtual uint RBE3RefDOF { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_RBE3numNodes(int index);

		[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_RBE3numNodes(int index, [In] uint newVal);

		/// <summary>
		/// The three counts are passed by value with no managed validation, so negative or zero
		/// values reach the COM object unchanged.
		/// </summary>
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void InitRBE3(int numTerms, int numNodes, int numUM);

		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_UMnodes(int index);

		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_UMnodes(int index, [In] uint newVal);

		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_UMcomps(int index);

		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_UMcomps(int index, [In] uint newVal);

		/// <summary>
		/// The getter converts the returned BSTR to a managed string. The setter allocates a BSTR
		/// for the duration of the call, and a null string is passed as a null BSTR.
		/// </summary>
		[DispId(18)]
		public extern virtual string SourceType { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(19)]
		public extern virtual int NumUMs { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
