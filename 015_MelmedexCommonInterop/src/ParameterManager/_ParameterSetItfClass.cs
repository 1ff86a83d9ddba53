/*
 * Wraps a creatable COM object that holds a collection of parameters. Constructing it with new
 * makes the runtime create the COM object from the class GUID, and every extern member forwards
 * its call through IParameterSetItf to that object. The members that take a selector or an ID
 * string return IParameterItf pointers. Those that take another set, a filter or nothing return
 * IParameterSetItf pointers. The rest pass strings, enums and flags across the boundary. The class
 * has no fields, so no state lives on the managed side, and two reads of any property are two
 * calls into the COM object.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>96e29b1d-4340-4043-ba4a-65ed88b0f0b5</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("96e29b1d-4340-4043-ba4a-65ed88b0f0b5")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _ParameterSetItfClass : Melmedex.Common.Interop.ParameterManager.IParameterSetItf {

    /// <summary>
    /// DispId 0 is the COM default member, so a late-bound caller can index the object directly.
    /// The argument is marshalled as a VARIANT: a boxed int 3 arrives as VT_I4 holding 3, and a
    /// string arrives as VT_BSTR. How each kind is interpreted is decided by the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterItf this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vnt0BasedIdxOrId] {
      // The returned interface pointer arrives wrapped in a runtime callable wrapper, or as null
      // if the COM object returns a null pointer.
      [System.Runtime.InteropServices.DispId(0)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Count is a 32-bit value fetched afresh on each access. A loop that tests it on every pass
    /// makes one COM call per pass, so read it once before iterating over the indexer when the loop
    /// does not change the set.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count {
      [System.Runtime.InteropServices.DispId(1)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// bsTemplateId crosses as a BSTR and pn as the integer value of the ParameterNature enum. The
    /// result is an IParameterItf wrapper or null.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterItf AddParameter([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsTemplateId, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.parameternature.ParameterNature pn);

    /// <summary>
    /// Remove takes the same VARIANT-marshalled selector as the indexer, so the argument that finds
    /// an item there can be passed here unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vnt0BasedIdxOrId);

    /// <summary>
    /// Clear takes nothing and returns nothing, so its effect can only be seen by reading Count or
    /// the indexer afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Clear();

    /// <summary>
    /// Union, Intersect and Difference each take another set as an interface pointer and return
    /// one. Passing an instance of this class works because it implements IParameterSetItf: the
    /// runtime hands the COM object the underlying interface pointer, not a new wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Union([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ParameterManager.IParameterSetItf pParamSetIn);

    /// <summary>
    /// Intersect has exactly the same signature as Union and differs only in DispId 6, so a
    /// late-bound caller tells them apart by that number alone.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Intersect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ParameterManager.IParameterSetItf pParamSetIn);

    /// <summary>
    /// A null pParamSetIn crosses as a null interface pointer, and what follows is decided by the
    /// COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Difference([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ParameterManager.IParameterSetItf pParamSetIn);

    /// <summary>
    /// Complement takes no operand, unlike the three operations above it, and still returns an
    /// IParameterSetItf.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Complement();

    /// <summary>
    /// ID has a getter only. It comes back as a BSTR converted to a managed string.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern string ID {
      [System.Runtime.InteropServices.DispId(9)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// flags crosses as the FilterFlags integer value and bsSearchString as a BSTR. vbInverse
    /// crosses as a VARIANT_BOOL, where true is sent as -1 and false as 0.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Filter([System.Runtime.InteropServices.In] Melmedex.Common.Interop.filterflags.FilterFlags flags, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSearchString, [System.Runtime.InteropServices.In] bool vbInverse);

    /// <summary>
    /// Dirty is marshalled as a VARIANT_BOOL, so any nonzero value from the COM object reads as
    /// true here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern bool Dirty {
      [System.Runtime.InteropServices.DispId(11)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// C# has no named properties that take arguments, so this argument-taking read appears as a
    /// get_ method. Late-bound callers reach it through DispId 12.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterItf get_ItemByExpressionID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);

    /// <summary>
    /// Duplicate is a property rather than a method, so every read calls into the COM object and
    /// yields an IParameterSetItf. That includes a read made by a debugger watch window.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterSetItf Duplicate {
      [System.Runtime.InteropServices.DispId(13)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// get_XML is another argument-taking read shown as a method. depth crosses as a 32-bit integer
    /// and the result as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string get_XML([System.Runtime.InteropServices.In] int depth);

    /// <summary>
    /// Reorder takes and returns nothing. Its effect is visible only through later reads such as
    /// the indexer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Reorder();

    /// <summary>
    /// The three strings are sent as BSTRs in the order bsCode, bsId, bsTemplateId, followed by pn.
    /// Because all three are strings, swapping two of them still compiles.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.ParameterManager.IParameterItf AddLegacyParameter([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsTemplateId, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.parameternature.ParameterNature pn);

    /// <summary>
    /// DBIsDirty is a second VARIANT_BOOL flag, separate from Dirty at DispId 11, and each read
    /// fetches it anew.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    public virtual extern bool DBIsDirty {
      [System.Runtime.InteropServices.DispId(17)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
