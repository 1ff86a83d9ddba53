/*
 * Wraps a COM class, found by the CLSID in its Guid attribute, so managed code can read and set a
 * body's properties and call its methods. It declares no fields and no managed method bodies:
 * every member is an extern InternalCall stub, and the runtime forwards each call to the
 * underlying COM object. Because of FCanCreate, writing new _AQWABodyClass() creates that COM
 * object through CoCreateInstance, which throws a COMException if the class is not registered.
 * With ClassInterfaceType.None no class interface is generated, so the members are reached through
 * IAQWABody and IAQWAObjectCommonHelper. Explicit implementations near the end repeat the shared
 * members with the same DispIds, so either interface reaches the same COM member.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
   using System;
   using System.Runtime.InteropServices;
   
   
   /// <summary>The CoClass AQWABody.</summary>
   [System.Runtime.InteropServices.ComImportAttribute()]
   [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
   [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
   [System.Runtime.InteropServices.GuidAttribute("863f1928-6ca8-4889-a251-93e46702a027")]
    public class _AQWABodyClass : IAQWABody, IAQWAObjectCommonHelper
    {
        /// <summary>Gets the ID property.</summary>
        ///
        /// <value>The object ID.</value>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(11)] get; }
        
        /// <summary>Gets the Class property.</summary>
        ///
        /// <value>The class.</value>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(12)] get; }
        
        /// <summary>Gets or sets the Name property.</summary>
        ///
        /// <value>The name (columns are Name, Name Suffix, Full Name and Unique Name).</value>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>Gets the IsPropagated property.</summary>
        ///
        /// <value>true if this object is propagated.</value>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(24)] get; }
        
        /// <summary>Gets the isLinked property.</summary>
        ///
        /// <value>true if this object is linked.</value>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsLinked { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(25)] get; }
        
        /// <summary>Gets the Name of the Linked Item.</summary>
        ///
        /// <value>The Name of the Linked Item.</value>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        
        /// <summary>Gets or sets the Name Suffix property.</summary>
        ///
        /// <value>The name suffix (columns are Name, Name Suffix, Full Name and Unique Name).</value>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>Gets or sets the Hash value.</summary>
        ///
        /// <value>This object's hash.</value>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>Gets or sets the Image property.</summary>
        ///
        /// <value>The image filename for this object when not in highlight mode.</value>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(13)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>Gets the SelectedImage property.</summary>
        ///
        /// <value>The image filename for this object when in highlight mode.</value>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        
        /// <summary>Gets the ChildrenCount property.</summary>
        ///
        /// <value>The number of children within this object.</value>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(15)] get; }
        
        /// <summary>Gets or sets the Visibility property.</summary>
        ///
        /// <value>The visibility state (VISIBLE, INVISIBLE or TWODIMENSIONAL).</value>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>Gets or sets the Activity property.</summary>
        ///
        /// <value>The activity state (ACTIVE, INACTIVE or TRANSPARENT).</value>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern string Activity { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(3)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(3)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Forwards a dispatch ID and an object to the COM side as DispId 19 and returns nothing.
        /// pDisp is marshalled as an IDispatch pointer, so the managed object passed must be
        /// exposable through IDispatch. A failing HRESULT from the COM call is raised as an
        /// exception rather than returned, because the declaration does not use PreserveSig.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>Gets or sets the UpdateType property.</summary>
        ///
        /// <value>The update type.</value>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>Gets or sets the Beta property.</summary>
        ///
        /// <value>True if the attribute is beta only.</value>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(7)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(7)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>Gets the upto date state.</summary>
        ///
        /// <value>The upto date state.</value>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(20)] get; }
        
        /// <summary>Gets the IsAnalysisSpecific property.</summary>
        ///
        /// <value>True if object is analysis specific.</value>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(21)] get; }
        
        /// <summary>Gets the IsHiddenFromTree property.</summary>
        ///
        /// <value>True if object is hidden from the tree view.</value>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(22)] get; }
        
        /// <summary>
        /// Takes a dispatch ID and returns a name for it, declared as DispId 8. The get_ prefix is
        /// part of the method name itself; this is an ordinary method with an argument, not a
        /// property accessor. The returned BSTR is copied into a managed string by the marshaller.
        /// Managed code places no check on the dispid value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid);
        
        /// <summary>
        /// Returns a KAQWAType value for the given dispatch ID under DispId 9. The enum crosses the
        /// boundary as its underlying integer. Managed code does not check that the number returned
        /// is a defined member of the enum, so callers that switch on the result need a default
        /// branch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In()] int dispid);
        
        /// <summary>
        /// Fetches the entry at index i under DispId 17. UnmanagedType.Struct on an object return
        /// means the result arrives as a VARIANT and is converted to the matching managed type.
        /// That may be a boxed value, a string, a COM object wrapper or null, so callers must test
        /// or cast the result. The index is passed through with no bounds check in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In()] int i);

        /// <summary>Gets the geometry type property.</summary>
        ///
        /// <value>Body geometry type.</value>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType GeometryType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(115)] get; }
        
        /// <summary>Gets or sets the Body Type property.</summary>
        ///
        /// <value>The Body Type property value.</value>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern KAQWABodyType BodyType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(101)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(101)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>Gets or sets the Surface Type property.</summary>
        ///
        /// <value>The Surface Type property value.</value>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern KAQWASurfaceType SurfaceType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(102)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(102)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>Gets or sets the Abstract property.</summary>
        ///
        /// <value>The Abstract property value.</value>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern KAQWAAbstractType AbstractType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(103)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(103)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>Sets/gets the mass.</summary>
        ///
        /// <value>the mass.</value>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern double Mass { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(125)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(125)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>
        /// Gets or sets the Body Colour Control setting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        public virtual extern KAQWABodyColourControl BodyColourControl { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(135)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(135)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Gets or sets the Body Colour
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        public virtual extern uint BodyColour { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(136)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(136)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>
        /// Calls the COM method with DispId 133, which takes no arguments and returns no value. Any
        /// result it has is a side effect on the COM object, so it can only be observed by reading
        /// properties afterwards. A failing HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Explicit IAQWAObjectCommonHelper implementation of ID under the same DispId 11 as the
        /// public ID property. A caller holding only the helper interface therefore reads the same
        /// 32-bit unsigned value. Both declarations must keep matching DispIds, or late-bound and
        /// early-bound callers would end up reaching different members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(11)] get; }

        /// <summary>
        /// Helper-interface form of Class under DispId 12. KAQWAClassID crosses the boundary as its
        /// underlying integer. A value the enum does not define is passed through unchanged, not
        /// rejected, so code testing it should not assume every value is named.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(12)] get; }

        /// <summary>
        /// Helper-interface form of Name under DispId 1, read and write. In both directions the
        /// string is marshalled as a BSTR, so the setter passes a copy to the COM side and the
        /// getter returns a new managed string. A null managed string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Helper-interface form of IsPropagated under DispId 24, read-only. For COM interop the
        /// bool return defaults to VARIANT_BOOL marshalling, so any nonzero value from the COM side
        /// reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(24)] get; }

        /// <summary>
        /// Helper-interface form of IsLinked under DispId 25, read-only. It marshals the same way
        /// as IsPropagated. Callers that also want the linked name read LinkedItemName as a
        /// separate call, so the two values are not fetched atomically.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(25)] get; }

        /// <summary>
        /// Helper-interface form of LinkedItemName under DispId 23, read-only and marshalled as a
        /// BSTR. The managed declaration does not tie this value to IsLinked. Callers should handle
        /// a null or empty result whatever IsLinked returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Helper-interface form of NameSuffix under DispId 5, read and write, with BSTR
        /// marshalling in both directions like Name. Setting Name and NameSuffix are two separate
        /// COM calls, so another reader can see one changed before the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Helper-interface form of Hash under DispId 6, read and write, marshalled as a BSTR. The
        /// string is passed through as opaque text; managed code neither computes nor checks it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Helper-interface form of Image under DispId 13. It declares only a getter, so through
        /// IAQWAObjectCommonHelper the value is read-only. The public Image property with the same
        /// DispId also has a setter, so an assignment needs a reference typed as this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string IAQWAObjectCommonHelper.Image { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Helper-interface form of SelectedImage under DispId 14, a read-only BSTR. It matches the
        /// public property, which also has no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Helper-interface form of ChildrenCount under DispId 15, a signed int. A caller walking
        /// the children reads this count and then calls get_Children once for each index. If the
        /// collection changes between those calls, the count may no longer match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(15)] get; }

        /// <summary>
        /// Helper-interface form of Visibility under DispId 2, read and write. The state is
        /// exchanged as free text, not as an enum, so managed code does no check on values assigned
        /// here; whatever string is set goes to the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Helper-interface form of ButtonPress under DispId 19. It has the same signature and
        /// IDispatch marshalling of pDisp as the public method, so a call through either route
        /// reaches the same COM member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Helper-interface form of UpdateType under DispId 4, read and write. KAQWAUpdateType
        /// passes as its underlying integer, so a cast integer that is not a defined member is
        /// still sent to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Helper-interface form of ShowIfBetaOnly under DispId 7, read and write. The bool is
        /// marshalled as VARIANT_BOOL in both directions, so false is sent as 0 and true as -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(7)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(7)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Helper-interface form of UptoDateState under DispId 20, read-only, returning a
        /// KAQWAIconState enum value. Because it is read through a property getter, each access
        /// makes a fresh COM call; cache the result if it is needed several times in one step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(20)] get; }

        /// <summary>
        /// Helper-interface form of IsAnalysisSpecific under DispId 21, a read-only bool with
        /// VARIANT_BOOL marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(21)] get; }

        /// <summary>
        /// Helper-interface form of IsHiddenFromTree under DispId 22, the last member the class
        /// implements for IAQWAObjectCommonHelper. Any member added to that interface needs a
        /// matching explicit declaration with the same DispId here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(22)] get; }
		
		/// <summary>
		/// Gets the parent ID.
		/// </summary>
		public virtual extern uint ParentID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only int property under DispId 56. MethodCodeType.Runtime states that the runtime
        /// supplies the getter's implementation, as InternalCall does for the other members. It has
        /// no explicit interface counterpart here, so it is reached through the class reference or
        /// through whichever interface declares it.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
