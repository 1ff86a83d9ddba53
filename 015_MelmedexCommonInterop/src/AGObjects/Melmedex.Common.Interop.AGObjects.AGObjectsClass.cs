/*
 * Declares a managed wrapper for a COM class. Creating it with new makes the runtime activate the
 * registered COM object whose class id is the Guid below. Every method and accessor is an extern
 * stub with no managed body, so each call crosses into that COM object and its results come back
 * through the interop marshaller. The class has no fields: all model, selection, error and
 * preference state lives on the COM side. The managed side only shapes arguments, passing strings
 * as BSTR, objects as IUnknown, IDispatch or typed interface pointers, and raw IntPtr values and
 * byte buffers unchanged. No member preserves its native signature, so a failing HRESULT arrives
 * as an exception, and an int or object result is the method's return value rather than a status
 * code.
 */
namespace Melmedex.Common.Interop.AGObjects {

    /// <summary>
    /// ComImportAttribute makes the runtime treat this type as defined in COM. It never looks for
    /// managed bodies, and new _AGObjectsClass() activates the COM class instead of running a
    /// constructor. If that class id is not registered on the machine, construction throws a
    /// COMException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DD4CD73C-9703-409C-A293-40B5C4288482")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AGObjectsClass : IAnsGeomModeller {

        /// <summary>
        /// Takes nothing and returns nothing; whatever setup it performs happens inside the COM
        /// object. The wrapper keeps no record of the call, so a repeated call is accepted or
        /// rejected by the COM side alone, and a rejection surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Initialize();
        
        /// <summary>
        /// Has its own DispId (2), separate from Initialize. Nothing in the wrapper makes one of
        /// these calls depend on the other, so any required order between them is enforced only by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void InitializeAddIns();
        
        /// <summary>
        /// Ending the COM-side work does not release the wrapper. The runtime-callable wrapper
        /// keeps its COM reference until it is collected or handed to Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Shutdown();
        
        /// <summary>
        /// The result comes back through an out parameter marshalled as a bare IUnknown, so the
        /// caller receives an untyped wrapper and must cast it to the interface it expects. Such a
        /// cast performs a QueryInterface, and a miss throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void GetPreferences([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pPrefs);
        
        /// <summary>
        /// fileName is copied into a BSTR for the call, and because it is [In] nothing is copied
        /// back. The returned BSTR is turned into a managed string and freed by the marshaller, so
        /// the caller owns only that string. A null fileName is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ReadAGDBImportFileHeader([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The int result is the method's return value, not the HRESULT: a failing HRESULT has
        /// already become an exception before any value comes back. autosave is an int passed by
        /// value rather than a bool, so the wrapper forwards any number unchanged and its meaning
        /// is fixed by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int FileOpen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, [System.Runtime.InteropServices.InAttribute()] int autosave);
        
        /// <summary>
        /// fileExport defaults to 0, and callers' compiled code fills that value in when they omit
        /// it, so FileSaveAs(name) sends exactly FileSaveAs(name, 0). Because the default is copied
        /// into callers at build time, changing it here does not affect callers built against the
        /// old value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int FileSaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, [System.Runtime.InteropServices.InAttribute()] int fileExport = 0);
        
        /// <summary>
        /// Both arguments travel as IUnknown pointers, so any object can be passed. A managed
        /// object that is not already a COM object is given a COM-callable wrapper, and null is
        /// sent as a null pointer for the COM side to accept or refuse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetGraphicsService([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object service, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object guimgr);
        
        /// <summary>
        /// Returns an int rather than a bool. The wrapper maps no value to true or false, so
        /// callers compare the number themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int IsInitialized();
        
        /// <summary>
        /// Like the other int queries here, each call asks the COM object afresh; nothing is cached
        /// on the managed side between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int IsDSPlugInLoaded();
        
        /// <summary>
        /// Sends no input. Any file name, limit or timing this uses comes from COM-side state; the
        /// wrapper passes nothing of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void AutoSave();
        
        /// <summary>
        /// UnmanagedType.Interface returns the pointer as the typed IAnsPlane, so the caller can
        /// use the result without a cast. A null pointer from the COM side arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane GetXYPlane();
        
        /// <summary>
        /// Uses the same return marshalling as GetXYPlane. The runtime keeps one wrapper per COM
        /// object identity, so repeated calls that yield the same COM object also yield the same
        /// managed wrapper instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane GetXZPlane();
        
        /// <summary>
        /// Last of the three fixed-plane getters (DispIds 11 to 13). Each result is an IAnsPlane,
        /// so it can be passed straight to SetActivePlane, PlaneFromPlane, OffsetPlane or
        /// RotatePlane.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane GetYZPlane();
        
        /// <summary>
        /// piPlane is marshalled as its IAnsPlane pointer. A plane that came from this COM object
        /// passes back as the same COM object, while any other implementation reaches the COM side
        /// through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetActivePlane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsPlane piPlane);
        
        /// <summary>
        /// Reads the active plane from the COM object on every call. The wrapper does not remember
        /// what was given to SetActivePlane, so the two can be compared only by wrapper identity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane GetActivePlane();
        
        /// <summary>
        /// Takes one IAnsPlane and returns another. Whether the result is a new COM object or the
        /// input itself can be told with ReferenceEquals, because equal COM identity gives the same
        /// wrapper instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane PlaneFromPlane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsPlane p);
        
