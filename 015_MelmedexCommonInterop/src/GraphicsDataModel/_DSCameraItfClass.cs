/*
 * Wraps a native camera object for a graphics scene. Creating an instance starts the COM class
 * named by the Guid, and each extern member forwards to that object, so no camera state lives on
 * the managed side. Viewport, location, target, up vector and zoom are read and written through
 * these calls, and a scene is handed over through useScene. No member uses PreserveSig, so a
 * failing HRESULT surfaces as an exception. The same object also answers the cloning and
 * persistence interfaces it lists, through the members at the end.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native class id, because it is what the runtime creates.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// only through the listed interfaces.
    /// </summary>
    [Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0"), ClassInterface((short) 0), ComImport, TypeLibType((short) 2)]
    public class _DSCameraItfClass : IDSCameraItf, Clone.IClone, ComDefinedInterfacesLib.IAnsPersist, ComDefinedInterfacesLib.IAnsPersistStream
    {
        
        /// <summary>
        /// Each DispId must match the id that the native type library gives the member. If it did
        /// not, late-bound callers going through IDispatch would reach the wrong member or none.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setViewport(int px, int py, int width, int height);
        /// <summary>
        /// All four values are passed by reference so the native side can fill them in; whatever
        /// the caller held before is also handed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void getViewport(ref int px, ref int py, ref int width, ref int height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void pan(double amountUp, double amountRight);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void zoom(double amountUp, double amountRight);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void rotate(double amountUp, double amountRight);

        /// <summary>
        /// The getter's SizeConst makes the marshaller build a new three-element managed array from
        /// the returned pointer. The caller gets a copy, so editing it changes nothing until it is
        /// assigned back through the setter.
        /// </summary>
        [DispId(6)]
        public virtual extern double[] Location { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }
        [DispId(7)]
        public virtual extern double[] UpVector { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }
        [DispId(8)]
        public virtual extern double[] Target { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }
        [DispId(9)]
        public virtual extern double ZoomFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
        /// <summary>
        /// Unlike Location, UpVector and Target, this pair carries two elements each way, the same
        /// width declared for the start and end arguments of zoomRect.
        /// </summary>
        [DispId(10)]
        public virtual extern double[] ZoomShift { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=2)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void setStandardView(int focusType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void zoomRect([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] start, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] end);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void zoomFit();
        /// <summary>
        /// The scene is marshalled as a COM interface pointer, so the native camera receives the
        /// object the caller holds, not a copy.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void useScene([MarshalAs(UnmanagedType.Interface)] IDSSceneItf iScene);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void releaseScene();

        /// <summary>
        /// TrueLocation has only a getter, while TrueTarget below can also be set; both come back
        /// as fresh three-element arrays.
        /// </summary>
        [DispId(0x10)]
        public virtual extern double[] TrueLocation { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; }
        [DispId(0x11)]
        public virtual extern double[] TrueTarget { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }
        [DispId(0x12)]
        public virtual extern double PerspectViewAngle { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_WindowPane([In] double x1, [In] double x2, [In] double y1, [In] double y2);
        /// <summary>
        /// Passed by reference, xyzPts gives native code the address of a single double. To hand
        /// over several coordinates, a caller passes ref to the first element of an array, with the
        /// count carried separately in npts.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_RotationalCenter([In] int npts, [In] ref double xyzPts);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void rotateZ(double angle);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void enableFunc([In] int itype);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void disableFunc([In] int itype);
        /// <summary>
        /// isEnable returns its answer as an int rather than a bool.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int isEnable([In] int itype);
        /// <summary>
        /// These read-only values are fetched from the native object on every access. Reading
        /// several in a row costs one COM call each and is not taken as one snapshot.
        /// </summary>
        [DispId(0x19)]
        public virtual extern double ZoomFactor4Fit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x1a)]
        public virtual extern double ViewDirectionX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; }
        [DispId(0x1b)]
        public virtual extern double ViewDirectionY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }
        [DispId(0x1c)]
        public virtual extern double ViewDirectionZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; }
        [DispId(0x1d)]
        public virtual extern double AngleRotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }
        [DispId(30)]
        public virtual extern double FocusPointX { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
        [DispId(0x1f)]
        public virtual extern double FocusPointY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }
        [DispId(0x20)]
        public virtual extern double FocusPointZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; }
        [DispId(0x21)]
        public virtual extern double ZoomDistance { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }
        /// <summary>
        /// center is declared with four elements, one more than the three-element points used
        /// elsewhere, while the six bounds go by value. getDimension returns the same bounds
        /// through ref doubles.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);
        /// <summary>
        /// This and the next two properties have setters only, so a value can be assigned but never
        /// read back through this class.
        /// </summary>
        [DispId(0x24)]
        public virtual extern double MoveAlongCameraXAxis { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x25)]
        public virtual extern double MoveAlongCameraYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In] set; }
        [DispId(0x26)]
        public virtual extern double RotateAboutCameraXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [param: In] set; }

        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void rotateCamera(double amountUp, double amountRight);
        /// <summary>
        /// UndoView, RedoView, SaveView and DecrementView pass no state from the managed side apart
        /// from forcesave; whatever they move through lives in the native object.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UndoView();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void RedoView();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern void SaveView(int forcesave);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void DecrementView();
        [DispId(0x2c)]
        public virtual extern int IsNotFirstCamView { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x2d)]
        public virtual extern int IsNotLastCamView { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AdjustZoomFactor(int ww1, int hh1, int ww2, int hh2);
        /// <summary>
        /// In a COM signature a C# bool is marshalled by default as a two-byte VARIANT_BOOL.
        /// </summary>
        [DispId(0x2f)]
        public virtual extern bool NeedZoomFitFlag { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRotationalCenter(out int npts, out double xyzPts);
        /// <summary>
        /// The caller supplies the array, sized for three values, and [Out] makes the marshaller
        /// copy the native results back into it. Unlike the Location-style getters, no new array is
        /// created.
        /// </summary>
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        /// <summary>
        /// SetLocation and SetTarget send a caller-supplied array in only; nothing the native side
        /// writes is copied back.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLocation([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTrueLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern void GetTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTarget([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern void GetTrueTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUpVector([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern void GetZoomShift([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        /// <summary>
        /// The saved view comes back as a late-bound IDispatch object, so callers reach its members
        /// through dynamic binding or reflection rather than a typed interface.
        /// </summary>
        [DispId(0x3a)]
        public virtual extern object CameraViewSaved { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The axis is chosen with a CAMERA_AXIS enum value, not a bare int code like the one
        /// enableFunc takes.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RotateAboutAxis([In] CAMERA_AXIS axisType, [In] double angle_degrees);
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RecordCameraJournal();
        [DispId(0x3d)]
        public virtual extern double SceneHeight { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3e)]
        public virtual extern double SceneWidth { [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern void GetViewVector([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern void SetViewVector([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [DispId(0x41)]
        public virtual extern double SceneDimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        [DispId(0x42)]
        public virtual extern int ViewportWidth { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x43)]
        public virtual extern int ViewportHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] get; }

        /// <summary>
        /// From here on the members carry no DispId and come from the cloning and persistence
        /// interfaces. A caller that omits level passes 0, and any COM object can be given as the
        /// IUnknown destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void copyTo([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkDestination, [In] int level = 0);
        /// <summary>
        /// Both class-id methods return the Guid through an out parameter, so the caller needs no
        /// initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IPersist_GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save each take an IAnsStream interface pointer, and GetSizeMax reports its int
        /// through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out int pcbSize);
    }
}
