/*
 * Declares the managed binding to a COM camera object, with members for the viewport, position,
 * target and up vectors as three-element double arrays, zoom, pan and rotation, view history and
 * scene extents. All behavior sits in the native object; this code only fixes how each call
 * crosses the boundary. Several values are reachable twice, as an array property and as Get/Set
 * methods that fill arrays the caller owns, and each array carries a fixed element count so the
 * marshaler knows how many doubles to copy.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// Because the interface is dual and imported, late-bound callers reach members by DispId while
    /// early-bound callers use vtable slots taken from declaration order, so reordering, inserting
    /// or removing members breaks early-bound calls even when the DispIds stay the same. A failing
    /// HRESULT surfaces in managed code as an exception, since no member uses PreserveSig.
    /// </summary>
    [ComImport, Guid("9aa81c9a-4b86-4526-ad70-d7057d4538eb"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSCameraItf
    {
        [DispId(1)]
        void setViewport(int px, int py, int width, int height);

        /// <summary>
        /// The four ref ints are written back by the native side, so the caller's variables hold
        /// the viewport after the call returns.
        /// </summary>
        [DispId(2)]
        void getViewport(ref int px, ref int py, ref int width, ref int height);

        [DispId(3)]
        void pan(double amountUp, double amountRight);

        [DispId(4)]
        void zoom(double amountUp, double amountRight);

        [DispId(5)]
        void rotate(double amountUp, double amountRight);

        /// <summary>
        /// SizeConst makes the marshaler copy exactly three doubles each way, so a setter array
        /// shorter than three elements does not supply the full vector.
        /// </summary>
        [DispId(6)]
        double[] Location { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] get; [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] set; }

        [DispId(7)]
        double[] UpVector { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] get; [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] set; }

        [DispId(8)]
        double[] Target { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] get; [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] set; }

        [DispId(9)]
        double ZoomFactor { get; [param: In] set; }

        [DispId(10)]
        double[] ZoomShift { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] get; [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] set; }

        [DispId(11)]
        void setStandardView(int focusType);

        /// <summary>
        /// Each corner is exactly two doubles, so start and end each pass one 2D point.
        /// </summary>
        [DispId(12)]
        void zoomRect([MarshalAs(UnmanagedType.LPArray, SizeConst
 = 2)] double[] start, [MarshalAs(UnmanagedType.LPArray, SizeConst
 = 2)] double[] end);

        [DispId(13)]
        void zoomFit();

        /// <summary>
        /// The scene crosses as a COM interface pointer rather than a managed object.
        /// </summary>
        [DispId(14)]
        void useScene([MarshalAs(UnmanagedType.Interface)] IDSSceneItf iScene);

        [DispId(15)]
        void releaseScene();

        [DispId(16)]
        double[] TrueLocation { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] get; }

        [DispId(17)]
        double[] TrueTarget { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] get; [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] set; }

        [DispId(18)]
        double PerspectViewAngle { get; [param: In] set; }

        [DispId(19)]
        void set_WindowPane([In] double x1, [In] double x2, [In] double y1, [In] double y2);

        /// <summary>
        /// Only one double goes by reference, so the native side gets the address of that single
        /// value and npts is the only count passed with it.
        /// </summary>
        [DispId(20)]
        void set_RotationalCenter([In] int npts, [In] ref double xyzPts);

        [DispId(21)]
        void rotateZ(double angle);

        [DispId(22)]
        void enableFunc([In] int itype);

        [DispId(23)]
        void disableFunc([In] int itype);

        [DispId(24)]
        int isEnable([In] int itype);

        [DispId(25)]
        double ZoomFactor4Fit { get; }

        [DispId(26)]
        double ViewDirectionX { get; }

        [DispId(27)]
        double ViewDirectionY { get; }

        [DispId(28)]
        double ViewDirectionZ { get; }

        [DispId(29)]
        double AngleRotationZ { get; }

        [DispId(30)]
        double FocusPointX { get; }

        [DispId(31)]
        double FocusPointY { get; }

        [DispId(32)]
        double FocusPointZ { get; }

        [DispId(33)]
        double ZoomDistance { get; }

        /// <summary>
        /// The center array must hold at least four doubles, because four are marshaled even though
        /// the min/max pairs cover only three axes.
        /// </summary>
        [DispId(34)]
        void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst
 = 4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

        [DispId(35)]
        void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst
 = 4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

        /// <summary>
        /// These three members are write-only, so managed code can apply a movement or rotation
        /// amount through them but cannot read one back.
        /// </summary>
        [DispId(36)]
        double MoveAlongCameraXAxis { [param: In] set; }

        [DispId(37)]
        double MoveAlongCameraYAxis { [param: In] set; }

        [DispId(38)]
        double RotateAboutCameraXAxis { [param: In] set; }

        [DispId(39)]
        void rotateCamera(double amountUp, double amountRight);

        [DispId(40)]
        void UndoView();

        [DispId(41)]
        void RedoView();

        [DispId(42)]
        void SaveView(int forcesave);

        [DispId(43)]
        void DecrementView();

        /// <summary>
        /// Both flags come back as int, not bool, so callers compare against zero.
        /// </summary>
        [DispId(44)]
        int IsNotFirstCamView { get; }

        [DispId(45)]
        int IsNotLastCamView { get; }

        [DispId(46)]
        void AdjustZoomFactor(int ww1, int hh1, int ww2, int hh2);

        /// <summary>
        /// As a bool on a COM interface this marshals by default as VARIANT_BOOL.
        /// </summary>
        [DispId(47)]
        bool NeedZoomFitFlag { get; [param: In] set; }

        /// <summary>
        /// Only one double is returned through xyzPts, no matter what npts reports.
        /// </summary>
        [DispId(48)]
        void getRotationalCenter(out int npts, out double xyzPts);

        /// <summary>
        /// With [Out] the caller must allocate an array of at least three doubles beforehand, and
        /// the native side fills it in place.
        /// </summary>
        [DispId(49)]
        void GetLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(50)]
        void SetLocation([In, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(51)]
        void GetTrueLocation([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(53)]
        void GetTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(54)]
        void SetTarget([In, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(55)]
        void GetTrueTarget([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(56)]
        void GetUpVector([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(57)]
        void GetZoomShift([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        /// <summary>
        /// The saved view comes back as an IDispatch pointer typed as object, so its members can
        /// only be reached late-bound.
        /// </summary>
        [DispId(58)]
        object CameraViewSaved { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The axis is chosen from the CAMERA_AXIS enum, and the angle is given in degrees.
        /// </summary>
        [DispId(59)]
        void RotateAboutAxis([In] CAMERA_AXIS axisType, [In] double angle_degrees);

        [DispId(60)]
        void RecordCameraJournal();

        [DispId(61)]
        double SceneHeight { get; [param: In] set; }

        [DispId(62)]
        double SceneWidth { get; [param: In] set; }

        [DispId(63)]
        void GetViewVector([Out, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(64)]
        void SetViewVector([In, MarshalAs(UnmanagedType.LPArray, SizeConst
 = 3)] double[] xyz);

        [DispId(65)]
        double SceneDimension { get; }

        [DispId(66)]
        int ViewportWidth { get; }

        [DispId(67)]
        int ViewportHeight { get; }
    }
}
