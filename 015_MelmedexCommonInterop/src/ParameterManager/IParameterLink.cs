/*
 * Declares the managed view of a native COM dual interface on a parameter's link. It offers two
 * argument-less calls, GetValueFromParent and UpdateParent, and a read-write Value exchanged as a
 * VARIANT. It also offers TranslateString, which maps a BSTR ID to a BSTR result. Every member
 * forwards to the native object through the runtime's COM wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsJournaling;
using Melmedex.Common.Interop.AnsXML;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsDynamicObject;

namespace Melmedex.Common.Interop.ParameterManager
{
	#region Interface IParameterLink

	[ComImport()]
	[Guid("A4D6A01B-7620-43FC-8BDC-7107069E77BC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParameterLink
	{

		#region Methods
		#region GetValueFromParent

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GetValueFromParent();

		#endregion // Method/Property: GetValueFromParent
		#region UpdateParent

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(2)]
		void UpdateParent();

		#endregion // Method/Property: UpdateParent
		#region get_Value
		#region set_Value

		/// <summary>
		/// UnmanagedType.Struct on an object marshals it as a VARIANT, so Value can carry any type
		/// a VARIANT holds and arrives in .NET boxed as the matching managed type.
		/// </summary>
		[DispId(3)]
		object Value{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		#endregion // get_Value / set_Value
		#endregion // Method/Property: Value
		#region TranslateString

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		string TranslateString([In][MarshalAs(UnmanagedType.BStr)] string bsStringId);

		#endregion // Method/Property: TranslateString
        #endregion // Methods
    } // End of Interface IParameterLink

#endregion

}// End of namespace
