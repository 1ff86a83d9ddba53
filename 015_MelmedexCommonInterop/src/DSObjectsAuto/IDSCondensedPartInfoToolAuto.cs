/*
 * Declares a dual COM interface so managed code can reach an object implemented outside .NET,
 * either through the vtable (early binding) or through IDispatch (late binding) using the DispId
 * numbers. Scalar values and strings cross the boundary directly, with strings marshaled as BSTR.
 * Related objects come back as IDispatch pointers typed as object, so callers must cast them to
 * another interop interface or use late binding. For a dual interface, the vtable slot of each
 * member follows its position in this declaration, so members must not be reordered, inserted or
 * removed without breaking early-bound calls.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
	/// <summary>
	/// ComImport means the runtime supplies no implementation; casting a COM object to this type
	/// performs QueryInterface with the GUID below, which must equal the IID the server exposes.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("53bc1362-93ac-4c59-9840-d4677f50e12f")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IDSCondensedPartInfoToolAuto {
        /// <summary>
        /// The getter and setter share DispId 1, so late-bound callers see one read/write property;
        /// the string is passed as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// ID and Class are read-only, so only a getter slot exists for each.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID {
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class {
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// The return is an IDispatch pointer surfaced as object; it needs a cast or dynamic access
		/// before use.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent {
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children {
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// State is declared ahead of Parameters even though its DispId is higher; early-bound
		/// slots follow this declaration order, not the DispId numbers.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		object Parameters {
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// The get_Tag and set_Tag methods share DispId 10006 and act as a propget/propput pair for
		/// one property indexed by a uint, which C# cannot declare as a named indexed property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// The index comes first and the new value last, matching the COM rule that a property-put
		/// takes its value as the final parameter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// In COM interop a bool return is marshaled as VARIANT_BOOL by default, so any nonzero
		/// value from the server reads as true.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		object ParameterSet {
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Returns an IDispatch pointer surfaced as object, like the other object-valued members.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddComment();

        [System.Runtime.InteropServices.DispIdAttribute(11)]
		object Comments {
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		object Images {
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddImage();
		
		/// <summary>
		/// UpdateInterval is a read/write double, and its setter takes the value as an input-only
		/// parameter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		double UpdateInterval {
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// RefreshOutputText takes no arguments and returns nothing, so it reports failure only
		/// through an HRESULT, which the runtime raises as an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		void RefreshOutputText();
		
		/// <summary>
		/// IsSolving is a settable bool and is marshaled as VARIANT_BOOL in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		bool IsSolving {
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		string Text {
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// Source and SourceCondensedPart are read/write unsigned integers, so negative values
		/// cannot be passed without an explicit conversion.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		uint Source {
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		uint SourceCondensedPart {
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
	}
}
