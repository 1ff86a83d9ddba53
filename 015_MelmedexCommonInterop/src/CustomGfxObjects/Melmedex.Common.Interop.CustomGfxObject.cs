/*
 * Declares a runtime-callable wrapper for a native COM graphics object. Creating _CustomGfxClass
 * with new asks COM for the class whose CLSID is in its Guid attribute. Every member is extern and
 * marked InternalCall, so the runtime sends the call to the native object through the ICustomGfx
 * interface and no managed code runs. The members act on state held by that one native object: the
 * attached window and drawing, camera and view, assemblies, meshes, results and labels, selection,
 * capture streams and AVI recording. No member sets PreserveSig, so a failing HRESULT surfaces as
 * a COMException rather than as a return value.
 */
namespace Melmedex.Common.Interop.CustomGfxObjects {
    using Melmedex.Common.Interop;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The class _CustomGfxClass coclass exposes the following interface members:
    /// - Methods: AddAssembly, AddMesh, AddMesh2, AddResults, Attach, ClearAssemblies, ClearLabels, ClearMeshes, ClearResults,
    /// CreateCaptureStream, Draw, DrawSelectAll, DrawSpecial, GetAVIFrameRate, GetAVIFrameRecorded, GetAVIRunningTime,
    /// GetGraphicSelection, GetGStream,
    /// GetGStream3D, GetModelBoundingBox, InsertLabel, IsPausedAVI, IsRecordingAVI, PauseOrResumeRecordingAVI,
    /// RebuildMeshes, RemoveAssembly, RemoveCaptureStream, RemoveLabel, RemoveMesh, RemoveResult,
    /// SetAndStartRecordingAVI, SetIsoView, SetModelBoundingBox, SetPostData, SetUniqueRender, StartRecordingAVI,
    /// StopRecordingAVI
    /// - Properties: AnimationControl, AnimationFrameNumber, AnimationState, CadLengthUnits, Camera, CameraMode,
    /// CutPlaneTool, DrawLegend, drawFlag, DrawWrapper, ElementOutlines, GeometryVisible, GraphicsMgr,
    /// ImageCaptureControl, MagnifyViewPort, MemStreamHeight, MemStreamWidth, MeshVisible, NumEntitiesSelected,
    /// OnRefreshToolbar, PickingFilter, PreferenceMgr, ResultPrefs, RulerVisible, SelectionManager,
    /// SelectionMode, TranslucencyMode, TriadVisible, UserLengthUnits, View, WBGfx
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0f4289bd-fe01-43a0-8fd2-587e576ea40f")]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    public class _CustomGfxClass : Melmedex.Common.Interop.CustomGfxObjects.ICustomGfx {
        
        /// <summary>
        /// Takes the window as an IDispatch pointer, so the argument must be an object that can
        /// supply that interface; marshaling fails before the native call if it cannot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Attach([MarshalAs(UnmanagedType.IDispatch), In()] object pDispGfxWin);
        
        /// <summary>
        /// The redraw flag crosses as a plain 32-bit int rather than a bool, so the integer given
        /// is sent unchanged and no VARIANT_BOOL conversion takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Draw([In()] int bRedraw);
        
