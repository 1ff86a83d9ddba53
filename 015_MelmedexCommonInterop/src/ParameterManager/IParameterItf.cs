/*
 * Declares the managed view of a native COM dual interface for a single parameter. Through it,
 * .NET code reads the parameter's value container, template, ID, attributes, nature and access. It
 * also reads or writes the distribution, link, expression, expression ID, caption and the
 * published and dirty flags. Each call goes through the runtime's COM wrapper to the native
 * object, so nothing here holds state; strings cross as BSTR and interface results as COM
 * interface pointers. The nature is read-only and changes only through ChangeNature. The
 * distribution can be replaced through its setter or removed through DetachDistribution.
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
	#region Interface IParameterItf

	/// <summary>
	/// ComImport with this Guid makes the runtime bind to the existing native interface rather than
	/// define a new one. InterfaceIsDual lets callers use either the vtable or IDispatch. So the
	/// declaration order below must match the native vtable slot order, and each DispId must match
	/// the native dispatch ID, or calls reach the wrong member.
	/// </summary>
	[ComImport()]
	[Guid("d693450a-936a-4196-8d9f-d813cb56d397")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParameterItf
	{

		#region Methods
		#region get_ValueContainer

		/// <summary>
		/// ValueContainer comes back as an IDispatch pointer typed only as object, so callers must
		/// cast it or use late binding to reach its members.
		/// </summary>
		[DispId(1)]
		object ValueContainer{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1)]
			get;
		}

		#endregion // Method/Property: ValueContainer
		#region get_Template

		[DispId(2)]
		IParameterTemplateItf Template{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			get;
		}

		#endregion // Method/Property: Template
		#region get_Distribution
		#region set_Distribution

		/// <summary>
		/// Distribution has both a getter and a setter, and the setter passes the new interface
		/// pointer inward only; removing the distribution is a separate call, DetachDistribution.
		/// </summary>
		[DispId(3)]
		IDistributionItf Distribution{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		#endregion // get_Distribution / set_Distribution
		#endregion // Method/Property: Distribution
		#region get_ParameterLink
		#region set_ParameterLink

		[DispId(4)]
		IParameterLink ParameterLink{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		#endregion // get_ParameterLink / set_ParameterLink
		#endregion // Method/Property: ParameterLink
		#region DetachDistribution

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(5)]
		void DetachDistribution();

		#endregion // Method/Property: DetachDistribution
		#region get_Nature

		/// <summary>
		/// ParameterNature carries no MarshalAs, so the enum crosses as its underlying integer; the
		/// property is get-only, and a new nature is set through ChangeNature instead.
		/// </summary>
		[DispId(6)]
		Melmedex.Common.Interop.parameternature.ParameterNature Nature{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		#endregion // Method/Property: Nature
		#region get_Access

		[DispId(7)]
		Melmedex.Common.Interop.parameteraccess.ParameterAccess Access{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		#endregion // Method/Property: Access
		#region get_Expression
		#region set_Expression

		/// <summary>
		/// Expression and ExpressionID are separate string properties, each marshaled as a BSTR in
		/// both directions.
		/// </summary>
		[DispId(8)]
		string Expression{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		#endregion // get_Expression / set_Expression
		#endregion // Method/Property: Expression
		#region get_Published
		#region set_Published

		/// <summary>
		/// A bool in a COM interface member marshals by default as VARIANT_BOOL, so Published and
		/// Dirty map to the native two-byte boolean rather than a four-byte BOOL.
		/// </summary>
		[DispId(9)]
		bool Published{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
		}

		#endregion // get_Published / set_Published
		#endregion // Method/Property: Published
		#region ChangeNature

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(10)]
		void ChangeNature([In]Melmedex.Common.Interop.parameternature.ParameterNature newNature);

		#endregion // Method/Property: ChangeNature
		#region get_ID

		/// <summary>
		/// ID has only a getter, so the identifier cannot be assigned through this interface.
		/// </summary>
		[DispId(11)]
		string ID{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(11)]
			get;
		}

		#endregion // Method/Property: ID
		#region get_Attributes

		[DispId(12)]
		IAttributeCollectionItf Attributes{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(12)]
			get;
		}

		#endregion // Method/Property: Attributes
		#region get_Caption
		#region set_Caption

		[DispId(13)]
		string Caption{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		#endregion // get_Caption / set_Caption
		#endregion // Method/Property: Caption
		#region get_Dirty
		#region set_Dirty

		/// <summary>
		/// Dirty is writable as well as readable, so callers can set or reset the flag themselves.
		/// </summary>
		[DispId(14)]
		bool Dirty{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param: In]
			set;
		}

		#endregion // get_Dirty / set_Dirty
		#endregion // Method/Property: Dirty
		#region get_ExpressionID
		#region set_ExpressionID

		[DispId(15)]
		string ExpressionID{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(15)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		#endregion // get_ExpressionID / set_ExpressionID
		#endregion // Method/Property: ExpressionID
        #endregion // Methods
    } // End of Interface IParameterItf

#endregion

}// End of namespace
