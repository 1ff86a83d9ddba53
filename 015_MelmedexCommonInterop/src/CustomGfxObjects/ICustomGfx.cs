using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CustomGfxObjects
{
    /// <summary>
    /// Dual interface, so each member can be reached through the vtable or through IDispatch.
    /// Because this is ComImport, member order must match the native vtable exactly and each DispId
    /// must stay unique. Reordering, inserting or removing a member breaks early-bound callers even
    /// when the DispIds stay the same.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("b6ec98a3-575b-45a3-a44c-f5e2364e6747")]
    public interface ICustomGfx
    {
        /// <summary>
        /// Initializes the graphics display
        /// </summary>
        [DispId(1)]
        void Attach([In, MarshalAs(UnmanagedType.IDispatch)] object pDispGfxWin);
        /// <summary>
        /// Similar to the "sys.refresh" command. This method is called duting the process or refreshing 
        /// the graphics display. Generally, a "true" is passed in as the argument of this method causing 
        /// the refresh process to be executed immediately. In the special case of running scripts that 
        /// manipulates the graphics display using the "sys.refresh" command, this argument is set to 
        /// "false" to prevent the refresh from taking place until all operation is really completed. 
        /// This argument is necessary because of the specific design of the graphics engine.
        /// </summary>
        [DispId(2)]
        void Draw([In] int bRedraw);
        /// <summary>
        /// Sets a pointer to the Object Library so that graphics options can be customized using the 
        /// highly sophisticated interactive facility built into the WBGFX graphics options dialog box.
        /// </summary>
        [DispId(3)]
        object PreferenceMgr { [DispId(3)]
[param: In, MarshalAs(UnmanagedType.IDispatch)]set; }
        /// <summary>
        /// convenient method to specify which type of rotation of view/pan/zoom operation is to be handled. 
        /// Exactly one of plane, orthographic or isometric rotation camera mode must be selected.
        /// </summary>
        [DispId(4)]
        int CameraMode { [DispId(4)]
get; [DispId(4)]
[param: In]set; }
        /// <summary>
        /// set predefined camera positions.
        /// </summary>
        [DispId(5)]
        _eWBPredefinedView View { [DispId(5)]
[param: In]set; }
        /// <summary>
        /// Set pointer to MELMEDEX selection manager for tracking* selection changes. 
        /// Selections made in the graphics window will be communicated to the selection manager. 
        /// Conversely, selection changes in the model tree or spreadsheet views will be highlighted 
        /// in the graphics window.
        /// </summary>
        [DispId(6)]
        object SelectionManager { 
            // The getter needs its own return marshaling as IDispatch. Without it the value would
            // come back as a VARIANT-style object instead of a dispatch pointer, which would not
            // match the setter's IDispatch parameter.
            [DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)]
get; [DispId(6)]
[param: In, MarshalAs(UnmanagedType.IDispatch)]set; }
        /// <summary>
        /// Add an assembly to the viewing manager
        /// </summary>
        [DispId(7)]
        void AddAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object pAssembly);
        /// <summary>
        /// Removes an assembly from the view manager
        /// </summary>
        [DispId(8)]
        void RemoveAssembly([In] uint AsmId);
        /// <summary>
        /// Removes all referenced assemblies
        /// </summary>
        [DispId(9)]
        void ClearAssemblies();
        /// <summary>
        /// interactively enables and disables which graphical items are visible in the graphics window. 
        /// When these flags change a call must be made to the sys.refresh method to trigger an actual 
        /// refresh of the graphics window. The user may change the graphics status directly through the 
        /// MELMEDEX preference dialog box. Conversely, graphics preferences may be brought up in the graphics 
        /// window by right clicking inside an empty part of the graphics window.
        /// </summary>
        [DispId(10)]
        uint drawFlag { [DispId(10)]
get; [DispId(10)]
[param: In]set; }
        /// <summary>
        /// when true draw edges of faces and bodies
        /// </summary>
        [DispId(11)]
        bool GeometryVisible { [DispId(11)]
get; [DispId(11)]
[param: In]set; }
        /// <summary>
        /// when true draws elements
        /// </summary>
        [DispId(12)]
        bool ElementOutlines { [DispId(12)]
get; [DispId(12)]
[param: In]set; }
        /// <summary>
        /// when true draws nodes
        /// </summary>
        [DispId(13)]
        bool MeshVisible { [DispId(13)]
get; [DispId(13)]
[param: In]set; }
        /// <summary>
        /// Gets AN array of picked entriies. only one of the returned empty arrays can have elements,
        /// </summary>
        [DispId(14)]
        void GetGraphicSelection(
            [MarshalAs(UnmanagedType.IDispatch)] out object pNodeOrElementCollDisp,
            [MarshalAs(UnmanagedType.IDispatch)] out object pPartMeshCollDisp);
        /// <summary>
        /// Number of entities selected in the graphics window
        /// </summary>
        [DispId(15)]
        int NumEntitiesSelected { 
            // Read-only count with no setter. It reflects whatever the graphics window currently
            // holds as its selection.
            [DispId(15)]
            get; }
        /// <summary>
        /// get a pointer to the view object. 
        /// </summary>
        [DispId(16)]
        object Camera
        { 
            // The camera is returned only as IDispatch. Callers must use late binding or cast it
            // to a known interface.
            [DispId(16)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Add an AssemblyMesh to the viewing manager
        /// </summary>
        [DispId(17)]
        void AddMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp);
        /// <summary>
        /// DispId 40 sits here, out of numeric order, because the vtable slot follows declaration
        /// order and not DispId. Keep it directly after AddMesh so the declaration order still
        /// matches the native vtable.
        /// </summary>
        [DispId(40)]
        void AddMesh2([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp, [In] bool ForResultsDisplay);
        /// <summary>
        /// Remove an AssemblyMesh from the viewing manager
        /// </summary>
        [DispId(18)]
        void RemoveMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp);
        /// <summary>
        /// Remove all referenced assembly meshes
        /// </summary>
        [DispId(19)]
        void ClearMeshes();
        /// <summary>
        /// call to indicate that an assembly mesh has changed and needs to be rebuilt and 
        /// that the graphics display needs to refresh.
        /// </summary>
        [DispId(20)]
        void RebuildMeshes();
        /// <summary>
        /// when true draws a ruler that gives the scale of the model.
        /// </summary>
        [DispId(21)]
        bool RulerVisible { [DispId(21)]
get; [DispId(21)]
[param: In]
set; }
        /// <summary>
        /// when true draws a triad that gives the orientation of the model
        /// </summary>
        [DispId(22)]
        bool TriadVisible { [DispId(22)]
get; [DispId(22)]
[param: In]
set; }
        /// <summary>
        /// Get a pointer to the magnifying glass. 
        /// The view automatically creates it on setup and manages it.
        /// </summary>
        [DispId(23)]
        object MagnifyViewPort 
        { 
            // Read-only. This getter hands out a dispatch pointer to the magnifier and exposes no
            // way to replace it.
            [DispId(23)][return: MarshalAs(UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// sets the camera view to an iso view.
        /// </summary>
        [DispId(24)]
        void SetIsoView();
        /// <summary>
        /// Set the translucency mode. this controls whether translucent parts will be rendered in translucent mode, 
        /// opaque mode or always as peeled.
        /// </summary>
        [DispId(25)]
        eTranslucencyMode TranslucencyMode { [DispId(25)]
get; [DispId(25)]
[param: In]
set; }
        /// <summary>
        /// Set/get the length units in your AssemblyMesh database. this tells the graphics system to unscale the coordinates 
        /// of all objects to a given length unit so that the ruler reflect the correct dimensions when it is drawn.
        /// </summary>
        [DispId(26)]
        int CadLengthUnits { [DispId(26)]
get; [DispId(26)]
[param: In]
set; }
        /// <summary>
        /// Set/get the length unit to use to display dimensions in.
        /// </summary>
        [DispId(27)]
        int UserLengthUnits { [DispId(27)]
get; [DispId(27)]
[param: In]
set; }
        /// <summary>
        /// Set/get the picking filter selection to allow selection of Points Edges Faces Bodies or Parts.
        /// </summary>
        [DispId(28)]
        int PickingFilter { [DispId(28)]
get; [DispId(28)]
[param: In]
set; }
        /// <summary>
        /// Set/get the selection mode to single or box selection.
        /// </summary>
        [DispId(29)]
        int SelectionMode { [DispId(29)]
get; [DispId(29)]
[param: In]
set; }
        /// <summary>
        /// Get the WB Graphic object,return null if not WB graphic is connected
        /// </summary>
        [DispId(31)]
        object WBGfx{
            // Documented to return null when no WB graphic is connected, so callers must check for
            // null before use.
            [DispId(31)][return: MarshalAs(UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Get the Cut Plane Tool object,return null if not WB graphic is connected
        /// </summary>
        [DispId(32)]
        object CutPlaneTool { 
            // Like WBGfx, this can be null when no WB graphic is connected.
            [DispId(32)][return: MarshalAs(UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Get the Image Capture Tool object,return null if not WB graphic is connected
        /// </summary>
        [DispId(33)]
        object ImageCaptureControl { 
            // Like WBGfx, this can be null when no WB graphic is connected.
            [DispId(33)][return: MarshalAs(UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// call to indicate that the display wrapper has been cleared and the display needs to be recalculated.
        /// </summary>
        [DispId(34)]
        object DrawWrapper { 
            // Write-only and marshaled as IUnknown rather than IDispatch. The object passed in is
            // expected to support IDrawWrapper, which is IUnknown-only. Setting it signals that
            // the display must be recalculated.
            [DispId(34)]
            [param: In, MarshalAs(UnmanagedType.IUnknown)]
            set; }
        /// <summary>
        /// when true draw the legend for the solution display
        /// </summary>
        [DispId(35)]
        bool DrawLegend { [DispId(35)]
get; [DispId(35)]
[param: In]
set; }
        /// <summary>
        /// Adds a result to the AssemblyMesh for appropriate display in the graphics window, vectors and contours can be displayed
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DispId(36)]
        void AddResults([In, MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp, [In] int ElementalOrNodal, [In] int VectorsOrContours, [In] IntPtr pData, [In] IntPtr pDisplacements, double MinVal, double MaxVal);
        /// <summary>
        /// Get a pointer to the ResultPrefs object
        /// </summary>
        [DispId(37)]        
        object ResultPrefs { 
            // Read-only accessor for result display preferences, returned as IDispatch.
            [DispId(37)][return: MarshalAs(UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Get a pointer to the graphics device, used for 3d navigation controls and animation
        /// </summary>
        [DispId(38)]
        void GetGStream3D([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        /// <summary>
        /// Get a pointer to the graphics device, used for custom graphics only
        /// </summary>
        [DispId(39)]
        void GetGStream([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        /// <summary>
        /// Get a pointer to the animation controls
        /// </summary>
        [DispId(41)]
        object AnimationControl
        {
            // Read-only dispatch pointer. Combine it with AnimationState and AnimationFrameNumber
            // to query playback.
            [DispId(41)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Get the state of the animation, playing, stopped or paused
        /// </summary>
        [DispId(42)]
        int AnimationState
        {
            // Read-only integer code for playing, stopped or paused.
            [DispId(42)]
            get;
        }
        /// <summary>
        /// Get the current animation frame number
        /// </summary>
        [DispId(43)]
        int AnimationFrameNumber
        {
            // Read-only. Reports the frame currently shown, not a total count.
            [DispId(43)]
            get;
        }
        /// <summary>
        /// Calls back through IUnknown::QueryInterface asking for IPostData
        /// </summary>
        [DispId(44)]
        void SetPostData([In, MarshalAs(UnmanagedType.IUnknown)] object pIPostDataUnk);
        /// <summary>
        /// Removes a result from the AssemblyMesh display in the graphics window, indicating that results need to recalculated
        /// </summary>
        [DispId(45)]
        void RemoveResult([In, MarshalAs(UnmanagedType.IDispatch)] object pAssMeshDisp);
        /// <summary>
        /// Removes all results
        /// </summary>
        [DispId(46)]
        void ClearResults();
        /// <summary>
        /// Get a pointer to the OnRefreshToolbar event object   
        /// </summary>
        [DispId( 47)]
        object OnRefreshToolbar
        { 
            // Returned as IDispatch so event sinks can be attached late-bound.
            [DispId(47)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Inserts a graphic label at the given position coordinates; labels are always drawn on top of all results
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DispId(48)]
        void InsertLabel([In] int labelId, [In] double x, [In] double y, [In] double z, [MarshalAs(UnmanagedType.BStr), In] string text);
        /// <summary>
        /// Removes a graphic tooltip label by id
        /// </summary>
        [DispId(49)]
        void RemoveLabel([In] int labelId);
        /// <summary>
        /// Removes all graphics tooltip labels
        /// </summary>
        [DispId(50)]
        void ClearLabels();
        /// <summary>
        /// Gets the IACT style model bounding box, which could be different from the Commands.IACTViewCmd.SetModelBoundingBox
        /// </summary>
        [DispId(51)]
        void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        /// <summary>
        /// allows to get less angle correction because the new UI uses exactly 4 viewsubwindows
        /// </summary>
        [DispId(52)]
        void SetUniqueRender([In] bool newVal);
        /// <summary>
        /// Get/set the graphics manager object context for the graphics object
        /// </summary>
        [DispId(53)]
        object GraphicsMgr {
            // The getter returns IDispatch, and the setter below expects an IDispatch parameter,
            // so the two directions stay symmetric.
            [DispId(53)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            // Both the marshaling and the DispId attributes apply to the setter. Moving either one
            // onto the getter would change the marshaling of the value returned.
            [param: In, MarshalAs(UnmanagedType.IDispatch)] 
            [DispId(53)]
            set;
        }
        /// <summary>
        /// Set the selection mode to box selection, draw special selection and reset the selection mode back to single
        /// </summary>
        [DispId(54)]
        void DrawSelectAll();
        /// <summary>
        /// Redraw the selection color for the existing selection "Geom" or "Mesh" only
        /// </summary>
        [DispId(55)]
        void DrawSpecial([In] int GeomOrMesh);
        /// <summary>
        /// Compute the IACT model bounding box , and set the solid model bounding box with those values
        /// </summary>
        [DispId(56)]
        void SetModelBoundingBox();
        /// <summary>
        /// Create the memory device
        /// </summary>
        [DispId(57)]
        void CreateCaptureStream();
        /// <summary>
        /// Free the memory device
        /// </summary>
        [DispId(58)]
        void RemoveCaptureStream();
        /// <summary>
        /// Get/Set the dimensions of the memory device
        /// </summary>
        [DispId(59)]
        int MemStreamHeight { [DispId(59)]
get; [DispId(59)]
[param: In]
set; }
        /// <summary>
        /// Pairs with MemStreamHeight. Both size the memory device created by CreateCaptureStream.
        /// </summary>
        [DispId(60)]
        int MemStreamWidth { [DispId(60)]
get; [DispId(60)]
[param: In]
set; }
        /// <summary>
        /// Opens the named file and starts recording with the given quality and frames per second.
        /// The bool result reports whether recording started. InternalCall is kept as declared; do
        /// not remove it without checking how the runtime binds these calls.
        /// </summary>
        [DispId( 62), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetAndStartRecordingAVI([MarshalAs(UnmanagedType.BStr)] string FileName, int Quality, int FPS);
        /// <summary>
        /// start using the current frame rate to record and compress the frames. 
        /// </summary>
        [DispId( 63), MethodImpl(MethodImplOptions.InternalCall)]
        bool StartRecordingAVI([MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Ends a recording begun by SetAndStartRecordingAVI or StartRecordingAVI.
        /// </summary>
        [DispId( 64), MethodImpl(MethodImplOptions.InternalCall)]
        void StopRecordingAVI();
        /// <summary>
        /// Returns true while a recording is active, including while it is paused.
        /// </summary>
        [DispId( 65), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRecordingAVI();
        /// <summary>
        /// allows to get the computed frame rate. 
        /// </summary>
        [DispId( 66), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetAVIFrameRate();
        /// <summary>
        /// gives the number of frames recorded. 
        /// </summary>
        [DispId( 67), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetAVIFrameRecorded();
        /// <summary>
        /// Elapsed time of the current recording, as a double.
        /// </summary>
        [DispId( 68), MethodImpl(MethodImplOptions.InternalCall)]
        double GetAVIRunningTime();
        /// <summary>
        /// Toggles between paused and recording. Call IsPausedAVI first to know which way it will
        /// switch.
        /// </summary>
        [DispId( 69), MethodImpl(MethodImplOptions.InternalCall)]
        void PauseOrResumeRecordingAVI();
        /// <summary>
        /// Returns true only while a recording is paused.
        /// </summary>
        [DispId( 70), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsPausedAVI();
    }
}
