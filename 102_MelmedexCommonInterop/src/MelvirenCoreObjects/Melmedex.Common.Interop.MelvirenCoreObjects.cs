/*
 * Declares creatable COM classes for managed code: collections of doubles, ints and IDispatch
 * objects, an enumerable and enumerator pair, and a legend style manager. Every member is extern
 * with InternalCall, so no managed body runs. The runtime routes each call through the COM object
 * behind the instance, by way of the interface the class lists. The three collection classes give
 * a Count, a default indexer at dispatch ID 0 and an enumerator at dispatch ID -4, which a custom
 * marshaler turns into an IEnumerator so foreach works. The style manager passes strings as BSTRs
 * and trades in AnsCoreObjects interfaces such as streams, delegates and string collections.
 */
namespace Melmedex.Common.Interop.MelvirenCoreObjects
{
	/// <summary>
	/// TypeLibType 2 marks the class creatable. ComImport with the Guid makes `new` create the COM
	/// object with that CLSID rather than a managed object. ClassInterface 0 requests no class
	/// interface, so the COM surface is the interfaces listed on the class.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("f5dfc45c-dbee-483c-8900-3700e92322ce")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenDoubleCollClass : global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl, global::System.Collections.IEnumerable
	{
		/// <summary>
		/// Count is unsigned, so a loop that compares it with an int counter needs a cast, and an
		/// empty collection reports 0.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
		public virtual extern uint Count
		{
			// With InternalCall and no body, the runtime makes the COM call itself. A failing
			// HRESULT from the COM side is raised as a managed exception rather than returned.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
			get;
		}
		/// <summary>
		/// Dispatch ID 0 makes this the default member, so late-bound callers can index the object
		/// directly.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0)]
		public virtual extern double this[[global::System.Runtime.InteropServices.In] uint lNum]
		{
			// The indexer has a getter only, so items change only through Add and Clear.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0)]
			get;
		}
		/// <summary>
		/// Dispatch ID -4 is the standard new-enum slot. The custom marshaler wraps the COM
		/// enumerator in an IEnumerator, which is what lets foreach run through the IEnumerable
		/// interface. Items arrive as object, so each double has to be unboxed in the loop.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern global::System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Add sends the double by value and returns nothing, so a failure can only show up as an
		/// exception.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Add([global::System.Runtime.InteropServices.In] double dNewVal);
		/// <summary>
		/// Clear takes no arguments; Count is what shows its effect.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
		/// <summary>
		/// get_FindItem takes an argument, so it is declared as a method rather than a property. It
		/// takes a double named bszItem and returns a uint.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern uint get_FindItem([global::System.Runtime.InteropServices.In] double bszItem);
	}

	/// <summary>
	/// This is a creatable COM wrapper whose only member hands out an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator. It does
	/// not implement IEnumerable, so foreach cannot use it directly.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("c191fe7d-9c79-480b-acb6-3d3aeb4a34e3")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenEnumerableClass : global::Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerable
	{
		/// <summary>
		/// The IAnsEnumerator comes back as a plain interface pointer with no custom marshaler, so
		/// the caller has to drive MoveNext, Current and Reset by hand, for example in a while
		/// loop.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator GetEnumerator();
	}

	/// <summary>
	/// This class has the same creatable, no-class-interface settings as the others. It implements
	/// IAnsEnumerator rather than System.Collections.IEnumerator, so it cannot be used where an
	/// IEnumerator is expected.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("7d518e0d-737c-45ca-8a0b-1e17ed4cece7")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenEnumeratorClass : global::Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator
	{
		/// <summary>
		/// A manual loop tests the bool that MoveNext returns to decide whether to stop.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool MoveNext();
		/// <summary>
		/// Current is typed object but is marshaled as IDispatch, so each item is a COM object,
		/// reached late-bound or cast to an interface.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
		public virtual extern object Current
		{
			// Because the return is marshaled as IDispatch, a plain number cannot come back
			// through Current.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
			get;
		}
		/// <summary>
		/// Reset takes no arguments and returns nothing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Reset();
	}

