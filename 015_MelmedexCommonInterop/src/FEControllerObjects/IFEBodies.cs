using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Collection interface for FEBody.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("460B281D-D69E-42AE-8F37-CA78D63E1E59")]
	public interface IFEBodies
	{
		/// <summary>
		/// The number of FEBody objects in the FEBodies.
		/// </summary>
		///
		/// <value>
		/// Type: System.Int32
		/// <para/>
		/// The number of FEBody objects in the FEBodies.
		/// </value>
		[DispId(1)]
		int Count{[DispId(1)]get;}
		
		/// <summary>
		/// Returns the FEBody object at the provided index in the set.
		/// </summary>
		///
		/// <param name="lIndex">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Index of the FEBody object, starting at 1.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer to the FEBody object with the given index.
		/// </returns>
		///
		/// <exception cref="Melmedex.Common.Interop.PrirezaLogicError">
		/// item index out of range(higher then 1 less than the object count).
		/// </exception>
		///
		/// <exception cref="Melmedex.Common.Interop.PrirezaLogicError">
		/// item index out of range(lower than 1).
		/// </exception>
		[DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBody get_Item([In]int lIndex);
		
		/// <summary>
		/// Gets the FEBody object with the given Id.
		/// </summary>
		///
		/// <param name="lId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Id of the FEBody.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer to the FEBody object with the given Id.
		/// </returns>
		[DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBody get_ItemById([In]int lId);
		
		/// <summary>
		/// Gets the index (starting at 0) for the given FEBody in the FEBodies.
		/// </summary>
		///
		/// <param name="pIFEBody">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer to the FEBody object to search for in the FEBodies.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Index of the object, starting at zero. Returns -1 if the object was not found in the FEBodies.
		/// </returns>
		[DispId(4)]
		int get_IndexOf([MarshalAs(UnmanagedType.Interface), In]IFEBody pIFEBody);
		
		/// <summary>
		/// Gets the FEBody object with the given part Id and body Id.
		/// </summary>
		///
		/// <param name="lPartId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Part Id of the FEBody.
		/// </param>
		///
		/// <param name="lBodyId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Body Id of the FEBody.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer to the FEBody object with the given part and body Id.
		/// </returns>
		[DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBody get_ItemByPartAndBodyId([In]int lPartId, [In]int lBodyId);
		
		/// <summary>
		/// A model containing the FEBodies.
		/// </summary>
		///
		/// <value>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEModel"/>
		/// <para/>
		/// An FEModel interface containing the FEBodies object.
		/// </value>
		///
		/// <remarks>
		/// Use this property only to synchronize with remote model.<para/>
		///
		/// Even after you populate a new object, you still need to assign it to the model.
		/// </remarks>
		[DispId(6)]
		IFEModel Model{[param: MarshalAs(UnmanagedType.Interface), In][DispId(6)]set;}
		
		/// <summary>
		/// The total number of nodes in the FEBodies.
		/// </summary>
		///
		/// <value>
		/// Type: System.Int32
		/// <para/>
		/// The total number of nodes in the FEBodies.
		/// </value>
		[DispId(7)]
		int NumNodes{[DispId(7)]get;}
		
		/// <summary>
		/// The total number of elements in the FEBodies.
		/// </summary>
		///
		/// <value>
		/// Type: System.Int32
		/// <para/>
		/// The total number of elements in the FEBodies.
		/// </value>
		[DispId(8)]
		int NumElements{[DispId(8)]get;}
		
		/// <summary>
		/// Adds an external FEBody to the end of the FEBodies.
		/// </summary>
		///
		/// <param name="pIFEBody">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer of the FEBody object to add.
		/// </param>
		///
		/// <remarks>
		/// The FEBody should be fully specified prior to being added to the set.<para/>
		///
		/// To get a new FEBody, use the  IFEBodies.get_Item method.
		/// </remarks>
		[DispId(9)]
		void Add([MarshalAs(UnmanagedType.Interface), In]IFEBody pIFEBody);
		
		/// <summary>
		/// Clears the FEBodies (including clearing the associated FEBodies).
		/// </summary>
		[DispId(10)]
		void Clear();
		
		/// <summary>
		/// Removes the FEBody object at the given index in the FEBodies.
		/// </summary>
		///
		/// <param name="lIndex">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Index of the object to remove, starting at 1.
		/// </param>
		[DispId(11)]
		void Remove([In]int lIndex);
		
		/// <summary>
		/// Gets a collection of FEBody objects matching the specified FEBody object.
		/// </summary>
		///
		/// <param name="pIFEBody">
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer used to retrieve matching FEBody objects
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBodies"/>
		/// <para/>
		/// Interface pointer to the FEBodies collection of objects the same as the provided FEBody.
		/// </returns>
		[DispId(12)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBodies get_AllEqualTo([MarshalAs(UnmanagedType.Interface), In]IFEBody pIFEBody);
		
		/// <summary>
		/// A collection of selected how unique/“grouped” FEBody the set contains.
		/// </summary>
		///
		/// <value>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBodies"/>
		/// <para/>
		/// An FEBodies interface of unique/“grouped” FEBody objects.“Unique” is defined
		/// as FEBody that do not match other FEBody in the set(See IFEBodies.AllEqualTo).
		/// “Grouped” refers to a collection of unique/grouped FEBody objects. For instance, the original set
		/// contains FEBody A, B, A and C. The A objects are equivalent. So, the “grouped” FEBody
		/// collection will contain only one A plus B and C, and most likely in a different order.
		/// </value>
		[DispId(13)]
		IFEBodies Grouped{[DispId(13)][return: MarshalAs(UnmanagedType.Interface)]get;}
		
		/// <summary>
		/// Generates a unique Id number for the FEBodies.
		/// </summary>
		///
		/// <returns>
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// A unique Id number for the FEBody objects collection.
		/// </returns>
		///
		/// <remarks>
		/// Unique Ids are positive integers, but not necessarily contiguous. Use
		/// this method to use when you are going to assign a value to the private
		/// member variable "m_lId".
		/// </remarks>
		[DispId(14)]
		int GenerateUniqueId();
		
		/// <summary>
		/// Gets the FEElementAttributes with the given element Id.
		/// </summary>
		///
		/// <param name="lelId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// The Id of the FEElementAttributes object to retrieve.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEElementAttributes"/>
		/// <para/>
		/// The FEElementAttributes with the given element Id.
		/// </returns>
		[DispId(16)][return: MarshalAs(UnmanagedType.Interface)]
		IFEElementAttributes get_ElementAttributesByElementId([In]int lelId);
		
		/// <summary>
		/// Gets the FEBody containing the FEElementAttributes with the given element Id.
		/// </summary>
		///
		/// <param name="lelId">
		/// Type: <see cref="T:System.Int32"/>
		/// <para/>
		/// Element Id.
		/// </param>
		///
		/// <returns>
		/// Type: <see cref="Melmedex.Common.Interop.FEControllerObjects.IFEBody"/>
		/// <para/>
		/// Interface pointer to the FEBody that has the element with the given Id.
		/// </returns>
		[DispId(17)][return: MarshalAs(UnmanagedType.Interface)]
		IFEBody get_ItemByElementId([In]int lelId);
	}
}
