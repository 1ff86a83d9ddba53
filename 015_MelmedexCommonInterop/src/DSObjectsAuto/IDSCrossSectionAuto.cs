/*
 * Declares the managed side of a COM dual interface for a cross-section object. A caller holding a
 * runtime callable wrapper casts it to this type, which makes the runtime query the object for the
 * IID in the GuidAttribute; early-bound calls then go through the COM vtable, and each
 * DispIdAttribute gives the member's IDispatch identifier. The object exposes name, ID, parent,
 * children and state, a string tag list, and comment, figure and image collections. It also
 * exposes read-only area, IYY and IZZ values, which are written through separate Put methods, plus
 * a set of double-valued dimensions. Vtable slots follow declaration order, not DispId order, so
 * reordering, inserting or removing members shifts every later slot.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// IDSCrossSectionAuto Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("fb7229cf-cca9-4194-8633-1877a7017b4f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSCrossSectionAuto
    {
        #region Members

        /// <summary>
        /// Name property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // Slot 7 in the vtable: the three IUnknown and four IDispatch methods fill slots 0 to
            // 6, so the first declared accessor lands at 7. The marshaller converts the returned
            // BSTR to a managed string and frees it. Because the signature does not preserve the
            // HRESULT, a failing result surfaces as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Slot 8, right after the getter, sharing DispId 1 with it; IDispatch callers pick the
            // setter by invoking with the property-put flag. The managed string is copied into a
            // BSTR for the call, and a null string goes across as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // Read-only, so it takes a single slot, 9. The signed 32-bit value comes back without
            // conversion, and no range is enforced on this side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Class property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            // Slot 10. Typed as a plain int rather than an enum, so nothing in this declaration
            // maps the value to named cases, unlike State below.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Parent property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            // Marshalled as IDispatch, so the caller receives a runtime callable wrapper typed as
            // object. Calling it early-bound needs a cast to a specific interface, which performs
            // a QueryInterface and throws InvalidCastException if the object does not support it.
            // A null interface pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            // Same IDispatch marshalling as Parent, at slot 12. The declaration does not fix which
            // collection interface the returned object implements, so callers either cast to one
            // or bind late.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // Slot 13. The enum is marshalled as its underlying integer, so a value that
            // eObjectState does not name still arrives as an unnamed enum value instead of
            // failing.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// get_Tag method 
        /// </summary>
        /// <param name="index">[in] System.UInt32 value</param>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// set_Tag method 
        /// </summary>
        /// <param name="index">[in] System.UInt32 value</param>
        /// <param name="newVal">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag method 
        /// </summary>
        /// <param name="newVal">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag method 
        /// </summary>
        /// <param name="tagToRemove">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse method 
        /// </summary>
        /// <param name="tagToCheck">[in] System.String value</param>
        /// <returns>Boolean</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            // Closes the tag members. get_Tag and set_Tag share DispId 10006 as a get/put pair
            // that IDispatch callers tell apart by the invoke flag, while early-bound callers
            // reach them at separate slots 14 and 15. The index and this count are unsigned
            // 32-bit, so a negative index cannot be expressed. get_IsTagInUse returns a bool that,
            // without a MarshalAs, travels as VARIANT_BOOL.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// Comments property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            // DispId 10, slot 20. AddComment, AddFigure and AddImage follow at DispIds 14 to 16
            // and slots 21 to 23; they take no arguments and each returns an IDispatch-marshalled
            // object that is handled like Parent's.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// AddFigure method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// AddImage method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Figures property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object Figures
        {
            // Sits at slot 24 although it is declared after the three Add methods, while its
            // DispId 12 is lower than theirs. DispId numbering and vtable position are
            // independent, and each has to be kept as it is.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Images property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Images
        {
            // DispId 13, slot 25. The wrapper returned here holds a COM reference until the caller
            // releases it with Marshal.ReleaseComObject or the garbage collector finalizes it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// BeamSection property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        object BeamSection
        {
            // Slot 26, the first position where this layout differs from IDSCrossSectionGroupAuto,
            // which places AddCrossSection there. Returned as an IDispatch-marshalled object, like
            // Parent.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// CrossSectionArea property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        double CrossSectionArea
        {
            // Read-only as a property at DispId 18, slot 27. The write path is
            // Put_CrossSectionArea further down, at slot 62 with no DispIdAttribute;
            // Put_CrossSectionIYY and Put_CrossSectionIZZ follow at 63 and 64. Because these are
            // separate vtable entries rather than property setters, moving either a getter or a
            // Put method shifts every slot after it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
        }

        /// <summary>
        /// CrossSectionIYY property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        double CrossSectionIYY
        {
            // DispId 19, slot 28; Put_CrossSectionIYY writes it. Doubles cross as 8-byte IEEE
            // values unchanged, so a NaN or infinity from the COM side reaches managed code as is.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
        }

        /// <summary>
        /// CrossSectionIZZ property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        double CrossSectionIZZ
        {
            // DispId 20, slot 29, paired with Put_CrossSectionIZZ for writes. A failing HRESULT
            // from either call becomes an exception rather than a zero result.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }

        /// <summary>
        /// CrossSectionType property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        Melmedex.Common.Interop.BeamEnums.eBeamType CrossSectionType
        {
            // Slot 30, with no setter in this interface. The same eBeamType enum is the argument
            // of IDSCrossSectionGroupAuto.AddCrossSection.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        /// <summary>
        /// UserNameChange property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        bool UserNameChange
        {
            // DispId 42, though it is declared before DispIds 46 to 48 and well before Width4's
            // 41, so numbering follows no declaration order here. The bool uses the default COM
            // interface mapping, VARIANT_BOOL, where true travels as -1 rather than 1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            get;
            // Slot 32, right after the getter's 31, both under DispId 42. The flag is passed by
            // value, so the InAttribute only restates the default direction.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// get_UnitTypeByDispid method 
        /// </summary>
        /// <param name="dispid">[in] System.Int32 value</param>
        /// <returns>Int32</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// get_UnitStringByDispid method 
        /// </summary>
        /// <param name="dispid">[in] System.Int32 value</param>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// get_ParamNameByDispid method 
        /// </summary>
        /// <param name="dispid">[in] System.Int32 value</param>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// CrossSectionWidth1 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        double CrossSectionWidth1
        {
            // The three ByDispid methods above sit at slots 33 to 35 and take a 32-bit int, the
            // same type as these attribute values, so a number such as 27, this property's DispId,
            // can be passed; what they return for a number no member uses is decided by the COM
            // object. Width1 itself takes slots 36 and 37.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            // Slot 37, sharing DispId 27 with the getter. The interface puts no bounds on the
            // double: zero or negative widths are passed through, and any rejection can only come
            // back as a failing HRESULT, which surfaces as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionWidth2 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        double CrossSectionWidth2
        {
            // DispId 28, slots 38 and 39. It is consecutive with Width1 and Width3 both in DispIds
            // and in slots, unlike Width4.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
            // Like every setter here, it returns void, so reading the getter back is the only way
            // this interface offers to see the value the object holds after the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionWidth3 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        double CrossSectionWidth3
        {
            // DispId 29, getter at slot 40.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionWidth4 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        double CrossSectionWidth4
        {
            // Declared right after Width3 but numbered 41, not 30, because 30 belongs to
            // CrossSectionThick1. Every DispId in this interface is used by one member only,
            // counting a get/set pair as one member, and the three Put methods carry none.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            get;
            // Slots 42 and 43 hold this pair, so a member inserted anywhere above would move these
            // and every later slot.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionHeight property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        double CrossSectionHeight
        {
            // DispId 23 falls between CrossSectionWidth's 22 and Radius's 24, even though
            // CrossSectionWidth is declared last of all.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            // Slot 45. A late-bound assignment uses DispId 23 with the property-put flag.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionRadius property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        double CrossSectionRadius
        {
            // DispId 24, slots 46 and 47.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
            // Radius, InnerRadius and OuterRadius are separate members, each set by its own call.
            // A caller changing several of them makes several COM calls in whatever order it
            // chooses.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionThick1 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        double CrossSectionThick1
        {
            // Thick1 to Thick5 take the consecutive DispIds 30 to 34 and the consecutive slot
            // pairs 48 to 57. For example, Thick3 is at DispId 32 with slots 52 and 53.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionThick2 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        double CrossSectionThick2
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionThick3 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        double CrossSectionThick3
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionThick4 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        double CrossSectionThick4
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionThick5 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        double CrossSectionThick5
        {
            // Thick5's pair, at slots 56 and 57, ends the thickness run; DispId 35 continues later
            // at Warping.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionInnerRadius property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double CrossSectionInnerRadius
        {
            // DispId 25, slots 58 and 59. It is declared after the thickness group even though its
            // number is lower than theirs.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionOuterRadius property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        double CrossSectionOuterRadius
        {
            // DispId 26, slots 60 and 61. This is the last read-write pair before the three Put
            // methods at slots 62 to 64.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Put_CrossSectionArea method 
        /// </summary>
        /// <param name="newVal">[in] System.Double value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Put_CrossSectionArea([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Put_CrossSectionIYY method 
        /// </summary>
        /// <param name="newVal">[in] System.Double value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Put_CrossSectionIYY([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Put_CrossSectionIZZ method 
        /// </summary>
        /// <param name="newVal">[in] System.Double value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Put_CrossSectionIZZ([System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// Warping property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        double Warping
        {
            // Slot 65, directly after Put_CrossSectionIZZ; its DispId 35 continues from Thick5's
            // 34.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            get;
            // Shares DispId 35 with the getter, so the get/put pair forms one dispatch member,
            // whereas the Put methods above carry no DispIdAttribute.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Torsion property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        double Torsion
        {
            // DispId 36, slots 67 and 68.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            get;
            // Read-write through a property setter, unlike area, IYY and IZZ, whose writes go
            // through the separate Put methods.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CentroidY property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        double CentroidY
        {
            // CentroidY and CentroidZ (DispIds 37 and 38) and ShearCenterY and ShearCenterZ (39
            // and 40) are separate properties. A point is therefore read or written one coordinate
            // per call, and a read between two setter calls can see one coordinate updated and the
            // other not.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CentroidZ property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        double CentroidZ
        {
            // DispId 38, slots 71 and 72.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ShearCenterY property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        double ShearCenterY
        {
            // DispId 39, slots 73 and 74.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ShearCenterZ property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        double ShearCenterZ
        {
            // DispId 40, one below Width4's 41, slots 75 and 76.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// CrossSectionWidth property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double CrossSectionWidth
        {
            // Declared last, so its getter and setter take slots 77 and 78, yet its DispId 22 is
            // the lowest among the dimensions. It is a member distinct from CrossSectionWidth1 to
            // Width4, with its own DispId and slots.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
            // Slot 78 is the end of the vtable. A member added after this line leaves all earlier
            // slots unchanged, while one added anywhere above shifts them.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        #endregion
    }
}