	/// <summary>
	/// This class follows the double collection's layout with IDispatch items in place of doubles
	/// and has no FindItem.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("9691c7f5-b8ca-40b0-918b-0bb694d126b5")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenIDispCollClass : global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl, global::System.Collections.IEnumerable
	{
		/// <summary>
		/// As in the other collections, Count sits at dispatch ID 1 and is unsigned.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
		public virtual extern uint Count
		{
			// The getter is runtime-supplied, like every accessor in these classes.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
			get;
		}
		/// <summary>
		/// The default indexer at dispatch ID 0 returns an object where the double collection
		/// returns a double.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0)]
		public virtual extern object this[[global::System.Runtime.InteropServices.In] uint lNum]
		{
			// The item is marshaled as IDispatch, so callers get a COM object reference.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0)]
			get;
		}
		/// <summary>
		/// The same new-enum marshaling as the double collection lets foreach yield the objects
		/// directly.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// The argument crosses as an IDispatch pointer, so a managed object is handed over through
		/// its COM-callable wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Add([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object dNewVal);
		/// <summary>
		/// Clear is at dispatch ID 3 here, as it is in the double collection.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
	}

	/// <summary>
	/// This class mirrors the double collection for int values, but its dispatch IDs are in a
	/// different order.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("28baf168-439d-4525-9270-e9efa06f2e74")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenIntCollClass : global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl, global::System.Collections.IEnumerable
	{
		/// <summary>
		/// Count again sits at dispatch ID 1 and returns a uint.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
		public virtual extern uint Count
		{
			// The getter is runtime-supplied with no managed code.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x1)]
			get;
		}
		/// <summary>
		/// The default indexer returns an int at dispatch ID 0.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0)]
		public virtual extern int this[[global::System.Runtime.InteropServices.In] uint lNum]
		{
			// The indexer has no setter, so items change only through Add and Clear.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0)]
			get;
		}
		/// <summary>
		/// Enumeration yields boxed ints through the same custom marshaler.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Add passes the int by value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Add([global::System.Runtime.InteropServices.In] int iNewVal);
		/// <summary>
		/// FindItem is at dispatch ID 3 and Clear at 4, the reverse of the double collection, so
		/// late-bound callers should look members up by name rather than reuse IDs across these
		/// classes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern uint get_FindItem([global::System.Runtime.InteropServices.In] int bszItem);
		/// <summary>
		/// Clear takes no arguments and returns nothing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
	}

