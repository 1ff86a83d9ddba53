#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// The GUID must equal the interface ID the COM server registers, or the cast from a COM object
	/// to this interface fails with an InvalidCastException. ComImport marks the type as defined in
	/// COM, and InterfaceIsDual lets it be called through the vtable or through IDispatch::Invoke.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("d95e0c06-1572-486b-928e-56520793bf7a")]
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAQWAStartingPositions
	{
		#region IAQWAStartingPositions Members

		/// <summary>
		/// DispIds are not in declaration order, with 51 first and 1 third. IDispatch callers use
		/// only the number, so each attribute must match the server's value even though vtable
		/// callers ignore it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(51)]
		uint ID
		{
			[System.Runtime.InteropServices.DispId(51)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// The enum is marshalled as its underlying integer type. A value the server returns that
		/// has no named member still arrives as a plain number cast to the enum.
		/// </summary>
		[System.Runtime.InteropServices.DispId(52)]
		KAQWAClassID Class
		{
			[System.Runtime.InteropServices.DispId(52)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// Each accessor takes its own vtable slot, getter before setter, so this property fills
		/// two consecutive slots. Swapping accessors or members, or adding one, moves every later
		/// slot and breaks early-bound calls against the existing server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string Name
		{
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			
			get;

			// The string is passed as a BSTR in one direction only. A null managed string goes
			// across as a null BSTR, and what the server does with that is up to the server.
			[System.Runtime.InteropServices.DispId(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}


		/// <summary>
		/// bool on a COM interface marshals as VARIANT_BOOL by default, so the server's -1 or 0
		/// becomes true or false here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(64)]
		bool IsPropagated
		{
			[System.Runtime.InteropServices.DispId(64)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		[System.Runtime.InteropServices.DispId(65)]
		bool IsLinked
		{
			[System.Runtime.InteropServices.DispId(65)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// Read-only in this declaration, so it has one vtable slot. Adding a setter here would
		/// need a matching slot on the server and would move all following members.
		/// </summary>
		[System.Runtime.InteropServices.DispId(63)]
		string LinkedItemName
		{
			[System.Runtime.InteropServices.DispId(63)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// Same BStr get and set pairing as Name, under DispId 5. Both accessors must keep the same
		/// number, because IDispatch tells get from put by the invoke flags, not by the DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		string NameSuffix
		{
			[System.Runtime.InteropServices.DispId(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			
			get;

			[System.Runtime.InteropServices.DispId(5)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}


		/// <summary>
		/// Another two-slot string property. The value is copied into a new BSTR for each call, so
		/// changing the returned managed string does not change the server's value.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		string Hash
		{
			[System.Runtime.InteropServices.DispId(6)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			
			get;

			[System.Runtime.InteropServices.DispId(6)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}


		/// <summary>
		/// Readable and writable under DispId 53. The next member, under DispId 54, has only a
		/// getter, so the two differ in slot count.
		/// </summary>
		[System.Runtime.InteropServices.DispId(53)]
		string Image
		{
			[System.Runtime.InteropServices.DispId(53)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			
			get;

			[System.Runtime.InteropServices.DispId(53)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}


		/// <summary>
		/// Getter only, under DispId 54, so the next DispId, 55, belongs to ChildrenCount.
		/// </summary>
		[System.Runtime.InteropServices.DispId(54)]
		string SelectedImage
		{
			[System.Runtime.InteropServices.DispId(54)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// A count read fresh from the server on every access. Code that loops over get_Children
		/// should read it once and allow for the server changing it between calls.
		/// </summary>
		[System.Runtime.InteropServices.DispId(55)]
		int ChildrenCount
		{
			[System.Runtime.InteropServices.DispId(55)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		[System.Runtime.InteropServices.DispId(56)]
		int PropertiesCount
		{
			[System.Runtime.InteropServices.DispId(56)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// A void method taking a DispId and an object passed as IDispatch. The argument must be a
		/// COM-visible object or null, or marshalling throws before the server is reached. A
		/// failing HRESULT from the server is turned into an exception because PreserveSig is not
		/// set.
		/// </summary>
		[System.Runtime.InteropServices.DispId(59)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		
		void ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);


		/// <summary>
		/// Read and write under DispId 4. The setter sends the enum's integer value as it stands;
		/// nothing on this side checks that it is a named member.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		KAQWAUpdateType UpdateType
		{
			[System.Runtime.InteropServices.DispId(4)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(4)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Paired bool accessors under DispId 7, both marshalled as VARIANT_BOOL.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		bool ShowIfBetaOnly
		{
			[System.Runtime.InteropServices.DispId(7)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(7)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Read-only enum value under DispId 60. Like all other getters here, it goes to the server
		/// on each read and is not cached.
		/// </summary>
		[System.Runtime.InteropServices.DispId(60)]
		KAQWAIconState UptoDateState
		{
			[System.Runtime.InteropServices.DispId(60)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		[System.Runtime.InteropServices.DispId(61)]
		bool IsAnalysisSpecific
		{
			[System.Runtime.InteropServices.DispId(61)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		[System.Runtime.InteropServices.DispId(62)]
		bool IsHiddenFromTree
		{
			[System.Runtime.InteropServices.DispId(62)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}


		/// <summary>
		/// Declared as a method whose name starts with get_, so managed callers call it directly.
		/// The return is taken as a BSTR, and a failing HRESULT for an unknown DispId surfaces as a
		/// COMException.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		
		string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);


		/// <summary>
		/// Takes a DispId and returns an enum from the server. It has no MarshalAs attributes, so
		/// the default integer marshalling applies to both the argument and the result.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);


		/// <summary>
		/// The result is marshalled as a VARIANT, so the managed value's type depends on what the
		/// server puts in it. A COM object comes back as a runtime callable wrapper that callers
		/// must cast, and an empty VARIANT comes back as null. The index is passed unchecked.
		/// </summary>
		[System.Runtime.InteropServices.DispId(57)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		
		object get_Children([System.Runtime.InteropServices.In] int i);


		/// <summary>
		/// A double passed as an 8-byte VT_R8 in both directions, under DispId 101. The DispIds
		/// from 101 to 109 run in step with the declaration order up to DZ.
		/// </summary>
		[System.Runtime.InteropServices.DispId(101)]
		double X
		{
			[System.Runtime.InteropServices.DispId(101)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(101)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(102)]
		double Y
		{
			[System.Runtime.InteropServices.DispId(102)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(102)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(103)]
		double Z
		{
			[System.Runtime.InteropServices.DispId(103)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(103)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Read and write double under DispId 104. Its two accessors follow those of Z in the
		/// vtable.
		/// </summary>
		[System.Runtime.InteropServices.DispId(104)]
		double RX
		{
			[System.Runtime.InteropServices.DispId(104)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(104)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(105)]
		double RY
		{
			[System.Runtime.InteropServices.DispId(105)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(105)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(106)]
		double RZ
		{
			[System.Runtime.InteropServices.DispId(106)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(106)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Read and write double under DispId 107. After DZ at 109, the next member, CX, jumps to
		/// DispId 114, while DispIds 110 to 113 go to members declared later in this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(107)]
		double DX
		{
			[System.Runtime.InteropServices.DispId(107)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(107)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(108)]
		double DY
		{
			[System.Runtime.InteropServices.DispId(108)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(108)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(109)]
		double DZ
		{
			[System.Runtime.InteropServices.DispId(109)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(109)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// DispIds 114 to 116 sit out of step with the order of the members that follow. A
		/// late-bound caller using 114 reaches this property even though members with lower DispIds
		/// come after it in the vtable.
		/// </summary>
		[System.Runtime.InteropServices.DispId(114)]
		double CX
		{
			[System.Runtime.InteropServices.DispId(114)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(114)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(115)]
		double CY
		{
			[System.Runtime.InteropServices.DispId(115)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(115)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		[System.Runtime.InteropServices.DispId(116)]
		double CZ
		{
			[System.Runtime.InteropServices.DispId(116)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(116)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// A 32-bit unsigned value under DispId 111. It marshals as VT_UI4, so values above
		/// Int32.MaxValue stay intact.
		/// </summary>
		[System.Runtime.InteropServices.DispId(111)]
		uint Structure
		{
			[System.Runtime.InteropServices.DispId(111)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(111)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Enum property under DispId 110, declared after Structure at 111. Its vtable position
		/// follows this source order, not the DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(110)]
		KAQWAStartingPositionsDefinition Definition
		{
			[System.Runtime.InteropServices.DispId(110)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(110)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Unsigned 32-bit getter and setter under DispId 113. Values are passed through without
		/// any range check on this side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(113)]
		uint FixedPoint
		{
			[System.Runtime.InteropServices.DispId(113)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(113)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Unsigned 32-bit property under DispId 117, the highest number in the interface, declared
		/// just before the final method.
		/// </summary>
		[System.Runtime.InteropServices.DispId(117)]
		uint ReferencePoint
		{
			[System.Runtime.InteropServices.DispId(117)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[System.Runtime.InteropServices.DispId(117)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
			set;
		}


		/// <summary>
		/// Takes no arguments and returns nothing, so its only managed result is an exception if
		/// the server returns a failing HRESULT. As the last member it fills the last vtable slot,
		/// and new members added after it leave all earlier slots in place.
		/// </summary>
		[System.Runtime.InteropServices.DispId(112)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void StateCheck();

		#endregion IAQWAStartingPositions Members

	}
}

#pragma warning restore 1591
