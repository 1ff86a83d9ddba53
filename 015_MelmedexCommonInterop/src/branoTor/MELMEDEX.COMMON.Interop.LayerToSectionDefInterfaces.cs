/*
 * Declares five dual COM interfaces (IAnsBMLayerType, IAnsBMParaCrvPt, IAnsBMPreference,
 * IAnsBMProfilePointDef and IAnsBMSectionDef) through which managed code reads and writes
 * properties of native objects and calls their methods. No managed state is kept: every property
 * access or method call goes through the runtime callable wrapper to the native object, either as
 * an early-bound vtable call or, for late-bound callers, through IDispatch with the listed
 * DispIds. Strings cross the boundary as BSTRs, booleans as VARIANT_BOOLs, and enums as their
 * underlying integers. IAnsBMProfilePointDef and IAnsBMSectionDef each expose a LayerID, and
 * IAnsBMSectionDef hands out further objects as IDispatch pointers from DimensionType and Child.
 * No call order is imposed on the managed side; any ordering rule lives in the native
 * implementation.
 */
namespace Melmedex.Common.Interop.branoTor { 
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using Melmedex.Common.Interop.ansBMTypes;
	using Melmedex.Common.Interop.agmTypes;
	
	
	/// <summary>
	/// IAnsBMLayerType is reached by casting a COM object, which makes the runtime call
	/// QueryInterface with this GUID. If the native object does not implement it, the cast throws
	/// InvalidCastException. Because the interface is dual, the order of members here sets the
	/// vtable slot order after the IDispatch methods, so reordering, inserting or removing members
	/// shifts every later slot and breaks early-bound calls, even when the DispIds stay the same.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("1df453ca-a115-4c16-ad8f-095e1e66beb5")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAnsBMLayerType {
		
		/// <summary>
		/// The getter and setter share DispId 1, making them the property-get and property-put pair
		/// of one dispatch member. The enum is marshaled as its underlying integer, so each managed
		/// value must equal the native one or the wrong value is sent.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		Melmedex.Common.Interop.melvirenBMTypes.melvirenBMLayerDefType DefType {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
			// InAttribute on the setter value marks it as input only: the new value goes to the
			// native object and nothing is copied back. The same pattern is used on every setter
			// in this document.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// The double crosses the boundary unchanged as an 8-byte floating-point value. This
		/// declaration applies no range check, so any limit on SpanFraction is enforced only by the
		/// native object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		double SpanFraction {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// ValidateSpan is read-only. Its BSTR result is turned into a managed string by the
		/// marshaler, which also frees the native BSTR, so callers need no cleanup. Assigning to it
		/// does not compile.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		string ValidateSpan {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// SpanPara is a method, not a property. Since PreserveSig is not set, a failing HRESULT
		/// from the native side is raised as an exception, and the bool is the native retval,
		/// marshaled as a VARIANT_BOOL.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(100)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool SpanPara();
		
