/*
 * Gives managed code a typed view of an existing dual COM interface, identified by the GUID below.
 * The interface covers identity and tree links, stiffness and damping values, paired Reference and
 * Mobile scoping settings, tags, presentation collections and per-DispId display lookups. No state
 * is held on the managed side: each accessor call is forwarded to the server object, either
 * through its vtable or through IDispatch using the DispId values. No member uses PreserveSig, so
 * a failing HRESULT is raised as an exception, and the declared return type is the server's
 * retval.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport means there is no managed implementation; the CLR wraps the server object, and
    /// early-bound calls go to vtable slots in exact declaration order, with each getter and setter
    /// taking its own slot as written. Inserting, removing or reordering any member shifts every
    /// later slot. Early-bound calls would then reach the wrong server member, while late-bound
    /// calls by DispId would still work.
    /// </summary>
    [ComImport()]
    [Guid("00233047-6B80-4026-9803-387332189198")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSBearingAuto
    {
        // Properties:
        [DispId(1)]
        string Name
        {
            // The BStr marshaling copies the server's string into a managed string and releases
            // the BSTR, so callers never free anything.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter shares DispId 1 with the getter. IDispatch tells a put from a get by its
            // invoke flag, not by a separate id, and the same holds for every read-write property
            // below.
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            // Only getters are declared for ID, Class and State, so assigning them from C# does
            // not compile.
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            // An IDispatch return arrives as an untyped object. Casting it to another ComImport
            // interface performs QueryInterface and throws InvalidCastException if that interface
            // is unsupported; late binding through dynamic goes by DispId instead.
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        eObjectState State
        {
            // An enum marshals as its underlying integer, so a value outside eObjectState's named
            // members arrives unchanged rather than failing.
            [DispId(7)]
            get;
        }

        #region Properties merged from IDSLoadObjAuto
        /// <summary>Scoping for all connections related to the model</summary>
        [DispId(10)]    // DISPID(10)]
        DSConnectionScopingType ScopingType
        {
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>stiffness of the torsional spring</summary>
        [DispId(11)]    // DISPID(11)]
        object StiffnessK11
        {
            // UnmanagedType.Struct on an object marshals as a VARIANT, so the getter can return
            // any boxed type a VARIANT carries. Check the runtime type before unboxing:
            // (double)value throws InvalidCastException if the box holds a float.
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // A managed double goes to the server as VT_R8, and null goes as VT_EMPTY.
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>torsional stiffness rotation x to rotation z</summary>
        [DispId(12)]    // DISPID(12)]
        object StiffnessK22
        {
            // The suffixes do not follow DispId order: K11 is 11, K22 is 12, K12 is 13 and K21 is
            // 14. Code that addresses these values by DispId, for example through
            // get_UnitTypeByDispid, must use these attribute values rather than derive them from
            // the name.
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>torsional stiffness rotation x</summary>
        [DispId(13)]    // DISPID(13)]
        object StiffnessK12
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>torsional stiffness rotation z</summary>
        [DispId(14)]    // DISPID(14)]
        object StiffnessK21
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>Torsional damping coefficient Cx for rotation x to x</summary>
        [DispId(15)]    // DISPID(15)]
        object DampingC11
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>Torsional damping coefficient Cxz  for rotation x to z</summary>
        [DispId(16)]    // DISPID(16)]
        object DampingC22
        {
            // The damping values follow the same pattern as stiffness: C11 is 15, C22 is 16, C12
            // is 17 and C21 is 18.
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>Torsional damping coefficient Czx for rotation z to x</summary>
        [DispId(17)]    // DISPID(17)]
        object DampingC12
        {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>Torsional damping coefficient Czz for rotation z to z</summary>
        [DispId(18)]    // DISPID(18)]
        object DampingC21
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(18)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>Defines if the Object is Suppressed in the Simple Dialog</summary>
        [DispId(19)]    // DISPID(19)]
        bool Suppressed
        {
            // In COM interfaces, bool marshals by default as a two-byte VARIANT_BOOL.
            [DispId(19)]
            get;
            [DispId(19)]
            [param: In]
            set;
        }
        #endregion Properties merged from IDSLoadObjAuto

        #region Properties merged from IDSLoadRefAuto
        /// <summary>
        /// The location properties further down are documented as valid only when DefineBy is
        /// Location. This property is the Reference-side selector, and MobileGeometryDefineBy is
        /// its Mobile counterpart.
        /// </summary>
        [DispId(20)]    // DISPID(20)]
        DSGeometryDefineByType ReferenceGeometryDefineBy
        {
            [DispId(20)]
            get;
            [DispId(20)]
            [param: In]
            set;
        }

        /// <summary>Server side GeometrySet Object handle</summary>
        [DispId(21)]    // DISPID(21)]
        object ReferenceSet
        {
            // ReferenceSet has only a setter, so a handle can be passed to the server but not read
            // back through this interface. Reading ReferenceSet from C# does not compile.
            [DispId(21)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>defines if selection is all of a component</summary>
        [DispId(22)]    // DISPID(22)]
        int ReferenceComponent
        {
            [DispId(22)]
            get;
            [DispId(22)]
            [param: In]
            set;
        }

        [DispId(23)]    // DISPID(23)]
        uint ReferenceRemotePointSelection
        {
            // The value is unsigned, so an int must be cast; for example, 0x80000000 keeps the
            // same 32 bits on the way through.
            [DispId(23)]
            get;
            [DispId(23)]
            [param: In]
            set;
        }

        /// <summary>Body Name for the remote point.  Read Only.</summary>
        [DispId(24)]    // DISPID(24)]
        string ReferenceBodyName
        {
            // ReferenceBodyName has only a getter, matching its read-only summary.
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>Coordinate feature ID</summary>
        [DispId(25)]    // DISPID(25)]
        int RefCoordinateSystemSelection
        {
            [DispId(25)]
            get;
            [DispId(25)]
            [param: In]
            set;
        }

        /// <summary>Defines the Reference rotation type: in plane or out of plane</summary>
        [DispId(84)]    // DISPID(84)]
        DSRotationPlane ReferenceRotationPlane
        {
            // DispId 84 breaks the ascending run 24, 25, 26. Late-bound callers must use 84, while
            // the vtable slot still comes right after RefCoordinateSystemSelection because slots
            // follow declaration order.
            [DispId(84)]
            get;
            [DispId(84)]
            [param: In]
            set;
        }

        /// <summary>The load behavior for non-beam and non-shell bodies.</summary>
        [DispId(26)]    // DISPID(26)]
        DSLoadBehavior ReferenceBehavior
        {
            [DispId(26)]
            get;
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>Size of the pinball region.  The contact detection radius is 20% greater than this value</summary>
        [DispId(27)]    // DISPID(27)]
        double ReferencePinballSize
        {
            // By the summary's 20% rule, a pinball size of 5.0 gives a contact detection radius of
            // 6.0.
            [DispId(27)]
            get;
            [DispId(27)]
            [param: In]
            set;
        }
        #endregion Properties merged from IDSLoadRefAuto

        #region Properties merged from IDSLoadMobAuto
        [DispId(40)]    // DISPID(40)]
        DSGeometryDefineByType MobileGeometryDefineBy
        {
            [DispId(40)]
            get;
            [DispId(40)]
            [param: In]
            set;
        }

        /// <summary>Server side GeometrySet Object handle</summary>
        [DispId(41)]    // DISPID(41)]
        object MobileSet
        {
            // Like ReferenceSet, this property is write-only, so a Mobile geometry handle cannot
            // be read back here.
            [DispId(41)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>defines if selection is all of a component</summary>
        [DispId(42)]    // DISPID(42)]
        int MobileComponent
        {
            [DispId(42)]
            get;
            [DispId(42)]
            [param: In]
            set;
        }

        [DispId(43)]    // DISPID(43)]
        uint MobileRemotePointSelection
        {
            [DispId(43)]
            get;
            [DispId(43)]
            [param: In]
            set;
        }

        /// <summary>Body Name for the remote point.  Read Only.</summary>
        [DispId(44)]    // DISPID(44)]
        string MobileBodyName
        {
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>Coordinate feature ID</summary>
        [DispId(47)]    // DISPID(47)]
        int MobCoordinateSystemSelection
        {
            // DispId 47 is declared before MobileBehavior (45) and MobilePinballSize (46). The
            // vtable keeps this written order, whatever the DispId sequence.
            [DispId(47)]
            get;
            [DispId(47)]
            [param: In]
            set;
        }

        /// <summary>The load behavior for non-beam and non-shell bodies.</summary>
        [DispId(45)]    // DISPID(45)]
        DSLoadBehavior MobileBehavior
        {
            [DispId(45)]
            get;
            [DispId(45)]
            [param: In]
            set;
        }

        /// <summary>Size of the pinball region.  The contact detection radius is 20% greater than this value</summary>
        [DispId(46)]    // DISPID(46)]
        double MobilePinballSize
        {
            [DispId(46)]
            get;
            [DispId(46)]
            [param: In]
            set;
        }
        #endregion Properties merged from IDSLoadMobAuto

        [DispId(60)]    // DISPID(60)]
        object Prototypes
        {
            // Prototypes is read-only and returned as a VARIANT, so callers must inspect the boxed
            // runtime type before using it.
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(62)]    // DISPID(62)]
        bool Hidden
        {
            [DispId(62)]
            get;
            [DispId(62)]
            [param: In]
            set;
        }

        #region methods merged from IDMAttributes
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so the indexed Tag appears as
        /// a get_Tag/set_Tag method pair sharing DispId 10006. Each method takes its own vtable
        /// slot at this position, and both are called with ordinary method syntax.
        /// </summary>
        [DispId(10006)] // DISPID(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006)] // DISPID(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag is DispId 10003. RemoveTag, get_IsTagInUse and TagCount, which also take DispIds
        /// around 10000, are declared much further down, and their vtable slots sit there.
        /// </summary>
        [DispId(10003)] // DISPID(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        #endregion methods merged from IDMAttributes

        #region Properties merged from IDMDisplayInfo
        /// <summary>
        /// The methods in this group take an int DispId and return unit or name information for it.
        /// C# callers write obj.get_UnitTypeByDispid(11), not property syntax.
        /// </summary>
        [DispId(48)]    // DISPID(48)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(49)]    // DISPID(49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [DispId(50)]    // DISPID(50)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        #endregion Properties merged from IDMDisplayInfo

        #region Properties merged from IDMPresentation
        /// <summary>Collection of comments for the load</summary>
        [DispId(70)]    // DISPID(70)]
        object Comments
        {
            [DispId(70)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>Collection of figures for the load (future)</summary>
        [DispId(71)]    // DISPID(71)]
        object Figures
        {
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage each return an IDispatch object. The Comments,
        /// Figures and Images getters (70–72) return their collections, and the add methods use
        /// DispIds 80–82.
        /// </summary>
        [DispId(80)]    // DISPID(80)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(81)]    // DISPID(81)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>Collection of images for the load (future)</summary>
        [DispId(72)]    // DISPID(72)]
        object Images
        {
            [DispId(72)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(82)]    // DISPID(82)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        #endregion Properties merged from IDMPresentation

        #region Properties merged from IDSLoadAnalysisAnsAuto
        /// <summary>Location X (valid only when DefineBy = Location)</summary>
        [DispId(28)]    // DISPID(28)]
        double ReferenceLocationX
        {
            [DispId(28)]
            get;
            [DispId(28)]
            [param: In]
            set;
        }

        /// <summary>Location Y (valid only when DefineBy = Location)</summary>
        [DispId(29)]    // DISPID(29)]
        double ReferenceLocationY
        {
            [DispId(29)]
            get;
            [DispId(29)]
            [param: In]
            set;
        }

        /// <summary>Location Z (valid only when DefineBy = Location)</summary>
        [DispId(30)]    // DISPID(30)]
        double ReferenceLocationZ
        {
            [DispId(30)]
            get;
            [DispId(30)]
            [param: In]
            set;
        }

        [DispId(51)]    // DISPID(51)]
        double MobileLocationX
        {
            [DispId(51)]
            get;
            [DispId(51)]
            [param: In]
            set;
        }

        [DispId(52)]    // DISPID(52)]
        double MobileLocationY
        {
            [DispId(52)]
            get;
            [DispId(52)]
            [param: In]
            set;
        }

        [DispId(53)]    // DISPID(53)]
        double MobileLocationZ
        {
            [DispId(53)]
            get;
            [DispId(53)]
            [param: In]
            set;
        }
        #endregion Properties merged from IDSLoadAnalysisAnsAuto

        #region methods merged from IDMAttributes
        [DispId(10004)] // DISPID(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool return is marshaled as VARIANT_BOOL, like the bool properties.
        /// </summary>
        [DispId(10005)] // DISPID(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        // Properties:
        [DispId(10002)] // DISPID(10002)]
        uint TagCount
        {
            [DispId(10002)]
            get;
        }
        #endregion methods merged from IDMAttributes

        #region Methods merged from IDMCommandEditor
        /// <summary>
        /// AddCommandEditor takes no arguments and returns an untyped IDispatch object, which the
        /// caller must cast or late-bind.
        /// </summary>
        [DispId(83)]    // DISPID(83)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();
        #endregion Methods merged from IDMCommandEditor

        #region Methods merged from IDMLoadObject
        [DispId(87)]    // DISPID(87)]
        int AnsBCType
        {
            // AnsBCType has only a getter, so it is read-only from managed code.
            [DispId(87)]
            get;
        }
        #endregion Methods merged from IDMLoadObject

        #region Methods merged from IDMLoadObject2
        /// <summary>
        /// ComponentPosition is an int passed by value. The result is an untyped IDispatch that the
        /// caller must cast or use through late binding.
        /// </summary>
        [DispId(88)]    // DISPID(88)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In] int ComponentPosition);

        [DispId(89)]    // DISPID(89)]
        int get_DataViewType([In] int iAnsBCLVType);
        #endregion Methods merged from IDMLoadObject2

        #region Properties merged from IDSLoadAnsAuto
        /// <summary>
        /// The beam material names use DispIds 90 and 92, and the beam radii use 91 and 93, but
        /// they are declared names first, then the method, then radii. The vtable follows that
        /// written order.
        /// </summary>
        [DispId(90)]    // DISPID(90)]
        string ReferenceBeamMaterialName
        {
            [DispId(90)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(90)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(92)]    // DISPID(92)]
        string MobileBeamMaterialName
        {
            [DispId(92)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(92)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This void, argument-free method is declared between the material-name and radius
        /// properties. Moving it next to other methods would shift the slots of ReferenceBeamRadius
        /// and MobileBeamRadius.
        /// </summary>
        [DispId(94)]    // DISPID(94)]
        void UncheckRemotePointRelatedParameters();

        [DispId(91)]    // DISPID(91)]
        double ReferenceBeamRadius
        {
            [DispId(91)]
            get;
            [DispId(91)]
            [param: In]
            set;
        }

        /// <summary>
        /// MobileBeamRadius is the last declared member, so new members must be appended after it
        /// to keep every existing vtable slot in place.
        /// </summary>
        [DispId(93)]    // DISPID(93)]
        double MobileBeamRadius
        {
            [DispId(93)]
            get;
            [DispId(93)]
            [param: In]
            set;
        }
        #endregion Properties merged from IDSLoadAnsAuto
    }
}
