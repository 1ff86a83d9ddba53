/*
 * Declares a managed class for a COM coclass, so constructing it asks COM to create that object
 * and returns a runtime callable wrapper around it. Every member is extern with InternalCall and
 * has no managed body: the runtime forwards each call through the IDSSpotWeldGroupAuto interface
 * to the COM object and marshals arguments and results as their attributes specify. The only
 * shared state is the COM object behind the wrapper, so any order of calls it needs is enforced
 * there and not here. Members such as AddComment, AddImage and AddSpotWeldConnectionObject return
 * IDispatch pointers typed as object, and a failing HRESULT from any call is raised as an
 * exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes construction a COM activation of that CLSID, so if the class
    /// is not registered on the machine the constructor throws a COMException instead of returning
    /// an instance. ClassInterfaceType.None exposes no extra class interface, so late-bound callers
    /// see only the implemented interface, and FCanCreate marks the coclass as creatable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("E3EEBAC4-B029-4A42-A2A8-6907A54C70D5")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSSpotWeldGroupAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSSpotWeldGroupAuto
    {
        /// <summary>
        /// The setter and getter share DispId 1, the way a COM property put/get pair does, so a
        /// late-bound caller assigns and reads through the same ID. Both directions marshal as
        /// BSTR: the managed string is converted to a BSTR for the call, and the returned BSTR is
        /// converted back to a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name { [global::System.Runtime.InteropServices.DispId(1), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(1), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID { [global::System.Runtime.InteropServices.DispId(2), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Class has only a getter, so managed code cannot assign it through this wrapper, and its
        /// int result is returned as is with no mapping to any enum on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class { [global::System.Runtime.InteropServices.DispId(3), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent, Children, Parameters and Comments marshal their results as IDispatch, so each
        /// returns a runtime callable wrapper typed as object. Callers must cast it to an interface
        /// the object supports or call it late-bound, and a cast to an interface it does not
        /// support throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent { [global::System.Runtime.InteropServices.DispId(4), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children { [global::System.Runtime.InteropServices.DispId(5), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// State carries DispId 7 while the next member carries 6. Late-bound callers are matched
        /// by dispatch ID, not by declaration position, so each DispId has to equal the one the COM
        /// object publishes. The eObjectState result can hold integers that are not named members,
        /// so a switch over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [global::System.Runtime.InteropServices.DispId(7), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters { [global::System.Runtime.InteropServices.DispId(6), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern object Comments { [global::System.Runtime.InteropServices.DispId(11), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddComment takes no arguments and returns an IDispatch wrapper typed as object, so the
        /// returned item's members are reached by casting or late binding. A failing HRESULT is
        /// raised as an exception, and a successful call can still yield null if the COM side hands
        /// back a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern object Images { [global::System.Runtime.InteropServices.DispId(13), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddImage has the same calling shape as AddComment: no arguments and an IDispatch result
        /// typed as object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which is how COM expresses one indexed property
        /// with get and put accessors. C# cannot declare a named indexed property on a class, so
        /// the accessors appear here as two methods. The index is uint, so an int variable needs a
        /// cast, and an unchecked cast of -1 yields 4294967295 rather than a negative number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In] uint index);
        /// <summary>
        /// newVal goes in as a BSTR and nothing is returned, so success shows only as the absence
        /// of an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.In] uint index, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag passes the text as a BSTR and returns nothing. Nothing on this side checks for a
        /// tag that is already present, so the COM object alone decides what happens with a
        /// duplicate.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10003), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [global::System.Runtime.InteropServices.DispId(10004), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse has its own DispId 10005 and passes the tag as a BSTR. Its bool has no
        /// MarshalAs, so COM interop's default VARIANT_BOOL mapping converts the result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10005), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is uint, the same type as the Tag index parameter, so comparing the two needs
        /// no cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount { [global::System.Runtime.InteropServices.DispId(10002), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// SpotWeldType is marshaled as the enum's underlying integer. An out-of-range value
        /// compiles and is passed through unchanged, so any range check happens in the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSSpotWeldTypes SpotWeldType { [global::System.Runtime.InteropServices.DispId(15), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(15), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// WeldUnits uses the same enum-by-value marshaling. The double properties below take plain
        /// doubles, and no unit conversion happens on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern global::Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType WeldUnits { [global::System.Runtime.InteropServices.DispId(16), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(16), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Like the other Add methods, AddSpotWeldConnectionObject returns an IDispatch wrapper
        /// typed as object. Each wrapper holds a COM reference until it is collected or released
        /// with Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddSpotWeldConnectionObject();

        /// <summary>
        /// SpotWeldInputFile is a BSTR put/get pair under DispId 18. The string is passed as is,
        /// with no check here on its content or format.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern string SpotWeldInputFile { [global::System.Runtime.InteropServices.DispId(18), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(18), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// WeldRadius, SearchDistance, PenetrationTolerance, AngleTol and SnapToEdgeTol are plain
        /// double put/get pairs. NaN or negative values reach the COM object unchanged, because no
        /// managed code runs before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        public virtual extern double WeldRadius { [global::System.Runtime.InteropServices.DispId(19), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(19), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern double SearchDistance { [global::System.Runtime.InteropServices.DispId(20), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(20), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// GroupBy is a raw int rather than an enum, so the accepted values cannot be seen from
        /// this code, and any int is marshaled through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern int GroupBy { [global::System.Runtime.InteropServices.DispId(21), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(21), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// GenerateOnRefresh takes and returns nothing, so the only result visible on this side is
        /// an exception if the COM call fails.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateOnRefresh();

        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern string MaterialName { [global::System.Runtime.InteropServices.DispId(23), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(23), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior StiffnessBehavior { [global::System.Runtime.InteropServices.DispId(24), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(24), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ShellThicknessEffect and Suppressed are bool properties with no MarshalAs, so COM
        /// interop's default VARIANT_BOOL mapping applies in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool ShellThicknessEffect { [global::System.Runtime.InteropServices.DispId(25), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(25), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(26)]
        public virtual extern double PenetrationTolerance { [global::System.Runtime.InteropServices.DispId(26), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(26), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool Suppressed { [global::System.Runtime.InteropServices.DispId(27), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(27), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern double AngleTol { [global::System.Runtime.InteropServices.DispId(28), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(28), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(29)]
        public virtual extern int NumLayers { [global::System.Runtime.InteropServices.DispId(29), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(29), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ConnectionBehavior uses the same DSStiffnessBehavior type as StiffnessBehavior but a
        /// separate DispId, 30 against 24, so the two are distinct properties that share a type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior ConnectionBehavior { [global::System.Runtime.InteropServices.DispId(30), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(30), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(31)]
        public virtual extern double SnapToEdgeTol { [global::System.Runtime.InteropServices.DispId(31), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(31), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// GetLargestSpotWeldID and SetLargestSpotWeldID have separate DispIds, 100 and 101, so a
        /// late-bound caller sees two methods rather than one property. Nothing here guarantees
        /// that a value set through one is what the other returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(100), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetLargestSpotWeldID();

        [global::System.Runtime.InteropServices.DispId(101), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLargestSpotWeldID([global::System.Runtime.InteropServices.In] int pVal);

        /// <summary>
        /// NumConnections and NumWeldPoints are read-only int values fetched from the COM object on
        /// every access. Reading one in a loop condition therefore makes one COM call per
        /// iteration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(32)]
        public virtual extern int NumConnections { [global::System.Runtime.InteropServices.DispId(32), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispId(33)]
        public virtual extern int NumWeldPoints { [global::System.Runtime.InteropServices.DispId(33), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_CanParameterize, get_UnitTypeByDispid, get_UnitStringByDispid and
        /// get_ParamNameByDispid each take an int named dispid and return an answer for it. The
        /// integer is passed unchanged, and the COM object decides how unknown values are handled.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(34), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanParameterize([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The result is a plain int, not an enum, so the caller has to do any mapping to a unit
        /// type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The returned BSTR is converted to a managed string and freed by the marshaler, so
        /// callers hold only the managed copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([global::System.Runtime.InteropServices.In] int dispid);

        [global::System.Runtime.InteropServices.DispId(37), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// No managed code links this setting to AddSpotWeldConnectionObject or GenerateOnRefresh,
        /// so any order the COM object needs among them is not enforced by this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSSpotWeldConnectionCreationMethod ChildrenCreationMethod { [global::System.Runtime.InteropServices.DispId(38), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In] set; [global::System.Runtime.InteropServices.DispId(38), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ExportToFile passes the file name as a BSTR and returns nothing. Failures the COM object
        /// reports as failing HRESULTs are raised as exceptions here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(39), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportToFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName);

        /// <summary>
        /// Unlike ExportToFile, ImportFromFile takes no file name, so whatever source it reads is
        /// chosen entirely on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFromFile();
    }
}
