using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsJournaling;
using Melmedex.Common.Interop.AnsXML;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsDynamicObject;


namespace Melmedex.Common.Interop.ParameterManager
{
	/// <summary>
    /// A collection of parameters
    /// </summary>
	/// <remarks>
	/// Use this interface to create a parameter set, to merge parameter sets, and to remove or
	/// clear parameters from the set.
	/// </remarks>
	
	#region Interface IParameterSetItf

	[ComImport()]
	[Guid("020BD214-A9CD-4958-BA4A-873F456119DE")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParameterSetItf
	{

		#region Methods
		#region get_Item
		/// <summary>
		/// Returns a specific parameter in a parameter set.
		/// </summary>
		[DispId(0)]
		IParameterItf this[
			[In][MarshalAs(UnmanagedType.Struct)] object vnt0BasedIdxOrId
			]{
			// The key is a VARIANT. An integer is taken as a 0-based index and a string as a
			// parameter ID. For example, this[0] is the first item and this["P1"] is the item with
			// ID P1.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		#endregion // get_Item
		#region get_Count

		/// <summary>
		/// Returns the number of objects in the set.
		/// </summary>
		[DispId(1)]
		int Count{ 
			// Valid indexes run from 0 to Count - 1. An empty set has Count 0 and no valid index.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		#endregion // get_Count
		#region AddParameter

		/// <summary>
		/// Adds a parameter to the parameter set.
		/// </summary>
		///
		/// <param name="bsTemplateId">
		/// Template identifier to use for the new parameter.
		/// </param>
		/// <param name="pn">
		/// Nature of the parameter.
		/// </param>
		///
		/// <returns>
		/// The newly added parameter.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterItf AddParameter([In][MarshalAs(UnmanagedType.BStr)] string bsTemplateId,
			[In]Melmedex.Common.Interop.parameternature.ParameterNature pn);

		#endregion // AddParameter
		#region Remove

		/// <summary>
		/// Deletes a parameter from the parameter set.
		/// </summary>
		///
		/// <param name="vnt0BasedIdxOrId">
		/// 0-based index or parameter ID.
		/// </param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Remove([In][MarshalAs(UnmanagedType.Struct)] object vnt0BasedIdxOrId);

		#endregion // Remove
		#region Clear

		/// <summary>
		/// Deletes all parameters from the set.
		/// </summary>
		
		[DispId(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();

		#endregion // Clear
		#region Union

		/// <summary>
		/// Returns a (new) set consisting of all items of this set joined with
		/// all items of a second set. Items that exist in both sets are included once only.
		/// </summary>
		///
		/// <param name="pParamSetIn">
		/// Set to join with. This parameter may be <span class="keyword">null</span>, but is required.
		/// </param>
		///
		/// <returns>
		/// A newly created parameter set. The pParamSetIn parameter defines the item ID and caption 
		/// when item IDs are not unique.  Otherwise, this set's item ID and caption are defined.
		/// </returns>
		///
		/// <remarks>
		/// <para>
		/// All items that exist in this set but not in the second set are included 
		/// in the resultant set.
		/// </para>
		///
		/// <para>
		/// All items that exist in the second set but not in this set are included
		/// in the resultant set.
		/// </para>
		///
		/// <para>
		/// Items in the reult of the union which contain the UsePrevious flag will be set as
		/// Object_UsePrevious.
		/// </para>
		/// </remarks>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf Union(
			[In][MarshalAs(UnmanagedType.Interface)] IParameterSetItf pParamSetIn);
		
		#endregion // Union
		#region Intersect

		/// <summary>
		/// Returns a (new) set consisting of all items common to both this set and
		/// a second set.
		/// </summary>
		///
		/// <param name="pParamSetIn">
		/// Set to intersect with. This parameter may be <span class="keyword">null</span>, but is required.
		/// </param>
		///
		/// <returns>
		/// A newly created parameter set. The item ID and caption are defined by the pParamSetIn parameter.
		/// </returns>
		///
		/// <remarks>
		/// <para>
		/// All items in this set that are also in the second set are included in the resultant set.
		/// </para>
		///
		/// <para>
		/// Items may be considered identical (and included in the resultant set) even if their values
		/// differ, as long as other specific identifying properties are the same.
		/// </para>
		///
		/// <para>
		///.Items in the reult of the intersection which contain the UsePrevious flag will be set as
		/// Object_UsePrevious, otherwise they will be Object_Input.
		/// </para>
		/// </remarks>

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf Intersect(
			[In][MarshalAs(UnmanagedType.Interface)] IParameterSetItf pParamSetIn);

		#endregion // Intersect
		#region Difference

		/// <summary>
		/// Returns a (new) set consisting of all items in this set that are not in a second set.
		/// </summary>
		///
		/// <param name="pParamSetIn">
		/// Set to diff against. This parameter may be <span class="keyword">null</span>, but is required.
		/// </param>
		///
		/// <returns>
		/// A newly created parameter set. The item ID and caption are defined by this set.
		/// </returns>
		///
		/// <remarks>
		/// <para>
		/// All items that exist in this set but do not also exist in the second set
		/// are included in the resultant set.
		/// </para>
		///
		/// <para>
		/// Any items in the second set that do not exist in this set are ignored.
		/// </para>
		///
		/// <para>
		/// Items may be considered identical (and included in the resultant set) even if their values
		/// differ, if the other specific identifying properties are the same.
		/// </para>
		///
		/// <para>
		/// Items in the result which contain the UsePrevious flag will not be affected
		/// </para>
		/// </remarks>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf Difference(
			[In][MarshalAs(UnmanagedType.Interface)] IParameterSetItf pParamSetIn);

		#endregion // Difference
		#region Complement

		/// <summary>
		/// Returns a (new) set consisting of all items in this set that:<br></br>
		/// 1) Are not in the parameter manager set AND<br></br>
		/// 2) Are not in this parameter set.
		/// </summary>
		///
		/// <returns>
		/// A newly created parameter set. The item ID and caption are defined by this set.
		/// </returns>
		///
		/// <remarks>
		/// <para>
		/// All Items in the result that are marked as stateless with "UsePrevious" will be marked as
		/// "Input".
		/// </para>
		///
		/// </remarks>
		[return: MarshalAs(UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(8)]
		IParameterSetItf Complement();

		#endregion // Complement
		#region get_ID

		/// <summary>
		/// The identifier of this set
		/// </summary>
		[DispId(9)]
		string ID{ 
			// This is the set's own identifier. Union, Intersect and Difference document which
			// input defines the ID of their result.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(9)]
			get;
		}

		#endregion // get_ID
		#region Filter

		/// <summary>
		/// Returns a new parameter set, containing only objects that meet the specified criteria.
		/// </summary>
		///
		/// <param name="flags">
		/// Filtration criteria.
		/// </param>
		/// <param name="bsSearchString">
		/// Filtration by a search string that will be applied against the captions of every parameter in the set.
		/// </param>
		/// <param name="vbInverse">
		/// If VARIANT_TRUE, reverses the filtering criteria such that the specified criteria are not
		/// applied.
		/// </param>
		///
		/// <returns>
		/// The new set, which contains the filtered items.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(10)]
		IParameterSetItf Filter(
			[In]Melmedex.Common.Interop.filterflags.FilterFlags flags,
			[In][MarshalAs(UnmanagedType.BStr)] string bsSearchString,
			[In]bool vbInverse);

		#endregion // Filter
		#region get_Dirty

		/// <summary>
		/// True if any param in the set is dirty
		/// </summary>
		[DispId(11)]
		bool Dirty{ 
			// This getter has no setter. It reflects the Dirty flags of the parameters in the set.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		#endregion // get_Dirty
		#region ItemByExpressionID

		/// <summary>
		/// Returns a specific parameter in a parameter set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterItf get_ItemByExpressionID([In][MarshalAs(UnmanagedType.BStr)] string bsVal);

		#endregion // ItemByExpressionID
		#region get_Duplicate

		/// <summary>
		/// Returns the same set.
		/// </summary>
		[DispId(13)]
		IParameterSetItf Duplicate
		{
			// Although this is a property, reading it returns a set object from the native side.
			// Each read crosses into COM.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(13)]
			get;
		}

		#endregion // get_Duplicate
		#region XML

		/// <summary>
		/// Return the XML contents of the parameter set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_XML([In]int depth);

		#endregion // XML
		#region Reorder
		/// <summary>
		/// Re-order the items in the set based on their temnplate.
		/// </summary>
		[DispId(15)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Reorder();
		#endregion // Reorder
		#region AddLegacyParameter

		/// <summary>
		/// Adds a legacy parameter to the parameter set.
		/// </summary>
		///
		/// <param name="bsCode">
		/// Parameter code.
		/// </param>
		///
		/// <param name="bsId">
		/// Parameter ID.
		/// </param>
		///
		/// <param name="bsTemplateId">
		/// Template identifier to use for the new parameter. This parameter is typically empty.
		/// </param>
		///
		/// <param name="pn">
		/// Nature of the parameter.
		/// </param>
		///
		/// <returns>
		/// The newly added parameter.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterItf AddLegacyParameter(
			[In][MarshalAs(UnmanagedType.BStr)] string bsCode,
			[In][MarshalAs(UnmanagedType.BStr)] string bsId,
			[In][MarshalAs(UnmanagedType.BStr)] string bsTemplateId,
			[In]Melmedex.Common.Interop.parameternature.ParameterNature pn);
		#endregion // AddLegacyParameter
		#region get_DBIsDirty
		/// <summary>
		/// True if any Parameter in the ParameterSet is in a Dirty state
		/// </summary>
		[DispId(17)]
		bool DBIsDirty{ 
			// This is separate from Dirty at DispId 11, although both are described in terms of
			// the dirty state of the parameters in the set.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(17)]
			get;
		}

		#endregion // get_DBIsDirty
        #endregion // Methods
    } // End of Interface IParameterSetItf

	#endregion

}// End of namespace