        /// <summary>
        /// The face travels as an IAnsFace pointer, such as one returned by GetFaceSelListIndex.
        /// The result comes back typed as IAnsPlane, or as null when the COM side returns a null
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane PlaneFromFace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsFace face);
        
        /// <summary>
        /// Six doubles passed by value in the order xo, yo, zo, xn, yn, zn. Swapping two of them
        /// still marshals without complaint, and a zero-length second triple such as (0, 0, 0)
        /// reaches the COM object unchecked, because the wrapper validates nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane PlaneFromPointNormal([System.Runtime.InteropServices.InAttribute()] double xo, [System.Runtime.InteropServices.InAttribute()] double yo, [System.Runtime.InteropServices.InAttribute()] double zo, [System.Runtime.InteropServices.InAttribute()] double xn, [System.Runtime.InteropServices.InAttribute()] double yn, [System.Runtime.InteropServices.InAttribute()] double zn);
        
        /// <summary>
        /// The parameter named point is typed IAnsEdge while edge is typed IAnsEdge3d, so the first
        /// argument must be an IAnsEdge whatever its name says. Both travel as typed interface
        /// pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsPlane PlaneFromPointLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsEdge point, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsEdge3d edge);
        
        /// <summary>
        /// Returns nothing, so any effect of the offset can be seen only through p itself or
        /// through later queries on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void OffsetPlane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsPlane p, [System.Runtime.InteropServices.InAttribute()] double offset);
        
        /// <summary>
        /// angle is forwarded as a raw double with no unit conversion in the wrapper. rotate_axis
        /// is typed IAnsEdge, not IAnsEdge3d, so a 3D edge from the selection lists does not
        /// satisfy it without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void RotatePlane([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsPlane p, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsEdge rotate_axis, [System.Runtime.InteropServices.InAttribute()] double angle);
        
        /// <summary>
        /// Unlike most parameters here, m has no [In] attribute. For an int passed by value that
        /// changes nothing, since the value is copied in either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void SetModifyFlag(int m);
        
        /// <summary>
        /// The wrapper holds no state that links this call to EndUserScript (DispId 24). An
        /// unbalanced or nested pair can be noticed only by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void BeginUserScript();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void EndUserScript();
        
        /// <summary>
        /// Returns an int and takes no argument; the wrapper caches nothing, so each call asks the
        /// COM object again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int IsClipboardValid();
        
        /// <summary>
        /// A read-write int property. Its get and set share DispId 26, and IDispatch tells them
        /// apart by the property-get and property-put invoke kinds, which is why both accessors
        /// repeat the same id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern int NeedsSaving {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            // The value written is sent unchanged as an [In] int. A later read returns whatever
            // the COM object stored, which need not equal the value written.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes a typed interface from another interop namespace. Only an object exposing
        /// IWBPreferenceManager fits the signature, and null is sent as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void SetWBPrefMgr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBPreferenceManager pPrefMgr);
        
        /// <summary>
        /// clearFlag is an int, so values other than 0 and 1 pass the wrapper untouched and are
        /// interpreted only by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void NewSession([System.Runtime.InteropServices.InAttribute()] int clearFlag);
        
        /// <summary>
        /// Takes no argument and returns nothing; any outcome is visible only through COM-side
        /// state or an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void SaveCheck();
        
        /// <summary>
        /// First of six argument-free int queries (DispIds 31 to 36). The name is used exactly as
        /// declared, because late-bound callers match by DispId and early-bound callers by this
        /// spelling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern int MultiSelCompatable();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int MenuExclusive();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern int SelectSketchesVisible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern int SelectFixedPlane();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern int MultiBodySuppress();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int MultiBodyVisible();
        
        /// <summary>
        /// fromStartPage is a plain int passed by value; the wrapper does not limit it to 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void SetCADSourceFlag([System.Runtime.InteropServices.InAttribute()] int fromStartPage);
        
        /// <summary>
        /// bodyLabel travels as a pointer to a signed-byte array rather than as a string, so the
        /// caller must encode the label text into the bytes itself. SizeConst declares a length of
        /// 1024, and an array of that length matches the declared size. matId and density are out
        /// parameters: their values on entry are ignored, and the COM object's writes replace them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void GetMCNPMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=1024)] sbyte[] bodyLabel, out int matId, out double density);
        
        /// <summary>
        /// Takes three ints in the order newStartUp, clearFlag, allowFolderPrompt. All three share
        /// one type, so swapping them compiles silently; named arguments are the guard against
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern int LoadPreference([System.Runtime.InteropServices.InAttribute()] int newStartUp, [System.Runtime.InteropServices.InAttribute()] int clearFlag, [System.Runtime.InteropServices.InAttribute()] int allowFolderPrompt);
        
        /// <summary>
        /// The count returned here bounds the index passed to getImportFileName (DispId 43). The
        /// signatures do not fix the index base: with a count of 3, valid indices could be 0 to 2
        /// or 1 to 3, and only the COM object decides which.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern int getNumImportFiles();
        
        /// <summary>
        /// index is forwarded unchecked. An index the COM object rejects comes back as a failing
        /// HRESULT and surfaces as an exception, not as a null or empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getImportFileName([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Takes no arguments. The wrapper does not count registrations, so a repeated call or a
        /// call without a matching UnRegisterAllDMImports (DispId 46) is handled only by the COM
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void RegisterAllDMImports();
        
        /// <summary>
        /// guimgr travels as IUnknown, like the second argument of SetGraphicsService, so the same
        /// object can be handed to both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void InsureInteropEventMgr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object guimgr);
        
        /// <summary>
        /// Pairs by name with RegisterAllDMImports under its own DispId (46). The wrapper does not
        /// check that a registration happened first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void UnRegisterAllDMImports();
        
        /// <summary>
        /// bodyGeomTag is a struct copied by value. faces is a ref uint, which passes the address
        /// of a single uint, so the COM side receives a pointer plus the separate count nFaces.
        /// Passing ref arr[0] of a uint[] hands over that element's address, and the wrapper does
        /// not check nFaces against the array's length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern void SetBodyFacesToFacet([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.agmTypes.ansGeomTag bodyGeomTag, [System.Runtime.InteropServices.InAttribute()] int nFaces, [System.Runtime.InteropServices.InAttribute()] ref uint faces);
        
        /// <summary>
        /// The result is marshalled as IDispatch and typed object. The caller can use it through
        /// dynamic, which dispatches by DispId, or cast it to a known interface; a null pointer
        /// arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetFeatureFromLabel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string label);
        
        /// <summary>
        /// A read-only int property: it has only a getter, so assigning to it is a compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int HasValidModelName {
            // Shares DispId 55 with its property and is invoked as a property get when called
            // late-bound.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        
        /// <summary>
        /// Returns an untyped IDispatch object. The caller's cast or dynamic use decides which
        /// members can be reached on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetPartManager();
        
        /// <summary>
        /// fileName goes across as a BSTR. The wrapper does no path checking, so an invalid path
        /// fails on the COM side and surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void exportScript([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// contextString is copied into a BSTR. Like every [In] string here, nothing the callee
        /// does to it is copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void setContextChange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string contextString);
        
        /// <summary>
        /// Takes no arguments and returns nothing. The per-type counts are read separately through
        /// GetCurveCount and GetSurfaceCount; this call does not return them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void FindCurveSurfCountsInModel();
        
        /// <summary>
        /// curveType is an enum and crosses as its underlying integer. A value cast from an int
        /// that matches no named member still passes unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern int GetCurveCount([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.agmTypes.ansEdgeType curveType);
        
        /// <summary>
        /// Uses the same enum marshalling as GetCurveCount but with a different enum type,
        /// ansSurfaceType, so a curve type cannot be passed here without an explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern int GetSurfaceCount([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.agmTypes.ansSurfaceType surfType);
        
        /// <summary>
        /// Takes plain ints rather than the enum types used by the two count getters, so callers
        /// must cast enum values themselves. The wrapper forwards any int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void HighlightCurveSurfTypes([System.Runtime.InteropServices.InAttribute()] int curveTypes, [System.Runtime.InteropServices.InAttribute()] int surfTypes);
        
        /// <summary>
        /// Takes no arguments, so its effect depends only on COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern void Freeze();
        
        /// <summary>
        /// Returns nothing. Any result is left in COM-side state or error records and can be read
        /// through the error members further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern void FindDupBodyLabels();
        
        /// <summary>
        /// fileName travels as a BSTR. No path or directory checks happen in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern void ParasolidSnapshot([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Whatever it reports is produced entirely by the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern void ParasolidStatistics();
        
        /// <summary>
        /// Takes three int flags in the order journalFlag, debugFlag, customFlag. They share one
        /// type, so argument order is the only thing that separates them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern void ParasolidDebug([System.Runtime.InteropServices.InAttribute()] int journalFlag, [System.Runtime.InteropServices.InAttribute()] int debugFlag, [System.Runtime.InteropServices.InAttribute()] int customFlag);
        
        /// <summary>
        /// signalHandlingFlag is forwarded as an int with no range check in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern void SetSignalHandling([System.Runtime.InteropServices.InAttribute()] int signalHandlingFlag);
        
        /// <summary>
        /// Takes no arguments; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern void ActivateNSItems();
        
        /// <summary>
        /// gp and sn are doubles, label is a BSTR and multiSelect an int. Nothing is returned, so
        /// any match can be seen only through later COM-side queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern void FindEntity([System.Runtime.InteropServices.InAttribute()] double gp, [System.Runtime.InteropServices.InAttribute()] double sn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string label, [System.Runtime.InteropServices.InAttribute()] int multiSelect);
        
        /// <summary>
        /// The wrapper keeps no state shared with AllowGraphicsSelection (DispId 77). The two calls
        /// do not count or nest on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern void StopGraphicsSelection();
        
        /// <summary>
        /// Takes no argument and returns nothing. Whether it undoes StopGraphicsSelection is
        /// decided only by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void AllowGraphicsSelection();
        
        /// <summary>
        /// Returns a typed IAnsSketch pointer. A null pointer from the COM side arrives as null
        /// rather than throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsSketch GetCurrentSketch();
        
        /// <summary>
        /// Also returns IAnsSketch but has no plane parameter, so the plane it uses comes from
        /// COM-side state, such as what was set through SetActivePlane.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsSketch ActivatePlaneSketch();
        
        /// <summary>
        /// One of three related calls with DispIds 190, 192 and 193. Neither show call takes an
        /// argument or returns anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        public virtual extern void ShowIcepakBodiesEligibleForExport();
        
        /// <summary>
        /// Takes no arguments and returns nothing; any view it affects belongs to the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        public virtual extern void ResetView();
        
        /// <summary>
        /// fileName is a BSTR with no checks in the wrapper. A failure reported by the COM object
        /// comes back as an exception, because no result is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        public virtual extern void SaveAsIcepakModel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The counterpart to DispId 190 with the same empty signature; the wrapper links the two
        /// calls in no way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        public virtual extern void ShowIcepakBodiesNotEligibleForExport();
        
        /// <summary>
        /// id is a BSTR key. An unknown key gives whatever int the COM object returns or a failing
        /// HRESULT; the wrapper supplies no fallback default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        public virtual extern int GetPrefInt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// Looks up the same kind of BSTR key as GetPrefInt but returns a double. Reading an
        /// int-valued key here, or the reverse, is resolved only on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        public virtual extern double GetPrefDouble([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// DispId 916 is separate from the ModelStatus property (631). The two are distinct COM
        /// members and must not be treated as aliases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(916)]
        public virtual extern int ModelState();
        
        /// <summary>
        /// A count returned as an int; the wrapper neither caches nor validates it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern int GetBodyCount();
        
        /// <summary>
        /// Returns a double read fresh from the COM object on each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern double ModelLength();
        
        /// <summary>
        /// Returns a typed IAnsFaces collection interface. Each call may produce a new COM
        /// collection object, so holding the result does not track later model changes unless the
        /// COM side does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsFaces ModelFaces();
        
        /// <summary>
        /// Returns edges typed as IAnsEdges3d, the same 3D edge family that GetEdge3dSelListIndex
        /// returns one at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsEdges3d ModelEdges();
        
        /// <summary>
        /// Returns a typed IAnsSpots collection. The count properties ModelNumSpots and
        /// ModelNumSpotsExpired are read separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsSpots ModelSpots();
        
        /// <summary>
        /// The volume arrives as a string, not a number, so arithmetic needs parsing first.
        /// double.Parse uses the current culture's decimal separator; StringToDouble (DispId 630)
        /// hands the parsing to the COM object instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern string ModelVolume {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(87)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A read-only string like ModelVolume, with its BSTR converted to a managed string and
        /// freed by the marshaller on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern string ModelArea {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(88)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A read-only int count. Reading it twice costs two COM round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern int ModelVertices {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(89)]
            get;
        }
        
        /// <summary>
        /// A read-only int kept apart from ModelNumSpotsExpired (94). The wrapper states no
        /// relation between the two numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern int ModelNumSpots {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(93)]
            get;
        }
        
        /// <summary>
        /// Another read-only int, read fresh on each access with no cached value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        public virtual extern int ModelNumSpotsExpired {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(94)]
            get;
        }
        
        /// <summary>
        /// filename goes in as a BSTR and nothing comes back, so the export's outcome shows only as
        /// an exception or as COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern void FileExport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// debugFlag is an int flag forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern void DCubedDebug([System.Runtime.InteropServices.InAttribute()] int debugFlag);
        
        /// <summary>
        /// num is forwarded as an int with no range check; what it resets is decided by the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void ResetIdNums([System.Runtime.InteropServices.InAttribute()] int num);
        
        /// <summary>
        /// Takes a typed IAnsPlane, two doubles and an int named LMB_code. The coordinates are
        /// plain doubles, so the wrapper converts no units.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern void MoveCursor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsPlane pl, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] int LMB_code);
        
        /// <summary>
        /// index and the three coordinates are passed by value. The int result is the COM object's
        /// answer, not an HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        public virtual extern int Select3dEdge([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// Has the same signature shape as Select3dEdge with its own DispId (137). The two are not
        /// interchangeable even though their parameter lists match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        public virtual extern int Select3dFace([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// Takes index, type and flag before the coordinates, unlike Select3dVertex2, which has
        /// only index and coordinates. Passing the four-argument form of values here would not
        /// compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        public virtual extern int Select3dVertex([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] int flag, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// Same argument layout as Select3dEdge and Select3dFace under DispId 139.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        public virtual extern int Select3dBody([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// The shorter vertex form: its four arguments match Select3dEdge's layout, not the
        /// six-argument Select3dVertex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        public virtual extern int Select3dVertex2([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// type comes before seqNum and then the coordinates. Both leading ints share one type, so
        /// swapping them compiles without warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern int Select3dEntity([System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] int seqNum, [System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs);
        
        /// <summary>
        /// A read-only int property read through DispId 97.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern int ModelVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(97)]
            get;
        }
        
        /// <summary>
        /// A read-write string property whose get and set both use DispId 98. Writing it copies the
        /// value into a BSTR, and reading returns a new managed string each time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern string ModelPath {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(98)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter's value is [In] and BSTR-marshalled, so null is sent as a null BSTR and
            // the COM object decides whether to accept it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(98)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Same string marshalling as ModelPath. HasValidModelName (55) is a separate read-only
        /// member; the wrapper does not update it when this is set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern string ModelName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A read-only IDispatch property: the caller gets an untyped object and reaches its
        /// members through a cast or dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern object ModelPrefs {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Another IDispatch getter. Each read asks the COM object, which may hand back the same
        /// wrapper when the COM identity repeats.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern object AssemblyMgr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void ansClearTransientSet();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any record it adds is visible only on the COM
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void addSketchHeaderMarkerUndoRecord();
        
        /// <summary>
        /// Takes no arguments. Like DeleteAutoSaveFiles (106), it acts only on what the COM object
        /// knows; no file list crosses the boundary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void DeleteExtraAutoSaves();
        
        /// <summary>
        /// A separate DispId from DeleteExtraAutoSaves. The wrapper does not pass a set of files,
        /// so the COM object chooses them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void DeleteAutoSaveFiles();
        
        /// <summary>
        /// i is an int and len a double, both by value. The wrapper checks neither.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void SetAxisLengthForUnit([System.Runtime.InteropServices.InAttribute()] int i, [System.Runtime.InteropServices.InAttribute()] double len);
        
        /// <summary>
        /// Returns a BSTR converted into a managed string; the marshaller frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPlugInInstance();
        
        /// <summary>
        /// Returns a unit code as an int. Only the COM object defines what each number denotes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern int GetCurrentLengthUnit();
        
        /// <summary>
        /// An IDispatch getter typed object; the returned object's members are reached late-bound
        /// or after a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern object StringTable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns an int code for the angular unit, read fresh each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern int GetCurrentAngularUnit();
        
        /// <summary>
        /// _value is [In, Out] by ref, so the caller's variable goes in and the COM object's result
        /// overwrites it. Code that still needs the original number must copy it before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern void GetDistInModelerUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double _value);
        
        /// <summary>
        /// Returns an int; the wrapper attaches no boolean meaning to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern int AllowSave();
        
        /// <summary>
        /// An argument-free int query with its own DispId (116), asked afresh on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern int DisplayNoSaveMode();
        
        /// <summary>
        /// Returns an int count. It is a separate COM call from ModelFaces, so the two may be read
        /// at different moments of model state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern int GetFaceCount();
        
        /// <summary>
        /// An edge count as an int, separate from the ModelEdges collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern int GetEdgeCount();
        
        /// <summary>
        /// A read-only string delivered as a BSTR. Any structure inside the text has to be parsed
        /// by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern string ParentDependencies {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Same string marshalling as ParentDependencies under DispId 120.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern string ChildrenDependencies {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A read-only IDispatch getter returning an untyped object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern object AnalysisTools {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Another untyped IDispatch getter, under DispId 122.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        public virtual extern object TestbenchTools {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(122)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This property shares its name with a segment of the enclosing namespace. Inside the
        /// class the bare name Interop resolves to this property, which is why namespace references
        /// here are fully qualified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern object Interop {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(123)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The strings are mixed: text1 is a BSTR while identity and text2 are ref sbyte, each
        /// passing the address of one signed byte. To hand over a byte string, the caller passes
        /// ref to the first element of an sbyte buffer, and nothing in the signature states that
        /// buffer's length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        public virtual extern void StatusBar([System.Runtime.InteropServices.InAttribute()] int action, [System.Runtime.InteropServices.InAttribute()] ref sbyte identity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text1, [System.Runtime.InteropServices.InAttribute()] ref sbyte text2);
        
        /// <summary>
        /// An untyped IDispatch getter, read fresh on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern object ThermalTools {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns an int with no argument; the long name is used exactly as declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        public virtual extern int ModelContainsFirstFeatureAsImportAndIsNeverGenerated();
        
        /// <summary>
        /// Returns an IDispatch object typed object. A null pointer arrives as null, so callers
        /// check before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetActiveConversionFeature();
        
        /// <summary>
        /// Also returns an IDispatch object rather than a number, despite the ID in its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetInsertedConversionFeatureID();
        
        /// <summary>
        /// Returns the feature as an untyped IDispatch object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetLastActiveFeature();
        
        /// <summary>
        /// featDisp must be marshallable as IDispatch. A managed object gets a COM-callable wrapper
        /// that provides it, and a COM object lacking IDispatch makes the call fail before it
        /// reaches the method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void SetNextToLastActiveFeature([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object featDisp);
        
        /// <summary>
        /// fileName is a BSTR, forwarded without checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern void exportCSToScript([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// envVar is passed as a BSTR. The lookup happens in the COM object, not through
        /// Environment in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern int EnvVarActive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string envVar);
        
        /// <summary>
        /// A lower-case member named constant that takes a BSTR key and returns an int. An unknown
        /// key is handled only by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        public virtual extern int constant([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        /// <summary>
        /// The int parameter keeps its odd name as it stands. The enum result is built from an
        /// integer, so a value matching no named member still arrives, and a switch over it needs a
        /// default branch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(397)]
        public virtual extern Melmedex.Common.Interop.agmTypes.ansModelerLicenseStatus GetModelerLicenseStatus([System.Runtime.InteropServices.InAttribute()] int _BIDL_NAME_0000);
        
        /// <summary>
        /// A read-only int property under DispId 398.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(398)]
        public virtual extern int READY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(398)]
            get;
        }
        
        /// <summary>
        /// Another read-only int; it has no setter, so it cannot be changed from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(399)]
        public virtual extern int DEBUG_MODE {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(399)]
            get;
        }
        
        /// <summary>
        /// DispIds 401 to 419 form an unbroken block of read-write properties, with
        /// AdjacentSmoothAngle the only double. Each get and each set is its own COM round trip, so
        /// an expression such as ParasolidTransmitVersion += 1 makes two calls with nothing holding
        /// the value in between.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        public virtual extern int ParasolidTransmitVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            get;
            // The setter forwards the int unchanged; any range limit is applied by the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int forwarded as given. The wrapper defines no named values for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        public virtual extern int IGESExportType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int, so it is not a bool. Values other than 0 and 1 pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(403)]
        public virtual extern int AlphaFeatures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same shape as AlphaFeatures under DispId 404; the two properties are independent on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(404)]
        public virtual extern int BetaFeatures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int limit with no range check in the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(405)]
        public virtual extern int PointFeatureLimit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The only double in the 401 to 419 block. It is forwarded without unit conversion, so its
        /// unit is the COM object's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(406)]
        public virtual extern double AdjacentSmoothAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This int limit is separate from ShowMeasureSelection and SetMeasureSelection (813 and
        /// 814), which use their own DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(407)]
        public virtual extern int MeasureSelectionLimit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int. Reading it after a write returns the COM object's stored value, which
        /// may differ from what was written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(408)]
        public virtual extern int BodyValidation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int. The wrapper does not relate it to DeleteExtraAutoSaves or any other
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(409)]
        public virtual extern int AutoSaveLimit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int passed unchanged; its unit is not given by the signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        public virtual extern int AutoSaveFrequency {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int under DispId 411. It is as writable as its neighbours, so managed code
        /// can overwrite whatever count the COM object keeps.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        public virtual extern int FrequencyCounter {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The name is used as it stands; the int is forwarded in both directions unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        public virtual extern int XZZXDir {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int limit, separate from DisplayProblematicGeoms (826).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(413)]
        public virtual extern int ProbGeomLimit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// An int export-type code, like IGESExportType. The two properties have separate DispIds
        /// and do not affect each other here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(414)]
        public virtual extern int STEPExportType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int of options; any bit layout in it is defined only by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        public virtual extern int MCNPOptions {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same read-write int shape as MCNPOptions under DispId 416.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        public virtual extern int ElectronicOptions {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int. Writing it does not reach back to any selection the wrapper holds,
        /// because it holds none.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(417)]
        public virtual extern int PropagateSelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int that can be set to any value, not just 0 or 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(418)]
        public virtual extern int AutogenerateImportedGeometry {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Last of the 401 to 419 block; the int is forwarded unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(419)]
        public virtual extern int AVZExportFrequency {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments, so what gets regenerated is decided by COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(500)]
        public virtual extern void Regen();
        
        /// <summary>
        /// Returns the int that RegenAtFeatureIndex takes, so a value read here can be passed
        /// straight back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(506)]
        public virtual extern int GetRegenFeatureIndex();
        
        /// <summary>
        /// featureIndex is forwarded unchecked. An index the COM object refuses surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(507)]
        public virtual extern void RegenAtFeatureIndex([System.Runtime.InteropServices.InAttribute()] int featureIndex);
        
        /// <summary>
        /// Returns a typed IAnsMassProperties pointer, read fresh on each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(555)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsMassProperties ModelMassProperties();
        
        /// <summary>
        /// A read-only property returning the typed IAnsParameterMgr, so no cast is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(556)]
        public virtual extern IAnsParameterMgr ParameterMgr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(556)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A typed read-only getter for IAnsCrossSectionLibraryMgr, fetched anew from the COM
        /// object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(557)]
        public virtual extern IAnsCrossSectionLibraryMgr CrossSectionLibraryMgr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(557)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A read-only string; the wrapper does not open or check the path it names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(559)]
        public virtual extern string AppletRegistryPath {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(559)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A read-write string property sharing DispId 560 between its accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        public virtual extern string TempDir {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(560)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The new value is copied into a BSTR. The wrapper does not create or check the
            // directory.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(560)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Takes no arguments. The counts Errors and FatalErrors are read separately afterwards, if
        /// needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(601)]
        public virtual extern void ClearAllErrors();
        
        /// <summary>
        /// type is an int and featureName a BSTR. The result is a string built by the COM object,
        /// not a count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(603)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDisplayFeatureErrors([System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string featureName);
        
        /// <summary>
        /// error_id is a BSTR identifier; the message text it leads to is produced on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(604)]
        public virtual extern void DisplayWarning([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string error_id);
        
        /// <summary>
        /// message and type are forwarded unchanged; type is an int with no range check in the
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(605)]
        public virtual extern void DisplayMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string message, [System.Runtime.InteropServices.InAttribute()] int type);
        
        /// <summary>
        /// Takes five BSTRs and then an int, in a fixed order. Swapping any two strings compiles
        /// silently, so named arguments are the practical guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(606)]
        public virtual extern void addError([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string error_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string more_info, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string context_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string user_label, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string file, [System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// Despite the name it returns nothing to the caller. A failing HRESULT from any call
        /// through this wrapper already arrives as an exception whose HResult property holds the
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(607)]
        public virtual extern void getLastHRESULT([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string user_label);
        
        /// <summary>
        /// A read-only int, read fresh on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(608)]
        public virtual extern int Errors {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(608)]
            get;
        }
        
        /// <summary>
        /// A separate read-only int from Errors (608), with no relation between the two enforced
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(609)]
        public virtual extern int FatalErrors {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(609)]
            get;
        }
        
        /// <summary>
        /// Declared as a method named get_FeatureWarnings, not as a property, so C# callers use
        /// parentheses and pass fName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(610)]
        public virtual extern int get_FeatureWarnings([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fName);
        
        /// <summary>
        /// Also a plain method despite its get_ prefix. fName is a BSTR key for the feature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(611)]
        public virtual extern int get_FeatureErrors([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fName);
        
        /// <summary>
        /// errorBits is a uint, so negative values cannot be passed without an explicit cast. The
        /// result is a display string, not the bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(612)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDisplayBodyErrors([System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bodyName, [System.Runtime.InteropServices.InAttribute()] uint errorBits);
        
        /// <summary>
        /// mark defaults to -1, which callers' compiled code fills in. RemoveLastError() therefore
        /// sends RemoveLastError(-1), and any other value should come from GetCurrentMark.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(613)]
        public virtual extern void RemoveLastError([System.Runtime.InteropServices.InAttribute()] int mark = -1);
        
        /// <summary>
        /// Declared as a method with a get_ prefix. err_id is a BSTR, and the message comes back as
        /// a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(614)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ErrorMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string err_id);
        
        /// <summary>
        /// i is a uint without the [In] attribute the other parameters carry. For a value type
        /// passed by value that makes no difference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(615)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_WarningMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string err_id, uint i);
        
        /// <summary>
        /// A read-only string, converted from a BSTR on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(616)]
        public virtual extern string LastErrorMessage {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(616)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments; what it shows is chosen by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(617)]
        public virtual extern void DisplayMemoryError();
        
        /// <summary>
        /// fName selects the feature by BSTR. Clearing is done on the COM side only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(618)]
        public virtual extern void ClearFeatureErrors([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fName);
        
        /// <summary>
        /// Takes an int followed by two BSTRs. Because featureName and groupId are both strings,
        /// their order is not guarded by type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(619)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDisplayFeatureGroupErrors([System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string featureName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string groupId);
        
        /// <summary>
        /// Returns an int count for the same featureName and groupId pair that
        /// GetDisplayFeatureGroupErrors takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(620)]
        public virtual extern int GetFeatureGroupErrors([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string featureName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string groupId);
        
        /// <summary>
        /// Takes no arguments. The table it sets is not passed in, so it comes from COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(622)]
        public virtual extern void setGlobalStringTable();
        
        /// <summary>
        /// string_id is a BSTR key, and the localized text comes back as a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(623)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getLocalized([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string string_id);
        
        /// <summary>
        /// Uses the same kind of BSTR key as getLocalized but returns an int rather than text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(624)]
        public virtual extern int getIntCode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string string_id);
        
        /// <summary>
        /// A read-only IDispatch getter returning an untyped object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(625)]
        public virtual extern object Units {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(625)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Another untyped IDispatch getter under DispId 626.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(626)]
        public virtual extern object Defaults {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(626)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// A read-write int property; both accessors share DispId 627.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(627)]
        public virtual extern int DisplayMode {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(627)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(627)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A write-only property: it has a setter and no getter, so reading it is a compile error,
        /// and a value once written cannot be read back through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(628)]
        public virtual extern int temporaryMagic {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(628)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// code and txt are forwarded unchanged, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(629)]
        public virtual extern void debug([System.Runtime.InteropServices.InAttribute()] int code, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string txt);
        
        /// <summary>
        /// Parses the BSTR on the COM side and returns a double. This avoids double.Parse, which
        /// uses the current culture's decimal separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(630)]
        public virtual extern double StringToDouble([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstr);
        
        /// <summary>
        /// A read-only int, separate from the ModelState method (916) with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(631)]
        public virtual extern int ModelStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(631)]
            get;
        }
        
        /// <summary>
        /// A read-only int, not a bool; the wrapper does not map its values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(632)]
        public virtual extern int IsModelGenerated {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(632)]
            get;
        }
        
        /// <summary>
        /// A read-write int property. Setting it only forwards the number; the wrapper takes no
        /// lock of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(633)]
        public virtual extern int Busy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(633)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(633)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// keyCode is a 16-bit short, so an int key code must be cast. Values outside -32768 to
        /// 32767 do not fit and wrap when cast unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(634)]
        public virtual extern int AllowHotKeys([System.Runtime.InteropServices.InAttribute()] short keyCode);
        
        /// <summary>
        /// A read-write int property with its own DispId (635), separate from the SetInsertFeature
        /// method (640). The wrapper does not keep the two in step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(635)]
        public virtual extern int InsertFeature {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(635)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(635)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns an int read fresh from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(636)]
        public virtual extern int GetActivePlaneLock();
        
        /// <summary>
        /// Write-only like temporaryMagic: there is no getter, so code cannot read back the last
        /// value it set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(637)]
        public virtual extern int TempValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(637)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// seqNum is an int passed by value, with no range check here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(638)]
        public virtual extern void highlightConRefEdges([System.Runtime.InteropServices.InAttribute()] int seqNum);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(639)]
        public virtual extern void clearFeaturePreview();
        
        /// <summary>
        /// A method form alongside the InsertFeature property. Its flag is an int forwarded
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(640)]
        public virtual extern void SetInsertFeature([System.Runtime.InteropServices.InAttribute()] int flag);
        
        /// <summary>
        /// A read-only getter marshalled as IUnknown rather than IDispatch, so the result has no
        /// late-bound members until it is cast to an interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(641)]
        public virtual extern object AgmService {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(641)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// mark is [In, Out] by ref, so C# requires the variable to be assigned before the call,
        /// and the COM object's write replaces it. For example, int m = 0; GetCurrentMark(ref m);
        /// later, ClearErrorsUptoMark(m) sends (m, -1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(642)]
        public virtual extern void GetCurrentMark([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int mark);
        
        /// <summary>
        /// mark2 defaults to -1, filled in by callers' compiled code when they omit it. mark1 has
        /// no default and must come from the caller, typically a value read through GetCurrentMark.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(643)]
        public virtual extern void ClearErrorsUptoMark([System.Runtime.InteropServices.InAttribute()] int mark1, [System.Runtime.InteropServices.InAttribute()] int mark2 = -1);
        
        /// <summary>
        /// A read-write int property under DispId 644; the name is used as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(644)]
        public virtual extern int FromWB2 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(644)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(644)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes a typed IAnsVARIANTColl from another interop namespace. The collection is passed
        /// as an interface pointer, so the COM object reads it in place rather than receiving a
        /// copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(645)]
        public virtual extern void UpdatePrefsFromWB2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl globalPreferences);
        
        /// <summary>
        /// type is an int. The result is one string, so a caller needing separate entries must
        /// split the text itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(646)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetAllErrorsWarnings([System.Runtime.InteropServices.InAttribute()] int type);
        
        /// <summary>
        /// flag is an int passed by value; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(695)]
        public virtual extern void DisplaySNAndGPs([System.Runtime.InteropServices.InAttribute()] int flag);
        
        /// <summary>
        /// Takes no argument, so the caller cannot choose the resulting state, and no getter for
        /// that state is declared on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(696)]
        public virtual extern void ToggleFacetWireFrameDisplay();
        
        /// <summary>
        /// Takes an int, a double and a BSTR, all forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(697)]
        public virtual extern void CustomDebugRoutineInAGObject([System.Runtime.InteropServices.InAttribute()] int intArg, [System.Runtime.InteropServices.InAttribute()] double doubleArg, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrArg);
        
        /// <summary>
        /// Takes no arguments. Any library and function it uses are chosen by the COM object,
        /// unlike LoadDLLAndExecuteFunctionWA, which takes both names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(698)]
        public virtual extern void LoadDLLAndExecuteFunction();
        
        /// <summary>
        /// LibName and FuncName are BSTRs forwarded unchecked. Whatever they name is loaded and run
        /// by the COM object, not by managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(699)]
        public virtual extern void LoadDLLAndExecuteFunctionWA([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LibName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FuncName);
        
        /// <summary>
        /// numAttribNames is [In, Out], so it must be set before the call and is overwritten by the
        /// COM object. attribNames is a raw out IntPtr, and the signature describes neither the
        /// layout it points to nor who frees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(700)]
        public virtual extern void getExistingAttribFeatNames([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int numAttribNames, out System.IntPtr attribNames);
        
        /// <summary>
        /// bodyRefIds is a raw IntPtr passed unchanged, so the memory it points to must stay valid,
        /// for example pinned or from Marshal.AllocHGlobal, until the call returns. numEntities
        /// tells the COM side how much to read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(701)]
        public virtual extern void UndoPS2DSConversion([System.Runtime.InteropServices.InAttribute()] int numEntities, [System.Runtime.InteropServices.InAttribute()] System.IntPtr bodyRefIds);
        
        /// <summary>
        /// Returns an int; the wrapper attaches no boolean meaning to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(702)]
        public virtual extern int IsLargeModelSupportON();
        
        /// <summary>
        /// Has the same pointer-and-count shape as UndoPS2DSConversion, but its count parameter is
        /// named numBodies, under DispId 703.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(703)]
        public virtual extern void UndoDS2PSConversion([System.Runtime.InteropServices.InAttribute()] int numBodies, [System.Runtime.InteropServices.InAttribute()] System.IntPtr bodyRefIds);
        
        /// <summary>
        /// bodyLabel is the same 1024-long signed-byte buffer used by GetMCNPMaterial. partSeqNo is
        /// out, so its value on entry is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(704)]
        public virtual extern void getPartSeqNum([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=1024)] sbyte[] bodyLabel, out int partSeqNo);
        
        /// <summary>
        /// Returns an int and takes no argument, so the resulting state is chosen by the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(705)]
        public virtual extern int ToggleUnitSysChange();
        
        /// <summary>
        /// An argument-free int query under DispId 706.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(706)]
        public virtual extern int IsUnitsChangeEnabled();
        
        /// <summary>
        /// Returns a double factor. The direction in which to apply it is not stated by the
        /// signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(707)]
        public virtual extern double GetLengthConversionFactor();
        
        /// <summary>
        /// The angular counterpart to GetLengthConversionFactor, also a double read fresh on each
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(708)]
        public virtual extern double GetAngleConversionFactor();
        
        /// <summary>
        /// Returns a double read on each call, with no caching in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(709)]
        public virtual extern double GetModelTolerance();
        
        /// <summary>
        /// The result comes back through the out parameter, not as the return value.
        /// angleInRadian's value on entry is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(710)]
        public virtual extern void GetSessionAngleInRadian([System.Runtime.InteropServices.InAttribute()] double angleInModelerUnit, out double angleInRadian);
        
        /// <summary>
        /// An int query paired by name with GetModelTolerance; the wrapper links the two in no way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(711)]
        public virtual extern int IsModelToleranceEditable();
        
        /// <summary>
        /// Returns an int; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(712)]
        public virtual extern int IsLMSEditable();
        
        /// <summary>
        /// An int query, independent of BodiesExist (811) on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(713)]
        public virtual extern int IsModelEmpty();
        
        /// <summary>
        /// Takes no arguments; the defaults it uses come from COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(714)]
        public virtual extern void UpdateSketchGridDefaults();
        
        /// <summary>
        /// unitBeingChanged is an int forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(715)]
        public virtual extern void SetSessionUnitBeingChanged([System.Runtime.InteropServices.InAttribute()] int unitBeingChanged);
        
        /// <summary>
        /// partPercent is a double with no range check in the wrapper. The signature does not say
        /// whether the scale is 0 to 1 or 0 to 100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(716)]
        public virtual extern void SetDataForSTProgress([System.Runtime.InteropServices.InAttribute()] double partPercent);
        
        /// <summary>
        /// A version as a string, whereas InternalProductVersion (1066) is an int. The two forms
        /// are not interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(717)]
        public virtual extern string ExternalProductVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(717)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Returns a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(718)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetHeaderAGP();
        
        /// <summary>
        /// Returned as a string rather than a number, so a caller needing a number must parse it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(719)]
        public virtual extern string CopyrightYear {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(719)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// DispIds 801 to 811 take no arguments, so which bodies they act on is decided entirely by
        /// COM-side state, not by anything passed from managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(801)]
        public virtual extern void SuppressBody();
        
        /// <summary>
        /// Takes no arguments, like SuppressBody (801). The wrapper does not check that anything
        /// was suppressed first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(802)]
        public virtual extern void UnsuppressBody();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(803)]
        public virtual extern void UnsuppressAllBodies();
        
        /// <summary>
        /// Takes no arguments; the set it inverts lives on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(804)]
        public virtual extern void InvertSuppressionSet();
        
        /// <summary>
        /// Hiding is separate from suppression: the Hide and Show calls (805 to 808) have DispIds
        /// apart from the suppress calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(805)]
        public virtual extern void HideBody();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(806)]
        public virtual extern void ShowBody();
        
        /// <summary>
        /// Takes no arguments; it acts on COM-side state alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(807)]
        public virtual extern void ShowAllBodies();
        
        /// <summary>
        /// Takes no arguments, like the other show and hide calls in this block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(808)]
        public virtual extern void HideAllOtherBodies();
        
        /// <summary>
        /// An int query with no arguments, asked afresh each time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(809)]
        public virtual extern int SuppressedBodiesExist();
        
        /// <summary>
        /// Returns an int read fresh from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(810)]
        public virtual extern int HiddenBodiesExist();
        
        /// <summary>
        /// Returns an int. It is separate from IsModelEmpty (713) and from the count returned by
        /// GetBodyCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(811)]
        public virtual extern int BodiesExist();
        
        /// <summary>
        /// Returns an int, while SetMeasureSelection (814) takes one. The two calls do not share a
        /// property, so they cannot be used as a C# property pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(813)]
        public virtual extern int ShowMeasureSelection();
        
        /// <summary>
        /// v is an int forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(814)]
        public virtual extern void SetMeasureSelection([System.Runtime.InteropServices.InAttribute()] int v);
        
        /// <summary>
        /// Takes no arguments, so the bodies grouped are chosen by COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(815)]
        public virtual extern void FormBodyGroup();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(816)]
        public virtual extern void FormInstance();
        
        /// <summary>
        /// An int query under DispId 817.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(817)]
        public virtual extern int VisibleBodiesExist();
        
        /// <summary>
        /// The size bounds the v argument of getdeleteFeatureList (819). As with the other size and
        /// index pairs, the index base is not fixed by the signatures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(818)]
        public virtual extern int deleteFeatureListSize();
        
        /// <summary>
        /// v is forwarded unchecked, and each call returns one entry as a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(819)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getdeleteFeatureList([System.Runtime.InteropServices.InAttribute()] int v);
        
        /// <summary>
        /// Returns an untyped IDispatch object, or null when the COM side returns a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(820)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object WhichBodyGroup();
        
        /// <summary>
        /// DispIds 821 to 823 are three argument-free int queries, each asked anew on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(821)]
        public virtual extern int UnselectedVisibleBodiesExist();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(822)]
        public virtual extern int SelectedVisibleBodiesExist();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(823)]
        public virtual extern int SelectedUnSuppressedBodiesExist();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(825)]
        public virtual extern void ExplodeMultipleBodyGroups();
        
        /// <summary>
        /// Takes no arguments; what it shows is chosen by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(826)]
        public virtual extern void DisplayProblematicGeoms();
        
        /// <summary>
        /// A read-only IDispatch getter. CriterionSelectionMgr (1065) is a separate object with its
        /// own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(827)]
        public virtual extern object SelectionMgr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(827)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(828)]
        public virtual extern void ReverseWindingBody();
        
        /// <summary>
        /// DispIds 830 to 838 control face visibility. None takes an argument, so the faces
        /// affected come from COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(830)]
        public virtual extern void HideFaces();
        
        /// <summary>
        /// Takes no arguments, like HideFaces, under its own DispId (831).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(831)]
        public virtual extern void HideOtherFaces();
        
        /// <summary>
        /// Separate from HideOtherFaces (831) despite the similar name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(832)]
        public virtual extern void HideAllOtherFaces();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(833)]
        public virtual extern void ShowFacesOnSelBodies();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(834)]
        public virtual extern void ShowAllFaces();
        
        /// <summary>
        /// Returns an int read fresh from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(835)]
        public virtual extern int HiddenFacesExist();
        
        /// <summary>
        /// Returns an int flag; the wrapper gives it no meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(836)]
        public virtual extern int GetTreeViewFlag();
        
        /// <summary>
        /// Takes no arguments; the selection it uses is held by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(837)]
        public virtual extern void HideNeighbourFacesBySelection();
        
        /// <summary>
        /// Takes no arguments, like HideNeighbourFacesBySelection, under DispId 838.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(838)]
        public virtual extern void ShowNeighbourFacesBySelection();
        
        /// <summary>
        /// Returns an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(839)]
        public virtual extern int IsSpotVisible();
        
        /// <summary>
        /// In the 901 to 920 range, only 3D edges, faces and bodies have index getters; the vertex,
        /// spot, sketch, plane, 2D, dimension, 0D, selection-set and point lists expose only sizes.
        /// Take the size first, because the wrapper does not range-check the index passed to
        /// GetEdge3dSelListIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(901)]
        public virtual extern int GetEdge3dSelListSize();
        
        /// <summary>
        /// index is forwarded unchecked, and the edge returns as a typed IAnsEdge3d. An index the
        /// COM object rejects surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(902)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsEdge3d GetEdge3dSelListIndex([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The size bounds the index given to GetFaceSelListIndex (904).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(903)]
        public virtual extern int GetFaceSelListSize();
        
        /// <summary>
        /// Returns a typed IAnsFace that can be passed straight to PlaneFromFace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(904)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsFace GetFaceSelListIndex([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The size bounds the index given to GetBodySelListIndex (906).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(905)]
        public virtual extern int GetBodySelListSize();
        
        /// <summary>
        /// Returns a typed IAnsBody for the given index, with no bounds check in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(906)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsBody GetBodySelListIndex([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Returns an int with no argument, so the feature it tests is chosen by COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(907)]
        public virtual extern int IsFeatureDeletable();
        
        /// <summary>
        /// A size only: this class declares no getter for individual vertices by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(908)]
        public virtual extern int GetVertexSelListSize();
        
        /// <summary>
        /// A size only, with no index getter declared for spots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(909)]
        public virtual extern int GetSpotSelListSize();
        
        /// <summary>
        /// A size only; the current sketch is reached through GetCurrentSketch instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(910)]
        public virtual extern int GetSketchSelListSize();
        
        /// <summary>
        /// A size only, with no index getter declared for planes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(911)]
        public virtual extern int GetPlaneSelListSize();
        
        /// <summary>
        /// A size only, under DispId 912.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(912)]
        public virtual extern int Get2DSelListSize();
        
        /// <summary>
        /// A size only, under DispId 913.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(913)]
        public virtual extern int GetDimenSelListSize();
        
        /// <summary>
        /// A size only, under DispId 914.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(914)]
        public virtual extern int Get0DSelListSize();
        
        /// <summary>
        /// A size only, under DispId 915.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(915)]
        public virtual extern int GetSelSetListSize();
        
        /// <summary>
        /// relationType is an int passed unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(917)]
        public virtual extern void HighlightDependentBodies([System.Runtime.InteropServices.InAttribute()] int relationType);
        
        /// <summary>
        /// Returns an int, and the body it tests is not passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(918)]
        public virtual extern int DoesSelectedBodyHaveActiveParent();
        
        /// <summary>
        /// The companion query to DispId 918, also an argument-free int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(919)]
        public virtual extern int DoesSelectedBodyHaveActiveChildren();
        
        /// <summary>
        /// A size only. DispId 920 comes after the 916 used by ModelState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(920)]
        public virtual extern int GetPointSelListSize();
        
        /// <summary>
        /// This is a read-only property of type object, not a .NET event, so C# event syntax cannot
        /// be used on it. Any hookup has to go through the returned IDispatch object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        public virtual extern object OnSave {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The same shape as OnSave, an IDispatch getter with no setter, so it cannot be replaced
        /// from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        public virtual extern object OnLoad {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Another read-only IDispatch getter, under DispId 1002.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        public virtual extern object OnTrackedEdge {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        public virtual extern void AllPlanesTrackedEdgeEvent();
        
        /// <summary>
        /// Takes no arguments; it acts on COM-side tracking state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        public virtual extern void ClearEdgeTracking();
        
        /// <summary>
        /// label is the same 1024-long signed-byte buffer used elsewhere, not a string, and the
        /// faces come back as a typed IAnsFaces collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsFaces getFacesFromLabel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=1024)] sbyte[] label);
        
        /// <summary>
        /// Returns a typed IAnsDelegate from another interop namespace. The property has no setter,
        /// so the delegate object itself cannot be swapped.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivateAttachProgress {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The same typed IAnsDelegate getter shape as OnActivateAttachProgress, under DispId 1007.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivateExportProgress {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        public virtual extern void AdvanceCurrentRollmark();
        
        /// <summary>
        /// A read-only string, converted from a BSTR on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1009)]
        public virtual extern string AutoSaveFileName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1009)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A size paired with GetEdge3dPostSelListIndex (1011). It is a separate list from the one
        /// behind GetEdge3dSelListSize (901).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        public virtual extern int GetEdge3dPostSelListSize();
        
        /// <summary>
        /// index is forwarded unchecked, and a typed IAnsEdge3d comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsEdge3d GetEdge3dPostSelListIndex([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// DispIds 1012 to 1023 form three groups of three, one for each of solid, surface and line
        /// bodies: Unsup...Exist queries, Suppress... calls, Sup...Exist queries, then
        /// Unsuppress... calls. None takes an argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        public virtual extern int UnsupSolidBodiesExist();
        
        /// <summary>
        /// An argument-free int query under DispId 1013.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        public virtual extern int UnsupSurfaceBodiesExist();
        
        /// <summary>
        /// An argument-free int query under DispId 1014.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        public virtual extern int UnsupLineBodiesExist();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        public virtual extern void SuppressSolidBodies();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        public virtual extern void SuppressSurfaceBodies();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        public virtual extern void SuppressLineBodies();
        
        /// <summary>
        /// Returns an int, asked afresh each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        public virtual extern int SupSolidBodiesExist();
        
        /// <summary>
        /// Returns an int, asked afresh each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        public virtual extern int SupSurfaceBodiesExist();
        
        /// <summary>
        /// Returns an int, asked afresh each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        public virtual extern int SupLineBodiesExist();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        public virtual extern void UnsuppressSolidBodies();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1022)]
        public virtual extern void UnsuppressSurfaceBodies();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1023)]
        public virtual extern void UnsuppressLineBodies();
        
        /// <summary>
        /// bodyGroupName is a BSTR, and the errors come back as one string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDisplayBodyGroupErrors([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bodyGroupName);
        
        /// <summary>
        /// Unlike SuppressBody (801), this takes the target explicitly as a typed IAnsBodyGroup
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1025)]
        public virtual extern void SuppressBodygroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsBodyGroup bodygroup);
        
        /// <summary>
        /// Takes the same typed IAnsBodyGroup argument, under DispId 1026.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1026)]
        public virtual extern void UnsuppressBodygroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsBodyGroup bodygroup);
        
        /// <summary>
        /// Takes no arguments; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1027)]
        public virtual extern void ICDecompose();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1028)]
        public virtual extern void ICAnimate();
        
        /// <summary>
        /// bodyGeomTag is a struct copied by value, the same type SetBodyFacesToFacet takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1029)]
        public virtual extern void ClearFacesFromBodyAttr([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.agmTypes.ansGeomTag bodyGeomTag);
        
        /// <summary>
        /// buttonName is a BSTR, and the state comes back as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1030)]
        public virtual extern int ICGetButtonState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string buttonName);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1031)]
        public virtual extern void DeleteICFeaturesBelowInputManager();
        
        /// <summary>
        /// Returns an int with no argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1032)]
        public virtual extern int CheckForAnimationAndDecomposition();
        
        /// <summary>
        /// DispId 2000 sits among the 1030s in declaration order. Here bodyLabel is a BSTR, unlike
        /// the signed-byte label buffers of getPartSeqNum and getFacesFromLabel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2000)]
        public virtual extern void ExportDisplayFacets([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bodyLabel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// A method named with a get_ prefix that takes and returns IDispatch objects. A null
        /// pFeature is sent as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1033)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_ParentConversionFeature([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFeature);
        
        /// <summary>
        /// Takes an IDispatch feature and returns an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1034)]
        public virtual extern int get_IsPSConversionFailed([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFeature);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1035)]
        public virtual extern void ApplyJointAttributes();
        
        /// <summary>
        /// Has the same IDispatch-in, int-out shape as get_IsPSConversionFailed, under DispId 1036.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1036)]
        public virtual extern int get_IsTheFeatAfterShareTopo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFeature);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1037)]
        public virtual extern void MemoryPartitionStatistics();
        
        /// <summary>
        /// pFeature travels as IDispatch. A COM object lacking IDispatch fails during marshalling,
        /// before the method runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1038)]
        public virtual extern int IsFeatureAlive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFeature);
        
        /// <summary>
        /// Takes no arguments; the name is used as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1039)]
        public virtual extern void ICPreprocess();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1040)]
        public virtual extern void SetAllPartBodiesSTToDefault();
        
        /// <summary>
        /// iKey and iPath are both BSTRs. Swapping them compiles silently, so argument order is the
        /// only guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1041)]
        public virtual extern void ICGetSolverData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string iKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string iPath);
        
        /// <summary>
        /// face is a struct copied by value, while coord and guessParams are raw IntPtr values
        /// passed unchanged. The memory they point to must stay valid until the call returns, and
        /// its layout is not described by the signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1042)]
        public virtual extern int IsSpotOnFace([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.InAttribute()] System.IntPtr coord, [System.Runtime.InteropServices.InAttribute()] System.IntPtr guessParams);
        
        /// <summary>
        /// Takes three ints in the order length, angular, largeModelSupportState. They share one
        /// type, so named arguments guard against swapping them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1043)]
        public virtual extern void SetUnits([System.Runtime.InteropServices.InAttribute()] int length, [System.Runtime.InteropServices.InAttribute()] int angular, [System.Runtime.InteropServices.InAttribute()] int largeModelSupportState);
        
        /// <summary>
        /// upgradeModel is an int, and the int result is the COM object's own value, not an
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1044)]
        public virtual extern int UpgradeAllFeatures([System.Runtime.InteropServices.InAttribute()] int upgradeModel);
        
        /// <summary>
        /// Takes no arguments, so the features upgraded are chosen by COM-side selection state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1045)]
        public virtual extern int UpgradeFeaturesBySel();
        
        /// <summary>
        /// Returns an int with no argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1046)]
        public virtual extern int HaveFeaturesAfterShareTopo();
        
        /// <summary>
        /// label is marshalled as LPStr, a null-terminated ANSI char pointer, unlike the BSTR and
        /// signed-byte labels elsewhere. Characters outside the system ANSI code page may be lost
        /// or best-fit mapped during the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1047)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object getBodyFromLabel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPStr)] string label);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1048)]
        public virtual extern void FormFeatureGroup();
        
        /// <summary>
        /// Takes an IDispatch feature and returns its group as an untyped IDispatch object, or null
        /// when the COM side returns a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1049)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_ParentFeatureGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFeature);
        
        /// <summary>
        /// The size bounds the v argument of getGroupedFeatureList (1051), and the index base is
        /// not fixed by the signatures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1050)]
        public virtual extern int groupedFeatureListSize();
        
        /// <summary>
        /// v is forwarded unchecked, and one entry comes back per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1051)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getGroupedFeatureList([System.Runtime.InteropServices.InAttribute()] int v);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1052)]
        public virtual extern void clearRegroupedFeatureList();
        
        /// <summary>
        /// Takes no arguments; the group it acts on comes from COM-side state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1053)]
        public virtual extern void ExplodeFeatureGroup();
        
        /// <summary>
        /// Returns an int count read fresh each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1054)]
        public virtual extern int NumFeatureGroupSelected();
        
        /// <summary>
        /// An argument-free int query under DispId 1055.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1055)]
        public virtual extern int CanSelectedFeaturesBeGrouped();
        
        /// <summary>
        /// sort is an int. GetBodiesAndPartsOrderingFlag (1057) reads back the COM object's stored
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1056)]
        public virtual extern void SetBodiesAndPartsOrderingFlag([System.Runtime.InteropServices.InAttribute()] int sort);
        
        /// <summary>
        /// Returns the int stored through SetBodiesAndPartsOrderingFlag, as the COM object reports
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1057)]
        public virtual extern int GetBodiesAndPartsOrderingFlag();
        
        /// <summary>
        /// featName is a BSTR, and the answer is an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1058)]
        public virtual extern int IsFeatureSelected([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string featName);
        
        /// <summary>
        /// Display is an int passed unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1059)]
        public virtual extern void ICPreview([System.Runtime.InteropServices.InAttribute()] int Display);
        
        /// <summary>
        /// featName is a BSTR, and the result is an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1060)]
        public virtual extern int IsFeatureGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string featName);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1061)]
        public virtual extern void RegroupFeatureGroup();
        
        /// <summary>
        /// An argument-free int query under DispId 1062.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1062)]
        public virtual extern int CanSelectedFeaturesBeRegrouped();
        
        /// <summary>
        /// Returns an untyped IDispatch object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1063)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetRegroupedFeature();
        
        /// <summary>
        /// Operation is an int forwarded without a range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1064)]
        public virtual extern void ICKeyGridFunction([System.Runtime.InteropServices.InAttribute()] int Operation);
        
        /// <summary>
        /// A read-only IDispatch getter, separate from SelectionMgr (827).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1065)]
        public virtual extern object CriterionSelectionMgr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1065)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// An int version, unlike the string returned by ExternalProductVersion (717).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1066)]
        public virtual extern int InternalProductVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1066)]
            get;
        }
        
        /// <summary>
        /// The only bool result in the class. With no MarshalAs attribute, COM interop marshals
        /// bool as a two-byte VARIANT_BOOL, so changing the attribute would change how the returned
        /// value is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1067)]
        public virtual extern bool IsLicenseStudent();
        
        /// <summary>
        /// A read-write int property; get and set share DispId 1068.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1068)]
        public virtual extern int AutomateParameterNames {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1068)]
            get;
            // The setter forwards the int unchanged. A following read returns whatever the COM
            // object kept.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1068)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
