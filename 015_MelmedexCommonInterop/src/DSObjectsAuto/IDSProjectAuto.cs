/*
 * Declares a .NET view of a COM dual interface, so managed code can call a native object through a
 * runtime-callable wrapper (RCW) cast to IDSProjectAuto. The runtime supplies the member bodies.
 * Early-bound calls go through vtable slots, laid out after the seven IDispatch slots in the order
 * members are declared here. Late-bound callers go through IDispatch::Invoke using the DispId
 * numbers. Strings cross the boundary as BSTRs, object-valued members as IDispatch pointers or
 * VARIANTs, and string lists as IAnsBSTRColl interface pointers. No state is held on the managed
 * side: every read, write and call is forwarded to the COM object, which owns the data.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// The GUID must equal the IID the COM object accepts in QueryInterface. Casting an RCW to this
  /// interface queries for exactly this IID and throws InvalidCastException when the object refuses
  /// it, so changing any digit breaks every cast. ComImport tells the runtime not to implement the
  /// interface itself but to route calls to the wrapped COM pointer. InterfaceIsDual makes the
  /// vtable start after the three IUnknown and four IDispatch slots.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("7ABF0FC9-2BD8-459C-A3A5-01EC22AB8D42")]
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IDSProjectAuto
  {
    
    /// <summary>
    /// Vtable slots follow declaration order, so with the dual layout get_Name is slot 7 (0-based:
    /// IUnknown 0 to 2, IDispatch 3 to 6), set_Name is slot 8 and get_ID is slot 9. Inserting,
    /// removing or reordering any member, or swapping a get and set, shifts every later slot and
    /// makes early-bound calls land on the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    string Name
    {
      // The DispId on the accessor repeats the property's DispId 1, so late-bound callers reach
      // the same member whether they use the property or its accessors; the two numbers must stay
      // equal. The getter returns a BSTR that the marshaler turns into a System.String and frees.
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // The setter takes the string as an input-only BSTR. A null managed string is passed as a
      // null BSTR, and what the COM side does with that is decided by the native object.
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// ID is read-only from managed code because only a getter is declared. int is a 32-bit signed
    /// value, so it passes unchanged without marshaling conversion.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int ID
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Class is another read-only 32-bit int. Declaring a setter here would add a vtable slot and
    /// shift every later member.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int Class
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// UnmanagedType.IDispatch hands back an IDispatch pointer, which the runtime wraps in an RCW
    /// typed as System.Object. A null pointer comes back as null. Callers must cast the result to
    /// an interface that the object answers in QueryInterface, or use late binding, before they can
    /// use it.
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
    /// Children follows the same IDispatch-to-object pattern as Parent. The returned wrapper is
    /// only as useful as the interface the caller casts it to.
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
    /// Author's DispId 10 comes right after Children's 5 in declaration order. Slot position comes
    /// from this order, not from the DispId value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10)]
    string Author
    {
      // The getter and setter both marshal as BSTR, the same pattern as Name. Keep the getter
      // declared before the setter so their vtable slots stay in this order.
      [System.Runtime.InteropServices.DispIdAttribute(10)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(10)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Subject is a read/write BSTR property at DispId 11, laid out the same way as Author.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(11)]
    string Subject
    {
      [System.Runtime.InteropServices.DispIdAttribute(11)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(11)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// PreparedFor is a read/write BSTR property at DispId 12. The setter's In attribute marks the
    /// value as flowing only into the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(12)]
    string PreparedFor
    {
      [System.Runtime.InteropServices.DispIdAttribute(12)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(12)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Comments is read-only and returned as an IDispatch-based object. New entries are created
    /// through AddComment, which also returns an IDispatch object rather than taking one.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(13)]
    object Comments
    {
      [System.Runtime.InteropServices.DispIdAttribute(13)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// bool in a COM interface marshals as VARIANT_BOOL by default: 2 bytes, -1 for true and 0 for
    /// false. The runtime converts it in both directions, so managed code sees an ordinary bool.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(14)]
    bool IsReadOnly
    {
      [System.Runtime.InteropServices.DispIdAttribute(14)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // The setter passes the bool in as a VARIANT_BOOL. Adding a MarshalAs of another boolean
      // kind here would change the wire format the native side expects.
      [System.Runtime.InteropServices.DispIdAttribute(14)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// The creation date is exchanged as a BSTR, not a DateTime or a COM DATE. Its format comes
    /// entirely from the COM object, and any parsing is left to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(15)]
    string CreationDate
    {
      [System.Runtime.InteropServices.DispIdAttribute(15)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(15)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// CreationTime is a separate string from CreationDate, so a full timestamp needs both reads.
    /// The two values come from separate calls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(16)]
    string CreationTime
    {
      [System.Runtime.InteropServices.DispIdAttribute(16)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(16)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// ModifiedTime comes before ModifiedDate here while their DispIds are 17 and 18. The slot
    /// order follows this declaration sequence.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(17)]
    string ModifiedTime
    {
      [System.Runtime.InteropServices.DispIdAttribute(17)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(17)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// ModifiedDate is a read/write BSTR like the other date strings. The managed side does no
    /// validation of the format written.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(18)]
    string ModifiedDate
    {
      [System.Runtime.InteropServices.DispIdAttribute(18)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(18)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Models is returned as an IDispatch-wrapped object, the same marshaling as Parent and
    /// Children.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(19)]
    object Models
    {
      [System.Runtime.InteropServices.DispIdAttribute(19)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT, not an
    /// IDispatch pointer. The managed result can be a boxed value, an array or an RCW depending on
    /// the VARIANT's type tag, so callers must check its runtime type.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(20)]
    object Materials
    {
      [System.Runtime.InteropServices.DispIdAttribute(20)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// FilmCoeffs is also returned as a VARIANT through UnmanagedType.Struct. As with Materials,
    /// callers must check the runtime type of the result before using it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(21)]
    object FilmCoeffs
    {
      [System.Runtime.InteropServices.DispIdAttribute(21)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// AddComment is declared as a method between properties, and its DispId 23 follows FilmCoeffs'
    /// 21, with Parameters' 6 coming next. Because DispIds are not ascending, sorting members by
    /// DispId would scramble the vtable. With no PreserveSig, a failing HRESULT from this or any
    /// other call is thrown as an exception instead of being returned.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(23)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    object AddComment();
    
    /// <summary>
    /// Parameters returns an IDispatch-wrapped object at DispId 6. Its slot comes after AddComment
    /// because of where it is declared.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    object Parameters
    {
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// State is typed as DSObjectTypes.eObjectState with no MarshalAs, so that type's default COM
    /// marshaling applies. The value's meaning is defined by that type and the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State
    {
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// ReportSettings returns an IDispatch-wrapped object. Callers must cast it before making
    /// early-bound use of it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(24)]
    object ReportSettings
    {
      [System.Runtime.InteropServices.DispIdAttribute(24)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// FirstSaved is read-only and returned as a BSTR. FirstSavedVersion and FirstSavedDate,
    /// declared later, are separate reads with their own DispIds.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(26)]
    string FirstSaved
    {
      [System.Runtime.InteropServices.DispIdAttribute(26)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// LastSaved is read-only and returned as a BSTR, declared at DispId 27.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(27)]
    string LastSaved
    {
      [System.Runtime.InteropServices.DispIdAttribute(27)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// ProductVersion has DispId 25 but is declared after 26 and 27. This is another place where
    /// slot order and DispId order differ.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    string ProductVersion
    {
      [System.Runtime.InteropServices.DispIdAttribute(25)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// The string goes in as a BSTR. exportArgs is a plain 32-bit unsigned value with no MarshalAs;
    /// a by-value parameter is input-only even without an In attribute. The meaning of its bits
    /// belongs to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(28)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportTree([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, uint exportArgs);
    
    /// <summary>
    /// ParameterSet is read-only and returned as an IDispatch-wrapped object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    object ParameterSet
    {
      [System.Runtime.InteropServices.DispIdAttribute(8)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Images returns an IDispatch-wrapped object. AddImage below takes no arguments and also
    /// returns an IDispatch object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(30)]
    object Images
    {
      [System.Runtime.InteropServices.DispIdAttribute(30)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// AddImage takes no arguments, so anything added must be configured afterwards through the
    /// returned IDispatch object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(31)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    object AddImage();
    
    /// <summary>
    /// CurrentDateTimeForLocale is a read-only BSTR. The text is produced by the COM object, so two
    /// reads can differ.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(32)]
    string CurrentDateTimeForLocale
    {
      [System.Runtime.InteropServices.DispIdAttribute(32)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// ToggleStateEngine is a parameterless void call. A failure shows up only as an exception
    /// converted from the HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(33)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ToggleStateEngine();
    
    /// <summary>
    /// ResetTree takes no arguments and returns nothing. Its effect on other members can only be
    /// seen by reading them again.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(34)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ResetTree();
    
    /// <summary>
    /// The file name is passed as an input-only BSTR. Path resolution and file access happen inside
    /// the COM object, so any relative path is read by that object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(35)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void LoadEngrDataLibraryFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialFileName);
    
    /// <summary>
    /// This call takes a list of names instead of the single string used by
    /// LoadEngrDataLibraryFromFile. The list must be an object the marshaler can pass as an
    /// IAnsBSTRColl COM interface pointer, such as an RCW obtained from COM. Its DispId 65 is far
    /// from its neighbors.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(65)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void LoadEngrDataLibraryFromFiles([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pMaterialFileNamesColl);
    
    /// <summary>
    /// SaveEngrDataLibraryToFile passes the target file name as an input-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(36)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SaveEngrDataLibraryToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialFileName);
    
    /// <summary>
    /// AssignNewTransferIdsToMaterials is parameterless with a void return. Its DispId 91 sits
    /// among much lower numbers, which again shows that slot order is independent of DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(91)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void AssignNewTransferIdsToMaterials();
    
    /// <summary>
    /// Returns a BSTR alongside its work. overwriteExisting travels as a VARIANT_BOOL, so true is
    /// sent as -1.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(39)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string LoadMaterialIntoLibraryFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialFileName, [System.Runtime.InteropServices.InAttribute()] bool overwriteExisting);
    
    /// <summary>
    /// The collection form of LoadMaterialIntoLibraryFromFile. It takes the names as an
    /// IAnsBSTRColl interface pointer with the same BSTR return and VARIANT_BOOL flag.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(66)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string LoadMaterialIntoLibraryFromFiles([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pMaterialFileNamesColl, [System.Runtime.InteropServices.InAttribute()] bool overwriteExisting);
    
    /// <summary>
    /// Both strings are input-only BSTRs. Passing them in the wrong order is not caught, because
    /// both parameters are plain strings.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(40)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void WriteMaterialFromLibraryToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialName);
    
    /// <summary>
    /// MaterialNames returns an early-bound IAnsBSTRColl interface rather than an object. Callers
    /// can use it directly without casting, and the runtime queries for that interface when
    /// wrapping the pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(37)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl MaterialNames
    {
      [System.Runtime.InteropServices.DispIdAttribute(37)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// DefaultSolidMaterialName is read-only and returned as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(58)]
    string DefaultSolidMaterialName
    {
      [System.Runtime.InteropServices.DispIdAttribute(58)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// DefaultFluidMaterialName is read-only and returned as a BSTR, declared at DispId 59.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(59)]
    string DefaultFluidMaterialName
    {
      [System.Runtime.InteropServices.DispIdAttribute(59)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// MaterialPropertyNames is a method, not a property, because it needs a name argument. It
    /// returns an IAnsBSTRColl interface pointer wrapped as that interface.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(38)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl MaterialPropertyNames([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialName);
    
    /// <summary>
    /// DeleteMaterial passes the name as an input-only BSTR. Errors reported by the COM object come
    /// back as exceptions.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(41)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void DeleteMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialName);
    
    /// <summary>
    /// SaveMaterialSuppression passes the target file name as an input-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(42)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SaveMaterialSuppression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string suppressionFileName);
    
    /// <summary>
    /// ProjectStateEngineManualMode and ProjectStateEngineAutomaticMode below are separate
    /// parameterless calls with adjacent DispIds 43 and 44.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(43)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ProjectStateEngineManualMode();
    
    [System.Runtime.InteropServices.DispIdAttribute(44)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ProjectStateEngineAutomaticMode();
    
    /// <summary>
    /// Takes no input and returns a BSTR that becomes a managed string.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(45)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string BuildHTMLReportSectionForMaterials();
    
    /// <summary>
    /// ImportedFile is read-only and returned as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(46)]
    string ImportedFile
    {
      [System.Runtime.InteropServices.DispIdAttribute(46)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// ImportedVersion is read-only and returned as a BSTR, declared at DispId 47.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(47)]
    string ImportedVersion
    {
      [System.Runtime.InteropServices.DispIdAttribute(47)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// DeleteSuppressedMaterialProps is a parameterless void call at DispId 48.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(48)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void DeleteSuppressedMaterialProps();
    
    /// <summary>
    /// The single input is a BSTR named newVal. The name is reused by several methods here
    /// regardless of what the string holds.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(49)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ImportObjectLinkMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// RepairObjectLinkMap is a parameterless void call following ImportObjectLinkMap at DispId 50.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(50)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void RepairObjectLinkMap();
    
    /// <summary>
    /// StartTiming, StopTiming, ClearTiming and ReportTiming are four separate parameterless or
    /// single-BSTR calls. Any pairing between them is kept inside the COM object, not enforced
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(51)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartTiming();
    
    [System.Runtime.InteropServices.DispIdAttribute(52)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StopTiming();
    
    [System.Runtime.InteropServices.DispIdAttribute(53)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ClearTiming();
    
    /// <summary>
    /// ReportTiming passes its one argument as an input-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(54)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ReportTiming([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// SaveProjectBeforeSolution is a read/write bool marshaled as VARIANT_BOOL in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(55)]
    bool SaveProjectBeforeSolution
    {
      [System.Runtime.InteropServices.DispIdAttribute(55)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(55)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// SaveProjectAfterSolution is laid out like SaveProjectBeforeSolution, at DispId 56.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(56)]
    bool SaveProjectAfterSolution
    {
      [System.Runtime.InteropServices.DispIdAttribute(56)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(56)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// The C# default value means callers that omit the argument compile in false. The COM object
    /// always receives an explicit VARIANT_BOOL, so changing the default here only affects code
    /// compiled afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(57)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void RepairAttachedReferences([System.Runtime.InteropServices.InAttribute()] bool bUsePersistentKeys = false);
    
    /// <summary>
    /// get_Tag and set_Tag are written as two methods because C# cannot declare a named indexed
    /// property. They share DispId 10006 so late-bound callers see them as the get and put halves
    /// of one indexed member. The index is a 32-bit unsigned value, so a negative index cannot be
    /// expressed.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10006)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
    
    /// <summary>
    /// Takes the same uint index as get_Tag plus the new value as a BSTR. It must stay declared
    /// right after get_Tag to keep the get/put slot pairing.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10006)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// AddTag and RemoveTag use DispIds 10003 and 10004, near TagCount's 10002 and get_IsTagInUse's
    /// 10005, while their slots follow declaration order.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10003)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    [System.Runtime.InteropServices.DispIdAttribute(10004)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
    
    /// <summary>
    /// Declared as a method with a get_ prefix because it takes an argument. Its bool result
    /// arrives as a VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10005)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
    
    /// <summary>
    /// TagCount is a uint, matching the unsigned index type taken by get_Tag and set_Tag.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10002)]
    uint TagCount
    {
      [System.Runtime.InteropServices.DispIdAttribute(10002)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// AddGlobalTag passes the tag as an input-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(60)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void AddGlobalTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// RemoveGlobalTag's parameter is named newVal although it is passed in to a removal. It still
    /// travels as an input-only BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(61)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void RemoveGlobalTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// GlobalTagCount is an unsigned count paired with the uint index of get_GlobalTag.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(62)]
    uint GlobalTagCount
    {
      [System.Runtime.InteropServices.DispIdAttribute(62)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Unlike get_Tag, this indexed read has no set_ partner declared, so the DispId 63 member is
    /// read-only here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(63)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    string get_GlobalTag([System.Runtime.InteropServices.InAttribute()] uint index);
    
    /// <summary>
    /// Two BSTRs go in, oldTag first and then the new value. Swapping the arguments is not detected
    /// on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(64)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void RenameGlobalTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string oldTag, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// Another argument-taking get_ method returning VARIANT_BOOL. Its DispId 67 follows 66 used
    /// earlier by LoadMaterialIntoLibraryFromFiles.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(67)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool get_HasGlobalTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// ExportGeometry, ExportMesh and ExportASMJournal each take a single input-only BSTR named
    /// newVal.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(68)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportGeometry([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    [System.Runtime.InteropServices.DispIdAttribute(69)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportMesh([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    [System.Runtime.InteropServices.DispIdAttribute(70)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportASMJournal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// InitializeCreep is a parameterless void call at DispId 71.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(71)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void InitializeCreep();
    
    /// <summary>
    /// FirstSavedVersion is read-only and returned as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(72)]
    string FirstSavedVersion
    {
      [System.Runtime.InteropServices.DispIdAttribute(72)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// FirstSavedDate is read-only and returned as a BSTR, separate from the FirstSaved property
    /// declared earlier.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(73)]
    string FirstSavedDate
    {
      [System.Runtime.InteropServices.DispIdAttribute(73)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// NumberOfTimesSaved is an unsigned 32-bit count, so it is never negative on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(74)]
    uint NumberOfTimesSaved
    {
      [System.Runtime.InteropServices.DispIdAttribute(74)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// The second argument is marshaled as IDispatch, so whatever is passed must be exposable as
    /// IDispatch, such as an RCW obtained from this API. The string goes first as an input-only
    /// BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(75)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportGeometrySelect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piCollectionDisp);
    
    /// <summary>
    /// Takes no input and returns an early-bound IAnsBSTRColl interface, the same as MaterialNames.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(76)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetMaterialPropertyNamesForAnalytics();
    
    /// <summary>
    /// One BSTR goes in and a VARIANT_BOOL comes back, seen as a managed bool.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(77)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool ValidateAndCacheRSMCredentials([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsHandlerName);
    
    /// <summary>
    /// ExportPseudoDensityDataFromTopoResult is a parameterless void call at DispId 78.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(78)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExportPseudoDensityDataFromTopoResult();
    
    /// <summary>
    /// LogInformationForAnalytics takes no arguments and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(79)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void LogInformationForAnalytics();
    
    /// <summary>
    /// Three input-only BSTRs go in, in the order queue, account and the third string, and one BSTR
    /// comes back. All three parameters are plain strings, so the argument order is not checked.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(80)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    string CacheThenValidate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueueName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAccountName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPass);
    
    /// <summary>
    /// SaveHistory is read-only and returned as a BSTR. DispId 90 precedes the 91 used earlier by
    /// AssignNewTransferIdsToMaterials.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(90)]
    string SaveHistory
    {
      [System.Runtime.InteropServices.DispIdAttribute(90)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// LicenseFeatureName is read/write, with BSTR marshaling in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(92)]
    string LicenseFeatureName
    {
      [System.Runtime.InteropServices.DispIdAttribute(92)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(92)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// HandleOrphanedDatabaseObjects is a parameterless void call at DispId 93.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(93)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void HandleOrphanedDatabaseObjects();
    
    /// <summary>
    /// WBProjectID is the last declared member, so it occupies the final vtable slots. New members
    /// can only be appended after it if the COM object's vtable also has them at the end.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(94)]
    string WBProjectID
    {
      [System.Runtime.InteropServices.DispIdAttribute(94)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(94)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
  }
}
