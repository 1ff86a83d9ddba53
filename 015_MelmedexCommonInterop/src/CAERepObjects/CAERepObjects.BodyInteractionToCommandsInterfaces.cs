/*
 * Gives .NET code typed access to settings held by native COM objects. Each interface is bound to
 * its native counterpart by its GUID. Calls go straight through the object's IUnknown vtable, in
 * the order the members are declared. Strings cross the boundary as BSTRs and numbers as plain
 * values, and each value that depends on units is read and written through a pair of methods that
 * take a units string. None of the interfaces holds managed state: every member forwards to the
 * native object behind the runtime-callable wrapper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	/// <summary>
	/// ComImport with this GUID makes a cast from a wrapper call QueryInterface for exactly this
	/// IID, so the GUID must match the native interface or the cast throws InvalidCastException.
	/// Because the interface is IUnknown-based, its slots follow member order, with each property
	/// giving its getter and then its setter. Reordering or inserting members shifts every later
	/// slot and sends calls to the wrong native method.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("d45c4751-3cab-40f0-9f0e-5782052dc3ec")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBodyInteractionGroupRep
	{
		
		/// <summary>
		/// The DispId values here start at 3 and skip 4. On an IUnknown-only interface they record
		/// native dispatch ids but play no part in routing the call, which goes by vtable slot.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		string ContactDetection
		{
			// The getter lacks PreserveSig, so the native method returns an HRESULT and the string
			// comes back through a hidden out parameter. A failing HRESULT is raised as a managed
			// exception, so no value is returned on failure.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			// BStr marshaling builds a native BSTR from the managed string for the duration of the
			// call, and In means nothing is marshaled back to the caller's argument.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Follows the ContactDetection pattern and takes the two vtable slots right after it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		string UseBodySelfContact
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Occupies the fifth and sixth slots of this interface, whatever its DispId says.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		string UseElementSelfContact
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(6)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(6)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Unlike the string properties, this one has no MarshalAs, so default COM bool marshaling
		/// applies: a VARIANT_BOOL, where true travels as -1 and false as 0.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		bool UseContactRegion
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(7)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(7)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
	}

	/// <summary>
	/// Has its own IID, separate from the group interface. Its three string properties take DispIds
	/// 1 to 3 and six vtable slots, with the getter before the setter in each pair.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("fa38474c-af4b-4bf8-9dfd-3ef7e5a3b154")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBodyInteractionRep
	{
		
		/// <summary>
		/// The getter and setter both use DispId 1 and sit in slots one and two, ahead of
		/// MobileScoping and Type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string ReferenceScoping
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		string MobileScoping
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		string Type
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(3)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}

	/// <summary>
	/// A C# property cannot take an argument, so a native value that needs a units string is
	/// declared as an explicit set and get method pair. The Breakable string property follows that
	/// pair.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("8bdeba75-a47c-446c-b857-88467ab0f538")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEBondedRep
	{
		 
		/// <summary>
		/// Both methods share DispId 1, which mirrors one native property that takes a units
		/// parameter. The setter is declared first, so it holds the earlier vtable slot and must
		/// stay ahead of the getter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		void set_MaximumOffset(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string bsUnits, 
			[System.Runtime.InteropServices.In()]
			double dMaximumOffset);
		
		/// <summary>
		/// The getter takes its own units argument, so a read can name different units than the
		/// write used. The double comes back through the hidden retval parameter, and a failed call
		/// throws rather than returning a number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		double get_MaximumOffset(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string bsUnits);
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		string Breakable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}

	/// <summary>
	/// Mixes properties with explicit methods. The vtable holds, in order: the RemotePointId getter
	/// and setter, the DOFName getter and setter, then setCoefficient, getCoefficient and
	/// getNodeNumber, nine slots in all.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("9be2e0c1-0cc0-4fae-b377-08e6c3a8f0b7")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAECEDOFTerm
	{
		
		/// <summary>
		/// A uint crosses as an unsigned 32-bit value with no conversion, so managed callers cannot
		/// pass a negative id, and values above int.MaxValue arrive unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		uint RemotePointId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(1)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		string DOFName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		 
		/// <summary>
		/// Takes a unit category as well as units. getCoefficient, on the next slot, takes only
		/// units, so a read does not restate the category.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		void setCoefficient(
			[System.Runtime.InteropServices.In()]
			double dCoefficient, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnitCat, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnits);
		
		/// <summary>
		/// Returns the coefficient expressed in the units named by sUnits, through the retval
		/// parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		double getCoefficient(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnits);
		 
		/// <summary>
		/// Takes no input and returns a signed int through the retval pointer. A failing HRESULT
		/// surfaces as an exception rather than as a sentinel number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		int getNodeNumber();
	}

	/// <summary>
	/// Like the bonded interface, wraps one unit-dependent value as a set and get method pair under
	/// DispId 1, with the setter first in the vtable.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("a13c4d19-8b39-431f-838f-2d46c99bb1a1")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAECircularSolidBeamSection
	{
		 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		void set_Radius(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string bsUnits, 
			[System.Runtime.InteropServices.In()]
			double dRadius);
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		double get_Radius(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string bsUnits);
	}

	/// <summary>
	/// Entries are passed in as six columns in one call and requested as three rows of three for a
	/// given block index. Unit category and units are assigned and queried per block index,
	/// iMatIndex.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("651bdc98-4d35-422f-b98f-7fe6415b75b7")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAECoefficientMatrix
	{
		 
		/// <summary>
		/// The bool result travels as a VARIANT_BOOL in the retval slot, separate from the HRESULT.
		/// A false result and a failed call are therefore distinct outcomes: the first returns
		/// false, the second throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		bool defineUnitsBySubMatrix(
			[System.Runtime.InteropServices.In()]
			int iMatIndex, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sCategory, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnits);
		 
		/// <summary>
		/// Each column is passed as a pointer to its doubles, and SizeConst=6 declares six values
		/// per column. Together the six arguments describe a 6 by 6 layout of 36 values, with
		/// column k going in argument dColumnk.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		void fillMatrixByColumns(
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn0, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn1, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn2, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn3, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn4, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=6)]
			double[] dColumn5);
		 
		/// <summary>
		/// Takes no arguments and answers through the retval VARIANT_BOOL, so an empty answer and a
		/// failure cannot be confused.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		bool areAllCoeffsZero();
		 
		/// <summary>
		/// Returns the category for one block index as a BSTR, which the marshaler converts into a
		/// managed string before freeing the native copy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string getUnitCategoryBySubMatrix(
			[System.Runtime.InteropServices.In()]
			int iMatIndex);
		 
		/// <summary>
		/// Passes three arrays declared as three doubles each, a 3 by 3 block of nine values, along
		/// with the block index and the unit category and units to express them in. Double arrays
		/// are blittable, so the marshaler pins them and gives the native side their memory
		/// directly. Native writes into row0 to row2 are therefore visible in the caller's arrays
		/// even though the arrays are marked In, and each array should hold at least three
		/// elements.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		bool getEntriesBySubMatrix(
			[System.Runtime.InteropServices.In()]
			int iMatIndex, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnitCategory, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			string sUnits, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
			double[] row0, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
			double[] row1, 
			[System.Runtime.InteropServices.In()]
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
			double[] row2);
	}
	/// <summary>
	/// Three read and write string properties with DispIds 2, 4 and 5. As an IUnknown interface it
	/// has six vtable slots in declaration order, whatever those ids are.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("c340bc1f-c648-4598-9d24-834d1025ba4b")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAECommandsRep
	{
		 
		/// <summary>
		/// A null managed string is marshaled as a null BSTR pointer, so setting null and setting
		/// an empty string reach the native side as different values.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		string Commands
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(2)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// The getter's BSTR is converted into a new managed string and then released, so later
		/// native changes do not alter a string already read.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		string ParentName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(4)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Context is the last member, so members appended after it leave existing slots unchanged,
		/// while members inserted above it shift this property's getter and setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		string Context
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(5)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}
}
