/*
 * Declares a managed wrapper for a COM coclass identified by the Guid attribute, so that `new
 * _AQWAFigureClass()` asks COM for an instance and every member call is forwarded to that object.
 * No member has a managed body: each is extern with InternalCall, so the runtime performs the call
 * and marshals arguments and results in both directions. Seventeen members appear twice, once as
 * public virtual members and once as explicit IAQWAObjectCommonHelper implementations with the
 * same dispatch identifiers, so both routes reach the same COM member. Strings cross as BSTRs,
 * children and per-parameter data are looked up by an integer argument, and a failing HRESULT from
 * the COM side is raised as a managed exception because no member preserves its signature.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// FCanCreate records that the coclass is marked creatable, and ComImport together with the
    /// Guid is what makes `new` create the COM object; if that class is not registered on the
    /// machine, construction throws a COMException instead of returning an instance.
    /// ClassInterfaceType.None means no class interface is generated, so COM sees this object only
    /// through its implemented interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ComImportAttribute]
    [global::System.Runtime.InteropServices.GuidAttribute("40255E97-7650-4D00-A381-C470DB0F4EC3")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AQWAFigureClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWAFigure, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// ID is a read-only unsigned 32-bit value passed back unchanged, with no conversion. It
        /// shares dispatch identifier 11 with the explicit helper ID, so a late-bound call by that
        /// identifier reaches the same COM member from either route.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(11)]get; }
        /// <summary>
        /// The enum result crosses as its underlying integer, so a number the COM object returns
        /// that has no named KAQWAClassID member still arrives as that raw value rather than
        /// failing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(12)]get; }
        /// <summary>
        /// With BStr marshaling, the getter turns the returned BSTR into a managed string and frees
        /// the BSTR, and the setter builds a temporary BSTR for the duration of the call. A null
        /// string is sent as a null BSTR, and a null BSTR coming back reads as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(1)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(1)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// COM interop marshals bool as VARIANT_BOOL by default, so a returned 0 reads as false and
        /// -1 reads as true. There is no setter, so assigning this property does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(24)]get; }
        /// <summary>
        /// Read-only flag marshaled the same way as IsPropagated. Nothing is cached on the managed
        /// side, so each read asks the COM object again and can change between reads.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsLinked { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(25)]get; }
        /// <summary>
        /// Read-only string with no setter. Because a null BSTR from the COM side becomes null
        /// here, callers that format or compare the result should allow for null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(23)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// The In attribute on the setter marshals the string only toward the COM object. Nothing
        /// is copied back into the caller's variable after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(5)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(5)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Read and write pass straight through. No managed code checks or transforms the string,
        /// so whatever is assigned reaches the COM object unchanged, and whatever it returns is
        /// what the caller sees.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(6)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(6)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// This property has a setter here, but the helper's Image has only a getter. Code holding
        /// an IAQWAObjectCommonHelper reference can therefore read the image string but must use a
        /// class-typed reference to assign it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(13)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(13)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Read-only on both the public and the helper routes, marshaled as a BSTR like Image.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(14)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// The count is fetched from the COM object on every access, because there is no managed
        /// field behind it. A loop such as `for (i = 0; i &lt; f.ChildrenCount; i++)` therefore
        /// makes one extra COM call per comparison unless the count is stored in a local first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(15)]get; }
        /// <summary>
        /// The dispid is sent as a plain int. pDisp is marshaled as an IDispatch pointer: a COM
        /// object passes its own IDispatch, a managed object is exposed through a COM callable
        /// wrapper, and null goes as a null pointer. There is no return value, so failure shows
        /// only as an exception from the HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Both directions carry the enum as its integer. The setter applies no range check, so a
        /// value cast from an arbitrary number reaches the COM object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(4)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(4)][param: global::System.Runtime.InteropServices.InAttribute()]set; }
        /// <summary>
        /// Assigning true sends VARIANT_BOOL -1 and assigning false sends 0. Reads come back
        /// through the same conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(7)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(7)][param: global::System.Runtime.InteropServices.InAttribute()]set; }
        /// <summary>
        /// Read-only enum result. As with Class, an unnamed numeric value arrives as that raw
        /// number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(20)]get; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag, queried afresh from the COM object on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(21)]get; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag, queried afresh from the COM object on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(22)]get; }
        /// <summary>
        /// This is a plain method taking an int dispatch identifier and returning its string as a
        /// BSTR converted to a managed string. The managed side does not check the identifier, so
        /// the COM object alone decides the result for one it does not know, and a failing HRESULT
        /// becomes an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        /// <summary>
        /// Takes an int dispatch identifier, like get_ParamNameByDispid, and returns a KAQWAType
        /// enum value as its underlying integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        /// <summary>
        /// The result is a VARIANT converted to a managed object. A contained COM interface arrives
        /// as a runtime callable wrapper, and an empty VARIANT becomes null, so callers must check
        /// for null before casting. Casting the wrapper to an interface performs a QueryInterface
        /// on the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);
        /// <summary>
        /// Text and StateCheck have no counterpart among the explicit helper members. They are
        /// reachable only through a class-typed reference or any interface whose members they
        /// implicitly implement.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern string Text { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(101)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(101)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Takes no arguments and returns nothing. Its only outcome visible to the caller is normal
        /// completion or an exception raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void StateCheck();
        /// <summary>
        /// The explicit helper implementations start here. They answer only calls made through an
        /// IAQWAObjectCommonHelper reference, and they are not virtual, so overriding the public ID
        /// in a derived class does not change what helper-typed callers receive.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(11)]get; }
        /// <summary>
        /// Same dispatch identifier and enum marshaling as the public Class property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(12)]get; }
        /// <summary>
        /// Read and write use the same BStr marshaling as the public Name, so both routes behave
        /// identically for null and non-null strings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(1)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(1)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag matching the public IsPropagated.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(24)]get; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag matching the public IsLinked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(25)]get; }
        /// <summary>
        /// Read-only string. A null BSTR from the COM object comes back as null here too.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(23)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// Read/write string with the same In-only setter marshaling as the public NameSuffix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(5)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(5)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Read/write string that passes through unchanged, as the public Hash does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(6)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(6)][param: global::System.Runtime.InteropServices.InAttribute()][param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Getter only: through this interface the image string can be read but not assigned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(13)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// Read-only string matching the public SelectedImage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(14)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        /// <summary>
        /// Fetched from the COM object on each access, as the public ChildrenCount is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(15)]get; }
        /// <summary>
        /// Visibility is a public read/write string with no helper twin. Each access is forwarded
        /// to the COM object, with the getter converting a returned BSTR to a managed string.
        /// </summary>
        public virtual extern string Visibility {[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: global::System.Runtime.InteropServices.InAttribute()]set; }
        /// <summary>
        /// Same signature and IDispatch marshaling as the public ButtonPress, so a helper-typed
        /// caller passes its arguments in exactly the same form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Read/write enum carried as its integer, with no managed range check on assignment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(4)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(4)][param: global::System.Runtime.InteropServices.InAttribute()]set; }
        /// <summary>
        /// Read/write flag that sends and receives VARIANT_BOOL, where 0 is false and -1 is true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(7)]get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(7)][param: global::System.Runtime.InteropServices.InAttribute()]set; }
        /// <summary>
        /// Read-only enum matching the public UptoDateState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(20)]get; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag matching the public IsAnalysisSpecific.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(21)]get; }
        /// <summary>
        /// Read-only VARIANT_BOOL flag matching the public IsHiddenFromTree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispIdAttribute(22)]get; }
        /// <summary>
        /// ParentID is a read-only unsigned 32-bit value with no helper twin. It is forwarded on
        /// each read and returned as the same type as ID.
        /// </summary>
        public virtual extern uint ParentID {[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
    }
}
