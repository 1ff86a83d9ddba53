/*
 * Exposes a native camera as a dual COM interface. Vtable calls bind by the order in which members
 * are declared, while late-bound callers use each member's DispId, so neither the order nor the
 * ids may change. Members fall into paired get and set points such as Location and Target,
 * read-only values such as TrueLocation and the view direction components, set-only properties,
 * and methods for viewport, zoom, scene and view undo and redo. Point arrays cross as C-style
 * arrays whose SizeConst tells the marshaler how many doubles to copy back: three for points and
 * two for zoom offsets.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("9AA81C9A-4B86-4526-AD70-D7057D4538EB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSCameraItf
    {
        /// <summary>
        /// The Location getter and setter share DispId 6. The getter builds a three-element managed
        /// array from the native pointer it receives.
        /// </summary>
        [DispId(6)]
        double[] Location { [DispId(6)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(6)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(7)]
        double[] UpVector { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [DispId(7)] get; [DispId(7)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Target follows the same three-double pattern as Location, at DispId 8.
        /// </summary>
        [DispId(8)]
        double[] Target { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [DispId(8)] set; }
        [DispId(9)]
        double ZoomFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [DispId(9)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// ZoomShift carries two doubles, not three, because SizeConst is 2 here.
        /// </summary>
        [DispId(10)]
        double[] ZoomShift { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] [DispId(10)] set; }
        /// <summary>
        /// TrueLocation and TrueTarget are read-only three-double values with their own DispIds,
        /// separate from Location and Target.
        /// </summary>
        [DispId(0x10)]
        double[] TrueLocation { [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] get; }
        [DispId(0x11)]
        double[] TrueTarget { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [DispId(0x11)] get; }
        [DispId(0x12)]
        double PerspectViewAngle { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] [DispId(0x12)] set; }
        [DispId(0x19)]
        double ZoomFactor4Fit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] get; }
        /// <summary>
        /// ViewDirectionX, Y and Z come back as three separate doubles rather than one array, each
        /// through its own call and DispId.
        /// </summary>
        [DispId(0x1a)]
        double ViewDirectionX { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1b)]
        double ViewDirectionY { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1c)]
        double ViewDirectionZ { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1d)]
        double AngleRotationZ { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// FocusPointX, Y and Z follow the same one-call-per-component pattern, at DispIds 30, 0x1f
        /// and 0x20.
        /// </summary>
        [DispId(30)]
        double FocusPointX { [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1f)]
        double FocusPointY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)] get; }
        [DispId(0x20)]
        double FocusPointZ { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x21)]
        double ZoomDistance { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// MoveAlongCameraXAxis and the next two properties declare only a setter, so they can be
        /// assigned but never read back.
        /// </summary>
        [DispId(0x24)]
        double MoveAlongCameraXAxis { [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)] set; }
        [DispId(0x25)]
        double MoveAlongCameraYAxis { [DispId(0x25)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x26)]
        double RotateAboutCameraXAxis { [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)] set; }
        /// <summary>
        /// Returns an int rather than a bool, so compare it with 0, as with IsNotLastCamView.
        /// </summary>
        [DispId(0x2c)]
        int IsNotFirstCamView { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x2d)]
        int IsNotLastCamView { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Unlike the int flags above, this bool uses the default COM interface marshaling for
        /// bool, a two-byte VARIANT_BOOL.
        /// </summary>
        [DispId(0x2f)]
        bool NeedZoomFitFlag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)] set; }
        /// <summary>
        /// The methods below carry DispIds 1 to 5 even though they are declared after the
        /// properties. Vtable callers depend on position, not on the DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void setViewport(int px, int py, int width, int height);
        /// <summary>
        /// All four results return through ref parameters, so C# requires the variables to be
        /// assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void getViewport(ref int px, ref int py, ref int width, ref int height);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void pan(double amountUp, double amountRight);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void zoom(double amountUp, double amountRight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void rotate(double amountUp, double amountRight);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setStandardView(int focusType);
        /// <summary>
        /// start and end each hold two doubles and are passed as pointers to their first element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void zoomRect([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] start, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] end);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void zoomFit();
        /// <summary>
        /// The scene is passed as an IDSSceneItf interface pointer from the graphics data model
        /// namespace.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void useScene([MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf iScene);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void releaseScene();
        /// <summary>
        /// The set_ prefix makes this a plain method in C#, not a property setter. Note the
        /// argument order x1, x2, y1, y2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void set_WindowPane([In] double x1, [In] double x2, [In] double y1, [In] double y2);
        /// <summary>
        /// Only a pointer to one double is marshaled, and npts travels as a separate count. How
        /// many doubles the native side reads past that address is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void set_RotationalCenter([In] int npts, [In] ref double xyzPts);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void rotateZ(double angle);
        /// <summary>
        /// enableFunc, disableFunc and isEnable all take an int itype. isEnable returns an int, not
        /// a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void enableFunc([In] int itype);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void disableFunc([In] int itype);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isEnable([In] int itype);
        /// <summary>
        /// center holds four doubles here, unlike the three used for points elsewhere. The six
        /// bounds follow as min, max pairs for X, then Y, then Z.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);
        /// <summary>
        /// The six bounds come back through ref doubles, in the same min, max order in which
        /// setDimension takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        void rotateCamera(double amountUp, double amountRight);
        /// <summary>
        /// UndoView, RedoView, SaveView and DecrementView return nothing, and only SaveView takes
        /// an argument, its int forcesave.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void UndoView();
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RedoView();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveView(int forcesave);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DecrementView();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        void AdjustZoomFactor(int ww1, int hh1, int ww2, int hh2);
        /// <summary>
        /// npts and xyzPts are both out, so no prior value is needed. Through this signature,
        /// xyzPts receives a single double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        void getRotationalCenter(out int npts, out double xyzPts);
        /// <summary>
        /// The caller allocates a three-element array, and the Out attribute makes the native
        /// values get copied back into it.
        /// </summary>
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        /// <summary>
        /// SetLocation and SetTarget send a caller array of three doubles. They are members
        /// separate from the Location and Target properties, with their own DispIds 50 and 0x36.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLocation([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        void GetTrueLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        void SetTarget([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] xyz);
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetTrueTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyz);
    }
}
