/*
 * Wraps an unmanaged COM object so .NET code can drive it like a normal class. Because of
 * ComImport and the Guid, `new _DSThicknessAutoClass()` makes the runtime create the COM object
 * registered under that class ID. Every member is an extern InternalCall stub with no managed
 * body, and the runtime routes each call through the IDSThicknessAuto interface to the COM object.
 * The members cover identity and links to other objects, load-variation and function settings,
 * geometry and coordinate scope, a layer list edited by index, comments, figures and images, and
 * string tags. Strings cross as BSTRs, object-typed members as IDispatch or VARIANT, and a failing
 * HRESULT from the COM side comes back as a managed exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// FCanCreate marks the class as creatable by clients. ClassInterfaceType.None means no
    /// separate class interface is exposed, so COM reaches these members only through
    /// IDSThicknessAuto.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F3FCD599-1D3E-4D2F-BAFD-ED7555FF1D1F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSThicknessAutoClass : IDSThicknessAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1 because they are the read and write halves of one
        /// COM property. The string is converted to and from a BSTR on each call.
        /// </summary>
        [DispId(1)]
        extern public virtual string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// There is no setter, so assigning ID from C# is a compile error rather than a runtime
        /// failure.
        /// </summary>
        [DispId(2)]
        extern public virtual int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        extern public virtual int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The parent comes back as an IDispatch pointer typed as object. Callers must cast it to a
        /// known interface or use late binding to reach its members.
        /// </summary>
        [DispId(4)]
        extern public virtual object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        extern public virtual object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        extern public virtual object Parameters
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Late-bound callers find members by DispId, not by their order here, so ParameterSet (8)
        /// listed before State (7) changes nothing.
        /// </summary>
        [DispId(8)]
        extern public virtual object ParameterSet
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The eObjectState enum crosses as its underlying integer value.
        /// </summary>
        [DispId(7)]
        extern public virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        extern public virtual int AnsBCType
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this parameterized COM
        /// getter appears as a get_ method. The int is passed by value and the result arrives as an
        /// IDispatch object.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern public virtual object get_LoadVariation([In] int ComponentPosition);

        /// <summary>
        /// This is another parameterized getter. It returns an int picked by the iAnsBCLVType
        /// argument.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int get_DataViewType([In] int iAnsBCLVType);

        [DispId(13)]
        extern public virtual Melmedex.Common.Interop.DSObjectTypes.kLoadVariationType VariationType
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The value is read and written as an IDispatch pointer. Any object assigned must be
        /// COM-visible through IDispatch for the marshaler to accept it.
        /// </summary>
        [DispId(14)]
        extern public virtual object VariationData
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The int argument is passed unchanged to the COM method, and the unit type comes back as
        /// a plain int.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// This has the same shape as get_UnitTypeByDispid, except the result returns as a BSTR
        /// converted to a managed string.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern public virtual string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// DSGeometryDefineByType crosses as its integer value in both directions.
        /// </summary>
        [DispId(17)]
        extern public virtual Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property has a setter and no getter, so it is write-only from C#. Reading it does
        /// not compile.
        /// </summary>
        [DispId(18)]
        extern public virtual object GeometrySelection
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(19)]
        extern public virtual int ComponentSelection
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// MarshalAs Struct carries the value as a VARIANT. Setting a double such as 2.5 boxes it
        /// and sends it as a double variant. The getter returns a boxed object, so callers should
        /// check its runtime type before unboxing.
        /// </summary>
        [DispId(20)]
        extern public virtual object Thickness
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(21)]
        extern public virtual int TabularDataIndependentVariable
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like Thickness, this travels as a VARIANT in both directions, so the getter's object
        /// needs a type check before use.
        /// </summary>
        [DispId(23)]
        extern public virtual object FunctionUnitSystem
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(24)]
        extern public virtual object FunctionAngleMeasure
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// This is a plain int, not a VARIANT, so no boxing occurs on either side.
        /// </summary>
        [DispId(25)]
        extern public virtual int FunctionNumberOfSegments
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// FunctionRangeMin and FunctionRangeMax are separate COM properties. Nothing here checks
        /// that the minimum stays below the maximum, and any such rule lives in the COM object.
        /// </summary>
        [DispId(26)]
        extern public virtual double FunctionRangeMin
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(27)]
        extern public virtual double FunctionRangeMax
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// With no MarshalAs, a bool in a COM interface crosses as VARIANT_BOOL, and the runtime
        /// converts it to and from a managed bool.
        /// </summary>
        [DispId(29)]
        extern public virtual bool Suppressed
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is read-only and has no setter.
        /// </summary>
        [DispId(28)]
        extern public virtual bool HasValidGeoSelection
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is read-only, and the DSAutoOrMan value arrives as its integer.
        /// </summary>
        [DispId(30)]
        extern public virtual Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan ScopeMode
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// AddComment takes no arguments and returns the new item as an IDispatch object. AddFigure
        /// and AddImage follow the same pattern, and the Comments, Figures and Images properties
        /// expose the matching collections.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern public virtual object AddComment();

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern public virtual object AddFigure();

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern public virtual object AddImage();

        /// <summary>
        /// Comments, Figures and Images are read-only. Each returns an IDispatch object that
        /// callers bind late.
        /// </summary>
        [DispId(34)]
        extern public virtual object Comments
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(35)]
        extern public virtual object Figures
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(36)]
        extern public virtual object Images
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The reference ID is an unsigned int here. An int from elsewhere must be cast, and a
        /// negative int turns into a large uint.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual bool get_IsAttachedToReference([In] uint refId);

        /// <summary>
        /// ShellOffset (an enum) and MembraneOffset (a double) are separate read-write properties
        /// with their own DispIds.
        /// </summary>
        [DispId(38)]
        extern public virtual Melmedex.Common.Interop.DSObjectTypes.DSShellOffsetType ShellOffset
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(39)]
        extern public virtual double MembraneOffset
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is write-only, like GeometrySelection, and takes an IDispatch object.
        /// </summary>
        [DispId(42)]
        extern public virtual object LayersDefinition
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(55)]
        extern public virtual bool NonlinearMaterialEffects
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(56)]
        extern public virtual bool ThermalStrainCalculation
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The layer number is a plain int. Which values are valid is decided by the COM object,
        /// not checked here.
        /// </summary>
        [DispId(43)]
        extern public virtual int LayerToDisplay
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is a method rather than a property, so callers must write GetThicknessType() with
        /// parentheses.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual int GetThicknessType();

        /// <summary>
        /// TotalThickness and TotalMass are read-only doubles that are computed or held by the COM
        /// object.
        /// </summary>
        [DispId(45)]
        extern public virtual double TotalThickness
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(46)]
        extern public virtual double TotalMass
        {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The selection is an unsigned int, and the getter and setter share DispId 40.
        /// </summary>
        [DispId(40)]
        extern public virtual uint CoordinateSystemSelection
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is the write half of an indexed COM property. It shares DispId 47 with
        /// get_ThicknessLayerInfoThicknessByIndex below. The index comes first and the new value
        /// last, in the order the COM method expects.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void set_ThicknessLayerInfoThicknessByIndex([In] int iIndexVal, [In] double newVal);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual double get_ThicknessLayerInfoThicknessByIndex([In] int iIndexVal);

        /// <summary>
        /// This is the angle counterpart of the indexed thickness pair. Set and get share DispId 48
        /// and take the same layer index.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void set_ThicknessLayerInfoAngleByIndex([In] int iIndexVal, [In] double newVal);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual double get_ThicknessLayerInfoAngleByIndex([In] int iIndexVal);

        /// <summary>
        /// This sets the layer's material by name as a BSTR and shares DispId 49 with the getter.
        /// The GUID-keyed pair under DispId 58 is a separate property.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void set_ThicknessLayerInfoMaterialByIndex([In] int iIndexVal, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern public virtual string get_ThicknessLayerInfoMaterialByIndex([In] int iIndexVal);

        /// <summary>
        /// This appends a layer from a material name, a thickness and an angle.
        /// ThicknessAddLayerbyGUID takes the same values but identifies the material by a GUID
        /// string.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void ThicknessAddLayer([In][MarshalAs(UnmanagedType.BStr)] string materialName, [In] double thickness, [In] double angle);

        /// <summary>
        /// Removal is by layer index. After a removal, ThicknessNumberLayers is the way to get the
        /// current layer count.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void ThicknessRemoveLayer([In] int iIndexVal);

        /// <summary>
        /// Unlike ThicknessAddLayer, the target index comes last, after the material, thickness and
        /// angle.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void ThicknessInsertLayer([In][MarshalAs(UnmanagedType.BStr)] string materialId, [In] double thickness, [In] double angle, [In] int iIndexVal);

        /// <summary>
        /// This is the read-only layer count the by-index members work against.
        /// </summary>
        [DispId(53)]
        extern public virtual int ThicknessNumberLayers
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is keyed by an int named dispid, like get_UnitTypeByDispid, and returns a name as a
        /// BSTR.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern public virtual string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// This is the write half of the GUID-keyed material property. It shares DispId 58 with the
        /// getter that follows.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void set_ThicknessLayerInfoMaterialGUIDByIndex([In] int iIndexVal, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern public virtual string get_ThicknessLayerInfoMaterialGUIDByIndex([In] int iIndexVal);

        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void ThicknessAddLayerbyGUID([In][MarshalAs(UnmanagedType.BStr)] string materialId, [In] double thickness, [In] double angle);

        /// <summary>
        /// get_Tag and set_Tag are the two halves of one indexed property under DispId 10006. The
        /// index is unsigned, matching TagCount.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern public virtual string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag takes the tag text. RemoveTag and get_IsTagInUse also identify a tag by its text,
        /// not by index.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// The tag count is unsigned. Loops using an int counter need a cast when comparing against
        /// it or passing the counter to get_Tag.
        /// </summary>
        [DispId(10002)]
        extern public virtual uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is read-only and returns an unsigned ID, which is separate from the read-write
        /// CoordinateSystemSelection.
        /// </summary>
        [DispId(22)]
        extern public virtual uint PrimaryCoordinateSysIDForXYZ
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }
}
