/*
 * Declares two COM-imported classes that let managed code reach a spot weld connection object and
 * its change-argument object, both held by an unmanaged COM server. Neither class keeps managed
 * state. Every member is extern with a body supplied by the runtime, so each property access or
 * method call is forwarded to the wrapped COM object, and all values live there. Strings cross as
 * BSTRs, untyped object results as IDispatch pointers, and shared arrays and delegates as COM
 * interface pointers. Instances are created through each class's Guid, so the server must be
 * registered before either class can be constructed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSObjectsAuto;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Calling new on this class makes the runtime create the COM object whose class id is the Guid
    /// below; if no server is registered under it, the constructor throws a COMException. With
    /// ClassInterfaceType.None no extra class interface is exposed, so members are reached through
    /// IDSSpotWeldConnectionAuto, which this class implements.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("a7af854d-0e17-4a8b-9f48-b72f3653ef2f")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    public class _DSSpotWeldConnectionAutoClass : IDSSpotWeldConnectionAuto
    {
        /// <summary>
        /// A DispId is the number a late-bound IDispatch caller uses to reach a member. The getter
        /// and setter repeat the same id, so both map to one dispatch member as a property get and
        /// put. Ids are not in declaration order here: State carries 7 but comes after Parameters,
        /// which carries 6. Only the ids identify members to such callers; their position in this
        /// class does not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The InternalCall and Runtime flags tell the runtime to supply the accessor body,
            // which is why the property is extern and has no code. No field exists, so each read
            // goes to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            get;
            // The new name is passed as a BSTR, so a null string reaches the object as a null
            // BSTR. Any check on the value happens in the COM object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID and Class are get-only, so assigning either from C# does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(2)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// Parent, Children, Parameters, Comments and Images are typed object and marshaled as
        /// IDispatch. Callers receive a runtime wrapper that they must cast to a known interface or
        /// use late-bound through dynamic.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(5)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer. A returned value that matches no declared
        /// name is still stored without error, because C# enums accept any value of their
        /// underlying type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(7)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(6)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// AddComment (DispId 10) and AddImage (DispId 14) take no input and return an
        /// IDispatch-marshaled object. They sit next to the Comments (11) and Images (13) getters.
        /// The COM object decides what the returned object is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(13)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// C# cannot declare a named property that takes an index, so the indexed Tag member
        /// appears as a get_Tag and set_Tag method pair. Both carry DispId 10006, so a late-bound
        /// caller still sees one indexed property. The index is a uint, so a negative index cannot
        /// be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value rather than by
        /// index. Nothing in these signatures shows what happens with a duplicate or unknown tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// A bool return uses the COM interop default, VARIANT_BOOL, so the object's true and false
        /// arrive as C# true and false without extra attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(10005)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// The count is unsigned like the get_Tag index, so a loop counter declared as int must be
        /// cast to uint before it is passed to get_Tag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(10002)]
            get;
        }

        /// <summary>
        /// SourceGeometry and TargetGeometry have setters only, so reading them from C# does not
        /// compile. The readable members next to them, SourceName and TargetName, return strings.
        /// Whatever is assigned is handed to the object as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern object SourceGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Get-only: the string comes from the COM object and cannot be assigned from C#.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern string SourceName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(16)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern object TargetGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern string TargetName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(18)]
            get;
        }

        /// <summary>
        /// The setter sends the enum's integer value, so a cast integer that matches no
        /// DSSpotWeldTypes name is not rejected on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        public virtual extern DSObjectTypes.DSSpotWeldTypes WeldType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// MaterialName can be both read and written as a BSTR, unlike SourceName and TargetName,
        /// which are get-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern string MaterialName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(20)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Radius, PenetrationTolerance, SearchDistance, AngleTol and SnapToEdgeTol are plain
        /// doubles with no range checks in this class. A negative, zero or NaN value is passed
        /// through unchanged. If the object rejects it with a failure HRESULT, the runtime raises
        /// the managed exception mapped from that HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern double Radius
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(21)]
            [param: In]
            set;
        }

        /// <summary>
        /// ShellThicknessEffect and Suppressed are read-write bools, marshaled as VARIANT_BOOL like
        /// the other booleans here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool ShellThicknessEffect
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(22)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(23)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern double PenetrationTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(24)]
            [param: In]
            set;
        }

        /// <summary>
        /// NumWeldPoints is get-only. This class does not tie it to AddNewSpotWeld or
        /// RemoveSpotWeld; any link between the count and those calls is kept by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern int NumWeldPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// StiffnessBehavior (DispId 28) and ConnectionBehavior (DispId 32) share the
        /// DSStiffnessBehavior type but are separate dispatch members. Setting one does not assign
        /// the other through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern DSObjectTypes.DSStiffnessBehavior StiffnessBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(28)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(29)]
        public virtual extern double SearchDistance
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(29)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AngleTol
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(30)]
            [param: In]
            set;
        }

        /// <summary>
        /// No bounds are checked here, so zero or a negative layer count is sent to the object as
        /// is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(31)]
        public virtual extern int NumLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(31)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(32)]
        public virtual extern DSObjectTypes.DSStiffnessBehavior ConnectionBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(32)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(33)]
        public virtual extern double SnapToEdgeTol
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(33)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only like ID, even though its id sits in the 100 range with the methods below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(112)]
        public virtual extern int PartId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(112)]
            get;
        }

        /// <summary>
        /// GetSpotWeldIds and GetSpotWeldLocations return typed COM interfaces rather than
        /// IDispatch. Callers can use the ISharedIntArray and ISharedDoubleArray members directly,
        /// without casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISharedIntArray GetSpotWeldIds();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISharedDoubleArray GetSpotWeldLocations();

        /// <summary>
        /// The caller chooses the new id and passes it in; nothing is returned. DoesSpotWeldExist
        /// is the one member here that answers yes or no about a single id, so it can be called
        /// before AddNewSpotWeld or RemoveSpotWeld when the caller needs to know.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern void AddNewSpotWeld([In] int newSpotWeldID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern void RemoveSpotWeld([In] int spotWeldID);

        /// <summary>
        /// Each call writes one double, chosen by the spot weld id and the int xyOrz selector.
        /// Setting several components therefore takes one call each. This class does not
        /// range-check the selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern void SetPointLocationValue([In] int spotWeldID, [In] int xyOrz, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern bool DoesSpotWeldExist([In] int spotWeldID);

        /// <summary>
        /// Unlike the arrays returned by the two Get methods, this ISharedIntArray can be both read
        /// and assigned, and it crosses as a COM interface pointer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern ISharedIntArray CurrentItemsInWorksheet
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [global::System.Runtime.InteropServices.DispId(106)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The export runs inside the COM object. If it reports a failure, the failure returns as a
        /// managed exception mapped from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern void ExportToCSVFileFormat([In][MarshalAs(UnmanagedType.BStr)] string pFileName);

        /// <summary>
        /// OnHitPointAdded and OnPointPicked expose IAnsDelegate objects through get-only
        /// properties. Callers get the delegate object and work through its interface; they cannot
        /// assign a replacement to the property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern IAnsDelegate OnHitPointAdded
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispId(108)]
            get;
        }

        /// <summary>
        /// These four get_ methods each take an int dispatch id and ask about the member with that
        /// id. For example, passing 21, the DispId that Radius carries in this class, asks about
        /// Radius. They are methods rather than indexed properties for the same reason as get_Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(34)]
        public virtual extern bool get_CanParameterize([In] int dispid);

        /// <summary>
        /// The int and BSTR results of these lookups are passed back as received, with no checking
        /// or translation on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(35)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Takes three doubles, the same shape as the X, Y and Z properties of the change-argument
        /// class below, and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern void NotifyOnHitPointAdded([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// Follows the same pattern as OnHitPointAdded: a get-only IAnsDelegate paired with its own
        /// notify method, which here takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern IAnsDelegate OnPointPicked
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispId(110)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern void NotifyPointPicked();
    }

    /// <summary>
    /// Like the connection class, this one is created through its Guid and has no class interface
    /// of its own; it implements IDSSpotWeldConnectionChangedArgs. Its members carry no DispId
    /// attributes here. Each of its four properties has both a getter and a setter, so a caller can
    /// fill in X, Y, Z and ID on an instance it creates.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("18b459b4-9f73-45ed-aa45-0cdd8b21a5a6")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    public class _DSSpotWeldConnectionChangedArgsClass : IDSSpotWeldConnectionChangedArgs
    {
        /// <summary>
        /// Each get or set of X, Y or Z is a separate call into the COM object. Setting a full
        /// point takes three calls, and no single call updates all three together.
        /// </summary>
        public virtual extern double X
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        public virtual extern double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        public virtual extern double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write here, unlike the get-only ID of _DSSpotWeldConnectionAutoClass.
        /// </summary>
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
