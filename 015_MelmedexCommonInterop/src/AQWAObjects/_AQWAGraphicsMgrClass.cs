namespace Melmedex.Common.Interop.AQWAObjects {
    
    
    /// <summary>
    /// The class <c>_AQWAGraphicsMgrClass</c> is a public class that realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr"/> wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("68be4d0e-c851-4a1a-beee-0bf2f72de360")]
    public class _AQWAGraphicsMgrClass : Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr, Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper, Melmedex.Common.Interop.Gfx.IDSGraphics {
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GFX"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object GFX {
            // The getter has no C# body; the runtime calls the COM property under dispatch id 17
            // and returns the result as an untyped object wrapping an IDispatch pointer, so
            // callers must cast it to the interface they expect or use late binding. GFX has no
            // setter in this class, so managed code cannot replace the value through it.
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.AddGShape"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void AddGShape([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AQWAShapes.IGShape val);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.RemoveGShape"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void RemoveGShape([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AQWAShapes.IGShape val);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GShapeCount"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern uint GShapeCount {
            // The count comes from the COM object on every read, because the class has no field to
            // cache it. It is a uint while get_GShape takes an int index, so a loop such as for
            // (int i = 0; i < (int)GShapeCount; i++) needs the cast, and in an unchecked context a
            // count above int.MaxValue would turn negative under it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.get_GShape"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_GShape([System.Runtime.InteropServices.InAttribute()] int i);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.Attach"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void Attach([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispGfxWin);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CreateGFX"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void CreateGFX([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAppDisp);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.fullDraw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void fullDraw([System.Runtime.InteropServices.InAttribute()] ref int bRedraw);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GShapeRemoveNonMarked"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void GShapeRemoveNonMarked();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GShapeCleanMark"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void GShapeCleanMark();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetSceneDimension"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void SetSceneDimension([System.Runtime.InteropServices.InAttribute()] ref double Centre, [System.Runtime.InteropServices.InAttribute()] double MinX, [System.Runtime.InteropServices.InAttribute()] double MaxX, [System.Runtime.InteropServices.InAttribute()] double MinY, [System.Runtime.InteropServices.InAttribute()] double MaxY, [System.Runtime.InteropServices.InAttribute()] double MinZ, [System.Runtime.InteropServices.InAttribute()] double MaxZ);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CanLookAtPick"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern bool CanLookAtPick {
            // A bool crosses COM by default as a VARIANT_BOOL, which the marshaler turns into true
            // or false. There is no setter, so the flag can only change on the COM side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.UpdateGFXObjects"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void UpdateGFXObjects([System.Runtime.InteropServices.InAttribute()] bool mode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.Fit"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void Fit();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetIsoView"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        public virtual extern void SetIsoView();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClearGShapes"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void ClearGShapes();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SwitchSeaVis"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void SwitchSeaVis();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SeaVis"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern bool SeaVis {
            // The class also exposes SwitchSeaVis(), GetSeaVis() returning a uint and
            // SetSeaVis(uint), each under its own dispatch id. This property is only a bool getter
            // under id 33, so it reports no more than two values.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ProjectMgr"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern object ProjectMgr {
            // The getter returns the object as an IDispatch-backed object, so callers cast it or
            // bind late to reach its members.
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the assigned object in as an IDispatch pointer under the same
            // dispatch id 34; InAttribute means the value flows only into the COM call and nothing
            // is copied back.
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ShowSelectedGeomFromTree"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern bool ShowSelectedGeomFromTree {
            // The read and the write share dispatch id 35, so late-bound callers reach the same
            // COM property either way; the getter returns the flag as a bool.
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The assigned bool is sent in only. Nothing in this class triggers a redraw after the
            // change, so whether it shows depends on the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.save"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void save();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.resume"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void resume();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SavedTreeNode"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern uint SavedTreeNode {
            // SavedTreeNode is a uint, so it ranges from 0 to 4294967295 and holds no negative
            // ids; the getter reads it fresh from the COM object under dispatch id 38.
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing stores the value in the COM object only. The class keeps no copy, so a read
            // after a write returns whatever the COM side then reports.
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetPicked"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void SetPicked([System.Runtime.InteropServices.InAttribute()] uint pVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClearPicked"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void ClearPicked();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.gfxDraw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void gfxDraw();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.MeshisAdded"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern uint MeshisAdded {
            // MeshisAdded is a read-only uint under dispatch id 42. Each read asks the COM object
            // again, so a value read earlier may be out of date after other calls on this
            // instance.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.RegenerateMesh"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void RegenerateMesh();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.TimeLineControl"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern object TimeLineControl {
            // Returns the COM side's current value as an IDispatch-backed object; because the
            // declared type is object, nothing at compile time ties it to a particular interface.
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Assigning marshals the object as IDispatch under the same dispatch id 44, and a null
            // reference is passed as a null pointer.
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.AssociateRM"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern object AssociateRM {
            // Follows the same pattern as the other IDispatch properties: the getter yields an
            // object that callers cast or bind late.
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter under dispatch id 45 hands the object to COM in one direction only,
            // marshaled as IDispatch like the getter's result.
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.Clear"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CadLengthUnits"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern int CadLengthUnits {
            // CadLengthUnits is write-only: the property has only a set accessor, so reading it
            // does not compile and the current value cannot be queried through this class. It is a
            // plain int, the same type as the cadUnits parameter of SetRulerUnits.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.Gstream3d"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern object Gstream3d {
            // Gstream3d is marshaled as IUnknown, not IDispatch, so callers should cast the result
            // to a COM interface they know the object implements rather than rely on late binding.
            [System.Runtime.InteropServices.DispIdAttribute(48)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.NoUpdates"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern bool NoUpdates {
            // NoUpdates can only be set. Managed code cannot read back which state was last sent,
            // so callers that toggle it must track the value themselves.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.UserLengthUnits"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern int UserLengthUnits {
            // A write-only int like CadLengthUnits. The two use separate dispatch ids, 50 here and
            // 47 there, so setting one does not set the other through this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.MinResult"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern double MinResult {
            // MinResult is a read-only double fetched under dispatch id 51, and nothing here
            // checks it against MaxResult.
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.MinDeformation"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern double MinDeformation {
            // A read-only double under dispatch id 52. Doubles cross unchanged, so any NaN or
            // infinity the COM side returns reaches the caller as is.
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.MaxResult"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern double MaxResult {
            // The counterpart getter under dispatch id 53; comparing it with MinResult, for
            // example to form a span of MaxResult - MinResult, is left to the caller.
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.MaxDeformation"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern double MaxDeformation {
            // A read-only double under dispatch id 54, read fresh on each access because the class
            // has no field to cache it.
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.UpdateResultMesh"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void UpdateResultMesh([System.Runtime.InteropServices.InAttribute()] bool mode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.Draw2"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern void Draw2([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.gfxDraw2"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void gfxDraw2();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CreateCaptureStream"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void CreateCaptureStream();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.RemoveCaptureStream"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void RemoveCaptureStream();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.copySettings"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern void copySettings([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDest, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSrc, [System.Runtime.InteropServices.InAttribute()] int level, [System.Runtime.InteropServices.InAttribute()] bool bUpdate);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.HasDrawnStd"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool HasDrawnStd {
            // HasDrawnStd has only a setter, so managed code can pass the flag to the COM object
            // but cannot read it back here; the bool crosses as a COM boolean.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetACLE"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern bool GetACLE();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ReleaseACLE"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void ReleaseACLE();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClientMarkedActiveForLicenseTimeout"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void ClientMarkedActiveForLicenseTimeout();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClientActivityLockedForLicenseTimeout"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void ClientActivityLockedForLicenseTimeout();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClientActivityUnlockedForLicenseTimeout"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern void ClientActivityUnlockedForLicenseTimeout();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetPicked"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern uint GetPicked();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SwitchCableSeabedVis"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern void SwitchCableSeabedVis();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CableSeabedVis"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern bool CableSeabedVis {
            // A read-only bool. The only shown member that names cable seabed visibility and
            // changes anything is SwitchCableSeabedVis(), which takes no argument, so no member
            // here sets a chosen value directly.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(67)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CanSwitchCableSeabedVis"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern bool CanSwitchCableSeabedVis {
            // A read-only bool under dispatch id 68, separate from CableSeabedVis at 67; reading
            // one does not read the other.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetSeaVis"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern uint GetSeaVis();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetSeaVis"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern void SetSeaVis([System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.CanDoElementOutlines"/> property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern bool CanDoElementOutlines {
            // A read-only bool under dispatch id 71. The class evaluates nothing itself, so the
            // answer reflects the COM object at the moment of the read.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(71)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.LegacyHitPoint"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern uint LegacyHitPoint([System.Runtime.InteropServices.InAttribute()] ref float hitPoint, [System.Runtime.InteropServices.InAttribute()] ref float hitVector, [System.Runtime.InteropServices.InAttribute()] float radius, out float ActualPoint);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.AddBodyIDToLegacySelection"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern void AddBodyIDToLegacySelection([System.Runtime.InteropServices.InAttribute()] uint bodyID);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.ClearLegacySelection"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern void ClearLegacySelection();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetLegacySelectionSize"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern uint GetLegacySelectionSize();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetLegacySelectionItem"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern uint GetLegacySelectionItem([System.Runtime.InteropServices.InAttribute()] uint idx);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.AddLegacyBodyDrawn"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void AddLegacyBodyDrawn([System.Runtime.InteropServices.InAttribute()] uint bodyID);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.IsLegacyBodyDrawn"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern bool IsLegacyBodyDrawn([System.Runtime.InteropServices.InAttribute()] uint bodyID);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.GetModelBoundingBox"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetGeometricPositions"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void SetGeometricPositions();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.HighLightLegacy"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void HighLightLegacy([System.Runtime.InteropServices.InAttribute()] uint BodyID, [System.Runtime.InteropServices.InAttribute()] KAQWALegacyHighlightType HighlightingType);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetCurrentPropertyID"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern void SetCurrentPropertyID([System.Runtime.InteropServices.InAttribute()] int dispId);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.AQWAObjects.IAQWAGraphicsMgr.SetPositions"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern void SetPositions([System.Runtime.InteropServices.InAttribute()] KAQWADisplayPosition PositionToDisplay, [System.Runtime.InteropServices.InAttribute()] uint GeomID, [System.Runtime.InteropServices.InAttribute()] uint SelectedID, [System.Runtime.InteropServices.InAttribute()] bool SetPartPositions);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.Draw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.OnInit"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnInit([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIUnk);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.OnTerm"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTerm();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.Draw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] int numSelected, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object selectSet, [System.Runtime.InteropServices.InAttribute()] int deviceType);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.Draw2d"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw2d();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.DrawTransient"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawTransient();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.PartPropChanged"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PartPropChanged([System.Runtime.InteropServices.InAttribute()] uint partId, [System.Runtime.InteropServices.InAttribute()] uint prop, [System.Runtime.InteropServices.InAttribute()] uint _value);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.SetGStream"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGStream([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.SetGStream2d"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGStream2d([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.SetGStream3d"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGStream3d([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.GetGStream"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetGStream([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.GetGStream2D"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetGStream2D([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.CustomGfxObjects.IDrawWrapper.GetGStream3D"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetGStream3D([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pGStream);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GetModelBoundingBox"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        extern void Melmedex.Common.Interop.Gfx.IDSGraphics.GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RenderMode"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSGfxControl.DSRenderMode RenderMode {
            // RenderMode is typed as the DSRenderMode enum. Enums cross COM as their underlying
            // integer, so a value cast from an arbitrary number passes through unchecked. Unlike
            // the IAQWAGraphicsMgr members, this accessor carries no DispIdAttribute here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting sends the enum value in only. C# lets any integer be cast to the enum, and
            // nothing in this class rejects values outside its named members.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SetWindowSize"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetWindowSize([System.Runtime.InteropServices.InAttribute()] int width, [System.Runtime.InteropServices.InAttribute()] int height, [System.Runtime.InteropServices.InAttribute()] int iHorzRes, [System.Runtime.InteropServices.InAttribute()] int iVertRes);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_Drawable"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Drawable([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPart);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SetActiveParts"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveParts(uint dbId);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.TriadOn"/> property.
        /// </summary>
        public virtual extern int TriadOn {
            // TriadOn is an int, not a bool, so it can carry more than two values; the getter
            // returns whatever number the COM object holds.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes any int through unchanged. For example, an assigned 2 is not
            // reduced to 1, because no conversion happens on the managed side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Attach"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        extern void Melmedex.Common.Interop.Gfx.IDSGraphics.Attach([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGfxWindow);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Draw2"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        extern void Melmedex.Common.Interop.Gfx.IDSGraphics.Draw2([System.Runtime.InteropServices.InAttribute()] int drawID);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CameraMode"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSGfxControl.DSGfxDragMode CameraMode {
            // Reads the value as DSGfxDragMode; a number with no named member still arrives typed
            // as that enum.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the enum as its integer value in one direction, with no validation before the
            // call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.View"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.Gfx.PredefinedView View {
            // View reads back as the PredefinedView enum and, like the other enum properties, is
            // fetched fresh from COM on each access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Assigning a PredefinedView value forwards it to COM. This class does not call Redraw
            // or Refresh afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SelectionManager"/> property.
        /// </summary>
        public virtual extern object SelectionManager {
            // The getter returns an IDispatch-backed object, while the setter below takes its
            // value as IUnknown, so the two directions use different marshaling.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // Assignment marshals the object as IUnknown, so the COM side receives a plain
            // IUnknown pointer rather than the IDispatch that the getter hands back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EntityPickMode"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSGfxControl.DSGfxPickMode EntityPickMode {
            // EntityPickMode is a DSGfxPickMode enum. The class caches nothing, so every read is a
            // new COM call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the DSGfxPickMode value in only. EntityFilter is a separate
            // property, and this call does not touch it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EntityFilter"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSGfxControl.PickingFilter EntityFilter {
            // Read fresh from COM as a PickingFilter value. Combined or unnamed values survive the
            // trip because the marshaler copies the integer as is.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter forwards the filter unchanged and does not alter EntityPickMode.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Redraw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Redraw(int bRedraw);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnimationControl"/> property.
        /// </summary>
        public virtual extern object AnimationControl {
            // AnimationControl is read-only and returns an IDispatch-backed object; with no
            // setter, managed code cannot swap the reference.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnimationState_DEPRECATED"/> property.
        /// </summary>
        public virtual extern object AnimationState_DEPRECATED {
            // This getter marshals as IUnknown rather than IDispatch, unlike AnimationControl
            // above it, so the result needs a cast to a known interface.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ImageCaptureControl"/> property.
        /// </summary>
        public virtual extern object ImageCaptureControl {
            // Read-only. The result is declared as object, so nothing at compile time states which
            // interface it implements.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ResultPrefs"/> property.
        /// </summary>
        public virtual extern object ResultPrefs {
            // A read-only IDispatch-backed object on the IDSGraphics side; callers need a cast or
            // late binding to reach its members.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Scene"/> property.
        /// </summary>
        public virtual extern object Scene {
            // Scene is read-only here and is returned as an IDispatch-backed object with no typed
            // interface at compile time.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.setRotationalCenter"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setRotationalCenter();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SliceTool"/> property.
        /// </summary>
        public virtual extern object SliceTool {
            // A read-only IDispatch-backed object. With no matching setter, only the COM side
            // decides which object is returned.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.StreamMode"/> property.
        /// </summary>
        public virtual extern int StreamMode {
            // StreamMode is a plain int, so no enum in this class names its values; the getter
            // returns the number as COM reports it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the int in one direction, with no range check here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.MemStreamHeight"/> property.
        /// </summary>
        public virtual extern int MemStreamHeight {
            // MemStreamHeight is an int read from COM; zero or negative values come back as is,
            // with no check here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting the height does not set MemStreamWidth. The two are independent properties
            // and each must be assigned.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.MemStreamWidth"/> property.
        /// </summary>
        public virtual extern int MemStreamWidth {
            // The width counterpart of MemStreamHeight, read as an int on every access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The int width is sent in only. For a 1920 by 1080 target, for example, this setter
            // gets 1920 and MemStreamHeight gets 1080, in two separate calls.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawSelectAll"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawSelectAll();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddLabel"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern int AddLabel([System.Runtime.InteropServices.InAttribute()] int dbid, [System.Runtime.InteropServices.InAttribute()] int clsid, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsText, [System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RemoveLabel"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([System.Runtime.InteropServices.InAttribute()] int labelId);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.NativeLabelSupport"/> property.
        /// </summary>
        public virtual extern int NativeLabelSupport {
            // NativeLabelSupport is write-only; reading it does not compile, so callers cannot
            // query its current int value through this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EditSelectionSet"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EditSelectionSet([System.Runtime.InteropServices.InAttribute()] int dbID, [System.Runtime.InteropServices.InAttribute()] int selectionType = -1);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GfxWindow"/> property.
        /// </summary>
        public virtual extern object GfxWindow {
            // A read-only IDispatch-backed object that cannot be assigned through this property;
            // the explicit IDSGraphics.Attach takes a window object separately as IUnknown.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SetFontStyle"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFontStyle([System.Runtime.InteropServices.InAttribute()] int key, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FaceName, [System.Runtime.InteropServices.InAttribute()] int Weight, [System.Runtime.InteropServices.InAttribute()] int Orientation, [System.Runtime.InteropServices.InAttribute()] int Height, [System.Runtime.InteropServices.InAttribute()] int Width, [System.Runtime.InteropServices.InAttribute()] byte Italic);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.HideLegend"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideLegend();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RulerVisibility"/> property.
        /// </summary>
        public virtual extern int RulerVisibility {
            // RulerVisibility is an int, not a bool, so it can carry values beyond 0 and 1; the
            // getter returns the number untouched.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting forwards the int. It is separate from SetRulerUnits, which takes the units
            // as two ints in its own call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SetRulerUnits"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRulerUnits([System.Runtime.InteropServices.InAttribute()] int cadUnits, [System.Runtime.InteropServices.InAttribute()] int userUnits);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.LegendVisibility"/> property.
        /// </summary>
        public virtual extern int LegendVisibility {
            // LegendVisibility reads as an int. HideLegend() is a separate method with its own
            // call, and this class does not link the two.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the int visibility in one direction, with no check on its value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.PreferenceMgr"/> property.
        /// </summary>
        public virtual extern object PreferenceMgr {
            // PreferenceMgr is write-only and marshals its value as IDispatch; the object handed
            // in cannot be read back through this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DeformationAutoScaleFactor"/> property.
        /// </summary>
        public virtual extern double DeformationAutoScaleFactor {
            // A read-only double. The class neither computes nor scales it, so any value, zero
            // included, comes straight from COM.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.MagnifyViewPort"/> property.
        /// </summary>
        public virtual extern object MagnifyViewPort {
            // A read-only IDispatch-backed object; cast it or use late binding to reach its
            // members.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SequencerVisibility"/> property.
        /// </summary>
        public virtual extern int SequencerVisibility {
            // SequencerVisibility is an int getter; like the other visibility ints, it can carry
            // values other than 0 and 1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sets the int in one direction. Nothing here redraws afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SequencerGraph"/> property.
        /// </summary>
        public virtual extern object SequencerGraph {
            // A read-only IDispatch-backed object with no setter, so only the COM side supplies
            // it.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Camera"/> property.
        /// </summary>
        public virtual extern object Camera {
            // Camera is marshaled as IUnknown and has no setter, so callers cast the result to the
            // COM interface they expect.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.WB"/> property.
        /// </summary>
        public virtual extern object WB {
            // Returned as an IUnknown-backed object, so a cast to a known interface is needed
            // before use.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter sends the value as an IUnknown pointer, the same marshaling as the
            // getter, so both directions deal in plain IUnknown.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.setisoview"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setisoview([System.Runtime.InteropServices.InAttribute()] int iview);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnimationSeqMode"/> property.
        /// </summary>
        public virtual extern int AnimationSeqMode {
            // AnimationSeqMode is an int read from COM on every access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the int mode. This class does no mapping to named modes.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CappedIsoRedraw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CappedIsoRedraw([System.Runtime.InteropServices.InAttribute()] int mode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ActiveTab"/> property.
        /// </summary>
        public virtual extern int ActiveTab {
            // ActiveTab is write-only: the int goes to COM, but no getter exists to report the
            // current value afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompositeTimeline"/> property.
        /// </summary>
        public virtual extern object CompositeTimeline {
            // A read-only IDispatch-backed object; managed code cannot replace the reference.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompositeGrid"/> property.
        /// </summary>
        public virtual extern object CompositeGrid {
            // A read-only IDispatch-backed object, read fresh from COM on each access.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3dstring"/> property.
        /// </summary>
        public virtual extern string anno3dstring {
            // anno3dstring returns a BStr, which the marshaler converts to a managed string and
            // frees, so callers get an ordinary string with no COM memory to release.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter marshals the string as a BStr for the duration of the call only; a null
            // string is sent as a null BStr.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CutPlaneTool"/> property.
        /// </summary>
        public virtual extern object CutPlaneTool {
            // A read-only IDispatch-backed object, declared as object, so no interface is checked
            // at compile time.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_DisplayMode"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_DisplayMode([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBDisplayModeType type);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_DisplayMode"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_DisplayMode([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBDisplayModeType type, [System.Runtime.InteropServices.InAttribute()] int pVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3dvisibility"/> property.
        /// </summary>
        public virtual extern int anno3dvisibility {
            // anno3dvisibility is an int getter, separate from AnnotationVisibility, which has its
            // own accessors.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the int in one direction; it does not change AnnotationVisibility through
            // this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.TriadVisFromRegistry"/> property.
        /// </summary>
        public virtual extern bool TriadVisFromRegistry {
            // TriadVisFromRegistry is a read-only bool beside TriadOn, which is a read-write int.
            // Reading this property does not change TriadOn.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.LegendVisFromRegistry"/> property.
        /// </summary>
        public virtual extern bool LegendVisFromRegistry {
            // A read-only bool with no setter, separate from the read-write int LegendVisibility.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayModeVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int DisplayModeVisFromRegistry {
            // A read-only int. There is no setter, so this value can only come from the COM side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.UserAnnotationVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int UserAnnotationVisFromRegistry {
            // A read-only int, read fresh on each access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3dgridline"/> property.
        /// </summary>
        public virtual extern uint anno3dgridline {
            // anno3dgridline is a uint, so it cannot be negative. setannoselbygrid takes an int,
            // so passing this value to it needs a cast.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the uint in one direction; the type allows values above int.MaxValue.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.setannoselbygrid"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setannoselbygrid([System.Runtime.InteropServices.InAttribute()] int iannogridline);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.setnewanno3dtext"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setnewanno3dtext([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3dgridrowcount"/> property.
        /// </summary>
        public virtual extern int anno3dgridrowcount {
            // A read-only int count. The get_anno3dgridrowtext, get_anno3dgridrowtime,
            // get_anno3dgridrowtreeID and get_anno3dgridrowtreetext methods all take an int
            // rownumber, so a loop bounded by this count needs no cast.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_anno3dgridrowtext"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_anno3dgridrowtext([System.Runtime.InteropServices.InAttribute()] int rownumber);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_anno3dgridrowtime"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_anno3dgridrowtime([System.Runtime.InteropServices.InAttribute()] int rownumber);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_anno3dgridrowtreeID"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_anno3dgridrowtreeID([System.Runtime.InteropServices.InAttribute()] int rownumber);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_anno3dgridrowtreetext"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_anno3dgridrowtreetext([System.Runtime.InteropServices.InAttribute()] int rownumber);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3dpickmode"/> property.
        /// </summary>
        public virtual extern int anno3dpickmode {
            // anno3dpickmode is an int getter, independent of the enum-typed EntityPickMode.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The int is sent as is; no enum applies to it in this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ViewShadedSurfacesEdgesVisibility"/> property.
        /// </summary>
        public virtual extern bool ViewShadedSurfacesEdgesVisibility {
            // Read as a bool from COM. It is separate from ViewShadedSurfacesVisibility and
            // ViewWireframeVisibility, each of which has its own accessors.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting it changes only this flag through this class; the other two view flags must
            // be set separately.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ViewShadedSurfacesVisibility"/> property.
        /// </summary>
        public virtual extern bool ViewShadedSurfacesVisibility {
            // The getter for the shaded-surfaces flag, fetched from COM as a bool.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool. Nothing in this class redraws afterwards.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ViewWireframeVisibility"/> property.
        /// </summary>
        public virtual extern bool ViewWireframeVisibility {
            // The wireframe flag getter, read as a bool on each access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the wireframe flag. Setting all three view flags takes three separate
            // setters, run in whatever order the caller writes them.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Sort3dAnnobyTime"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort3dAnnobyTime([System.Runtime.InteropServices.InAttribute()] int ascendordescend);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Sort3dAnnobyText"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort3dAnnobyText([System.Runtime.InteropServices.InAttribute()] int ascendordescend, [System.Runtime.InteropServices.InAttribute()] int labelortree);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GfxUtility"/> property.
        /// </summary>
        public virtual extern object GfxUtility {
            // GfxUtility is marshaled as IUnknown and is read-only; cast the result to a known
            // interface before use.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompositeDisplay"/> property.
        /// </summary>
        public virtual extern object CompositeDisplay {
            // CompositeDisplay returns an IUnknown-backed object, while CompositeDisplayDisp
            // further down returns an IDispatch-backed one; callers choose the one that matches
            // how they plan to bind.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SetActiveScopeWindow"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveScopeWindow([System.Runtime.InteropServices.InAttribute()] int iWindow, [System.Runtime.InteropServices.InAttribute()] int iMode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.anno3disadd"/> property.
        /// </summary>
        public virtual extern int anno3disadd {
            // anno3disadd is an int getter with no setter, so it only reports what the COM side
            // holds.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddAnnoItemDS"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAnnoItemDS();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ConnectionWindowsVisible"/> property.
        /// </summary>
        public virtual extern bool ConnectionWindowsVisible {
            // Reads the bool through the IDSGraphics side; no DispIdAttribute is set on these
            // accessors here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction. Nothing is cached, so a later read asks COM again.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_Info"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsInfoType type);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_Info"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Info([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsInfoType type, [System.Runtime.InteropServices.InAttribute()] int pVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompositeDisplayDisp"/> property.
        /// </summary>
        public virtual extern object CompositeDisplayDisp {
            // The IDispatch-marshaled counterpart to CompositeDisplay; both properties are
            // read-only.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SyncWindows"/> property.
        /// </summary>
        public virtual extern bool SyncWindows {
            // SyncWindows reads as a bool. SyncViewports, near the end of the class, is a separate
            // property with its own accessors.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting SyncWindows does not set SyncViewports through this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayAnimationFrameMarkers"/> property.
        /// </summary>
        public virtual extern bool DisplayAnimationFrameMarkers {
            // A bool getter, read fresh from COM.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool; the class adds no side effects to the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawExtendToInstances"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawExtendToInstances();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawMeshInformation"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawMeshInformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piAnsInformationDisp);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddToSelectionSet"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddToSelectionSet([System.Runtime.InteropServices.InAttribute()] int dbID, [System.Runtime.InteropServices.InAttribute()] int selectionType = -1);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GizmoManager"/> property.
        /// </summary>
        public virtual extern object GizmoManager {
            // A read-only IDispatch-backed object with no setter, so the object comes only from
            // COM.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.TransformIndex"/> property.
        /// </summary>
        public virtual extern int TransformIndex {
            // TransformIndex is an int. The class does not bound it, so negative values read back
            // unchanged.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any int is passed through; for example, -1 reaches COM as -1, with no check here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Refresh"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnNeedRefresh"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNeedRefresh {
            // Returns the typed IAnsDelegate interface, which the marshaler obtains from the COM
            // object. There is no setter, so callers use the returned object rather than replace
            // it.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnNewPart"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNewPart {
            // Same shape as OnNeedRefresh: a read-only IAnsDelegate returned as a typed interface.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnPostRedraw"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPostRedraw {
            // A read-only IAnsDelegate; callers cannot assign a different delegate object through
            // this property.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnAnimateNotify"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAnimateNotify {
            // A read-only IAnsDelegate marshaled as a typed interface and fetched fresh on each
            // read.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnUpdateTreeContext"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateTreeContext {
            // A read-only IAnsDelegate. Because it is typed, its members can be called without
            // late binding.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnRefreshTree"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshTree {
            // Returns IAnsDelegate as a typed interface; no setter exists.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnRefreshToolbars"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshToolbars {
            // A read-only IAnsDelegate with the same Interface marshaling as the other On getters.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.OnAnnotationsUpdated"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAnnotationsUpdated {
            // The last of the On getters here; like the rest, it returns IAnsDelegate and has no
            // setter.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnnotationVisibility"/> property.
        /// </summary>
        public virtual extern int AnnotationVisibility {
            // AnnotationVisibility is an int getter, distinct from anno3dvisibility.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the int. RescaleAnnotation() is a separate call and is not made here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RescaleAnnotation"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RescaleAnnotation();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.runPostOnProbes"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void runPostOnProbes([System.Runtime.InteropServices.InAttribute()] uint envId, [System.Runtime.InteropServices.InAttribute()] int iNeedHistory);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.updatePartDrawableTransform"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void updatePartDrawableTransform([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPart, [System.Runtime.InteropServices.InAttribute()] ref double pMat4x4);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.IsAeroGlassSet"/> property.
        /// </summary>
        public virtual extern bool IsAeroGlassSet {
            // A read-only bool returned by COM; the class queries nothing itself.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.NotifyCode"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NotifyCode(Melmedex.Common.Interop.Gfx.GraphicsNotifyCode notifyCode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.displayVisibleElements"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void displayVisibleElements([System.Runtime.InteropServices.InAttribute()] int iObjectId);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ProbeLabelsCount"/> property.
        /// </summary>
        public virtual extern int ProbeLabelsCount {
            // ProbeLabelsCount is a read-only int. get_ProbeLabelsXYZ takes an int indexLabel, so
            // a loop bounded by this count feeds it without a cast.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_ProbeLabelsXYZ"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_ProbeLabelsXYZ([System.Runtime.InteropServices.InAttribute()] int indexLabel, [System.Runtime.InteropServices.InAttribute()] int indexCoord);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawSelection"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawSelection();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EdgeConnectionUseBodyColor"/> property.
        /// </summary>
        public virtual extern bool EdgeConnectionUseBodyColor {
            // A bool getter on the IDSGraphics side, read from COM each time.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction. It does not go through the per-connection
            // set_EdgeConnectionVisibility or set_EdgeConnectionThickness methods.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_EdgeConnectionVisibility"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_EdgeConnectionVisibility([System.Runtime.InteropServices.InAttribute()] int indexConnection);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_EdgeConnectionVisibility"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EdgeConnectionVisibility([System.Runtime.InteropServices.InAttribute()] int indexConnection, [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_EdgeConnectionThickness"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_EdgeConnectionThickness([System.Runtime.InteropServices.InAttribute()] int indexConnection);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_EdgeConnectionThickness"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EdgeConnectionThickness([System.Runtime.InteropServices.InAttribute()] int indexConnection, [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowFacesConnect"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowFacesConnect();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CountFacesConnect"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CountFacesConnect([System.Runtime.InteropServices.InAttribute()] int partId, [System.Runtime.InteropServices.InAttribute()] int topopId);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SingleColorEdges"/> property.
        /// </summary>
        public virtual extern bool SingleColorEdges {
            // A bool getter. EdgeColoring, further down, is a separate enum property.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool; the class does not adjust EdgeColoring when this changes.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.MeshJunctionAffectShellDisplay"/> property.
        /// </summary>
        public virtual extern bool MeshJunctionAffectShellDisplay {
            // A bool getter, read from COM on each access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool with InAttribute, so no value is copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowVertices"/> property.
        /// </summary>
        public virtual extern bool ShowVertices {
            // ShowVertices reads as a single bool. The close-vertices flags are reached per
            // GraphicsShowVerticesType through get_ShowCloseVertices and set_ShowCloseVertices
            // instead.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting it sends one bool and does not touch the per-type close-vertices flags.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShellEdgeVisualization"/> property.
        /// </summary>
        public virtual extern bool ShellEdgeVisualization {
            // A bool getter on the IDSGraphics side, read fresh each time.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool; this class issues no redraw after it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddAddinGfx"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAddinGfx([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pWBAddinGfx);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RemoveAddinGfx"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAddinGfx([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pWBAddinGfx);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ClearAddinGfx"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearAddinGfx();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RegisterAddinGfxForEvents"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RegisterAddinGfxForEvents([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWBAddinGfx, Melmedex.Common.Interop.Gfx._ePassingEventsArgumentsDS eOption);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.UnregisterAddinGfxForEvents"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnregisterAddinGfxForEvents([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWBAddinGfx);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowMesh"/> property.
        /// </summary>
        public virtual extern bool ShowMesh {
            // ShowMesh reads as a bool; AutomaticMeshVisibility is a separate read-only bool.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool. AutomaticMeshVisibility has no setter, so it cannot be changed
            // alongside this one here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ThickAnnotationLine"/> property.
        /// </summary>
        public virtual extern bool ThickAnnotationLine {
            // A bool getter, read fresh from COM.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction, with nothing copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayDampedModalAnimation"/> property.
        /// </summary>
        public virtual extern bool DisplayDampedModalAnimation {
            // A bool getter on the IDSGraphics side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool. It does not change TimeDecayNumCycles, which is set separately.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ResetBodyColors"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetBodyColors();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.TimeDecayNumCycles"/> property.
        /// </summary>
        public virtual extern int TimeDecayNumCycles {
            // TimeDecayNumCycles is an int; zero or negative values read back unchanged because
            // nothing here checks them.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Passes the int through; for example, 3 reaches COM as 3.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.PickType"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSGfxControl.DSGfxPickType PickType {
            // PickType reads as a DSGfxPickType enum, a different type from the DSGfxPickMode used
            // by EntityPickMode.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sets the enum as its integer value; EntityPickMode is not changed by this.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowCoordSys"/> property.
        /// </summary>
        public virtual extern bool ShowCoordSys {
            // A bool getter. CheckCoordSysByHitPoint is a separate method and does not read this
            // property here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawFaceMode"/> property.
        /// </summary>
        public virtual extern int DrawFaceMode {
            // DrawFaceMode is an int rather than an enum, so its values are plain numbers in this
            // class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The int goes to COM without any check.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CreateSlicePlane"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateSlicePlane([System.Runtime.InteropServices.InAttribute()] int dbSurfaceID);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowEdgeDirection"/> property.
        /// </summary>
        public virtual extern bool ShowEdgeDirection {
            // A bool getter, read fresh from COM.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EnableActiveSlices"/> property.
        /// </summary>
        public virtual extern bool EnableActiveSlices {
            // A bool getter. CreateSlicePlane is a separate method on the same interface.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool. No slice plane is created by this call in this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ModelViews"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.Gfx.IModelView ModelViews {
            // ModelViews returns the typed IModelView interface, which the marshaler obtains from
            // the COM object, so callers can call its members directly.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnimateScaleFactorFixed"/> property.
        /// </summary>
        public virtual extern bool AnimateScaleFactorFixed {
            // A bool getter, read fresh from COM.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.VariableData"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.Gfx.IVariableData VariableData {
            // VariableData returns the typed IVariableData interface and has no setter.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AutomaticMeshVisibility"/> property.
        /// </summary>
        public virtual extern bool AutomaticMeshVisibility {
            // A read-only bool with no setter, unlike ShowMesh.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnnotationPref"/> property.
        /// </summary>
        public virtual extern int AnnotationPref {
            // AnnotationPref is write-only, so its int cannot be read back. AnnotationPrefApply is
            // a separate write-only int.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.PointMassSliderVal"/> property.
        /// </summary>
        public virtual extern int PointMassSliderVal {
            // A write-only int. Reading it does not compile, so callers who need the last value
            // must keep their own copy.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SpringSliderVal"/> property.
        /// </summary>
        public virtual extern int SpringSliderVal {
            // A write-only int with the same shape as PointMassSliderVal, but as its own member.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AnnotationPrefApply"/> property.
        /// </summary>
        public virtual extern int AnnotationPrefApply {
            // A write-only int. Setting AnnotationPref and setting AnnotationPrefApply are two
            // separate COM calls, made in whatever order the caller writes them.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RandomColors"/> property.
        /// </summary>
        public virtual extern bool RandomColors {
            // A bool getter, read fresh from COM; ResetBodyColors() is a separate method.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool; this class does not call ResetBodyColors() as part of it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CheckCoordSysByHitPoint"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckCoordSysByHitPoint([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIUnk, [System.Runtime.InteropServices.InAttribute()] double tol_dist, [System.Runtime.InteropServices.InAttribute()] double tol_angle, out Melmedex.Common.Interop.Gfx.CoordSysHitPointMode emode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayUnscopedBodiesFromRegistry"/> property.
        /// </summary>
        public virtual extern int DisplayUnscopedBodiesFromRegistry {
            // A read-only int with no setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ContactCorrectionIndex"/> property.
        /// </summary>
        public virtual extern int ContactCorrectionIndex {
            // ContactCorrectionIndex is an int, and the class does not bound it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any int is passed in unchanged.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_InfoDouble"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_InfoDouble([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsInfoDoubleType type);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_InfoDouble"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InfoDouble([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsInfoDoubleType type, [System.Runtime.InteropServices.InAttribute()] double dVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.Export3DFile"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Export3DFile([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, [System.Runtime.InteropServices.InAttribute()] int type);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_ShowCloseVertices"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ShowCloseVertices([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.GraphicsShowVerticesType svtype, [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_ShowCloseVertices"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_ShowCloseVertices([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.GraphicsShowVerticesType svtype);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawPartDuringMeshing"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawPartDuringMeshing([System.Runtime.InteropServices.InAttribute()] uint ulPartId, [System.Runtime.InteropServices.InAttribute()] uint ulTopoId, [System.Runtime.InteropServices.InAttribute()] bool bShouldDraw);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DoAction"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoAction([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsActionCode eActionCode, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.EdgeColoring"/> property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.Gfx.EdgeColoringType EdgeColoring {
            // EdgeColoring reads as the EdgeColoringType enum; a number with no named member still
            // comes back typed as that enum.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sets the enum value in one direction; SingleColorEdges is not changed here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SaveAllImagesTest"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAllImagesTest([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathname);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SaveImage"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveImage([System.Runtime.InteropServices.InAttribute()] int drawID, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathname);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompareImage"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object CompareImage([System.Runtime.InteropServices.InAttribute()] int drawID, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathnameOrig, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathname, [System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.CompareImageOptions cio);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DrawWBSelectedMeshEntitiesWithFEA"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawWBSelectedMeshEntitiesWithFEA([System.Runtime.InteropServices.InAttribute()] bool vbRelaxedMode);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SelectFEByIDCollection"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SelectFEByIDCollection(Melmedex.Common.Interop.Gfx.SelMeshEntityType eType, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pUIntColl);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddBoxByCsys"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.DSPartMgr.IPmPart AddBoxByCsys([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsname, [System.Runtime.InteropServices.InAttribute()] int csysID, [System.Runtime.InteropServices.InAttribute()] double x1, [System.Runtime.InteropServices.InAttribute()] double y1, [System.Runtime.InteropServices.InAttribute()] double z1, [System.Runtime.InteropServices.InAttribute()] double x2, [System.Runtime.InteropServices.InAttribute()] double y2, [System.Runtime.InteropServices.InAttribute()] double z2);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.AddBox"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.DSPartMgr.IPmPart AddBox([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsname, [System.Runtime.InteropServices.InAttribute()] ref double pOrigin, [System.Runtime.InteropServices.InAttribute()] ref double pXaxis, [System.Runtime.InteropServices.InAttribute()] ref double pYaxiz, [System.Runtime.InteropServices.InAttribute()] ref double pZAxis, [System.Runtime.InteropServices.InAttribute()] ref double pSizes);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_Anno3DGridRowInfoByType"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Anno3DGridRowInfoByType([System.Runtime.InteropServices.InAttribute()] int rownumber, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.LabelsInfo li);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_Anno3DGridRowInfoByType"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Anno3DGridRowInfoByType([System.Runtime.InteropServices.InAttribute()] int rownumber, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.LabelsInfo li, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ExportAVZFile"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportAVZFile([System.Runtime.InteropServices.InAttribute()] int drawID, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DoActionColl"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoActionColl([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsActionCollCode actionCollCode, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pVal);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GetSelectedNewAnnoHitDetectInfo"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetSelectedNewAnnoHitDetectInfo();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_InfoFromRegistry"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_InfoFromRegistry([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsInfoType type);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.displayWorksheetItem"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void displayWorksheetItem([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.WBGraphicsWorksheetType type, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GenerateStartSupportFaces"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateStartSupportFaces([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSelect, [System.Runtime.InteropServices.InAttribute()] uint bodyId, [System.Runtime.InteropServices.InAttribute()] double dblTolAngleDegress, [System.Runtime.InteropServices.InAttribute()] double dblZStop);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SaveFigureSettings"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveFigureSettings([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ResumeFigureSettings"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFigureSettings([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.KeyframeAnimationUtility"/> property.
        /// </summary>
        public virtual extern object KeyframeAnimationUtility {
            // A read-only IUnknown-backed object; cast it to a known interface before use.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ClearMeshPart"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearMeshPart([System.Runtime.InteropServices.InAttribute()] uint protoId, [System.Runtime.InteropServices.InAttribute()] bool vbCleanUpPart);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompareImageACT"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl CompareImageACT([System.Runtime.InteropServices.InAttribute()] int drawID, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathnameOrig, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathname, [System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.CompareImageOptions cio);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GetActiveCameraStateCommands"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetActiveCameraStateCommands();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RecreateMesh"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RecreateMesh();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompareImageWithoutExport"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl CompareImageWithoutExport([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tag, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathnameOrig, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pathname, [System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.CompareImageOptions cio);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SyncViewports"/> property.
        /// </summary>
        public virtual extern bool SyncViewports {
            // SyncViewports reads as a bool, separate from SyncWindows.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction; it does not set SyncWindows.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.UpdateScreenFontSize"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateScreenFontSize([System.Runtime.InteropServices.InAttribute()] double magnification);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.GetIMSelectedZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIMSelectedZonelets([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppPartIds, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppZoneletIds, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppZoneletTypes);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ClearIMSelectedZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearIMSelectedZonelets();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.CompareTwoImages"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl CompareTwoImages([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath1, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath2, [System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.CompareImageOptions cio);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_SketchEditorToggleButton"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_SketchEditorToggleButton([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.DSSketchEditorButton eButton);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_SketchEditorToggleButton"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SketchEditorToggleButton([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.DSSketchEditorButton eButton, [System.Runtime.InteropServices.InAttribute()] bool vbNewToggleState);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_SketchEditorButtonValid"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_SketchEditorButtonValid([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.DSSketchEditorButton eButton);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.HideIMSelectedZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideIMSelectedZonelets();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ShowAllZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowAllZonelets();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SelectIMZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SelectIMZonelets([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pPartIds, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pZoneletIds, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pZoneletTypes);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.BatchLegend"/> property.
        /// </summary>
        public virtual extern object BatchLegend {
            // A read-only IUnknown-backed object, so a cast to a known interface is needed before
            // use.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.PickedPoint"/> property.
        /// </summary>
        public virtual extern float[] PickedPoint {
            // The return is marshaled as a C-style array with SizeConst=3, so the marshaler builds
            // a float[] of exactly three elements, indices 0 to 2, from what COM returns. That
            // length comes from this attribute, not from the COM side.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ElementIDsByMaterialID"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ElementIDsByMaterialID([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string matID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray elemIDs, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray numNodesPerElements);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.NodeIDsByMaterialID"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NodeIDsByMaterialID([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string matID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray nodeIDs);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.BuildOffsetPaths"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void BuildOffsetPaths([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoIdList1, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoIdList2, [System.Runtime.InteropServices.InAttribute()] uint iDivisions, [System.Runtime.InteropServices.InAttribute()] uint icntPaths, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.Out()] ref int numTotalPoints, [System.Runtime.InteropServices.Out()] System.IntPtr points, [System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.Out()] ref Melmedex.Common.Interop.OffsetPathGeoInfo.OffsetPathGeoInfo offsetPathInfo);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ResetWithSnapshot"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetWithSnapshot();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RenderText"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RenderText([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text, [System.Runtime.InteropServices.InAttribute()] float x, [System.Runtime.InteropServices.InAttribute()] float y);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.HideIMNonselectedZonelets"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideIMNonselectedZonelets();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.InvertIMZoneletVisibility"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InvertIMZoneletVisibility();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.IsAdvancedRenderingSupported"/> property.
        /// </summary>
        public virtual extern bool IsAdvancedRenderingSupported {
            // A read-only bool with no setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SnapshotRequired"/> property.
        /// </summary>
        public virtual extern bool SnapshotRequired {
            // SnapshotRequired is write-only. ResetWithSnapshot() is a separate method, and
            // setting this property does not call it.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayModeBeamVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int DisplayModeBeamVisFromRegistry {
            // A read-only int, one of the FromRegistry getters; none of them has a setter here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayModeShellVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int DisplayModeShellVisFromRegistry {
            // A read-only int on the IDSGraphics side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.DisplayModeSPHVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int DisplayModeSPHVisFromRegistry {
            // A read-only int, read fresh on each access.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.RemotePointConnectionsVisFromRegistry"/> property.
        /// </summary>
        public virtual extern int RemotePointConnectionsVisFromRegistry {
            // A read-only int with no setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ZoomToWeld"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToWeld();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.SeamWeldReview"/> property.
        /// </summary>
        public virtual extern bool SeamWeldReview {
            // SeamWeldReview reads as a bool; ZoomToWeld() is a separate method.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the bool in one direction; it does not call ZoomToWeld() in this class.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.LabelManager"/> property.
        /// </summary>
        public virtual extern object LabelManager {
            // A read-only IUnknown-backed object, distinct from the AddLabel and RemoveLabel
            // methods.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.UserTransactionAwareRedraw"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UserTransactionAwareRedraw();
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.get_Anno3DGridRowIntInfoByType"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Anno3DGridRowIntInfoByType([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.LabelsIntInfo labelInfoType);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.set_Anno3DGridRowIntInfoByType"/> method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Anno3DGridRowIntInfoByType([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.LabelsIntInfo labelInfoType, [System.Runtime.InteropServices.InAttribute()] int info);
        
        /// <summary>
        /// Realizes the <see cref="Melmedex.Common.Interop.Gfx.IDSGraphics.ExternalMeshPresent"/> property.
        /// </summary>
        public virtual extern bool ExternalMeshPresent {
            // A read-only bool. It is the last member of the class and, like every other member,
            // is served by the COM object through an InternalCall extern.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
