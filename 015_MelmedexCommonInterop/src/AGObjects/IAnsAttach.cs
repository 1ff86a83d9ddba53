/*
 * Declares the managed face of a dual COM interface through which .NET code reads and writes the
 * settings of a native object and invokes its operations; the interface holds no state, so every
 * member call goes through the runtime's COM wrapper to that object. Each member carries a DispId
 * that late-bound callers use to reach it. Early-bound calls instead use vtable slots fixed by the
 * order in which members and accessors are declared. Strings cross as BSTR, yes/no switches as
 * melvirenYN, and other settings as int, double or other agmTypes enumerations. Related objects
 * come back as the typed IAnsAttachParam, as a plain IDispatch object, or as a raw IntPtr.
 */
#pragma warning disable 1591
#pragma warning disable 618
#pragma warning disable 1574
#pragma warning disable 108

namespace Melmedex.Common.Interop.AGObjects
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The GUID is the interface identifier the runtime asks for when a COM object is cast to
	/// IAnsAttach, so changing it makes that cast fail with InvalidCastException. ComImport means
	/// there is no managed implementation: instances exist only as wrappers around native objects.
	/// The dual setting lets a caller reach members either by vtable slot or by DispId through
	/// IDispatch, so inserting, removing or reordering members here would shift every later slot
	/// and send early-bound calls to the wrong native entry.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("b3a16d41-8b51-42fd-9bd2-4a34772d85d4")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public interface IAnsAttach
	{
		
		#region Properties
		
		#region NumChildren
		/// <summary>
		/// Read-only count: with no setter declared, an assignment to it does not compile. Child,
		/// further down, is the member here that takes an int index and returns a child object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int NumChildren
		{
			// InternalCall marks the accessor as having no managed body, so the call is handed to
			// the COM wrapper. The property and its accessor both carry DispId 1, and the two
			// numbers must stay equal.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
		}
		#endregion NumChildren
		
		#region Name
		/// <summary>
		/// On read, the marshaller converts the returned BSTR into a managed string and frees the
		/// native copy, so the caller owns only the managed string.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// On write, the marshaller builds a temporary BSTR from the string for the length of
			// the call and releases it afterwards, so the native side has to copy the text if it
			// keeps it.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion Name
		
		#region AltName
		/// <summary>
		/// Same BSTR pattern as Name but a separate DispId 3. Swapping the two numbers would make
		/// late-bound writes to one property land in the other.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		string AltName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion AltName
		
		#region CAD
		/// <summary>
		/// Plain 32-bit integer. The In marking on the setter changes nothing for a value type,
		/// because the int is copied into the call either way.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		int CAD
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion CAD
		
		#region SourceName
		/// <summary>
		/// Read/write BSTR. SetCADSource also takes a string named sourceName, together with a
		/// second string naming a plug-in.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		string SourceName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion SourceName
		
		#region ParasolidConversion
		/// <summary>
		/// Yes/no flags across this interface use the global::Melmedex.Common.Interop.agmTypes.melvirenYN enumeration rather than bool, so the
		/// native side sees its own enumeration values instead of a VARIANT_BOOL.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		Melmedex.Common.Interop.agmTypes.melvirenYN ParasolidConversion
		{
			// The enumeration crosses the boundary as its underlying integer. An integer the
			// native side returns that matches no named melvirenYN member still arrives as a
			// melvirenYN value without any error, so a switch over the named members needs a
			// default branch.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		#endregion ParasolidConversion
		
		#region Units
		/// <summary>
		/// Plain integer setting; this declaration attaches no unit or range to it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		int Units
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Units
		
		#region BasePlane
		/// <summary>
		/// Getter only, so the value cannot be written through this property. PutBasePlane takes an
		/// IDispatch object rather than a string, so a string read here cannot be passed straight
		/// back to set it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		string BasePlane
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		#endregion BasePlane
		
		#region Operation
		/// <summary>
		/// Typed as valteFenType although named Operation; values must come from that
		/// enumeration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		Melmedex.Common.Interop.agmTypes.valteFenType Operation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			get;
			// Any int can be cast to valteFenType and assigned here. C# performs no range check on
			// enum casts, so an out-of-range code reaches the native setter unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Operation
		
		#region AttachTargets
		/// <summary>
		/// Plain integer setting. It crosses as a 32-bit int, and no bounds are applied in this
		/// declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		int AttachTargets
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion AttachTargets
		
		#region NumBodies
		/// <summary>
		/// Read-only count. AddBody and ClearBodies are the interface's members that add or clear
		/// body objects.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		int NumBodies
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			get;
		}
		#endregion NumBodies
		
		#region Refresh
		/// <summary>
		/// Although the name reads like an action, this is declared as a read/write int property.
		/// Reading it calls the getter with DispId 12, and an assignment such as x.Refresh = 1
		/// calls the setter with the same DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		int Refresh
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Refresh
		
		#region SolidBodies
		/// <summary>
		/// Numbering jumps from 12 to 20 here. DispIds need not be contiguous, but each number
		/// identifies its member to late-bound callers, so the existing values have to stay as they
		/// are.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(20)]
		Melmedex.Common.Interop.agmTypes.melvirenYN SolidBodies
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(20)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(20)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion SolidBodies
		
		#region SurfaceBodies
		/// <summary>
		/// Another melvirenYN switch, with the same enum marshalling as SolidBodies but its own
		/// DispId 21.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		Melmedex.Common.Interop.agmTypes.melvirenYN SurfaceBodies
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion SurfaceBodies
		
		#region LineBodies
		/// <summary>
		/// Third switch in the consecutive 20–22 run, also melvirenYN and read/write.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		Melmedex.Common.Interop.agmTypes.melvirenYN LineBodies
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion LineBodies
		
		#region AttachParameters
		/// <summary>
		/// Integer rather than global::Melmedex.Common.Interop.agmTypes.melvirenYN, unlike the neighbouring flags; values outside the native
		/// side's accepted codes are not checked here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		int AttachParameters
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			get;
			// The setter passes the raw int by value, so any 32-bit value, including negative
			// ones, reaches the native side.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion AttachParameters
		
		#region ParamKey
		/// <summary>
		/// Key strings paired with a matching global::Melmedex.Common.Interop.agmTypes.melvirenYN switch (parameters, attributes, named
		/// selections, coordinate systems) select which items the switch applies to.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(24)]
		string ParamKey
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(24)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// Setter for the key string. Its BSTR is freed after the call returns, as with the
			// other string setters.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(24)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion ParamKey
		
		#region AutoPromoteParams
		/// <summary>
		/// melvirenYN switch with DispId 25, directly after ParamKey's 24.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(25)]
		Melmedex.Common.Interop.agmTypes.melvirenYN AutoPromoteParams
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(25)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(25)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion AutoPromoteParams
		
		#region Attributes
		/// <summary>
		/// The name refers to this COM property, not to .NET attributes. Its value is a melvirenYN
		/// switch, and AttachAttributeKey follows it with DispId 27.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		Melmedex.Common.Interop.agmTypes.melvirenYN Attributes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(26)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(26)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Attributes
		
		#region AttachAttributeKey
		/// <summary>
		/// String key with BSTR marshalling in both directions, matching ParamKey's pattern.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(27)]
		string AttachAttributeKey
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(27)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(27)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion AttachAttributeKey
		
		#region NamedSelections
		/// <summary>
		/// melvirenYN switch; NamedSelectionKey carries the string with the next DispId, 29.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		Melmedex.Common.Interop.agmTypes.melvirenYN NamedSelections
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(28)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(28)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion NamedSelections
		
		#region NamedSelectionKey
		/// <summary>
		/// String key for the NamedSelections switch, marshalled as BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		string NamedSelectionKey
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(29)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(29)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion NamedSelectionKey
		
		#region ProcessMaterial
		/// <summary>
		/// melvirenYN switch at DispId 30. The next member jumps to 40.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(30)]
		Melmedex.Common.Interop.agmTypes.melvirenYN ProcessMaterial
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(30)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(30)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion ProcessMaterial
		
		#region AnalysisType
		/// <summary>
		/// DispId 40 opens a new numbered run. The value is a bare int rather than an agmTypes
		/// enumeration, so any integer compiles.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(40)]
		int AnalysisType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(40)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(40)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion AnalysisType
		
		#region UseAssociativity
		/// <summary>
		/// melvirenYN switch with DispId 41.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(41)]
		Melmedex.Common.Interop.agmTypes.melvirenYN UseAssociativity
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(41)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(41)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion UseAssociativity
		
		#region CoordSystems
		/// <summary>
		/// melvirenYN switch; CoordSystemsKey holds the string that goes with it, at DispId 43.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(42)]
		Melmedex.Common.Interop.agmTypes.melvirenYN CoordSystems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(42)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(42)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion CoordSystems
		
		#region CoordSystemsKey
		/// <summary>
		/// BSTR key string with the same get/set marshalling as the other key properties.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(43)]
		string CoordSystemsKey
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(43)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(43)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		#endregion CoordSystemsKey
		
		#region AttachPoints
		/// <summary>
		/// melvirenYN switch at DispId 44.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(44)]
		Melmedex.Common.Interop.agmTypes.melvirenYN AttachPoints
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(44)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(44)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion AttachPoints
		
		#region SaveModifiedCADFile
		/// <summary>
		/// melvirenYN switch at DispId 45. This declaration does not tie it to any file-writing
		/// call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(45)]
		Melmedex.Common.Interop.agmTypes.melvirenYN SaveModifiedCADFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(45)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(45)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion SaveModifiedCADFile
		
		#region UseInstances
		/// <summary>
		/// melvirenYN switch at DispId 46.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(46)]
		Melmedex.Common.Interop.agmTypes.melvirenYN UseInstances
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(46)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(46)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion UseInstances
		
		#region DoSmartUpdate
		/// <summary>
		/// melvirenYN switch at DispId 47.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(47)]
		Melmedex.Common.Interop.agmTypes.melvirenYN DoSmartUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(47)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(47)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion DoSmartUpdate
		
		#region ComparePartsOnUpdate
		/// <summary>
		/// Integer code, not global::Melmedex.Common.Interop.agmTypes.melvirenYN, so it may carry more than two states.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(48)]
		int ComparePartsOnUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(48)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(48)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion ComparePartsOnUpdate
		
		#region ComparePartsTolerance
		/// <summary>
		/// Declared as int, unlike StitchTolerance, which is a double, so only whole numbers cross.
		/// A C# value of 2.7 needs an explicit cast and arrives as 2, and 0.5 arrives as 0.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(49)]
		int ComparePartsTolerance
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(49)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(49)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion ComparePartsTolerance
		
		#region DecomposeDisjointFaces
		/// <summary>
		/// melvirenYN switch at DispId 50.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(50)]
		Melmedex.Common.Interop.agmTypes.melvirenYN DecomposeDisjointFaces
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(50)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(50)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion DecomposeDisjointFaces
		
		#region SecondaryImport
		/// <summary>
		/// Plain int setting at DispId 51.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(51)]
		int SecondaryImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(51)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(51)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion SecondaryImport
		
		#region STLSDTAlgorithm
		/// <summary>
		/// Integer code at DispId 52. Only the int type is fixed here, not the set of accepted
		/// values.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(52)]
		int STLSDTAlgorithm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(52)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(52)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLSDTAlgorithm
		
		#region STLCurvatureAlgorithmSharpEdgesAngle
		/// <summary>
		/// Crosses as an 8-byte IEEE double. NaN and infinities pass through the marshaller
		/// unchanged, and this declaration sets no unit for the angle.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(53)]
		double STLCurvatureAlgorithmSharpEdgesAngle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(53)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(53)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLCurvatureAlgorithmSharpEdgesAngle
		
		#region STLCurvatureAlgorithmPlanesToleranceAngle
		/// <summary>
		/// Double setting at DispId 54, marshalled like the neighbouring angle properties.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(54)]
		double STLCurvatureAlgorithmPlanesToleranceAngle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(54)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(54)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLCurvatureAlgorithmPlanesToleranceAngle
		
		#region STLCurvatureAlgorithmIgnoreSecondaryNodes
		/// <summary>
		/// melvirenYN switch sitting among the double-valued STL settings.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(55)]
		Melmedex.Common.Interop.agmTypes.melvirenYN STLCurvatureAlgorithmIgnoreSecondaryNodes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(55)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(55)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLCurvatureAlgorithmIgnoreSecondaryNodes
		
		#region STLAngleAlgorithmCutAngle
		/// <summary>
		/// Double at DispId 56. The value is sent as is, with no range applied here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(56)]
		double STLAngleAlgorithmCutAngle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(56)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(56)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLAngleAlgorithmCutAngle
		
		#region STLAngleAlgorithmToleranceAngle
		/// <summary>
		/// Double at DispId 57, marshalled like STLAngleAlgorithmCutAngle.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(57)]
		double STLAngleAlgorithmToleranceAngle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(57)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(57)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion STLAngleAlgorithmToleranceAngle
		
		#region CleanGeomOnImport
		/// <summary>
		/// melvirenYN switch at DispId 58.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(58)]
		Melmedex.Common.Interop.agmTypes.melvirenYN CleanGeomOnImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(58)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(58)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion CleanGeomOnImport
		
		#region StitchSurfacesOnImport
		/// <summary>
		/// Unlike the melvirenYN switches around it, this is a plain int, so it can carry codes
		/// other than the two enumeration states.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(59)]
		int StitchSurfacesOnImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(59)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(59)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion StitchSurfacesOnImport
		
		#region SimplifyGeom
		/// <summary>
		/// melvirenYN switch at DispId 60.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(60)]
		Melmedex.Common.Interop.agmTypes.melvirenYN SimplifyGeom
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(60)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(60)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion SimplifyGeom
		
		#region Healing
		/// <summary>
		/// melvirenYN switch at DispId 61.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(61)]
		Melmedex.Common.Interop.agmTypes.melvirenYN Healing
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(61)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(61)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Healing
		
		#region Cleaning
		/// <summary>
		/// Typed as ansCleanLevel, a third agmTypes enumeration besides melvirenYN and
		/// valteFenType. It crosses as its underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(62)]
		Melmedex.Common.Interop.agmTypes.ansCleanLevel Cleaning
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(62)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(62)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion Cleaning
		
		#region GAMBITGeometryType
		/// <summary>
		/// Plain int at DispId 63, with no enumeration type attached.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(63)]
		int GAMBITGeometryType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(63)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(63)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion GAMBITGeometryType
		
		#region TrimNurbsSurfaces
		/// <summary>
		/// melvirenYN switch at DispId 64.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(64)]
		Melmedex.Common.Interop.agmTypes.melvirenYN TrimNurbsSurfaces
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(64)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(64)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion TrimNurbsSurfaces
		
		#region StitchTolerance
		/// <summary>
		/// DispId 66 follows 64; 65 is not used by this interface. The value is a double, so
		/// fractional tolerances cross intact.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(66)]
		double StitchTolerance
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(66)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(66)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion StitchTolerance
		
		#region ImportFacetQuality
		/// <summary>
		/// Int setting at DispId 67. Numbering jumps to 80 after it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(67)]
		int ImportFacetQuality
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(67)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(67)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		#endregion ImportFacetQuality
		
		#region ModelType
		/// <summary>
		/// Read-only ansBodyType at DispId 80. Only the getter exists, so the value can be read but
		/// not assigned through this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(80)]
		Melmedex.Common.Interop.agmTypes.ansBodyType ModelType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(80)]
			get;
		}
		#endregion ModelType
		
		#region PmAssembly
		/// <summary>
		/// Returned as IntPtr holding an IDispatch pointer; the caller receives a raw pointer,
		/// not a runtime-managed wrapper, and handles its reference count itself.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(81)]
		System.IntPtr PmAssembly
		{
			// SysInt makes the value pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit
			// one. IntPtr.Zero is the value to test for before turning it into an object, for
			// example with Marshal.GetObjectForIUnknown.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(81)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SysInt)]
			get;
		}
		#endregion PmAssembly
		
		#region State
		[System.Runtime.InteropServices.DispIdAttribute(82)]
		Melmedex.Common.Interop.agmTypes.ansFeatureState State
		{
			// Read-only ansFeatureState. ModelState, further down, is a method that returns a
			// plain int instead.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(82)]
			get;
		}
		#endregion State
		#endregion Properties
		
		#region Methods
		
		#region IsGenerated
		/// <summary>
		/// Methods start at DispId 101. This int result cannot be used directly as a C# condition,
		/// so each caller picks which values count as true. Because these members do not preserve
		/// signatures, a failing HRESULT from the native call becomes a managed exception rather
		/// than a return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		int IsGenerated();
		#endregion
		
		#region FeatureType
		/// <summary>
		/// Returns a bare int at DispId 102; no enumeration type maps its values here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		int FeatureType();
		#endregion
		
		#region isDeleteable
		/// <summary>
		/// Int result at DispId 103, read the same way as IsGenerated.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(103)]
		int isDeleteable();
		#endregion
		
		#region isSuppressible
		/// <summary>
		/// Int result at DispId 104.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(104)]
		int isSuppressible();
		#endregion
		
		#region isSuppressed
		/// <summary>
		/// Int result at DispId 105.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(105)]
		int isSuppressed();
		#endregion
		
		#region getChange
		/// <summary>
		/// Read half of a method pair. Unlike a property, whose getter and setter share one DispId,
		/// getChange and setChange have separate numbers, 106 and 107.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(106)]
		int getChange();
		#endregion
		
		#region setChange
		/// <summary>
		/// Write half of the pair. The int argument is passed by value, and the method returns
		/// nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(107)]
		void setChange([System.Runtime.InteropServices.InAttribute()] int change);
		#endregion
		
		#region SetParam
		/// <summary>
		/// Takes a BSTR name, an int flag and a double value, and returns an int. SetAttachParam
		/// has the same parameters but a different DispId and no return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(108)]
		int SetParam([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] int _checked, [System.Runtime.InteropServices.InAttribute()] double _value);
		#endregion
		
		#region CheckParam
		/// <summary>
		/// The bool here has no MarshalAs, so in a COM interface it crosses as VARIANT_BOOL: true
		/// becomes -1 and false becomes 0. SetParam's _checked is an int, so there the caller
		/// chooses the number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(109)]
		int CheckParam([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] bool _checked);
		#endregion
		
		#region GetNumParams
		/// <summary>
		/// Int count at DispId 110, returned as a plain value with no collection wrapper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(110)]
		int GetNumParams();
		#endregion
		
		#region GetParameter
		/// <summary>
		/// MarshalAs Interface hands back a typed IAnsAttachParam wrapper rather than a bare
		/// object, and a null interface pointer arrives as null. The int index is passed as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(111)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IAnsAttachParam GetParameter([System.Runtime.InteropServices.InAttribute()] int i);
		#endregion
		
		#region GetParamName
		/// <summary>
		/// Returns a BSTR that the marshaller turns into a string and frees. Reading a name and its
		/// value takes two separate calls with the same index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(112)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetParamName([System.Runtime.InteropServices.InAttribute()] int index);
		#endregion
		
		#region GetParamValue
		/// <summary>
		/// Returns the double for the given index, marshalled by value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(113)]
		double GetParamValue([System.Runtime.InteropServices.InAttribute()] int index);
		#endregion
		
		#region GetIcon
		/// <summary>
		/// BSTR return at DispId 114; the marshaller frees the native copy after converting it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(114)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetIcon();
		#endregion
		
		#region PutBasePlane
		/// <summary>
		/// The argument is marshalled as IDispatch, so a native object is passed through as its
		/// dispatch interface, and a managed object has to be exposable to COM for the call to
		/// succeed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(115)]
		void PutBasePlane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object bObj);
		#endregion
		
		#region IsActive
		/// <summary>
		/// Int result at DispId 116.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(116)]
		int IsActive();
		#endregion
		
		#region ModelState
		/// <summary>
		/// Method returning a plain int, distinct from the State property, which returns
		/// ansFeatureState.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(117)]
		int ModelState();
		#endregion
		
		#region AddBody
		/// <summary>
		/// Takes a typed IAnsBody marshalled as an interface pointer. It returns nothing, so the
		/// resulting count is read back through NumBodies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(118)]
		void AddBody([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsBody pBody);
		#endregion
		
		#region ClearBodies
		/// <summary>
		/// No arguments and no result; NumBodies can be read afterwards to observe the effect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(119)]
		void ClearBodies();
		#endregion
		
		#region isEditable
		/// <summary>
		/// Int result at DispId 120.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(120)]
		int isEditable();
		#endregion
		
		#region isApplyCancel
		/// <summary>
		/// The name is passed by ref, so the caller must supply an assignable string variable, not
		/// a literal or an expression.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(121)]
		int isApplyCancel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);
		#endregion
		
		#region isCheckable
		/// <summary>
		/// Same by-ref BSTR signature as isApplyCancel, with DispId 122.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(122)]
		int isCheckable([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);
		#endregion
		
		#region SetFeatureOptions
		/// <summary>
		/// Takes no arguments and returns nothing, so any options it applies come only from state
		/// the object already holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(123)]
		void SetFeatureOptions();
		#endregion
		
		#region SetCADSource
		/// <summary>
		/// Two BSTR inputs, each freed by the marshaller after the call. Reversing their order
		/// would not be caught, since both are strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(124)]
		void SetCADSource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sourceName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string plugInName);
		#endregion
		
		#region probGeomPresent
		/// <summary>
		/// Int result at DispId 125.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(125)]
		int probGeomPresent();
		#endregion
		
		#region SetAttachParam
		/// <summary>
		/// Same parameters as SetParam, but void, so any status the native side produces is not
		/// returned here. Only a failing HRESULT surfaces, as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(126)]
		void SetAttachParam([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] int _checked, [System.Runtime.InteropServices.InAttribute()] double _value);
		#endregion
		
		#region uncheckAttachParam
		/// <summary>
		/// No arguments and no result; the int flag passed to SetAttachParam has no counterpart
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(127)]
		void uncheckAttachParam();
		#endregion
		
		#region Child
		/// <summary>
		/// Returns an object marshalled from IDispatch rather than a typed interface, so the caller
		/// casts it or uses dynamic to reach its members. A null pointer arrives as null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(128)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object Child([System.Runtime.InteropServices.InAttribute()] int i);
		#endregion
		
		#region RepairFileSource
		/// <summary>
		/// Two BSTR file names. They are plain strings, and this declaration performs no path
		/// checking.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(129)]
		void RepairFileSource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string oldFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newFileName);
		#endregion
		
		#region LogErrorFromPartMgr
		/// <summary>
		/// Takes a message string and an int severity; the set of severity values is not typed
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(130)]
		void LogErrorFromPartMgr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string warningMsg, [System.Runtime.InteropServices.InAttribute()] int severity);
		#endregion
		
		#region SetTransferredGeometry
		/// <summary>
		/// Int flag passed by value; the method returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(131)]
		void SetTransferredGeometry([System.Runtime.InteropServices.InAttribute()] int isTransferredGeom);
		#endregion
		
		#region scratchAttributeId
		/// <summary>
		/// DispId 901 sits well apart from the 101–131 run. The result comes back through an out
		/// uint, so values above int.MaxValue stay positive. Cast unchecked to int, 3000000000
		/// becomes -1294967296.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(901)]
		void scratchAttributeId(out uint id);
		#endregion
		#endregion Methods
	}
}
