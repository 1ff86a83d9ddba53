/*
 * Declares a COM-imported class whose members are all extern, so every property access and method
 * call is forwarded by the runtime to the COM object and no logic runs in managed code. Each
 * get/set pair shares one DispId, which is how a COM property's get and put halves are matched.
 * Values that take an index are exposed as separate get_/set_ methods with an int index rather
 * than as C# properties. IFEComposite instances pass in and out as interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.FEControllerObjects 
{
	/// <summary>
	/// The Guid serves as the CLSID, so `new _FECompositeClass()` creates the COM object.
	/// TypeLibType 2 is TypeLibTypeFlags.FCanCreate. ClassInterface 0 is ClassInterfaceType.None,
	/// so no class interface is generated and only IFEComposite is exposed.
	/// </summary>
	[Guid("93ecde69-2ff2-4172-b089-907dd37f4a78")]
	[ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
	public class _FECompositeClass : IFEComposite
	{
		[DispId(1)]
		public extern virtual int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(2)]
		public extern virtual int ActiveLayer { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(3)]
		public extern virtual int NumLayers { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(4)]
		public extern virtual bool IsSymmetric { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// get_LayerMatId and set_LayerMatId share DispId 5 and together form one parameterized COM
		/// property. C# cannot declare a named indexed property, so the two halves appear as
		/// separate methods. The index is passed through unchecked, and any range handling happens
		/// in the COM object.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual uint get_LayerMatId(int index);

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_LayerMatId(int index, [In] uint newVal);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double get_LayerThickness(int index);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_LayerThickness(int index, [In] double newVal);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double get_LayerOrientAngle(int index);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_LayerOrientAngle(int index, [In] double newVal);

		[DispId(8)]
		public extern virtual double NonStructuralMass { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(9)]
		public extern virtual double Offset { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// pComp is marshalled as an interface pointer, and the comparison itself runs entirely
		/// inside the COM object.
		/// </summary>
		[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pComp);

		[DispId(11)]
		public extern virtual double GlobalAngle { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void InitComposite([In] int numLayers);

		[DispId(13)]
		public extern virtual int origId { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(14)]
		public extern virtual _eFEMShellOffsetType OffsetType { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(15)]
		public extern virtual bool IsShell { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
