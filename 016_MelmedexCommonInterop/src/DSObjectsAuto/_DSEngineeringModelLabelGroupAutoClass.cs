/*
 * Wraps a COM coclass for a group of labels, with the GUID on the class as its CLSID. No member
 * has a managed body, so the runtime forwards each call to the COM object behind the wrapper. The
 * class can be created with new because of FCanCreate, and creation throws if the coclass is not
 * registered. Besides the identity, hierarchy and tag members shared with the other wrappers here,
 * it adds four things: a method that creates a label, a method that returns the labels, and
 * properties for statistics, suppression and a context string. Results that are objects come back
 * as IDispatch-backed objects that callers must cast to a concrete interface before use.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{

	/// <summary>
	/// Class _DSEngineeringModelLabelGroupAutoClass wrapping the COM component 
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport, 
		global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None), 
		global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), 
		global::System.Runtime.InteropServices.GuidAttribute("5f4ad0a1-1971-4bf4-ac65-8b4fa2958198")]
	public class _DSEngineeringModelLabelGroupAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelLabelGroupAuto
	{
		/// <summary>
		/// Name is read and written under dispatch ID 1, with the BSTR converted to and from a
		/// managed string on each call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The new name travels only into the component, and a null string is sent as a null
			// BSTR.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ID is exposed read-only, so it cannot be assigned from managed code.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int ID {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		/// <summary>
		/// Class is a getter-only int under ID 3 and is left as a raw number.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// Parent is an IDispatch-backed object, and casting it to an imported interface performs a
		/// query on the COM object that fails with InvalidCastException if the interface is
		/// unsupported.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern object Parent {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Children is returned as an untyped IDispatch-backed object under ID 5.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern object Children {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// State arrives as the integer underlying eObjectState, and no range check is made on the
		/// managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// This get_Tag method and set_Tag below share dispatch ID 10006 and together make up one
		/// indexed property. The index is a uint.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// Both the index and the string are input only, and the string crosses as a BSTR.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index, 
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// AddTag sends a new tag string under ID 10003.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// RemoveTag sends the tag to remove under ID 10004, and any error the component reports is
		/// raised as an exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToRemove);
		
		/// <summary>
		/// get_IsTagInUse returns the component's answer for the given tag as a bool, under ID
		/// 10005.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToCheck);
		
		/// <summary>
		/// TagCount is a read-only uint under ID 10002.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// get_Labels is a method rather than a property because it takes an argument. The
		/// bIgnoreSuppressed flag is passed through unchanged, and the component decides what it
		/// means for the collection returned as an IDispatch-backed object. In the label class, ID
		/// 11 names Suppressed instead.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(11)]
		[return: 
			global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object get_Labels(
			[global::System.Runtime.InteropServices.InAttribute()] bool bIgnoreSuppressed);
		
		/// <summary>
		/// AddLabel takes no arguments and returns the component's new object as an
		/// IDispatch-backed object. The caller has to cast that object to a label interface before
		/// using it, and the cast queries the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10)]
		[return: 
			global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddLabel();
		
		/// <summary>
		/// LabelStatistics is a getter-only int under ID 12, returned as a raw number with no enum
		/// mapping.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern int LabelStatistics {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
		}
		
		/// <summary>
		/// Suppressed here uses ID 13, not the 11 used by the label class, so late-bound callers
		/// must take the ID for each class separately.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern bool Suppressed {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
			
			// The setter passes the bool into the component as input only.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
		
		/// <summary>
		/// ModelContextString is a read-write string under ID 14, marshalled as a BSTR in both
		/// directions.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		public virtual extern string ModelContextString {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The new context string flows only into the component, and a null value crosses as a
			// null BSTR.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}

}