		/// <summary>
		/// IsPara is a read-only property with its own DispId, separate from the SpanPara method at
		/// DispId 100. Reading it and calling SpanPara are independent native calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		bool IsPara {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(101)]
			get;
		}
		
		/// <summary>
		/// ParaID is a plain read-only int with no managed range or sentinel check. The native side
		/// decides which values it returns.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		int ParaID {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(102)]
			get;
		}
		
		/// <summary>
		/// DispIds here jump from 102 to 201. Gaps are allowed, but each number must equal the one
		/// in the native type information, or late-bound calls reach the wrong member or fail.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(201)]
		bool Editable {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(201)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(201)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
	}
	
	/// <summary>
	/// IAnsBMParaCrvPt uses the same pattern: a GUID for QueryInterface and declaration order for
	/// vtable slots. Its read-write members come first at DispIds 1 and 2, and its methods follow
	/// from 100 upward.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("55a7fc0f-5d9b-4913-8ff9-aeb69ed2796e")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAnsBMParaCrvPt {
		
		/// <summary>
		/// CoordX and CoordY are separate properties, so moving the point means two set calls. The
		/// native object can be observed between them with only one coordinate updated.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		double CoordX {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		double CoordY {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// GetName is declared as a method, not as a read-only property. Its BSTR result is
		/// converted to a managed string and freed by the marshaler.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(100)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetName();
		
		/// <summary>
		/// Like the other bool methods on this interface, IsBoundPnt takes no arguments and returns
		/// a VARIANT_BOOL. A failing HRESULT surfaces as an exception rather than as false.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool IsBoundPnt();
		
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool IsBoundPntNeighbour();
		
		/// <summary>
		/// ConstraintType returns a raw int, not an enum, so the meaning of its values is not
		/// available on the managed side and must come from the native definition.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(103)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int ConstraintType();
		
		/// <summary>
		/// XPara returns a bool, and XParaID (next slot) returns an int. This declaration does not
		/// make reading XParaID depend on the bool, so any such rule belongs to the native
		/// implementation. The same holds for YPara and YParaID.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(104)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool XPara();
		
		[System.Runtime.InteropServices.DispIdAttribute(105)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int XParaID();
		
		[System.Runtime.InteropServices.DispIdAttribute(106)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool YPara();
		
		[System.Runtime.InteropServices.DispIdAttribute(107)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int YParaID();
		
		/// <summary>
		/// TangPara holds the last vtable slot of this interface. Members added here must go after
		/// it to keep existing slot positions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(108)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool TangPara();
	}
	
	/// <summary>
	/// IAnsBMPreference exposes many independent read-write settings at DispIds 1 to 22 and three
	/// methods from 100. Each get or set is its own native call, and this declaration offers no
	/// batching. The names given to isApplyCancel and LocalizePropertyName are plain strings with
	/// no compile-time link to the property names here.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("5f7f7ec9-174d-4e15-8435-e43ae8503cce")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAnsBMPreference {
		
		/// <summary>
		/// LengthTol and the following AngleTol are plain doubles. The declaration sets no unit or
		/// valid range, so the native object is the only place values are checked.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		double LengthTol {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		double AngleTol {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// BetaDefinition is a raw int, not an enum, so the declaration provides no named values
		/// for it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int BetaDefinition {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		bool AdvancedProp {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// AngViewXType and ThkViewXType share the global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMHorzDimType enum from ansBMTypes. Its
		/// values must match the native enumeration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		Melmedex.Common.Interop.melvirenBMTypes.melvirenBMHorzDimType AngViewXType {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// ThkViewXType has its own DispId, separate from AngViewXType, so the two are read and set
		/// independently even though they share an enum type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		Melmedex.Common.Interop.melvirenBMTypes.melvirenBMHorzDimType ThkViewXType {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// ShowContours and the other Show flags are bool properties marshaled as VARIANT_BOOL.
		/// Each flag is toggled by its own set call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		bool ShowContours {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		bool Show3DBodies {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		bool ShowAngleCrv {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		bool ShowThkCrv {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		bool ShowAuxiliary {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// TopoGlow, TopoShininess and TopoTransparency are doubles with no range enforced on the
		/// managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		double TopoGlow {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		double TopoShininess {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		double TopoTransparency {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// The colour is split into three double properties, TopoColorR, TopoColorG and TopoColorB.
		/// Changing it needs three set calls, and a read between them can return a mix of old and
		/// new components.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		double TopoColorR {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		double TopoColorG {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		double TopoColorB {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		bool ShowCtrlPts {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// CompBodySelection and the following CompBladeSelection are raw ints with no named values
		/// in this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		int CompBodySelection {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(20)]
		int CompBladeSelection {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(20)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(20)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// NDFUpdateModel and ImprovedBoolean are bool properties at DispIds 21 and 22, the last
		/// read-write members before the methods at 100.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		bool NDFUpdateModel {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		bool ImprovedBoolean {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// propname is declared by reference but carries only InAttribute, so the marshaler passes
		/// the BSTR in and does not copy back any change the native side makes. The int result is
		/// returned as it is, with no meaning decoded here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(100)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int isApplyCancel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);
		
		/// <summary>
		/// Title takes no arguments and returns a BSTR converted to a managed string.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string Title();
		
		/// <summary>
		/// LocalizePropertyName passes propName by value as a BSTR. This interface uses DispId 102
		/// for it, while IAnsBMSectionDef uses 101, so a cached DispId cannot be reused across the
		/// two interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
	}
	
	/// <summary>
	/// IAnsBMProfilePointDef is the smallest interface here: a name, a definition value and a
	/// read-only layer number, all reached by QueryInterface with this GUID.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("10fe31f6-f51a-485d-8c1f-a4d6c058e4da")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAnsBMProfilePointDef {
		
		/// <summary>
		/// Name is marshaled as a BSTR in both directions: the getter returns a managed string, and
		/// the setter turns the managed string into a BSTR for the native call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Defined is an int on this interface but a bool on IAnsBMSectionDef. Code that handles
		/// both must read each through its own interface and cannot treat the values as the same
		/// type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int Defined {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// LayerID is read-only here, so the layer number can only be set on the native side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int LayerID {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
	}
	
	/// <summary>
	/// IAnsBMSectionDef groups its members by DispId range: properties at 1 to 5, naming and
	/// dimension members from 101, feature members from 201, and data-page members from 301.
	/// Several methods return IDispatch objects that the caller must cast to a more specific
	/// interface before using them early-bound.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("a7ebd271-5bb0-4205-822a-e88fa426fc34")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IAnsBMSectionDef {
		
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Defined is a bool here, marshaled as VARIANT_BOOL, unlike the int Defined on
		/// IAnsBMProfilePointDef.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		bool Defined {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int LayerID {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// ValidLayerID is a read-only string, while LayerID beside it is an int. The two are
		/// separate native reads, and this declaration does not derive one from the other.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		string ValidLayerID {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// RedefinedOnLayer is a read-write int. The setter passes the value in only, and this
		/// declaration does not check it against LayerID or ValidLayerID.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		int RedefinedOnLayer {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// LocalizePropertyName sits at DispId 101 on this interface. Late-bound callers resolving
		/// it by name get the right DispId for each object, but hard-coded DispIds must match the
		/// interface actually held.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
		
		/// <summary>
		/// DimensionCount is a read-only int declared next to the indexed DimensionType method. The
		/// declaration puts no bound on nPos, so any range check on the index happens only on the
		/// native side.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		int DimensionCount {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(102)]
			get;
		}
		
		/// <summary>
		/// DimensionType returns an IDispatch pointer wrapped as object. The caller must cast it to
		/// a specific interface for early-bound use or call it late-bound, and a cast to an
		/// interface the object lacks throws InvalidCastException.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(103)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object DimensionType([System.Runtime.InteropServices.InAttribute()] int nPos);
		
		/// <summary>
		/// FixedName is a method returning a BSTR, separate from the read-write Name property at
		/// DispId 1.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(104)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string FixedName();
		
		/// <summary>
		/// OnValidLayer returns a VARIANT_BOOL, while IsActive at 202 returns an int. The two
		/// checks differ in type and are separate native calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(105)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool OnValidLayer();
		
		/// <summary>
		/// State is read-only and marshaled as the underlying integer of ansFeatureState, so the
		/// managed enum must keep its values in step with the native one.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(201)]
		Melmedex.Common.Interop.agmTypes.ansFeatureState State {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(201)]
			get;
		}
		
		/// <summary>
		/// IsActive returns a raw int rather than a bool, so callers must compare against values
		/// defined by the native side instead of treating it as true or false.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(202)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int IsActive();
		
		/// <summary>
		/// GetIcon returns its result as a BSTR string. The content of that string is not
		/// interpreted here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(203)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetIcon();
		
		/// <summary>
		/// NumChildren is read-only and declared next to Child. The index passed to Child is not
		/// checked here, so staying within bounds relies on the native implementation.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(204)]
		int NumChildren {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(204)]
			get;
		}
		
		/// <summary>
		/// Child returns an IDispatch pointer wrapped as object. Like DimensionType, the result
		/// must be cast or called late-bound, and each returned wrapper refers to a separate native
		/// reference.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(205)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object Child([System.Runtime.InteropServices.InAttribute()] int index);
		
		/// <summary>
		/// FeatureType returns a raw int with no enum on the managed side. Its values come from the
		/// native definition only.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(206)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FeatureType();
		
		/// <summary>
		/// GetDimensionReference and GetDimensionReferenceType both take a property name as a BSTR
		/// and return a BSTR. The name is a plain string, so a misspelled name is not caught at
		/// compile time.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(207)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetDimensionReference([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propname);
		
		[System.Runtime.InteropServices.DispIdAttribute(208)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetDimensionReferenceType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propname);
		
		/// <summary>
		/// DataPageItemCount is a read-only count declared beside DataPageItemName and
		/// DataPageItemValue, which both take an int index that is not range-checked in this
		/// declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(301)]
		int DataPageItemCount {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(301)]
			get;
		}
		
		/// <summary>
		/// DataPageItemName and DataPageItemValue (next member) are separate native calls with the
		/// same index. A name and its value are read in two round trips and are not fetched
		/// together.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(302)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string DataPageItemName([System.Runtime.InteropServices.InAttribute()] int index);
		
		[System.Runtime.InteropServices.DispIdAttribute(303)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string DataPageItemValue([System.Runtime.InteropServices.InAttribute()] int index);
	}
}
