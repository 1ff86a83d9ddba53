/*
 * Wraps a COM axes object for managed code. The class declares no method bodies: the runtime
 * supplies each getter, setter and method and forwards the call to the COM object whose class GUID
 * is given above. Strings cross as BSTRs, enums and numbers pass by value, and get_Children
 * returns its child as a VARIANT. The public virtual members serve IAQWAAxes. A second block of
 * explicit members answers calls made through IAQWAObjectCommonHelper and reuses the same DispIds.
 * No fields are held on the managed side, so every read reflects what the COM object holds at the
 * time of the call.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// AQWAAxes Class - Implements IAQWAAxes and IAQWAObjectCommonHelper, encapsulates behaviours of AQWAAxes, actual class holding the data
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("3705be19-9a9c-4a2e-91d6-dd47653e061e")]
    public class _AQWAAxesClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWAAxes, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        #region _AQWAAxesClass
        /// <summary>
        /// Property ID - ID of the AQWAAxes
        ///  &lt;b&gt;Type:&lt;/b&gt; Int &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; ID &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemIDGet() &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        public virtual extern uint ID
        {
            // The runtime supplies this getter body and forwards it to the COM object. The value
            // comes back as an unsigned 32-bit integer, so an ID cannot appear negative on the
            // managed side.
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property Class - KAQWAClassID of the AQWAAxes
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            // Returns the COM value as KAQWAClassID. A C# enum accepts any value of its underlying
            // type, so a number the enum does not name still arrives without error, and switch
            // statements over Class need a default branch.
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Name property of the AQWAAxes
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The COM object returns the name as a BSTR, and the runtime converts it to a managed
            // string. Reads go straight to the COM object each time, so two reads can differ if
            // the name changes in between.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The new name is forwarded unchanged, marshalled in only as a BSTR. This wrapper does
            // no validation. If the COM object rejects the value with a failing HRESULT, the
            // assignment throws here instead of returning quietly.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property IsPropagated - Is this property propagated up the tree, if this is a branch in the tree?
        ///  &lt;b&gt;Type:&lt;/b&gt; Bool &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; IsPropagated &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemIsPropagated &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        public virtual extern bool IsPropagated
        {
            // Read-only: with no setter declared, an assignment to IsPropagated does not compile.
            // The bool is converted by the runtime from the COM boolean the object returns.
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property IsLinked - Is this item linked to an item in another session?
        ///  &lt;b&gt;Type:&lt;/b&gt; Bool &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; IsLinked &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemIsLinked &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        public virtual extern bool IsLinked
        {
            // Read-only flag. Read LinkedItemName, DispId 63, when this returns true to learn
            // which item in the other session it refers to.
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property LinkedItemName - If this item is linked to an item in another session what is that items name?
        ///  &lt;b&gt;Type:&lt;/b&gt; String &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; LinkedItemName &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemLinkedItemName &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        public virtual extern string LinkedItemName
        {
            // Returns the linked item's name as a BSTR converted to a managed string. Only a
            // getter exists, so the link cannot be retargeted through this property.
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Name Suffix - Object's Name Suffix (i.e. the bit after @) value is set when the AQWAObject is created.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            // Returns the suffix text held by the COM object. This wrapper neither adds nor strips
            // the separator the summary mentions.
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Forwards a new suffix, marshalled in only as a BSTR. The summary says the value is
            // set when the object is created; this wrapper adds no check of its own, so any
            // refusal comes from the COM object as a thrown exception.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hash - Retrieves and Sets the AQWAObjects Hash object, value is an address in memory.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            // Returns the hash as plain text. The class does not parse or compare it, so callers
            // that treat it as an identity must compare the strings themselves.
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Forwards a new hash string, in only, as a BSTR. Nothing on the managed side keeps
            // the old value, so it cannot be restored unless the caller saved it first.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property Image - ImageFilename for tree
        ///  &lt;b&gt;Type:&lt;/b&gt; String &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; Image &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemImageFile &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        public virtual extern string Image
        {
            // Returns the tree image file name as a string. No file-system access happens on the
            // managed side; the name is whatever the COM object stores.
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The public setter lets IAQWAAxes callers change the image. The
            // IAQWAObjectCommonHelper view of Image declares only a getter, so helper-typed
            // references need a cast to this class or to IAQWAAxes before they can write it.
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property SelectedImage - SelectedImageFilename for tree
        ///  &lt;b&gt;Type:&lt;/b&gt; String &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; SelectedImage &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemSelectedImageFile &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        public virtual extern string SelectedImage
        {
            // Read-only counterpart of Image for the selected state. With no setter on either
            // view, the selected image cannot be changed through this wrapper.
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property ChildrenCount - How many children does the AQWAAxes have?
        ///  &lt;b&gt;Type:&lt;/b&gt; Long &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; ChildrenCount &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemChildrenCount &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        public virtual extern int ChildrenCount
        {
            // Declared as int, which matches the 32-bit COM long named in the summary. Check
            // indexes passed to get_Children, which also takes an int, against this count. Whether
            // those indexes start at zero or one is decided by the COM object.
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property PropertiesCount - How many properties does it have?
        ///  &lt;b&gt;Type:&lt;/b&gt; Long &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; PropertiesCount &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemPropertiesCount &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        public virtual extern int PropertiesCount
        {
            // Returns a 32-bit count of the object's properties. It can be used with
            // get_ParamNameByDispid to list names, but that method takes a DispId rather than a
            // position, so the count alone does not give the ids.
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Visibility property of the AQWAAxes
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility
        {
            // Returns the visibility setting as a string rather than a bool or enum. Callers
            // compare text, and the set of accepted values is defined by the COM object.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The new visibility string is marshalled into the call only, with no changes carried
            // back. An unaccepted value fails inside the COM object and shows up here as an
            // exception.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Simulates Button Press for this item, i.e. select on tree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Property UpdateType
        ///  &lt;b&gt;Type:&lt;/b&gt; Long &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; UpdateType &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemUpdateType &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            // Returns the update mode as KAQWAUpdateType. The summary lists the COM type as long,
            // which carries the enum's numeric value across the boundary.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the update mode by value. Any integer cast to KAQWAUpdateType compiles, so
            // range checking is left to the COM object.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property ShowIfBetaOnly - Only show if Session is for Beta Software
        ///  &lt;b&gt;Type:&lt;/b&gt; Bool &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; ShowIfBetaOnly &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemShowIfBetaOnly &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            // Reads the beta-only display flag from the COM object. The bool is converted by the
            // runtime from the COM boolean representation.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Sets the beta-only flag on the COM object. The wrapper keeps no copy, so the change
            // is visible at once to every reference that shares the same underlying COM object.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property UptoDateState
        ///  &lt;b&gt;Type:&lt;/b&gt; Long &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; UptoDateState &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemUpToDateState &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            // Read-only state typed as KAQWAIconState. As with the other enums here, a value
            // outside the named members is passed through without error.
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property IsAnalysisSpecific - Return true if this is analysis specific
        ///  &lt;b&gt;Type:&lt;/b&gt; Bool &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; IsAnalysisSpecific &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemIsAnalysisSpecific &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            // Read-only flag supplied by the COM object. There is no setter, so whether the item
            // is analysis-specific cannot be changed through this wrapper.
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property IsHiddenFromTree - Return true if this item is not visible on the tree
        ///  &lt;b&gt;Type:&lt;/b&gt; Bool &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; IsHiddenFromTree &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; Yes &lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; ItemIsHiddenFromTree &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool IsHiddenFromTree
        {
            // Read-only flag. An item can report true here and still be reached through
            // get_Children; this property only reports what the COM object holds.
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Gets the property name for the given DISPID
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Gets the return type of the parameter of the provided DISPID (units aren't available)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Gets children of the axes in the same order as tree view.
        ///  &lt;summary&gt; I : Index of the child &lt;br /&gt; &lt;/summary&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(57)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.In()] int i);

        /// <summary>
        /// Property DirectionO. The X,Y,Z location of this CatalogAxes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern string DirectionO
        {
            // Returns the location as one string. This class does not split or validate it, so
            // code that needs the three coordinates must parse the text itself.
            [global::System.Runtime.InteropServices.DispId(101)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The setter's parameter is marshalled in only, as a BSTR, the same type the getter
            // returns.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property DirectionX. What does this axes X Axis look like (in global Cartesian)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern string DirectionX
        {
            // Returns the X axis description as a single string. Its format is whatever the COM
            // object produces, and this wrapper passes it through untouched.
            [global::System.Runtime.InteropServices.DispId(102)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The parameter is marshalled in only, as a BSTR, as in the DirectionO setter.
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property DirectionY. What does this axes Y Axis look like (in global Cartesian)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern string DirectionY
        {
            // Returns the Y axis description as a single string, in the same way as DirectionX. No
            // numeric conversion takes place in this class.
            [global::System.Runtime.InteropServices.DispId(103)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The parameter is marshalled in only, as a BSTR, as in the DirectionX setter.
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property DirectionRotationZ. Rotation Of This Axes Around Global Z Axes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern double DirectionRotationZ
        {
            // The rotation is a double passed by value. Units are not stated here:
            // get_ParamNameByDispid(104) returns this property's name and get_UnitType(104)
            // returns its KAQWAType, since 104 is its DispId, but the summary of get_UnitType says
            // units themselves are not available.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the Z rotation by value. NaN or infinite doubles are not filtered on the
            // managed side, so acceptance depends on the COM object.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property DirectionRotationY. Rotation Of This Axes Around Global Y Axes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern double DirectionRotationY
        {
            // Rotation about global Y, DispId 105. Passing 105 to get_ParamNameByDispid or
            // get_UnitType asks about this member.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the Y rotation as a double, in only. This wrapper does not recompute the
            // other rotations or the local vectors; any such update happens inside the COM object.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property DirectionRotationX. Rotation Of This Axes Around Global X Axes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern double DirectionRotationX
        {
            // Rotation about global X, DispId 106, the last of the three rotation properties
            // numbered 104 to 106 in Z, Y, X order.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the X rotation by value. As with the other two rotations, the wrapper adds no
            // range or normalisation step.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property AlignmentMethod:
        ///  &lt;b&gt;Type:&lt;/b&gt; Long &lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; AlignmentMethod &lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No &lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; No &lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAAxesAlignment AlignmentMethod
        {
            // Returns the alignment method as KAQWAAxesAlignment. The summary lists no retrieved
            // value, so how it relates to the Direction and rotation properties is decided inside
            // the COM object.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Sets the alignment method by value. Because the enum is not range-checked in C#, a
            // cast from an arbitrary integer compiles, and only the COM object can refuse it.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Property VectorLocalX_X. Scale factor for x component of sketchplane'slocal X axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern double VectorLocalX_X
        {
            // The nine VectorLocal component doubles form a 3 by 3 grid numbered in row order:
            // DispId equals 111 plus 3 times the axis (X=0, Y=1, Z=2) plus the component (x=0,
            // y=1, z=2). For example, X_X is 111 + 0 + 0 = 111. All nine are read-only.
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalX_Y. Scale factor for y component of sketchplane'slocal X axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(112)]
        public virtual extern double VectorLocalX_Y
        {
            // The y component of the local X axis. Using the formula above, 111 + 3×0 + 1 = 112.
            [global::System.Runtime.InteropServices.DispId(112)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalX_Z. Scale factor for z component of sketchplane'slocal X axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        public virtual extern double VectorLocalX_Z
        {
            // The z component of the local X axis, DispId 113 (111 + 0 + 2), which ends the first
            // row of the grid.
            [global::System.Runtime.InteropServices.DispId(113)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalY_X. Scale factor for x component of sketchplane'slocal Y axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public virtual extern double VectorLocalY_X
        {
            // The first component of the local Y axis: 111 + 3×1 + 0 = 114.
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalY_Y. Scale factor for y component of sketchplane'slocal Y axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        public virtual extern double VectorLocalY_Y
        {
            // The y component of the local Y axis, DispId 115 (111 + 3 + 1), the middle entry of
            // the grid.
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalY_Z. Scale factor for z component of sketchplane'slocal Y axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        public virtual extern double VectorLocalY_Z
        {
            // The z component of the local Y axis: 111 + 3×1 + 2 = 116.
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalZ_X. Scale factor for x component of sketchplane'slocal Z axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        public virtual extern double VectorLocalZ_X
        {
            // The x component of the local Z axis, DispId 117 (111 + 6 + 0), which starts the last
            // row of the grid.
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalZ_Y. Scale factor for y component of sketchplane'slocal Z axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        public virtual extern double VectorLocalZ_Y
        {
            // The y component of the local Z axis: 111 + 3×2 + 1 = 118.
            [global::System.Runtime.InteropServices.DispId(118)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalZ_Z. Scale factor for z component of sketchplane'slocal Z axes expressed in global Cartesian, of the plane
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(119)]
        public virtual extern double VectorLocalZ_Z
        {
            // The last grid entry, the z component of the local Z axis: 111 + 3×2 + 2 = 119. There
            // are no setters on any of the nine, so they can only be changed indirectly through
            // the writable direction, rotation or alignment properties.
            [global::System.Runtime.InteropServices.DispId(119)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalX. Create csv with these numbers
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern string VectorLocalX
        {
            // Read-only string form of the local X axis, DispId 108, paired with the doubles at
            // 111 to 113. This class does not build or parse the string; the COM object produces
            // it.
            [global::System.Runtime.InteropServices.DispId(108)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalY. Create csv with these numbers
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern string VectorLocalY
        {
            // Read-only string form of the local Y axis, DispId 109, paired with the doubles at
            // 114 to 116.
            [global::System.Runtime.InteropServices.DispId(109)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property VectorLocalZ. Create csv with these numbers
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern string VectorLocalZ
        {
            // Read-only string form of the local Z axis, DispId 110, paired with the doubles at
            // 117 to 119. Together the three string properties fill DispIds 108 to 110, just
            // before the numeric grid.
            [global::System.Runtime.InteropServices.DispId(110)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Property Structure
        ///  &lt;b&gt;Type:&lt;/b&gt; UInt&lt;br/&gt; &lt;b&gt;Alias:&lt;/b&gt; Structure&lt;br/&gt; &lt;b&gt;New In 16 R1.:&lt;/b&gt; No&lt;br/&gt; &lt;b&gt;Read Only:&lt;/b&gt; No&lt;br/&gt; &lt;b&gt;Retrieved Value:&lt;/b&gt; Int (ParentID)&lt;br/&gt;
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(120)]
        public virtual extern uint Structure
        {
            // Returns an unsigned 32-bit value. The summary names it as the parent ID, so an
            // integer read elsewhere must be converted to uint before it is compared with this
            // value.
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes a new structure value by value. The wrapper does not check that the number
            // refers to an existing object; any such check belongs to the COM object.
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Simulates the StateCheck you can call after a Get Result. (for nodes)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(121)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Simulates the StateCheck Once You can call after a Get Result. (for nodes)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(122)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StateCheckOnce();

        /// <summary>
        /// Property InitType shows Default/Option Property InitType shows Default/Option State of the AQWAAxes
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAInit InitType
        {
            // Read-only KAQWAInit value. With no setter, the default or option state cannot be
            // changed through this wrapper.
            [global::System.Runtime.InteropServices.DispId(123)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        #region explicit member access
        /// <summary>
        /// Explicit implementation for IAQWAObjectCommonHelper: a call through a helper-typed
        /// reference lands here, not on the public ID. Both carry DispId 51 and have no body, so
        /// the runtime forwards either one to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            // The getter repeats DispId 51 so that late-bound dispatch through this accessor uses
            // the same identifier as the property itself.
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of Class, DispId 52. Code holding only IAQWAObjectCommonHelper can
        /// identify the object's class through it without casting to the axes type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            // Read-only accessor forwarded by the runtime, matching the public Class getter in
            // DispId and return type.
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of Name. Like the public Name, it is readable and writable, with
        /// DispId 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            // Returns the name as a BSTR converted to a managed string, with the same marshalling
            // as the public getter.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the name through the helper interface. The value is marshalled in only as a
            // BSTR, and a failure reported by the COM object throws here.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Helper-interface view of IsPropagated, read-only with DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            // Getter forwarded by the runtime, with no managed body or caching.
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsLinked, DispId 65, read-only as on the public side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            // Getter forwarded by the runtime. Pair it with the helper's LinkedItemName below to
            // read the link target.
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of LinkedItemName, DispId 63, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            // Returns the linked name as a BSTR converted to a managed string.
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of NameSuffix, DispId 5, readable and writable like the public
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            // Returns the suffix string from the COM object through the helper interface.
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the suffix through the helper interface, in only as a BSTR. The wrapper adds
            // no check, just as in the public setter.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Helper-interface view of Hash, DispId 6, readable and writable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            // Returns the hash text as a BSTR converted to a managed string.
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes a new hash string through the helper interface. Nothing on the managed side
            // records the previous value.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Helper-interface view of Image with a getter only. Callers typed as
        /// IAQWAObjectCommonHelper can read the image file name but must use the public Image, also
        /// DispId 53, to change it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            // Returns the image file name as a BSTR converted to a managed string.
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of SelectedImage, DispId 54, read-only on both views.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            // Returns the selected image name, with marshalling identical to the public getter.
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of ChildrenCount, DispId 55. The helper interface declares no
        /// get_Children here, so enumerating children needs the axes-typed reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            // Getter forwarded by the runtime, returning the 32-bit count.
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of PropertiesCount, DispId 56, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            // Getter forwarded by the runtime, returning the 32-bit count.
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of Visibility, DispId 2, readable and writable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            // Returns the visibility string as a BSTR converted to a managed string.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes visibility through the helper interface. The string is marshalled into the
            // call only, and the accepted values are set by the COM object.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Helper-interface view of ButtonPress, DispId 59. The dispid is passed by value, and
        /// pDisp is passed as an IDispatch pointer, so the object given must support IDispatch. The
        /// method returns nothing, so failure is reported only as a thrown exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Helper-interface view of UpdateType, DispId 4, readable and writable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            // Returns the update mode as KAQWAUpdateType, with no range check on the managed side.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the update mode by value through the helper interface.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Helper-interface view of ShowIfBetaOnly, DispId 7, readable and writable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            // Returns the beta-only flag, converted by the runtime from the COM boolean.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Writes the beta-only flag through the helper interface. The change is made on the
            // shared COM object, so the public property reports it too.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Helper-interface view of UptoDateState, DispId 60, read-only KAQWAIconState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            // Getter forwarded by the runtime. Unnamed enum values pass through unchanged.
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsAnalysisSpecific, DispId 61, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            // Getter forwarded by the runtime, with no managed caching.
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsHiddenFromTree, DispId 62, read-only. It is the last member
        /// of the explicit helper block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            // Getter forwarded by the runtime, matching the public IsHiddenFromTree.
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        #endregion

        /// <summary>
        /// Read-only unsigned parent identifier declared outside the explicit helper block. Neither
        /// the property nor its getter carries a DispId attribute. Its body is supplied by the
        /// runtime like every other member here.
        /// </summary>
        public virtual extern uint ParentID
        {
	        // The runtime provides this getter; there is no managed code to step into or override
	        // with logic, since the member is extern.
	        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        get;
        }
        #endregion
    }
}
