namespace Melmedex.Common.Interop.WBPostServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.WBUnitTypes;
	
	/// <summary>
	/// Auto-generated class providing implementation C# of the WBPostResultQuery COM server class.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)(2)))]
	[Guid("7B026E0B-3272-469B-AA87-9868B961CC8F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostResultQueryClass : IWBPostResultQuery, IWBPostResultQueryComposite
	{
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(1)))]
		public virtual extern string Filename
		{
			// The getter and setter repeat the property's DispId 1, so late-bound callers reach
			// the same server member for reads and writes. Change all three ids together.
			[DispId(((int)(1)))]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The value is marshalled in only, as a BSTR. A null string crosses as a null BSTR,
			// not as an empty one.
			[DispId(((int)(1)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(2)))]
		public virtual extern string Expression
		{
			[DispId(((int)(2)))]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(2)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(3)))]
		public virtual extern Melmedex.Common.Interop.WBPostServer.WBPostCoordSystemMode CoordinateSystemMode
		{
			// Enum values cross as their underlying integer. C# allows any integer to be cast to
			// the enum, so the server receives whatever value is set, named or not.
			[DispId(((int)(3)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(3)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(4)))]
		public virtual extern IWBPostCoordSystem CoordinateSystem
		{
			// Both directions marshal an interface pointer, so the value assigned must be an
			// object that exposes IWBPostCoordSystem to COM.
			[DispId(((int)(4)))]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(4)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(6)))]
		public virtual extern int DataSet
		{
			// DataSet uses id 6, while Driver, declared further down, uses 5. The ids are fixed by
			// the server, not by declaration order, so reordering members must leave each id as it
			// is.
			[DispId(((int)(6)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(6)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(7)))]
		public virtual extern double TimeFrequency
		{
			[DispId(((int)(7)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(7)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(8)))]
		public virtual extern double PhaseAngle
		{
			[DispId(((int)(8)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(8)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(9)))]
		public virtual extern Melmedex.Common.Interop.WBPostServer.WBPostIntegrationPointResult IntegrationOptions
		{
			[DispId(((int)(9)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(9)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(10)))]
		public virtual extern Melmedex.Common.Interop.WBPostServer.WBPostShellFace ShellFace
		{
			[DispId(((int)(10)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(10)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(11)))]
		public virtual extern int ShellLayer
		{
			[DispId(((int)(11)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(11)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(5)))]
		public virtual extern Melmedex.Common.Interop.WBPostServer.WBPostDataDriver Driver
		{
			// Id 5 falls between CoordinateSystem (4) and DataSet (6). Moving this block does not
			// change the id the server answers to.
			[DispId(((int)(5)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(5)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(12)))]
		public virtual extern int CrackID
		{
			[DispId(((int)(12)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(12)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(13)))]
		public virtual extern int StartContour
		{
			// StartContour, EndContour and ActiveContour are independent int properties with ids
			// 13 to 15. Nothing in this class makes ActiveContour lie between the other two.
			[DispId(((int)(13)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(13)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(14)))]
		public virtual extern int EndContour
		{
			[DispId(((int)(14)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(14)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQuery COM class.
		/// </summary>
		[DispId(((int)(15)))]
		public virtual extern int ActiveContour
		{
			[DispId(((int)(15)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(15)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQueryComposite COM class.
		/// </summary>
		public virtual extern string Name
		{
			// The composite members carry no DispId, unlike the query members above, which use ids
			// 1 to 15 in this class.
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostResultQueryComposite COM class.
		/// </summary>
		public virtual extern int NumChildren
		{
			// Read-only here. The child set changes only through AddChild and RemoveChild.
			// get_ChildName looks up a child by int position, while get_Child looks it up by name.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Auto-generated method for the WBPostResultQueryComposite COM class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string get_ChildName([In()] int iChild);
		
		/// <summary>
		/// Auto-generated method for the WBPostResultQueryComposite COM class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IWBPostResultQueryComposite get_Child([In()] [MarshalAs(UnmanagedType.BStr)] string name);
		
		/// <summary>
		/// Auto-generated method for the WBPostResultQueryComposite COM class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddChild([In()] [MarshalAs(UnmanagedType.Interface)] IWBPostResultQueryComposite child, [In()] [MarshalAs(UnmanagedType.Interface)] IWBPostResultQueryCompositeMaps mapping);
		
		/// <summary>
		/// Auto-generated method for the WBPostResultQueryComposite COM class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveChild([In()] [MarshalAs(UnmanagedType.BStr)] string name);
	}
}