        /// <summary>
        /// PreferenceMgr has only a setter, so managed code can hand the object to the native side
        /// but cannot read it back through this wrapper, unlike GraphicsMgr and SelectionManager,
        /// which have both accessors.
        /// </summary>
        [DispId(3)]
        public virtual extern object PreferenceMgr {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.IDispatch), In()]
            set;
        }
        
        /// <summary>
        /// CameraMode is a plain int with no enum, so the wrapper checks no range and the native
        /// side alone decides which values it accepts.
        /// </summary>
        [DispId(4)]
        public virtual extern int CameraMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// View is write-only and typed with _eWBPredefinedView, whose members cross as their
        /// integers 0 to 8; assigning kWBPredefinedViewIso, for example, sends 6.
        /// </summary>
        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.CustomGfxObjects._eWBPredefinedView View {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SelectionManager is marshaled as IDispatch both ways: the getter returns a wrapper typed
        /// as object that callers must cast or use through late binding, and the setter requires an
        /// object able to supply IDispatch.
        /// </summary>
        [DispId(6)]
        public virtual extern object SelectionManager {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.IDispatch), In()]
            set;
        }
        
        /// <summary>
        /// AddAssembly, RemoveAssembly and ClearAssemblies share one native assembly set; adding
        /// passes the assembly object, while removal takes an unsigned id, so the caller needs that
        /// id to remove a single entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void AddAssembly([MarshalAs(UnmanagedType.IDispatch), In()] object pAssembly);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void RemoveAssembly([In()] uint AsmId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void ClearAssemblies();
        
        /// <summary>
        /// drawFlag is an unsigned 32-bit value; an int cast into it in unchecked code keeps its
        /// bits, so -1 becomes 4294967295.
        /// </summary>
        [DispId(10)]
        public virtual extern uint drawFlag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// GeometryVisible, ElementOutlines, MeshVisible, RulerVisible, TriadVisible and DrawLegend
        /// use bool, which COM interop marshals as VARIANT_BOOL by default, so true crosses as -1
        /// and false as 0.
        /// </summary>
        [DispId(11)]
        public virtual extern bool GeometryVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        public virtual extern bool ElementOutlines {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        public virtual extern bool MeshVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Returns two collections through out parameters, both wrapped from IDispatch pointers:
        /// the first for nodes or elements, the second for part meshes. Both are assigned only when
        /// the call returns without an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void GetGraphicSelection([MarshalAs(UnmanagedType.IDispatch)] out object pNodeOrElementCollDisp, [MarshalAs(UnmanagedType.IDispatch)] out object pPartMeshCollDisp);
        
        /// <summary>
        /// NumEntitiesSelected has no setter, and because it is extern with no backing field, each
        /// read calls the native object again instead of using a cached value.
        /// </summary>
        [DispId(15)]
        public virtual extern int NumEntitiesSelected {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }
        
        /// <summary>
        /// Camera is one of several getter-only IDispatch properties, along with MagnifyViewPort,
        /// WBGfx, CutPlaneTool, ImageCaptureControl, ResultPrefs, AnimationControl and
        /// OnRefreshToolbar. Each read asks the native object for an interface pointer and wraps it
        /// as object.
        /// </summary>
        [DispId(16)]
        public virtual extern object Camera {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }
        
        /// <summary>
        /// The mesh parameter has no In attribute, unlike AddAssembly, but as a by-value object
        /// parameter it is still passed in one direction only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void AddMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp);
        
        /// <summary>
        /// AddMesh2 has DispId 40 even though it sits between DispIds 17 and 18. Late-bound calls
        /// are bound by dispatch id, not by declaration order, so these numbers must stay as they
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void AddMesh2([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp, [In()] bool ForResultsDisplay);
        
        /// <summary>
        /// RemoveMesh takes the mesh object itself, whereas RemoveAssembly takes a numeric id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void RemoveMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp);
        
        /// <summary>
        /// ClearMeshes and RebuildMeshes take no arguments, so they act only on state already held
        /// by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ClearMeshes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void RebuildMeshes();
        
        [DispId(21)]
        public virtual extern bool RulerVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        
        [DispId(22)]
        public virtual extern bool TriadVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            set;
        }
        
        [DispId(23)]
        public virtual extern object MagnifyViewPort {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }
        
        /// <summary>
        /// SetIsoView is a separate call from assigning View and needs no enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SetIsoView();
        
        /// <summary>
        /// TranslucencyMode crosses as 0 for solid and 1 for translucent; casting any other int to
        /// eTranslucencyMode compiles and is sent unchanged.
        /// </summary>
        [DispId(25)]
        public virtual extern Melmedex.Common.Interop.CustomGfxObjects.eTranslucencyMode TranslucencyMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// CadLengthUnits and UserLengthUnits are two independent int settings with no enum, so the
        /// wrapper performs no range check on either.
        /// </summary>
        [DispId(26)]
        public virtual extern int CadLengthUnits {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In()]
            set;
        }
        
        [DispId(27)]
        public virtual extern int UserLengthUnits {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// PickingFilter and SelectionMode are plain ints, and any value set is passed to the
        /// native side without validation.
        /// </summary>
        [DispId(28)]
        public virtual extern int PickingFilter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In()]
            set;
        }
        
        [DispId(29)]
        public virtual extern int SelectionMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In()]
            set;
        }
        
        [DispId(31)]
        public virtual extern object WBGfx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }
        
        [DispId(32)]
        public virtual extern object CutPlaneTool {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }
        
        [DispId(33)]
        public virtual extern object ImageCaptureControl {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }
        
        /// <summary>
        /// DrawWrapper is write-only and marshaled as IUnknown rather than IDispatch, so the object
        /// it is given does not have to support IDispatch.
        /// </summary>
        [DispId(34)]
        public virtual extern object DrawWrapper {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: MarshalAs(UnmanagedType.IUnknown), In()]
            set;
        }
        
        [DispId(35)]
        public virtual extern bool DrawLegend {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// EditorBrowsable hides this method from IntelliSense, but it can still be called. pData
        /// and pDisplacements cross as raw addresses, and the marshaler neither copies nor pins
        /// what they point to, so the caller must keep that memory valid and fixed for the whole
        /// call. MinVal and MaxVal are passed by value as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual extern void AddResults([MarshalAs(UnmanagedType.IDispatch), In()] object pAssMeshDisp, [In()] int ElementalOrNodal, [In()] int VectorsOrContours, [In()] System.IntPtr pData, [In()] System.IntPtr pDisplacements, double MinVal, double MaxVal);
        
        [DispId(37)]
        public virtual extern object ResultPrefs {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
        }
        
        /// <summary>
        /// GetGStream3D and GetGStream return their stream through an out parameter marshaled as
        /// IUnknown, so the caller gets a wrapper that must be cast to a specific interface before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void GetGStream3D([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void GetGStream([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        
        [DispId(41)]
        public virtual extern object AnimationControl {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }
        
        /// <summary>
        /// AnimationState and AnimationFrameNumber are read-only ints fetched from the native
        /// object on every access.
        /// </summary>
        [DispId(42)]
        public virtual extern int AnimationState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
        }
        
        [DispId(43)]
        public virtual extern int AnimationFrameNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
        }
        
        /// <summary>
        /// SetPostData passes its argument as IUnknown, as DrawWrapper does, rather than as
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void SetPostData([MarshalAs(UnmanagedType.IUnknown), In()] object pIPostDataUnk);
        
        /// <summary>
        /// RemoveResult takes the same kind of IDispatch mesh object that AddResults takes first;
        /// ClearResults takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void RemoveResult([MarshalAs(UnmanagedType.IDispatch), In()] object pAssMeshDisp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void ClearResults();
        
        [DispId(47)]
        public virtual extern object OnRefreshToolbar {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
        }
        
        /// <summary>
        /// InsertLabel is also hidden from IntelliSense. The marshaler allocates a BSTR for text
        /// for the duration of the call and frees it afterwards. x, y and z cross as doubles, and
        /// labelId is a plain int, the same type RemoveLabel takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual extern void InsertLabel([In()] int labelId, [In()] double x, [In()] double y, [In()] double z, [MarshalAs(UnmanagedType.BStr), In()] string text);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void RemoveLabel([In()] int labelId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void ClearLabels();
        
        /// <summary>
        /// Fills six out doubles in the order xmin, ymin, zmin, xmax, ymax, zmax; the caller must
        /// supply all six variables, and their values are usable only when the call returns without
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        /// <summary>
        /// SetUniqueRender takes a bool marshaled as VARIANT_BOOL, while Draw takes a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void SetUniqueRender([In()] bool newVal);
        
        /// <summary>
        /// GraphicsMgr is read-write, and both directions are marshaled as IDispatch.
        /// </summary>
        [DispId(53)]
        public virtual extern object GraphicsMgr {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: MarshalAs(UnmanagedType.IDispatch), In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void DrawSelectAll();
        
        /// <summary>
        /// DrawSpecial takes an int selector rather than an enum, so nothing in the wrapper limits
        /// it to particular values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void DrawSpecial([In()] int GeomOrMesh);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void SetModelBoundingBox();
        
        /// <summary>
        /// CreateCaptureStream and RemoveCaptureStream take no arguments and return nothing, so a
        /// failure shows up only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void CreateCaptureStream();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void RemoveCaptureStream();
        
        /// <summary>
        /// MemStreamHeight and MemStreamWidth are plain ints with no range check in the wrapper.
        /// </summary>
        [DispId(59)]
        public virtual extern int MemStreamHeight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In()]
            set;
        }
        
        [DispId(60)]
        public virtual extern int MemStreamWidth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The recording start methods return a bool in addition to the HRESULT, so a false result
        /// and a thrown COMException are separate outcomes. File names cross as BSTRs, and Quality
        /// and FPS are plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern bool SetAndStartRecordingAVI([MarshalAs(UnmanagedType.BStr)] string FileName, int Quality, int FPS);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern bool StartRecordingAVI([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// StopRecordingAVI and PauseOrResumeRecordingAVI return nothing. PauseOrResumeRecordingAVI
        /// takes no argument that chooses a direction, so IsPausedAVI is the member to read
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void StopRecordingAVI();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern bool IsRecordingAVI();
        
        /// <summary>
        /// GetAVIFrameRate and GetAVIFrameRecorded return unsigned ints, while GetAVIRunningTime
        /// returns a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern uint GetAVIFrameRate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern uint GetAVIFrameRecorded();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern double GetAVIRunningTime();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern void PauseOrResumeRecordingAVI();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool IsPausedAVI();
    }
}
