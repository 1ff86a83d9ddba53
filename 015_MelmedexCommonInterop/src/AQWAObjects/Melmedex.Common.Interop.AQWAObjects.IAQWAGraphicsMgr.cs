/*
 * Declares the dual COM interface through which managed code calls a native object identified by
 * the GUID below, with members named for shape lists, drawing and view commands, picking,
 * visibility switches, unit settings, result ranges and a legacy selection. No member has a
 * managed body: every call goes through the runtime wrapper to the COM object, so all state lives
 * on the native side. Because the interface is dual, a call binds either to a vtable slot, which
 * follows declaration order, or by DispId through IDispatch. Nothing here enforces an order of
 * calls; any sequence the members need is kept by the native object.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the GUID the interface ID requested when a COM object is cast
    /// to this type, so the cast fails with InvalidCastException if the object does not support it.
    /// InterfaceIsDual places the members' vtable slots after IDispatch's own slots, in the order
    /// declared here, so inserting, removing or reordering members shifts every later slot even
    /// when the DispIds are kept.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("600024b1-c5bc-46bc-93db-9e58a8bc7dbf")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAGraphicsMgr
    {

        /// <summary>
        /// Read-only here: only a getter is declared, so assigning GFX from C# does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        object GFX
        {
            // The returned interface pointer is marshalled as IDispatch and arrives as a plain
            // object, so callers either cast it to a specific COM interface or call it late bound.
            [return:
            global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(17)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The shape crosses as an IGShape interface pointer, and the In marshalling means nothing
        /// is copied back to the caller after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddGShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AQWAShapes.IGShape val);

        /// <summary>
        /// Marshalled the same way as AddGShape, so the object passed must be exposed to COM as
        /// IGShape; what happens for a shape that was never added is decided by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveGShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AQWAShapes.IGShape val);

        /// <summary>
        /// The count is unsigned while get_GShape takes a signed int index, so a loop over the
        /// shapes needs a conversion, and a count above int.MaxValue has no valid index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        uint GShapeCount
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Declared as a method rather than an indexed property, so C# callers write get_GShape(i);
        /// the result comes back as IDispatch, and casting it to IGShape queries the object for
        /// that interface.
        /// </summary>
        [return:
        global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object get_GShape([global::System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// The window argument must be a COM object that exposes IDispatch; a managed object passed
        /// here is exposed to the native side through the runtime's COM wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Attach([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispGfxWin);

        /// <summary>
        /// Takes an application object as IDispatch, marshalled in the same way as the Attach
        /// argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateGFX([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAppDisp);

        /// <summary>
        /// The flag is an int passed by reference, so the native side gets the address of a 32-bit
        /// variable rather than a COM boolean, and the caller must pass a variable, not a literal.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void fullDraw([global::System.Runtime.InteropServices.InAttribute()] ref int bRedraw);

        /// <summary>
        /// Takes no arguments, so which shapes count as marked is held entirely in the native
        /// object's state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GShapeRemoveNonMarked();

        /// <summary>
        /// Also argument-free; it acts only on the mark state the native object holds for its
        /// shapes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GShapeCleanMark();

        /// <summary>
        /// The centre is passed by reference as the address of a double, followed by the bounds as
        /// min/max pairs per axis (MinX, MaxX, MinY, ...). GetModelBoundingBox returns the three
        /// minima first and then the three maxima, so copying its outputs into this call requires
        /// reordering: its second output, ymin, becomes the fourth argument here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSceneDimension([global::System.Runtime.InteropServices.InAttribute()] ref double Centre, [global::System.Runtime.InteropServices.InAttribute()] double MinX, [global::System.Runtime.InteropServices.InAttribute()] double MaxX, [global::System.Runtime.InteropServices.InAttribute()] double MinY, [global::System.Runtime.InteropServices.InAttribute()] double MaxY, [global::System.Runtime.InteropServices.InAttribute()] double MinZ, [global::System.Runtime.InteropServices.InAttribute()] double MaxZ);

        /// <summary>
        /// Read-only flag computed by the native object; there is no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        bool CanLookAtPick
        {
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A C# bool on a COM interface is marshalled by default as VARIANT_BOOL, which is also how
        /// UpdateResultMesh and the other bool members cross the boundary.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateGFXObjects([global::System.Runtime.InteropServices.InAttribute()] bool mode);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect shows only in the native object's
        /// state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Fit();

        /// <summary>
        /// DispId 86 sits between 30 and 31 in the declaration, so late-bound calls use 86 while
        /// the vtable slot follows this position. Moving the member to sort by DispId would change
        /// the slot of every member that follows it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(86)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIsoView();

        /// <summary>
        /// A separate member from Clear at DispId 46; the two go to distinct native entry points.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(31)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearGShapes();

        /// <summary>
        /// Takes no value; reading SeaVis afterwards is the way to learn the resulting state
        /// through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(32)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SwitchSeaVis();

        /// <summary>
        /// Read-only bool with its own DispId, separate from GetSeaVis and SetSeaVis, which carry
        /// an unsigned value under DispIds 69 and 70.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        bool SeaVis
        {
            [global::System.Runtime.InteropServices.DispId(33)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-write object property: the getter and setter share DispId 34 and both marshal the
        /// value as IDispatch, so anything assigned must be exposed to COM through IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(34)]
        object ProjectMgr
        {
            [return:
            global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(34)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(34)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read-write bool; getter and setter share DispId 35 and cross as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35)]
        bool ShowSelectedGeomFromTree
        {
            [global::System.Runtime.InteropServices.DispId(35)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(35)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// EditorBrowsable Never only hides this member from IntelliSense; it can still be called
        /// normally.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void save();

        /// <summary>
        /// Hidden from IntelliSense in the same way as save, and likewise takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(37)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void resume();

        /// <summary>
        /// Read-write unsigned value stored by the native object; getter and setter share DispId
        /// 38.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        uint SavedTreeNode
        {
            [global::System.Runtime.InteropServices.DispId(38)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(38)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Takes an unsigned value; GetPicked at DispId 65 returns a value of the same type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(39)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPicked([global::System.Runtime.InteropServices.InAttribute()] uint pVal);

        /// <summary>
        /// Argument-free; any effect on what GetPicked returns is decided by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearPicked();

        /// <summary>
        /// A separate member from gfxDraw2 at DispId 57; neither takes arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void gfxDraw();

        /// <summary>
        /// Read-only unsigned value; there is no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        uint MeshisAdded
        {
            [global::System.Runtime.InteropServices.DispId(42)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Argument-free call whose effect lives entirely in the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RegenerateMesh();

        /// <summary>
        /// Read-write IDispatch property like ProjectMgr; getter and setter share DispId 44.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        object TimeLineControl
        {
            [return:
            global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(44)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(44)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read-write IDispatch property; getter and setter share DispId 45 and are marshalled like
        /// ProjectMgr.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        object AssociateRM
        {
            [return:
            global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(45)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(45)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// A different native entry point from ClearGShapes, despite the similar name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Write-only: only a setter is declared, so reading CadLengthUnits from C# does not
        /// compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(47)]
        int CadLengthUnits
        {
            [global::System.Runtime.InteropServices.DispId(47)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Returned as IUnknown rather than IDispatch, so the object has no late-bound calls
        /// through this declaration and must be cast to a specific COM interface before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(48)]
        object Gstream3d
        {
            [return:
            global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.InteropServices.DispId(48)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Write-only bool, so its current value cannot be read back through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(49)]
        bool NoUpdates
        {
            [global::System.Runtime.InteropServices.DispId(49)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Write-only int like CadLengthUnits, set under its own DispId 50.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        int UserLengthUnits
        {
            [global::System.Runtime.InteropServices.DispId(50)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only double; MinResult, MinDeformation, MaxResult and MaxDeformation each have a
        /// getter only, under DispIds 51 to 54.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        double MinResult
        {
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only double held by the native object, with a getter only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        double MinDeformation
        {
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only double under DispId 53.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        double MaxResult
        {
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only double under DispId 54.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        double MaxDeformation
        {
            [global::System.Runtime.InteropServices.DispId(54)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a single bool marshalled as VARIANT_BOOL, as UpdateGFXObjects does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateResultMesh([global::System.Runtime.InteropServices.InAttribute()] bool mode);

        /// <summary>
        /// Takes a signed int identifier and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw2([global::System.Runtime.InteropServices.InAttribute()] int id);

        /// <summary>
        /// Argument-free and separate from gfxDraw at DispId 41.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(57)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void gfxDraw2();

        /// <summary>
        /// Argument-free; RemoveCaptureStream at DispId 59 is the other capture-stream member, and
        /// the interface itself does not enforce pairing the two.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(58)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateCaptureStream();

        /// <summary>
        /// Argument-free; what it does when no capture stream exists is decided by the native
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveCaptureStream();

        /// <summary>
        /// Both objects cross as IDispatch, followed by an int level and a bool passed as
        /// VARIANT_BOOL; argument order is destination first, then source.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void copySettings([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDest, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSrc, [global::System.Runtime.InteropServices.InAttribute()] int level, [global::System.Runtime.InteropServices.InAttribute()] bool bUpdate);

        /// <summary>
        /// Write-only bool; there is no getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        bool HasDrawnStd
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DispId 82 sits between 61 and 62, so its vtable slot follows DispId 61's member while
        /// late binding uses 82. The bool result is unmarshalled from VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(82)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetACLE();

        /// <summary>
        /// DispId 83, placed right after GetACLE; the interface does not enforce calling the two in
        /// pairs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(83)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReleaseACLE();

        /// <summary>
        /// First of three argument-free members under DispIds 62 to 64; all three declare only a
        /// name and take no data.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClientMarkedActiveForLicenseTimeout();

        /// <summary>
        /// Argument-free and separate from the Unlocked member at DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClientActivityLockedForLicenseTimeout();

        /// <summary>
        /// Argument-free, under DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClientActivityUnlockedForLicenseTimeout();

        /// <summary>
        /// Returns the same unsigned type that SetPicked takes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetPicked();

        /// <summary>
        /// Takes no value; CableSeabedVis is the read-only way to observe the resulting state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(66)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SwitchCableSeabedVis();

        /// <summary>
        /// Read-only bool under DispId 67.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(67)]
        bool CableSeabedVis
        {
            [global::System.Runtime.InteropServices.DispId(67)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only bool; there is no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(68)]
        bool CanSwitchCableSeabedVis
        {
            [global::System.Runtime.InteropServices.DispId(68)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns an unsigned value, unlike the bool SeaVis property at DispId 33.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(69)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetSeaVis();

        /// <summary>
        /// Takes an unsigned value, matching the type GetSeaVis returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(70)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSeaVis([global::System.Runtime.InteropServices.InAttribute()] uint newVal);

        /// <summary>
        /// Read-only bool under DispId 71.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(71)]
        bool CanDoElementOutlines
        {
            [global::System.Runtime.InteropServices.DispId(71)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// hitPoint and hitVector are each passed as the address of a single float, radius by
        /// value, and ActualPoint is an out float that the native side writes; the unsigned return
        /// value comes back to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(72)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint LegacyHitPoint([global::System.Runtime.InteropServices.InAttribute()] ref float hitPoint, [global::System.Runtime.InteropServices.InAttribute()] ref float hitVector, [global::System.Runtime.InteropServices.InAttribute()] float radius, out float ActualPoint);

        /// <summary>
        /// Takes an unsigned body ID; GetLegacySelectionSize and GetLegacySelectionItem read the
        /// selection back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(73)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddBodyIDToLegacySelection([global::System.Runtime.InteropServices.InAttribute()] uint bodyID);

        /// <summary>
        /// Argument-free; it acts on the same legacy selection that the Add and Get members use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(74)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearLegacySelection();

        /// <summary>
        /// Returns an unsigned count, matching the unsigned index GetLegacySelectionItem takes, so
        /// a loop over the selection needs no conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(75)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetLegacySelectionSize();

        /// <summary>
        /// The index is unsigned, and what an out-of-range index returns is decided by the native
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(76)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetLegacySelectionItem([global::System.Runtime.InteropServices.InAttribute()] uint idx);

        /// <summary>
        /// Takes an unsigned body ID of the same type IsLegacyBodyDrawn checks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(77)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLegacyBodyDrawn([global::System.Runtime.InteropServices.InAttribute()] uint bodyID);

        /// <summary>
        /// The bool result is unmarshalled from VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(78)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsLegacyBodyDrawn([global::System.Runtime.InteropServices.InAttribute()] uint bodyID);

        /// <summary>
        /// All six values are out parameters, so the caller passes uninitialised variables: minima
        /// in x, y, z order first, then maxima in the same order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(79)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

        /// <summary>
        /// Argument-free and separate from SetPositions at DispId 85.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(80)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGeometricPositions();

        /// <summary>
        /// The highlight type is an enum and crosses as its underlying integer value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(81)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighLightLegacy([global::System.Runtime.InteropServices.InAttribute()] uint BodyID, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.AQWAObjects.KAQWALegacyHighlightType HighlightingType);

        /// <summary>
        /// Takes a signed int; the value is passed through as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(84)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCurrentPropertyID([global::System.Runtime.InteropServices.InAttribute()] int dispId);

        /// <summary>
        /// The display-position enum crosses as its underlying integer value, followed by two
        /// unsigned IDs and a bool passed as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(85)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPositions([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.AQWAObjects.KAQWADisplayPosition PositionToDisplay, [global::System.Runtime.InteropServices.InAttribute()] uint GeomID, [global::System.Runtime.InteropServices.InAttribute()] uint SelectedID, [global::System.Runtime.InteropServices.InAttribute()] bool SetPartPositions);
    }
}