	/// <summary>
	/// The style manager implements only IMelvirenLegendStyleManager and not IEnumerable, so
	/// foreach does not apply. Count together with get_ItemByIndex is the way to walk its styles.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	[global::System.Runtime.InteropServices.GuidAttribute("62729c6e-f4ff-4a86-ac7a-fbb629c644a3")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterface((short)0)]
	public class _MelvirenLegendStyleManagerClass : IMelvirenLegendStyleManager
	{
		/// <summary>
		/// Remove is keyed by a string, as the default indexer is. A null string crosses as a null
		/// BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Remove([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
		/// <summary>
		/// The default indexer looks a style up by a string key named guid; positional access goes
		/// through get_ItemByIndex instead.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsLegendStyle this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string guid]
		{
			// The style comes back as an IAnsLegendStyle interface pointer rather than IDispatch.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0)]
			get;
		}
		/// <summary>
		/// Count uses dispatch ID 4 here, not 1 as in the collection classes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x4)]
		public virtual extern uint Count
		{
			// Count is get-only and unsigned.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x4)]
			get;
		}
		/// <summary>
		/// get_ItemByIndex takes an argument, so it is a method rather than a property. It pairs
		/// with Count for positional access, since the class offers no enumerator.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(0x5)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsLegendStyle get_ItemByIndex([global::System.Runtime.InteropServices.In] uint index);
		/// <summary>
		/// Both this method and ResetStyle take an IMelvirenLegendTarget interface pointer, not an
		/// IDispatch.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x6)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ApplyRule([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMelvirenLegendTarget pTarget);
		/// <summary>
		/// DefaultStyle is get-only, so nothing in this class sets the default style.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x7)]
		public virtual extern string DefaultStyle
		{
			// The BSTR result is turned into a managed string, and a null BSTR comes back as null.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x7)]
			get;
		}
		/// <summary>
		/// CommonDirectory is read-write, and its get and set share dispatch ID 0xa, as any COM
		/// property pair does.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0xa)]
		public virtual extern string CommonDirectory
		{
			// The getter returns the directory as a BSTR that becomes a string.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0xa)]
			get;
			// The setter sends the string in only, as a BSTR.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0xa)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// CommonLocaleDirectory follows the same read-write pattern at dispatch ID 0xb.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0xb)]
		public virtual extern string CommonLocaleDirectory
		{
			// The getter's BSTR is marshaled to a managed string.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0xb)]
			get;
			// The setter passes the new value in as a BSTR.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0xb)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// SaveStyles and LoadStyles work through an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream, not a file path.
		/// ImportStyles and ExportStyles are the path-based calls.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x14)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SaveStyles([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
		/// <summary>
		/// LoadStyles reads from the same stream interface that SaveStyles writes to, so the two
		/// work as a pair.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void LoadStyles([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
		/// <summary>
		/// NameExists answers yes or no for a name without fetching a style. With no MarshalAs, its
		/// bool crosses as a VARIANT_BOOL, where true is -1 and false is 0.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool NameExists([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
		/// <summary>
		/// bFull is a plain bool with no MarshalAs, so it crosses as a VARIANT_BOOL: true goes as
		/// -1 and false as 0.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ResetStyle([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IMelvirenLegendTarget pTarget, [global::System.Runtime.InteropServices.In] bool bFull);
		/// <summary>
		/// This property is get-only. The global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate it returns belongs to the manager.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x18)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStyleDeleted
		{
			// The delegate is returned as an interface pointer, with no setter.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x18)]
			get;
		}
		/// <summary>
		/// The second argument is an global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate passed as an interface pointer. The
		/// parameter name suggests it is consulted on overwrite.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x19)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ImportStyles([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pOverWriteCallback);
		/// <summary>
		/// Only the styles named in the global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl are handed to the export call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1a)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ExportStyles([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pStyles);
		/// <summary>
		/// Host is a read-write object marshaled as IDispatch in both directions.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(0x1b)]
		public virtual extern object Host
		{
			// The getter returns the host as an IDispatch reference.
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x1b)]
			get;
			// The setter requires an object that can be passed as IDispatch.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(0x1b)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}
        /// <summary>
        /// This overload adds bApply. C# chooses between the two ImportStyles overloads by argument
        /// count, and both carry dispatch ID 25, which is 0x19.
        /// </summary>
        [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ImportStyles([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pOverWriteCallback, [In] bool bApply);

        /// <summary>
        /// ImportedStyle is a read-write string at dispatch ID 28, with both accessors marshaled as
        /// BSTR.
        /// </summary>
        [DispId(28)]
        public virtual extern string ImportedStyle { [DispId(28)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(28)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// This setter and get_LegendStyleDefaultOptions share dispatch ID 29 and together act as
        /// one property indexed by a LegendStyleDefaultOptions value. C# cannot declare such a
        /// named indexed property, so it appears as a pair of methods.
        /// </summary>
        [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_LegendStyleDefaultOptions([In] LegendStyleDefaultOptions option, [In] int _value);

        /// <summary>
        /// The getter reads back the int stored for the given option through the same dispatch ID
        /// as the setter.
        /// </summary>
        [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int get_LegendStyleDefaultOptions([In] LegendStyleDefaultOptions option);

	}
}
