/*
 * Gives .NET code typed access to two COM automation interfaces: one for a geometry file container
 * and one for a geometry import. Both are dual interfaces. Early-bound callers reach each member
 * through its vtable slot, which is set by declaration order, while late-bound callers reach it
 * through its DispId. Both share name, ID, class, parent, children, state, tag members and
 * Comments/Figures/Images collections with matching Add methods, though the collection and add
 * DispIds differ between them. Nothing is stored on the managed side, so every property read or
 * write is a separate call into the COM object.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport plus the Guid makes this the managed form of an existing COM interface with that
	/// IID. Casting a COM object to this type makes the runtime call QueryInterface with that IID,
	/// so the value must match the server exactly. Because the interface is dual it derives from
	/// IDispatch, so vtable slots 0–6 hold the three IUnknown and four IDispatch methods and the
	/// members below start at slot 7.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.GuidAttribute("fb94d94c-7ae2-4fa3-999d-2584ba5d1838")]
	public interface IDSGeometryFileContainerAuto
	{
		
		/// <summary>
		/// Read-write string marshaled as BSTR both ways. The getter and setter take two
		/// consecutive slots, getter first, so Name uses slots 7 and 8. Swapping the accessor order
		/// or moving the property would send early-bound calls to the wrong server method.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The In attribute limits marshaling to caller-to-callee. The runtime allocates a BSTR
			// for the managed string, frees it after the call, and does not copy anything back.
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Both interfaces give ID DispId 2 and Name DispId 1, so late-bound code can read either
		/// value by the same number on either object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID
		{
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Returned as a plain 32-bit integer with no enum applied, so the meaning of each value is
		/// set by the server and not by this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class
		{
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The pointer comes back as IDispatch typed as object, so the caller gets a runtime
		/// callable wrapper. Reaching a specific interface needs a cast, which runs QueryInterface
		/// and throws InvalidCastException if that interface is missing, or late binding through
		/// IDispatch.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent
		{
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Handled the same way as Parent: typed only as object, so reaching its contents needs a
		/// cast or a late-bound call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children
		{
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// DispId 6 is skipped between Children and State. DispIds need not be contiguous, only
		/// equal to what the server expects. The enum crosses the boundary as its underlying
		/// integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// In a COM interface a bool marshals by default as VARIANT_BOOL, where true is -1 and
		/// false is 0. Passing managed true or false gives the server the automation form without
		/// further conversion.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		bool Suppressed
		{
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// A read-write BSTR pair built like Name, taking the next two slots after Suppressed's
		/// getter and setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		string StlFileName
		{
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Another read-write VARIANT_BOOL flag, again taking two slots, getter then setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		bool ShowAlways
		{
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// The unit system crosses as a raw 32-bit int with no range check here. An unsupported
		/// value is rejected only if the server returns a failing HRESULT, which then reaches the
		/// caller as an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		int LengthUnitSystem
		{
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		
		/// <summary>
		/// DispId 30 is declared before DispIds 31 and 16, which shows that slot order follows
		/// declaration, not DispId. Inserting or moving a member anywhere here shifts every later
		/// slot. The progress argument is marshaled as the IAnsProgress interface pointer itself,
		/// not as IDispatch.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(30)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void UpdateStlFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

		
		/// <summary>
		/// Returned as the IDSGeometryData interface rather than as object, so unlike Parent or
		/// Children the caller needs no cast. The marshaler wraps the returned pointer as that
		/// interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(31)]
		Melmedex.Common.Interop.GfxObjects.IDSGeometryData GeometryFileData
		{
			[System.Runtime.InteropServices.DispIdAttribute(31)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Each translation component is its own read-write double with its own DispId (16, 17,
		/// 18). Moving a body on all three axes therefore takes three separate setter calls, each
		/// crossing into the server.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		double TranslateX
		{
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		double TranslateY
		{
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		double TranslateZ
		{
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Typed as object through IDispatch. Figures has DispId 23 yet is declared before Images
		/// (22) and Comments (24), so its vtable slot follows the declaration while late-bound
		/// callers must use 23.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		object Figures
		{
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Same handling as Figures. Its DispId of 22 sits below its neighbours, but that has no
		/// effect on its slot, which comes right after Figures' getter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		object Images
		{
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Its DispId of 24 pairs with AddComment's 25, while the other two collections and their
		/// add methods pair as 23/26 and 22/27. Late-bound code must use each number as declared.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(24)]
		object Comments
		{
			[System.Runtime.InteropServices.DispIdAttribute(24)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Takes no arguments and returns the new item as an IDispatch pointer typed as object.
		/// Setting up that item needs a cast to its interface or late-bound calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(25)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddComment();
		
		/// <summary>
		/// Same shape as AddComment: no arguments, with an IDispatch result wrapped as object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddFigure();
		
		/// <summary>
		/// Same shape again; a failure to create the item shows up as an exception through the
		/// HRESULT, not as a null result.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(27)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddImage();
		
		/// <summary>
		/// The tag list is an indexed property written as separate get_Tag and set_Tag methods
		/// sharing DispId 10006, because C# cannot declare a named property that takes an index.
		/// Late-bound callers choose between them with the property-get and property-put flags of
		/// IDispatch::Invoke.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_Tag([System.Runtime.InteropServices.In()] uint index);
		/// <summary>
		/// Takes the index first and the new value last, the order a COM property-put with an index
		/// uses. Reversing the parameters would break both early-bound and late-bound calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// The tag members use DispIds 10002–10006 in both interfaces, so late-bound tag handling
		/// uses the same numbers on either object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// Removes by the tag text, not by index. What happens for text that isn't present is up to
		/// the server; if it returns a failing HRESULT the caller sees an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// Written as a get_ method instead of a property because it needs an argument. The result
		/// is a VARIANT_BOOL turned into a managed bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// The count is fetched from the server on every read and never cached here. Read it again
		/// after AddTag or RemoveTag before indexing with get_Tag.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		uint TagCount
		{
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// The colour crosses as a raw 32-bit int. This declaration applies no conversion or
		/// channel layout, so the caller must use the server's encoding.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		int StlColor
		{
			[System.Runtime.InteropServices.DispIdAttribute(28)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(28)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Unsigned 32-bit value with both accessors, passed without conversion in either
		/// direction.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		uint StlStatistics
		{
			[System.Runtime.InteropServices.DispIdAttribute(29)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(29)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// A double the caller sets before calling RunSmoothingAlgorithm, which takes no arguments
		/// of its own.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(33)]
		double SmoothingInput
		{
			[System.Runtime.InteropServices.DispIdAttribute(33)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(33)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Has no DispIdAttribute, so a late-bound caller depends on whatever id the server
		/// reports. Early-bound calls use the slot right after SmoothingInput's setter, so this
		/// method must stay between that property and ObsoleteObject.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RunSmoothingAlgorithm();
		
		/// <summary>
		/// Takes no arguments and returns nothing, so the only result a caller can see is an
		/// exception raised from a failing HRESULT.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(34)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ObsoleteObject();

		
		/// <summary>
		/// Read-write VARIANT_BOOL, declared right before ModelExportPath.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(35)]
		bool ExportModel
		{
			[System.Runtime.InteropServices.DispIdAttribute(35)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(35)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Read-write BSTR pair that follows ExportModel in slot order and has the next DispId, 36.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(36)]
		string ModelExportPath
		{
			[System.Runtime.InteropServices.DispIdAttribute(36)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(36)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// Read-write VARIANT_BOOL flag with DispId 37, occupying the two slots before ExportStl.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(37)]
		bool GloballyAvailable
		{
			[System.Runtime.InteropServices.DispIdAttribute(37)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(37)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Both parameters are inputs marshaled in order: the file name as a BSTR that the runtime
		/// frees after the call, and the progress callback as its interface pointer. As the last
		/// declared member it holds the highest slot, so new members added after it leave every
		/// earlier slot unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(38)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ExportStl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
	}


	/// <summary>
	/// Has its own IID and the same dual layout, so its members also start at slot 7. Its members
	/// are declared in a different order from the first interface, though, so no slot number
	/// carries over between the two.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.GuidAttribute("047b5c2d-75a5-4b86-a965-947a0a28d9fb")]
	public interface IDSGeometryImportAuto
	{
		/// <summary>
		/// Get-only here, so Name takes a single slot. Changing the name goes through the separate
		/// Put_Name method.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID
		{
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class
		{
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent
		{
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children
		{
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Here TagCount comes before the tag methods instead of after them, another reason the two
		/// interfaces' slot layouts cannot be mixed.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		uint TagCount
		{
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The argument crosses as an input-only BSTR, and the reply is a VARIANT_BOOL converted to
		/// bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag);
		
		/// <summary>
		/// Reads a tag by unsigned index. This interface declares no set_Tag, so tags can only be
		/// added or removed here, not replaced at an index.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_Tag([System.Runtime.InteropServices.In()] uint index);
		
		/// <summary>
		/// Has no DispIdAttribute. Early-bound calls reach it by its slot, fixed by its place
		/// between get_Tag and AddTag, and late-bound callers depend on the id the server reports.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Put_Name([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
		
		/// <summary>
		/// Adds tag text passed as an input-only BSTR, under the same DispId 10003 as the first
		/// interface's AddTag.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag);
		
		/// <summary>
		/// Removes by text like the first interface's RemoveTag, so both objects drop tags the same
		/// way under DispId 10004.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag);

		
		/// <summary>
		/// The collection DispIds here are 101–103, unlike 22–24 in the first interface, so
		/// late-bound code needs a different number for each object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(101)]
		object Comments
		{
			[System.Runtime.InteropServices.DispIdAttribute(101)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Same IDispatch handling as Comments; its DispId, 102, differs from the 23 the first
		/// interface uses for Figures.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(102)]
		object Figures
		{
			[System.Runtime.InteropServices.DispIdAttribute(102)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Last of the three collections here, with DispId 103, handled like the other two.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(103)]
		object Images
		{
			[System.Runtime.InteropServices.DispIdAttribute(103)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// The first of several get-only VARIANT_BOOL settings. Each read is a separate call, so
		/// values read at different times may differ if the server changes them in between.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(104)]
		bool IsPrimarySource
		{
			[System.Runtime.InteropServices.DispIdAttribute(104)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// A get-only VARIANT_BOOL converted to a managed bool on every read.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(105)]
		bool HasValidGeometry
		{
			[System.Runtime.InteropServices.DispIdAttribute(105)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// ImportSolids, ImportSheets and ImportWires are separate flags with consecutive DispIds
		/// 106–108, each read by its own call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(106)]
		bool ImportSolids
		{
			[System.Runtime.InteropServices.DispIdAttribute(106)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Second of the three import-kind flags, with DispId 107.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(107)]
		bool ImportSheets
		{
			[System.Runtime.InteropServices.DispIdAttribute(107)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Third import-kind flag, with DispId 108. DispId 109 belongs to UseCADAssociativity,
		/// declared further down.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(108)]
		bool ImportWires
		{
			[System.Runtime.InteropServices.DispIdAttribute(108)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Returned as an unsigned integer rather than as bool, so callers should test its value
		/// against the server's encoding instead of treating it as VARIANT_BOOL.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(110)]
		uint UseParamProcessing
		{
			[System.Runtime.InteropServices.DispIdAttribute(110)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// The returned BSTR is copied into a managed string and then freed by the marshaler; a
		/// null BSTR comes back as null.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(111)]
		string ParameterKey
		{
			[System.Runtime.InteropServices.DispIdAttribute(111)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// A get-only flag with DispId 112, declared before the prefix string that follows.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(112)]
		bool UseCADAttribTrans
		{
			[System.Runtime.InteropServices.DispIdAttribute(112)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Comes back as one string. This declaration does no splitting into separate prefixes, so
		/// any parsing is done after the call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(113)]
		string CADAttribPrefixes
		{
			[System.Runtime.InteropServices.DispIdAttribute(113)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// DispId 116 is declared before 114 and 115, which is fine for late binding but leaves the
		/// slot order as written here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(116)]
		bool UseCADNamedSelTrans
		{
			[System.Runtime.InteropServices.DispIdAttribute(116)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Another single BSTR, handled the same way as CADAttribPrefixes.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(117)]
		string CADNamedSelPrefixes
		{
			[System.Runtime.InteropServices.DispIdAttribute(117)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// DispId 114 is declared after 116 and 117; its slot still comes right after
		/// CADNamedSelPrefixes.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(114)]
		bool MaterialPropTrans
		{
			[System.Runtime.InteropServices.DispIdAttribute(114)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// DispId 109, declared far from its neighbouring numbers; only its place in the
		/// declaration list matters for early-bound calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(109)]
		bool UseCADAssociativity
		{
			[System.Runtime.InteropServices.DispIdAttribute(109)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// A get-only VARIANT_BOOL with DispId 121, declared before CoordinateSystemKey.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(121)]
		bool ImportCoordinateSystems
		{
			[System.Runtime.InteropServices.DispIdAttribute(121)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only BSTR with DispId 127, copied into a managed string on each read.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(127)]
		string CoordinateSystemKey
		{
			[System.Runtime.InteropServices.DispIdAttribute(127)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only flag with DispId 115, read through its own slot after CoordinateSystemKey.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(115)]
		bool ReaderSaveFile
		{
			[System.Runtime.InteropServices.DispIdAttribute(115)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only VARIANT_BOOL with DispId 122.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(122)]
		bool UseInstances
		{
			[System.Runtime.InteropServices.DispIdAttribute(122)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only VARIANT_BOOL with DispId 118.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(118)]
		bool DoSmartUpdate
		{
			[System.Runtime.InteropServices.DispIdAttribute(118)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only VARIANT_BOOL with DispId 128.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(128)]
		bool CleanBodiesOnImport
		{
			[System.Runtime.InteropServices.DispIdAttribute(128)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Returned as an unsigned integer, not a bool, even though it sits next to the double
		/// StitchTolerance.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(129)]
		uint StitchSurfacesOnImport
		{
			[System.Runtime.InteropServices.DispIdAttribute(129)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// A double tolerance, unlike ComparePartsTolerance further down, which is returned as an
		/// unsigned integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(130)]
		double StitchTolerance
		{
			[System.Runtime.InteropServices.DispIdAttribute(130)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Returned as an unsigned integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(125)]
		uint ComparePartsOnUpdate
		{
			[System.Runtime.InteropServices.DispIdAttribute(125)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// An unsigned integer, so any fractional tolerance must come from how the server scales
		/// this value.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(126)]
		uint ComparePartsTolerance
		{
			[System.Runtime.InteropServices.DispIdAttribute(126)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// A raw unsigned code with no enum attached, so callers compare it against the server's
		/// values.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(119)]
		uint AnalysisType
		{
			[System.Runtime.InteropServices.DispIdAttribute(119)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Returned as an unsigned integer, like AnalysisType.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(120)]
		uint SecondaryImportPref
		{
			[System.Runtime.InteropServices.DispIdAttribute(120)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Get-only VARIANT_BOOL with DispId 123, the last property in this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(123)]
		bool ImportEnclosureAndSymmetry
		{
			[System.Runtime.InteropServices.DispIdAttribute(123)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Add methods here use DispIds 131–133 instead of the first interface's 25–27. Each
		/// returns the new item as IDispatch wrapped as object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(131)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddComment();

		
		/// <summary>
		/// Same shape as AddComment: no arguments, with an IDispatch result typed as object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(132)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddFigure();

		
		/// <summary>
		/// Last slot of this interface. New members belong after it so that no earlier slot shifts,
		/// and only if the server's interface adds them in the same place.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(133)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object AddImage();
	}
}
