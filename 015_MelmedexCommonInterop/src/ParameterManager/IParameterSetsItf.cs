using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsJournaling;
using Melmedex.Common.Interop.AnsXML;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsDynamicObject;

namespace Melmedex.Common.Interop.ParameterManager
{
	#region Interface IParameterSetsItf

	/// <summary>
	/// Collection of parameter sets. The indexer at DispId 0 is the COM default member, which lets
	/// languages that use IDispatch write Sets(x).
	/// </summary>
	[ComImport()]
	[Guid("EB491FE1-B23D-4617-90B5-A889C406D3CC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParameterSetsItf
	{

		#region Methods
		#region get_Item
		/// <summary>
		/// Provides access to the set. If using the c# visual basic interface this is the same as the [] operator.
		/// Not valid in COM context.  Use Item().
		/// </summary>
		[DispId(0)]
		IParameterSetItf this[
			[In][MarshalAs(UnmanagedType.Struct)] object vnt0BasedIdxOrId
			]{
			// The key is either a 0-based index or a set ID, passed as a VARIANT. The Count
			// remarks below show an index loop that runs from 0 to Count - 1.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		#endregion // get_Item
		#region get_Count

		/// <summary>
		/// Provides access to the set. Count is used to enumerate using index.  In this case the iteration
		/// is using index rather than id. Id's are 1 based and index's are 0 based. Example:
		///  Call pSets->get_Count(&amp;vbCount);
		/// for (lIndex = 0; lIndex &lt; vbCount; lIndex++)
		/// {
		///  Call pSets->get_Item(lIndex, &amp;pSet);
		///  //operate on pSet;
		/// }
		/// Not valid in VBA context. Use For Each instead.
		/// </summary>
		[DispId(1)]
		int Count{ 
			// For an empty collection Count is 0, so an index loop over the sets does not run at
			// all.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		#endregion // get_Count
		#region AddParameterSet
		
		/// <summary>
		/// Adds a new ParameterSet to the collection.
		/// </summary>
		/// <returns>The newly added set.</returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf AddParameterSet();

		#endregion // AddParameterSet
		#region Remove
		/// <summary>
		/// Deletes the specified parameter set in the parameter manager set collection.
		/// </summary>
		[DispId(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([In][MarshalAs(UnmanagedType.Struct)] object vnt0BasedIdxOrId);

		#endregion // Remove
		#region Clear
		/// <summary>
		/// Deletes all parameter sets from the parameter manager.
		/// </summary>
		[DispId(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();

		#endregion // Clear
		#region ResumeParameterSetXML

		/// <summary>
		/// Resumes a parameter set from an external XML file.
		/// </summary>
		///
		/// <param name="bsXML">
		/// XML formatted string containing parameter set data.
		/// </param>
		///
		/// <param name="lEncoding">
		/// Text encoding in which the source file has been written. See the Encoding enumeration
		/// definitions in PrirezaCommon.pri for possible values of this parameter.  This parameter
		/// must be specified explicitly.
		/// </param>
		///
		/// <returns>
		/// As out value, the loaded parameter set.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf ResumeParameterSetXML([In][MarshalAs(UnmanagedType.BStr)] string bsXML,
			[In]int lEncoding);
		
		#endregion // ResumeParameterSetXML
		#region CreateLegacyParameterSet
		
		/// <summary>
		/// Creates a new legacy parameter set, using the parameter ID to separate the parameters 
		/// from other parameter sets.  New parameters sets do not initially contain any 
		/// parameters. Use the AddParameter method to add parameters to the set.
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
		/// <returns>
		/// The newly created parameter set.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterSetItf CreateLegacyParameterSet(
			[In][MarshalAs(UnmanagedType.BStr)] string bsCode,
			[In][MarshalAs(UnmanagedType.BStr)] string bsId);

		#endregion // CreateLegacyParameterSet
		#region Synchronize
		/// <summary>
		/// Synchronizes parameter manager parameter set with an external XML parameter set.
		/// This method is typically used to process a journal command, for example <span class="command_script">
		/// SetActive("query", Array("PARM", "QUERY1", PARM1:=10, PARM2=20))</span>.
		/// </summary>
		///
		/// <param name="bsParamSetId">
		/// ID of the parameter set to synchronize.
		/// </param>
		///
		/// <param name="bsSetXML">
		/// XML string to use as input.
		/// </param>
		///
		/// <returns>
		/// The XML report from the merged sets.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SynchronizeSets([In][MarshalAs(UnmanagedType.BStr)] string bsParamSetId,
			[In][MarshalAs(UnmanagedType.BStr)] string bsSetXML);
		#endregion // Synchronize
        #endregion // Methods
    } // End of Interface IParameterSetsItf

	#endregion

}// End of namespace
