using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Collection interface for FEBendProperties.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C2B640F4-00E3-4033-B356-D32F01729DEF")]
	public interface IFEBendPropertiesSet
	{
		/// <summary>
		/// Gets a collection of FEBendProperties objects that match/do not match the specified FEBendProperties object.
		/// </summary>
		///
		/// <param name="pIFEBendProperties">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer used to retrieve matching/non-matching FEBendProperties objects from the
		/// FEBendPropertiesSet.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendPropertiesSet"/>
		/// <para/>
		/// Interface pointer to a collection of FEBendProperties objects that match/do not match the given FEBendProperties.
		/// </returns>
		[DispId(1)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBendPropertiesSet get_AllEqualTo([MarshalAs(UnmanagedType.Interface), In]IFEBendProperties pIFEBendProperties);
		
		/// <summary>
		/// The number of FEBendProperties objects in the FEBendPropertiesSet.
		/// </summary>
		///
		/// <value>
		/// Type: System.Int32
		/// <para/>
		/// The number of FEBendProperties objects in the FEBendPropertiesSet.
		/// </value>
		[DispId(2)]
		int Count{[DispId(2)]get;}
		
		/// <summary>
		/// Gets the FEBendProperties object at the specified index in the FEBendPropertiesSet.
		/// </summary>
		///
		/// <param name="lIndex">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Index of the object, starting at 1.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer to the FEBendProperties object with the given index.
		/// </returns>
		///
		/// <exception cref="Melmedex.Common.Interop.PrirezaLogicError">
		/// item index out of range(higher then 1 less than the object count).
		/// </exception>
		///
		/// <exception cref="Melmedex.Common.Interop.PrirezaLogicError">
		/// item index out of range(lower than 1).
		/// </exception>
		[DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBendProperties get_Item([In]int lIndex);
		
		/// <summary>
		/// Gets the FEBendProperties object at the specified Id in the FEBendPropertiesSet.
		/// </summary>
		///
		/// <param name="lId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Id of the object.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer to the FEBendProperties object with the given Id.
		/// </returns>
		[DispId(4)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBendProperties get_ItemById([In]int lId);
		
		/// <summary>
		/// Gets the index of the specified FEBendProperties object in the FEBendPropertiesSet.
		/// </summary>
		///
		/// <param name="pIFEBendProperties">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer of the FEBendProperties object to find.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Index of the specified FEBendProperties, starting at 0,
		/// returns -1 if the object was not found in the FEBendPropertiesSet.
		/// </returns>
		[DispId(5)]
		int get_IndexOf([MarshalAs(UnmanagedType.Interface), In]IFEBendProperties pIFEBendProperties);
		
		/// <summary>
		/// A collection of selected how unique/“grouped” FEBendProperties the set contains.
		/// </summary>
		///
		/// <value>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendPropertiesSet"/>
		/// <para/>
		/// An FEBendPropertiesSet interface of unique/“grouped” FEBendProperties objects.“Unique” is defined
		/// as FEBendProperties that do not match other FEBendProperties in the set(See IFEBendPropertiesSet.AllEqualTo).
		/// “Grouped” refers to a collection of unique/grouped FEBendProperties objects. For instance, the original set
		/// contains FEBendProperties A, B, A and C. The A objects are equivalent. So, the “grouped” FEBendProperties
		/// collection will contain only one A plus B and C, and most likely in a different order.
		/// </value>
		[DispId(6)]
		IFEBendPropertiesSet Grouped{[DispId(6)][return: MarshalAs(UnmanagedType.Interface)]get;}
		
		/// <summary>
		/// Adds an external FEBendProperties object to the end of the FEBendPropertiesSet collection.
		/// </summary>
		///
		/// <param name="pIFEBendProperties">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer of the FEBendProperties object to be added.
		/// </param>
		///
		/// <remarks>
		/// The FEBendProperties should be fully specified prior to being added to the set.
		/// To get a new unique FEBendProperties, use the IFEBendPropertiesSet.get_Item or the IFEBendPropertiesSet.get_ItemById
		/// </remarks>
		[DispId(7)]
		void Add([MarshalAs(UnmanagedType.Interface), In]IFEBendProperties pIFEBendProperties);
		
		/// <summary>
		/// Clears the FEBendPropertiesSet collection.
		/// </summary>
		[DispId(8)]
		void Clear();
		
		/// <summary>
		/// Gets the FEBendProperties (user) object with the given Id.
		/// </summary>
		///
		/// <param name="lId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Id of the FEBendProperties (user) object.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBendProperties"/>
		/// <para/>
		/// Interface pointer to the FEBendProperties (user) object with the given Id.
		/// </returns>
		[DispId(9)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBendProperties GetBendPropertiesObj([In]int lId);
	}
}
