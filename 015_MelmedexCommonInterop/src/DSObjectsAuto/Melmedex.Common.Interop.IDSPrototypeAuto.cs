#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImportAttribute marks the interface as defined by the COM server, so casting a
    /// runtime-callable wrapper to this type makes the runtime call QueryInterface with the GUID
    /// below, and an object that does not answer that GUID makes the cast throw
    /// InvalidCastException. Early-bound slots follow the order of declarations in this interface,
    /// so inserting, removing or reordering members, or their separate accessors, shifts every
    /// later slot and sends calls to the wrong server entry.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("b933905b-6290-4379-8aaf-a02e587a88d8")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSPrototypeAuto
    {
        
        /// <summary>
        /// Name is read-write at DispId 1; the DispId on the property and on both accessors must
        /// agree so that a late-bound property get and property put reach the same dispatch member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x01)]
        string Name
        {
            // The return-targeted MarshalAs applies only to the getter's result: the BSTR the
            // server hands back is copied into a managed string, and the marshaler frees the BSTR
            // afterwards.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x01)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The param-targeted attributes apply to the implicit value parameter of the setter,
            // which crosses as an in-only BSTR; the server receives a copy and the managed string
            // is not changed by the call.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x01)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This int property has only a getter, so there is no put slot and assigning to it does
        /// not compile; the value crosses as a plain 32-bit signed integer with no MarshalAs
        /// needed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x02)]
        int ID
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x02)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class is another read-only int, at DispId 3; no enum type is declared for it, so callers
        /// get the raw integer and must interpret it themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x03)]
        int Class
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x03)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent returns an IDispatch pointer wrapped as a plain object; callers reach its members
        /// by late binding through dynamic or reflection, or by casting to an interface the object
        /// supports, and a null interface pointer arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x04)]
        object Parent
        {
            // UnmanagedType.IDispatch on the return asks the marshaler for an IDispatch interface
            // pointer, which the runtime wraps in a runtime-callable wrapper that holds a
            // reference until it is released.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x04)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Children likewise returns an IDispatch object; nothing here declares its contents, so
        /// counting or enumerating it relies on whatever the returned object exposes at run time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x05)]
        object Children
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x05)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispIds jump from 5 to 0x0c, which is 12, here. Dispatch ids need not be contiguous or
        /// ascending, only unique and equal to the server's, while vtable position still comes from
        /// declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x0c)]
        object Part
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Hidden is a read-write bool; in COM interop a bool without MarshalAs defaults to
        /// VARIANT_BOOL, so true is sent as -1 and false as 0, and any nonzero value the server
        /// returns reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x0d)]
        bool Hidden
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Each write goes across the boundary as its own call, so setting Hidden and
            // Suppressed one after the other costs two separate COM invocations.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Suppressed repeats the read-write VARIANT_BOOL pattern at DispId 0x0e; nothing in this
        /// type ties its value to Hidden, so the two flags are read and written independently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x0e)]
        bool Suppressed
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The three bounding-box lengths at DispIds 0x0f through 0x11 are read-only doubles passed
        /// as 8-byte floating-point values; reading all three costs three COM calls, so a caller
        /// needing them together can read each once into locals.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x0f)]
        double BoundingBoxLengthX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0f)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same read-only double contract as the X length, at the next DispId, 0x10; having no
        /// setter, it changes only through whatever the server does to the object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10)]
        double BoundingBoxLengthY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Z length closes the run at 0x11; 0x12 follows in declaration order with Volume.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x11)]
        double BoundingBoxLengthZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Volume is read-only at DispId 0x12. The next id, 0x13, is declared much further down as
        /// SheetSurfaceArea, while 0x14 comes next as Mass, so DispIds do not follow declaration
        /// order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x12)]
        double Volume
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Mass is a read-only double at DispId 0x14; like every numeric getter here it returns the
        /// value directly rather than through an out parameter, because the return value is mapped
        /// onto the COM result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x14)]
        double Mass
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x14)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The mass-centroid and principal moment values jump to DispIds 0xc8 through 0xcd; these
        /// six read-only doubles are consecutive in both DispId and declaration order, each taking
        /// one getter slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xc8)]
        double MassCentroidX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xc8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Y component of the mass centroid, DispId 0xc9, read-only; reading X, Y and Z takes
        /// three separate calls, and nothing here guarantees that all three come from one unchanged
        /// server state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xc9)]
        double MassCentroidY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xc9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Z component of the mass centroid at DispId 0xca, the last of the three coordinate
        /// getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xca)]
        double MassCentroidZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xca)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The three MassMomentOfInertia values P1 to P3 sit at 0xcb to 0xcd; their DispIds rise by
        /// one with each suffix, so P3 is 0xcb + 2 = 0xcd.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xcb)]
        double MassMomentOfInertiaP1
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xcb)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// P2 of the mass moment of inertia, DispId 0xcc, read-only double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xcc)]
        double MassMomentOfInertiaP2
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xcc)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// P3 at DispId 0xcd ends the 0xc8 block; the next value of that block, 0xce, is used by
        /// StiffnessBehavior further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xcd)]
        double MassMomentOfInertiaP3
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xcd)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool at DispId 0xf4, marshaled as VARIANT_BOOL; without a setter its value is
        /// only reported, never assigned, through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf4)]
        bool Is2DSheetFacingPositiveZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SheetSurfaceArea takes DispId 0x13, the gap left between Volume at 0x12 and Mass at
        /// 0x14, even though it is declared much later; late-bound callers see no difference,
        /// early-bound ones depend on this position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x13)]
        double SheetSurfaceArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// WireLength is a read-only double at DispId 0x25, between the CrossSectionIZZ id (0x24)
        /// and BrickIntegrationScheme (0x26).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x25)]
        double WireLength
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an enum from the DSObjectTypes namespace. Enums cross the boundary as their
        /// underlying integer, so a server value with no named member still arrives as that number,
        /// and a switch over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x16)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryType GeometryType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x16)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MaterialName is read-write at DispId 0x17, with the same BSTR copying on get and put as
        /// Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x17)]
        string MaterialName
        {
            // The getter's returned BSTR is turned into a managed string; a null BSTR becomes a
            // null string, so callers should be ready for null as well as empty text.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// StiffnessBehavior is a read-write enum at DispId 0xce; the managed side does no range
        /// check on writes, so any integer cast to the enum type is passed to the server unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xce)]
        Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior StiffnessBehavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xce)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xce)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BrickIntegrationScheme is a read-write enum at DispId 0x26; as with the other enum
        /// setters, whether a value is accepted is decided by the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x26)]
        Melmedex.Common.Interop.DSObjectTypes.DSBrickIntegrationScheme BrickIntegrationScheme
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x26)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x26)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NonlinearMaterialEffects is a read-write VARIANT_BOOL at DispId 0x6a; 0x6b follows as
        /// ThermalStrainCalculation, and 0x69 (CoordinateSystemSelection) is declared after both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6a)]
        bool NonlinearMaterialEffects
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ThermalStrainCalculation, read-write bool at DispId 0x6b, independent of the 0x6a flag
        /// above as far as this type shows.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6b)]
        bool ThermalStrainCalculation
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CoordinateSystemSelection is a read-write int at DispId 0x69; no enum narrows it here,
        /// so the interface accepts every 32-bit value and leaves validation to the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x69)]
        int CoordinateSystemSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x69)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x69)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AddComment is a method, not a property: it takes no arguments and returns an IDispatch
        /// object, each call being a separate invocation. The runtime wrapper for the result keeps
        /// a COM reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1e)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// BeamSection is a read-write IDispatch property at DispId 0xcf; the getter wraps the
        /// returned pointer, and the setter passes an object as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xcf)]
        object BeamSection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xcf)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The setter's value is marshaled as IDispatch, so the argument has to be something
            // the marshaler can expose as IDispatch, such as a wrapper obtained from another
            // getter of this interface, or null for a null pointer.
            [global::System.Runtime.InteropServices.DispIdAttribute(0xcf)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Model2DBehavior is a read-write enum of type DS2DModelBehavior at DispId 0x68, the first
        /// of the 0x68 to 0x6b group, even though it is declared after the rest of them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x68)]
        Melmedex.Common.Interop.DSObjectTypes.DS2DModelBehavior Model2DBehavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Thickness is a read-write double at DispId 0x18; a separate method,
        /// GetThicknessInPartSystem at 0x2d, also returns a double, and this interface declares no
        /// relation between the two values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x18)]
        double Thickness
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Comments is a read-only IDispatch at DispId 0x19, followed by Figures at 0x1a.
        /// AddComment at 0x1e is the only comment-related method declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x19)]
        object Comments
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x19)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Figures is a read-only IDispatch at DispId 0x1a; AddFigure at 0x1f is the method
        /// declared alongside it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1a)]
        object Figures
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x1a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Parameters returns an IDispatch at DispId 6; it is one of several parameter-related
        /// members here, alongside CADParameters at 0x1b, ParameterSet at 0x08, UpdateParameter at
        /// 0x20 and GetDefaultParameterValue at 0x21.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x06)]
        object Parameters
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x06)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State returns an eObjectState enum at DispId 7 and has no setter, so the state can only
        /// be observed here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x07)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x07)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CADParameters is a read-only IDispatch at DispId 0x1b, a separate member from Parameters
        /// at DispId 6 even though both return IDispatch objects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1b)]
        object CADParameters
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x1b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// AddFigure takes no arguments and returns an IDispatch at DispId 0x1f; as with
        /// AddComment, the caller owns the returned wrapper's reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1f)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// UpdateParameter passes index as a 32-bit int and dValue as a VARIANT
        /// (UnmanagedType.Struct on object). The marshaler picks the VARIANT type from the boxed
        /// value's runtime type, so passing 1.0 sends VT_R8, passing 1 sends VT_I4, and null sends
        /// VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x20)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateParameter([global::System.Runtime.InteropServices.InAttribute()] int index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object dValue);
        
        /// <summary>
        /// GetDefaultParameterValue returns a VARIANT converted back to a managed object: a VT_R8
        /// result arrives as a boxed double, VT_BSTR as a string and VT_EMPTY as null, so callers
        /// should test the type before unboxing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x21)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetDefaultParameterValue([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Nodes is a read-only int at DispId 0x1c; being signed, it can carry a negative value
        /// from the server, which callers should not treat as a count without checking.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1c)]
        int Nodes
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x1c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Elements is the matching read-only int at DispId 0x1d.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x1d)]
        int Elements
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x1d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0x0106 is written with four hex digits but equals 262; it is the highest id in
        /// this neighbourhood yet sits here in the vtable, between Elements and CrossSectionArea.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x0106)]
        int CrossSectionId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x0106)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CrossSectionArea starts the read-only double run 0x22 to 0x24, which continues with
        /// CrossSectionIYY and CrossSectionIZZ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x22)]
        double CrossSectionArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CrossSectionIYY, read-only double at 0x23.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x23)]
        double CrossSectionIYY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x23)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CrossSectionIZZ, read-only double at 0x24, the end of the cross-section run before
        /// WireLength takes 0x25.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x24)]
        double CrossSectionIZZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsFieldBody is a read-only bool at DispId 0x27, unlike IsInfluenceBody, IsVirtualBody
        /// and IsGenBody further down, which are typed int and therefore not converted from
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x27)]
        bool IsFieldBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x27)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshMetric is a read-only int at DispId 0x28; the four doubles that follow take 0x29 to
        /// 0x2c in the same order as declared.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x28)]
        int MeshMetric
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x28)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshMetricMin at 0x29; nothing in this interface enforces Min not greater than Max, so
        /// callers comparing them rely on the server's values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x29)]
        double MeshMetricMin
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x29)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshMetricMax at 0x2a, read-only double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2a)]
        double MeshMetricMax
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x2a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshMetricAverage at 0x2b, read-only double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2b)]
        double MeshMetricAverage
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x2b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshMetricSTDV at 0x2c ends the metric run; 0x2d is taken by GetThicknessInPartSystem,
        /// declared much later.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2c)]
        double MeshMetricSTDV
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x2c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SurfaceArea at DispId 0x33 begins a new block running to 0x3b; ids 0x2e to 0x32 are not
        /// used by any member declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x33)]
        double SurfaceArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x33)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshVolume is a read-only double at 0x34, separate from Volume at 0x12.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x34)]
        double MeshVolume
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x34)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// VolumeRatio, read-only double at 0x35; this interface only returns the server's number
        /// and does not compute a ratio from MeshVolume and Volume.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x35)]
        double VolumeRatio
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x35)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NumSurfaces is a signed read-only int at 0x36, so it is passed through unchecked like
        /// the other int counts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x36)]
        int NumSurfaces
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x36)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshThickness is a read-only double at 0x37, a separate member from the read-write
        /// Thickness at 0x18.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x37)]
        double MeshThickness
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x37)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshType is a read-only int at 0x38 with no enum attached, so its values are untyped
        /// integers to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x38)]
        int MeshType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x38)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Version is a read-only int at 0x39; it is a member of this COM object, not the version
        /// of the interface, which is fixed by the GUID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x39)]
        int Version
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x39)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Refined is typed int rather than bool at 0x3a, so the raw 32-bit value comes back
        /// without VARIANT_BOOL conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3a)]
        int Refined
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshOnPart, read-only int at 0x3b, the last member of the 0x33 block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3b)]
        int MeshOnPart
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XCentroid, YCentroid and ZCentroid take 0x3c to 0x3e. They are separate members from
        /// MassCentroidX, Y and Z at 0xc8 to 0xca, and this interface does not relate the two sets.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3c)]
        double XCentroid
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// YCentroid at 0x3d, read-only double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3d)]
        double YCentroid
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ZCentroid at 0x3e, read-only double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3e)]
        double ZCentroid
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Six inertia products follow at 0x3f to 0x44 in the order XX, YY, ZZ, XY, YZ, ZX; then
        /// the same six names with a C take 0x45 to 0x4a, so each C member's DispId is its plain
        /// counterpart's plus 6 (XXInertia 0x3f, XXCInertia 0x45).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3f)]
        double XXInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x3f)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// YYInertia at 0x40.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x40)]
        double YYInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x40)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ZZInertia at 0x41.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x41)]
        double ZZInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x41)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XYInertia at 0x42; the mixed terms come after the three diagonal ones in both DispId and
        /// vtable order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x42)]
        double XYInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x42)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// YZInertia at 0x43.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x43)]
        double YZInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x43)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ZXInertia at 0x44 ends the first six; note it is named ZX rather than XZ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x44)]
        double ZXInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x44)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XXCInertia at 0x45, equal to XXInertia's 0x3f plus 6, opening the second set of six.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x45)]
        double XXCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x45)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// YYCInertia at 0x46.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x46)]
        double YYCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x46)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ZZCInertia at 0x47.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x47)]
        double ZZCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x47)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// XYCInertia at 0x48.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x48)]
        double XYCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x48)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// YZCInertia at 0x49.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x49)]
        double YZCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x49)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ZXCInertia at 0x4a ends the second set; the Principal values continue directly at 0x4b.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4a)]
        double ZXCInertia
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The nine Principal values are named by row and column digit and numbered row by row, so
        /// Principal{r}{c} has DispId 0x4b + 3r + c; for example Principal12 is 0x4b + 3 + 2 =
        /// 0x50, and Principal22 is 0x4b + 8 = 0x53.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4b)]
        double Principal00
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal01, 0x4c: row 0, column 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4c)]
        double Principal01
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal02, 0x4d, the last value of row 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4d)]
        double Principal02
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal10, 0x4e: 0x4b + 3 for the start of row 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4e)]
        double Principal10
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal11, 0x4f.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x4f)]
        double Principal11
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x4f)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal12, 0x50.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x50)]
        double Principal12
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x50)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal20, 0x51: 0x4b + 6 for the start of row 2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x51)]
        double Principal20
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal21, 0x52.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x52)]
        double Principal21
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x52)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Principal22, 0x53, the last of the nine; reading all of them costs nine COM calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x53)]
        double Principal22
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x53)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PartMesh returns an IDispatch at 0x54; NumRetries at 0x55 is the next id, declared much
        /// further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x54)]
        object PartMesh
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x54)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// SolidSurfaceArea, read-only double at 0x64, separate from SurfaceArea (0x33) and
        /// SheetSurfaceArea (0x13).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x64)]
        double SolidSurfaceArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x64)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// C# has no named parameterized properties, so this member appears as the method
        /// get_MeshBC taking envID; from C# it is an ordinary method call, while late-bound callers
        /// find it at DispId 0x65.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x65)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_MeshBC([global::System.Runtime.InteropServices.InAttribute()] int envID);
        
        /// <summary>
        /// TopoId is an unsigned 32-bit value at 0x66, so values above int.MaxValue stay positive;
        /// casting to int without checked arithmetic turns 4294967295 into -1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x66)]
        uint TopoId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x66)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MaterialFromEDA has only a setter, so it is write-only: the value, passed as IDispatch,
        /// cannot be read back through this member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x67)]
        object MaterialFromEDA
        {
            // The setter passes its object as an in-only IDispatch pointer; the server may keep
            // its own reference, which this interface does not show.
            [global::System.Runtime.InteropServices.DispIdAttribute(0x67)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// AddCommandEditor takes no arguments and returns an IDispatch at 0x6c, next to NumTurns
        /// at 0x6d.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6c)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddCommandEditor();
        
        /// <summary>
        /// NumTurns is a read-write uint at 0x6d, so negative counts cannot be sent; assigning from
        /// an int needs an explicit cast, and an unchecked cast of -1 becomes 4294967295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6d)]
        uint NumTurns
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CommandEditors is a read-only IDispatch at 0x6f; 0x6e is not used by any member declared
        /// here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6f)]
        object CommandEditors
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x6f)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// EDAMaterial returns an IDispatch at 0x70 and has no setter; MaterialFromEDA at 0x67 is
        /// the write-only member of the pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x70)]
        object EDAMaterial
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x70)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// EDAMaterialTransferId returns a BSTR at 0xf1, read-only here, unlike TransferId at 0xf2,
        /// which is read-write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf1)]
        string EDAMaterialTransferId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// MaterialPolarizationDirection is a read-write enum at 0x71; as with the other enum
        /// setters, range checking is left to the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x71)]
        Melmedex.Common.Interop.DSObjectTypes.DSMaterialPolarizationDirection MaterialPolarizationDirection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsWindingBody, read-only bool at 0x72, closing the 0x6c to 0x72 run.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x72)]
        bool IsWindingBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x72)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ParameterSet returns an IDispatch at DispId 8, which follows Parameters (6) and State
        /// (7) in id order even though it is declared far from them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x08)]
        object ParameterSet
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x08)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// ThicknessMode is a read-only bool at 0xd3, although the setters of Thickness and
        /// MakeThicknessManual exist elsewhere; this interface does not show how it changes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd3)]
        bool ThicknessMode
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Images is a read-only IDispatch at 0xd0; AddImage at 0xd1 follows it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd0)]
        object Images
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// AddImage returns an IDispatch from a call with no arguments, like the other Add methods.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// Takes one int named dispid and returns an int; no unit enum is declared here, so the
        /// result is an untyped number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// The same dispid argument, but the result is a BSTR converted to a managed string, which
        /// can be null if the server returns a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// UserNameChange is a read-write VARIANT_BOOL at 0xd6; this interface does not tie it to
        /// the Name setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd6)]
        bool UserNameChange
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing the flag is a separate call from any Name assignment, so the order of the
            // two calls is up to the caller.
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// get_ParamNameByDispid maps an int dispid to a BSTR name, declared as a method because it
        /// takes an argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// AutomaticOrManual is a read-write DSAutoOrMan enum at 0xdb, declared before OffsetType
        /// at 0xd8 and the two offsets at 0xd9 and 0xda.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xdb)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan AutomaticOrManual
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdb)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdb)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OffsetType is a DSBeamOffsetType enum at 0xd8; ShellOffsetType at 0xdc uses a different
        /// enum type, so the two cannot be assigned to each other without a cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd8)]
        Melmedex.Common.Interop.DSObjectTypes.DSBeamOffsetType OffsetType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OffsetX is a read-write double at 0xd9; each assignment is one COM call, so setting X
        /// and Y makes two calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xd9)]
        double OffsetX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xd9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OffsetY, read-write double at 0xda.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xda)]
        double OffsetY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xda)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xda)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ShellOffsetType, read-write DSShellOffsetType enum at 0xdc.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xdc)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellOffsetType ShellOffsetType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdc)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdc)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GroupThisBody is a read-write int at 0xef rather than a bool, so any 32-bit value is
        /// passed through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xef)]
        int GroupThisBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xef)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xef)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BodyGroupPriority, read-write int at 0xf0; ordering rules between priorities are not
        /// expressed in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf0)]
        int BodyGroupPriority
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// UseReferenceTemperature is a read-write bool at 0xdd; ReferenceTemperature at 0xde is a
        /// separate member, and writing one does not write the other as far as this type shows.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xdd)]
        bool UseReferenceTemperature
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdd)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdd)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ReferenceTemperature is a read-write double at 0xde; no unit is declared, but
        /// get_UnitTypeByDispid and get_UnitStringByDispid take int ids of the same kind as the
        /// DispIds here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xde)]
        double ReferenceTemperature
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xde)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xde)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsInfluenceBody is typed int, not bool, so no VARIANT_BOOL conversion happens and the
        /// raw 32-bit value is returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xdf)]
        int IsInfluenceBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xdf)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Phase, read-write int at 0xe0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe0)]
        int Phase
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NumRetries is a read-only int at 0x55, the id after PartMesh at 0x54.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x55)]
        int NumRetries
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ModelType is a read-write EPrototypeModelType enum at 0xe1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe1)]
        Melmedex.Common.Interop.DSObjectTypes.EPrototypeModelType ModelType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GetThicknessInPartSystem is a method with no arguments returning a double at DispId
        /// 0x2d, so late-bound callers invoke it as a method, not as a property get like Thickness.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2d)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetThicknessInPartSystem();
        
        /// <summary>
        /// IsVirtualBody is another int-typed flag, at 0xe3; 0xe2 is not used by any member
        /// declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe3)]
        int IsVirtualBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MaterialPointSelection, read-write int at 0xe4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe4)]
        int MaterialPointSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MakeThicknessManual takes a uint and returns nothing; any failure the server reports as
        /// an HRESULT surfaces as a COMException, since there is no return value to check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MakeThicknessManual([global::System.Runtime.InteropServices.InAttribute()] uint thicknessId);
        
        /// <summary>
        /// InitializeMaterialDependentAnalysisSettings takes a uint matDSId and returns nothing, at
        /// 0xe6; as with every void member here, errors arrive only as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeMaterialDependentAnalysisSettings([global::System.Runtime.InteropServices.InAttribute()] uint matDSId);
        
        /// <summary>
        /// IsGenBody, read-only int at 0xe7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe7)]
        int IsGenBody
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CellsAlongCircumference is a read-write uint at 0xe8; zero is representable and is not
        /// rejected on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe8)]
        uint CellsAlongCircumference
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CellsThroughThickness, read-write uint at 0xe9, paired by id with the circumference
        /// count.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xe9)]
        uint CellsThroughThickness
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xe9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VirtualBodyDefineByMeshGroup is a read-write int at 0xed; ids 0xea to 0xec are not used
        /// by any member declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xed)]
        int VirtualBodyDefineByMeshGroup
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xed)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xed)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AddVirtualBodyFluidSurface returns an IDispatch from a call with no arguments, at 0xee.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xee)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddVirtualBodyFluidSurface();
        
        /// <summary>
        /// get_Tag and set_Tag form an indexed Tag property: both use DispId 0x2726, which
        /// IDispatch tells apart by invocation kind (property get versus property put), while
        /// early-bound they are two consecutive vtable slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2726)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// index is an unsigned 32-bit position and newVal crosses as a BSTR; the valid index range
        /// is not declared here, and TagCount at 0x2722 is the only count member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2726)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag takes one BSTR at 0x2723 and returns nothing; whether a duplicate tag is accepted
        /// is not visible here, but get_IsTagInUse can check first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2723)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag identifies the tag by its text rather than by index, at 0x2724.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2724)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse returns a VARIANT_BOOL for the given text at 0x2725; it is a method
        /// because it takes an argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2725)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is a uint at 0x2722, so a loop bound written as TagCount - 1 wraps to
        /// 4294967295 when the count is 0 in unchecked code; compare with i &lt; TagCount instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2722)]
        uint TagCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x2722)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// isRemainSuppressed is a read-only bool at 0xf3, separate from the read-write Suppressed
        /// at 0x0e and from SuppressedParameterized at 0xf5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf3)]
        bool isRemainSuppressed
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TransferId is a read-write BSTR at 0xf2; its setter copies the string across in the same
        /// way as Name's.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf2)]
        string TransferId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SuppressedParameterized, read-only bool at 0xf5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf5)]
        bool SuppressedParameterized
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// FluidBodyCrossArea is a read-write double at 0xf9; ids 0xf6 to 0xf8 are not used by any
        /// member declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xf9)]
        double FluidBodyCrossArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xf9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FluidDiscretization, read-write int at 0xfa, with no enum narrowing its values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xfa)]
        int FluidDiscretization
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfa)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfa)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsComposite, read-only bool at 0xfb.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xfb)]
        bool IsComposite
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfb)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ReadOnly is a read-only bool at 0x2729, in the same high id range as the tag members
        /// rather than near its declared neighbours.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x2729)]
        bool ReadOnly
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x2729)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CrossSectionType returns a BSTR at 0xfd; BeamSolverCrossSectionType at 0xfc returns an
        /// eBeamType enum instead, so the two are not interchangeable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xfd)]
        string CrossSectionType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfd)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Behavior is a read-write DSPrototypeBehavior enum at 0xfe.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xfe)]
        Melmedex.Common.Interop.DSObjectTypes.DSPrototypeBehavior Behavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfe)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfe)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MaterialColor is a uint at 0x103, whereas Color at 0x117 is a signed int; converting
        /// between them needs an explicit cast, and a value with the high bit set reads negative as
        /// int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x103)]
        uint MaterialColor
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x103)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// BeamSolverCrossSectionType comes from the BeamEnums namespace rather than DSObjectTypes,
        /// at 0xfc, and is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0xfc)]
        Melmedex.Common.Interop.BeamEnums.eBeamType BeamSolverCrossSectionType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0xfc)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// GasketInitialGap is a read-write double at 0x104.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x104)]
        double GasketInitialGap
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x104)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x104)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CrossSectionName returns a BSTR at 0x105; it is read-only alongside CrossSectionId at
        /// 0x106 and CrossSectionType at 0xfd.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x105)]
        string CrossSectionName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// ShellThermalVariation, read-write enum at 0x10b, declared before Dimension at 0x10a.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10b)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellThermalVariation ShellThermalVariation
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Dimension is a DSShellBodyDimension enum at 0x10a, read-write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10a)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellBodyDimension Dimension
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10a)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsGeometryWithExterior, read-only bool at 0x10c.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10c)]
        bool IsGeometryWithExterior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshReadOnly is read-write at 0x10d, unlike ReadOnly at 0x2729, which has only a getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10d)]
        bool MeshReadOnly
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10d)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LinkTrussBehavior is typed EprototypeLinkBehavior, a separate enum type from
        /// EPrototypeModelType used by ModelType.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10e)]
        Melmedex.Common.Interop.DSObjectTypes.EprototypeLinkBehavior LinkTrussBehavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10e)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CrossSectionSelection has only a setter and takes a uint at 0x10f, so it is write-only;
        /// the value cannot be read back through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x10f)]
        uint CrossSectionSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x10f)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// HomogeneousMembrane, read-write bool at 0x110.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x110)]
        bool HomogeneousMembrane
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x110)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x110)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FiberCrossSectionArea, read-write double at 0x111; FiberSpacing and FiberAngle take
        /// 0x112 and 0x113.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x111)]
        double FiberCrossSectionArea
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x111)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x111)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FiberSpacing, read-write double at 0x112.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x112)]
        double FiberSpacing
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x112)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x112)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// uncheckParameter takes an int propId and returns nothing; early-bound calls reach it
        /// through the slot between FiberSpacing's accessors and FiberAngle's.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void uncheckParameter([global::System.Runtime.InteropServices.InAttribute()] int propId);
        
        /// <summary>
        /// FiberAngle, read-write double at 0x113, declared after uncheckParameter, so its
        /// accessors come one slot later than their id order might suggest.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x113)]
        double FiberAngle
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x113)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x113)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Glow is a 4-byte float rather than a double, so values lose precision on the way: 0.1f
        /// reads back as about 0.100000001.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x114)]
        float Glow
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Shininess, read-write float at 0x115.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x115)]
        float Shininess
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Transparency, read-write float at 0x116; no range is enforced on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x116)]
        float Transparency
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Color is a signed int at 0x117, the only non-float member among the display settings
        /// from 0x114 to 0x118.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x117)]
        int Color
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Specularity, read-write float at 0x118, the last of the display settings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x118)]
        float Specularity
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x118)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x118)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ShellElementStiffnessOption is a read-write enum at 0x119.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x119)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellElementStiffnessOption ShellElementStiffnessOption
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x119)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(0x119)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AddPythonCodeEventBased returns an IDispatch from a call with no arguments, at 0x11a,
        /// like the other Add methods.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x11a)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddPythonCodeEventBased();
        
        /// <summary>
        /// ExtraMeshConfigId is a read-only uint at 0x11b.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x11b)]
        uint ExtraMeshConfigId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x11b)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ExtraMeshId, read-only uint at 0x11c, is the last declaration and so takes the final
        /// vtable slot; adding a member after it is the only change that leaves every existing slot
        /// in place.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x11c)]
        uint ExtraMeshId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0x11c)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
