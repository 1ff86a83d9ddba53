/*
 * Declares a creatable COM coclass wrapper for a camera object that the caller drives through
 * IDSCameraItf and that can also be cloned and persisted to a stream. Every member is an extern
 * InternalCall forwarded to the COM object created from the class GUID, and the members from
 * setViewport through SceneWidth carry DispId values so late-bound IDispatch callers reach the
 * same entry points. Vectors cross the boundary as fixed-length double arrays of the declared
 * SizeConst count, and several values are offered both as array properties and as Get or Set
 * methods that read or fill a caller-supplied array. A scene object is handed over with useScene
 * and dropped with releaseScene.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// ComImport with TypeLibType 2 (FCanCreate) lets new create the camera through the CLSID in
    /// the Guid attribute; ClassInterface 0 (None) generates no class interface, so members are
    /// reached through IDSCameraItf, IClone, IAnsPersist and IAnsPersistStream.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
    public class _DSCameraItfClass : Melmedex.Common.Interop.GraphicsDataModel.IDSCameraItf, Melmedex.Common.Interop.Clone.IClone, ComDefinedInterfacesLib.IAnsPersist, ComDefinedInterfacesLib.IAnsPersistStream
    {
         /// <summary>
         /// The viewport is given as an origin px, py plus a width and height, all passed by value,
         /// not as two corner points.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(1)]
         public virtual extern void setViewport(int px, int py, int width, int height);

         /// <summary>
         /// Parameters are ref rather than out, so the caller must initialise all four ints before
         /// the call; values written by the native side are copied back into the same variables.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(2)]
         public virtual extern void getViewport(ref int px, ref int py, ref int width, ref int height);

         /// <summary>
         /// pan, zoom and rotate share one signature of two doubles named amountUp and amountRight;
         /// they differ only in the native entry point, DispId 3, 4 and 5.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(3)]
         public virtual extern void pan(double amountUp, double amountRight);

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(4)]
         public virtual extern void zoom(double amountUp, double amountRight);

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(5)]
         public virtual extern void rotate(double amountUp, double amountRight);

         /// <summary>
         /// Marshaled as a C-style array of three doubles (SizeConst = 3); the marshaler builds a
         /// managed array from the native one, so editing its elements does not move the camera
         /// until an array is assigned back through the setter.
         /// </summary>
         [System.Runtime.InteropServices.DispId(6)]
         public virtual extern double[] Location
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(6)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(6)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			set;
    		}

         /// <summary>
         /// Same three-double marshaling as Location; GetUpVector reads the same kind of vector
         /// into a caller-owned array instead.
         /// </summary>
         [System.Runtime.InteropServices.DispId(7)]
         public virtual extern double[] UpVector
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(7)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(7)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			set;
    		}

         /// <summary>
         /// Three-double get and set like Location; GetTarget and SetTarget offer the same exchange
         /// through a caller-supplied array.
         /// </summary>
         [System.Runtime.InteropServices.DispId(8)]
         public virtual extern double[] Target
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(8)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(8)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			set;
    		}

         /// <summary>
         /// Plain double passed by value in both directions, with no array marshaling.
         /// </summary>
         [System.Runtime.InteropServices.DispId(9)]
         public virtual extern double ZoomFactor
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(9)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(9)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Declared with SizeConst = 2, so it carries two doubles rather than the three of the
         /// position vectors.
         /// </summary>
         [System.Runtime.InteropServices.DispId(10)]
         public virtual extern double[] ZoomShift
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(10)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(10)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)]
    			set;
    		}

         /// <summary>
         /// The int is passed through unchanged; this wrapper defines no named values for
         /// focusType.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(11)]
         public virtual extern void setStandardView(int focusType);

         /// <summary>
         /// The rectangle is given as two separate two-element arrays, each marshaled as a pointer
         /// to two doubles, for example start {x0, y0} and end {x1, y1}.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(12)]
         public virtual extern void zoomRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] start, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] end);

         /// <summary>
         /// Takes no arguments; ZoomFactor4Fit exposes a related value read-only.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(13)]
         public virtual extern void zoomFit();

         /// <summary>
         /// The scene crosses as an IDSSceneItf interface pointer, so the camera receives a
         /// reference to the caller's scene object; releaseScene is the matching call without
         /// arguments.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(14)]
         public virtual extern void useScene([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf iScene);

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(15)]
         public virtual extern void releaseScene();

         /// <summary>
         /// Read-only three-double vector; unlike Location no setter is declared, and
         /// GetTrueLocation fills a caller array instead.
         /// </summary>
         [System.Runtime.InteropServices.DispId(16)]
         public virtual extern double[] TrueLocation
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(16)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			get;
    		}

         /// <summary>
         /// Unlike TrueLocation this vector also has a setter, taking three doubles in.
         /// </summary>
         [System.Runtime.InteropServices.DispId(17)]
         public virtual extern double[] TrueTarget
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(17)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(17)]
    			[param: System.Runtime.InteropServices.In]
    			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
    			set;
    		}

         /// <summary>
         /// A double passed by value both ways; the declaration fixes no unit.
         /// </summary>
         [System.Runtime.InteropServices.DispId(18)]
         public virtual extern double PerspectViewAngle
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(18)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(18)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Parameter order is x1, x2, y1, y2, grouping both x bounds before both y bounds, unlike
         /// the corner pairs zoomRect takes.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(19)]
         public virtual extern void set_WindowPane([System.Runtime.InteropServices.In] double x1, [System.Runtime.InteropServices.In] double x2, [System.Runtime.InteropServices.In] double y1, [System.Runtime.InteropServices.In] double y2);

         /// <summary>
         /// The points arrive as a single double passed by reference, so the native side receives
         /// that double's address together with the count npts.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(20)]
         public virtual extern void set_RotationalCenter([System.Runtime.InteropServices.In] int npts, [System.Runtime.InteropServices.In] ref double xyzPts);

         /// <summary>
         /// One double by value; AngleRotationZ is the read-only value of the same name.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(21)]
         public virtual extern void rotateZ(double angle);

         /// <summary>
         /// enableFunc, disableFunc and isEnable all take the same int itype, passed through
         /// unchanged.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(22)]
         public virtual extern void enableFunc([System.Runtime.InteropServices.In] int itype);

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(23)]
         public virtual extern void disableFunc([System.Runtime.InteropServices.In] int itype);

         /// <summary>
         /// Returns an int rather than a bool, so callers test the result against zero themselves.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(24)]
         public virtual extern int isEnable([System.Runtime.InteropServices.In] int itype);

         /// <summary>
         /// Read-only double with no setter.
         /// </summary>
         [System.Runtime.InteropServices.DispId(25)]
         public virtual extern double ZoomFactor4Fit
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(25)]
    			get;
    		}

         /// <summary>
         /// The view direction is read as three separate scalar properties, each its own native
         /// call, so reading X, Y and Z can reflect different states if the camera changes between
         /// the reads.
         /// </summary>
         [System.Runtime.InteropServices.DispId(26)]
         public virtual extern double ViewDirectionX
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(26)]
    			get;
    		}

         /// <summary>
         /// Second of the three view direction scalars, read-only like the X one.
         /// </summary>
         [System.Runtime.InteropServices.DispId(27)]
         public virtual extern double ViewDirectionY
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(27)]
    			get;
    		}

         /// <summary>
         /// Third of the view direction scalars, read-only.
         /// </summary>
         [System.Runtime.InteropServices.DispId(28)]
         public virtual extern double ViewDirectionZ
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(28)]
    			get;
    		}

         /// <summary>
         /// Read-only double with no setter; rotateZ is the call that takes an angle in.
         /// </summary>
         [System.Runtime.InteropServices.DispId(29)]
         public virtual extern double AngleRotationZ
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(29)]
    			get;
    		}

         /// <summary>
         /// The focus point follows the same pattern as the view direction: three read-only
         /// scalars, each fetched by its own call.
         /// </summary>
         [System.Runtime.InteropServices.DispId(30)]
         public virtual extern double FocusPointX
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(30)]
    			get;
    		}

         /// <summary>
         /// Y scalar of the focus point, read-only.
         /// </summary>
         [System.Runtime.InteropServices.DispId(31)]
         public virtual extern double FocusPointY
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(31)]
    			get;
    		}

         /// <summary>
         /// Z scalar of the focus point, read-only.
         /// </summary>
         [System.Runtime.InteropServices.DispId(32)]
         public virtual extern double FocusPointZ
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(32)]
    			get;
    		}

         /// <summary>
         /// Read-only double with no setter.
         /// </summary>
         [System.Runtime.InteropServices.DispId(33)]
         public virtual extern double ZoomDistance
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(33)]
    			get;
    		}

         /// <summary>
         /// center is declared with SizeConst = 4, one more than the position vectors, and is
         /// followed by the bounds as a min and max pair per axis, all passed by value.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(34)]
         public virtual extern void setDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

         /// <summary>
         /// The six bounds are ref, so they must be initialised before the call and are copied back
         /// afterwards; center keeps the same four-double declaration as in setDimension.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(35)]
         public virtual extern void getDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

         /// <summary>
         /// Write-only: assigning a value makes a native call, and no getter is declared to read it
         /// back.
         /// </summary>
         [System.Runtime.InteropServices.DispId(36)]
         public virtual extern double MoveAlongCameraXAxis
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(36)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Write-only like MoveAlongCameraXAxis, for the Y axis.
         /// </summary>
         [System.Runtime.InteropServices.DispId(37)]
         public virtual extern double MoveAlongCameraYAxis
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(37)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Write-only; assigning makes the native call and nothing can be read back through this
         /// property.
         /// </summary>
         [System.Runtime.InteropServices.DispId(38)]
         public virtual extern double RotateAboutCameraXAxis
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(38)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Same two-double amountUp and amountRight signature as rotate, but a separate native
         /// entry point, DispId 39.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(39)]
         public virtual extern void rotateCamera(double amountUp, double amountRight);

         /// <summary>
         /// UndoView, RedoView and DecrementView take no arguments; the int properties
         /// IsNotFirstCamView and IsNotLastCamView are read separately.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(40)]
         public virtual extern void UndoView();

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(41)]
         public virtual extern void RedoView();

         /// <summary>
         /// The int flag is passed through unchanged.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(42)]
         public virtual extern void SaveView(int forcesave);

         /// <summary>
         /// Takes no arguments and returns nothing.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(43)]
         public virtual extern void DecrementView();

         /// <summary>
         /// Returned as an int, not a bool, so callers compare it with zero.
         /// </summary>
         [System.Runtime.InteropServices.DispId(44)]
         public virtual extern int IsNotFirstCamView
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(44)]
    			get;
    		}

         /// <summary>
         /// Int flag like IsNotFirstCamView, read-only.
         /// </summary>
         [System.Runtime.InteropServices.DispId(45)]
         public virtual extern int IsNotLastCamView
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(45)]
    			get;
    		}

         /// <summary>
         /// Takes two int pairs, ww1 with hh1 and ww2 with hh2, all by value.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(46)]
         public virtual extern void AdjustZoomFactor(int ww1, int hh1, int ww2, int hh2);

         /// <summary>
         /// A bool, unlike the int flags elsewhere in this class; in COM interop a bool marshals by
         /// default as a VARIANT_BOOL.
         /// </summary>
         [System.Runtime.InteropServices.DispId(47)]
         public virtual extern bool NeedZoomFitFlag
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(47)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(47)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Out counterpart of set_RotationalCenter: no initial values are needed, and only one
         /// double comes back through xyzPts as declared.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(48)]
         public virtual extern void getRotationalCenter(out int npts, out double xyzPts);

         /// <summary>
         /// [Out] array: the caller allocates a double array of three and the native side fills its
         /// elements; the caller's array reference itself is not replaced.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(49)]
         public virtual extern void GetLocation([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// In-only array of three doubles, so nothing the native side does to the buffer is copied
         /// back.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(50)]
         public virtual extern void SetLocation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// Caller-allocated three-element array, filled by the native side like GetLocation.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(51)]
         public virtual extern void GetTrueLocation([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// Fills a caller-allocated array, as GetLocation does.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(53)]
         public virtual extern void GetTarget([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// In-only array of three doubles, mirroring SetLocation.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(54)]
         public virtual extern void SetTarget([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// Fills a caller-allocated array with the true target vector.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(55)]
         public virtual extern void GetTrueTarget([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// Fills a caller-allocated array with the up vector, as an alternative to the UpVector
         /// getter.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(56)]
         public virtual extern void GetUpVector([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// The caller supplies the array the native side fills.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(57)]
         public virtual extern void GetZoomShift([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] xyz);

         /// <summary>
         /// Read-only object marshaled as an IDispatch pointer, so callers reach it by late binding
         /// or by casting to a known interface.
         /// </summary>
         [System.Runtime.InteropServices.DispId(58)]
         public virtual extern object CameraViewSaved
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(58)]
    			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    			get;
    		}

         /// <summary>
         /// The axis is chosen by a CAMERA_AXIS enum value instead of a dedicated method per axis,
         /// with the angle passed by value.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(59)]
         public virtual extern void RotateAboutAxis([System.Runtime.InteropServices.In] Melmedex.Common.Interop.GraphicsDataModel.CAMERA_AXIS axisType, [System.Runtime.InteropServices.In] double angle_degrees);

         /// <summary>
         /// Takes no arguments and returns nothing.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispId(60)]
         public virtual extern void RecordCameraJournal();

         /// <summary>
         /// Double get and set by value; SceneWidth below has the same shape.
         /// </summary>
         [System.Runtime.InteropServices.DispId(61)]
         public virtual extern double SceneHeight
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(61)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(61)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// Double get and set by value, paired with SceneHeight.
         /// </summary>
         [System.Runtime.InteropServices.DispId(62)]
         public virtual extern double SceneWidth
    		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(62)]
    			get;
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    			[System.Runtime.InteropServices.DispId(62)]
    			[param: System.Runtime.InteropServices.In]
    			set;
    		}

         /// <summary>
         /// The destination crosses as an IUnknown pointer; level is an optional parameter whose 0
         /// default is supplied at the call site when a caller omits it.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void copyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnkDestination, [System.Runtime.InteropServices.In] int level = 0);

         /// <summary>
         /// IPersist_GetClassID and GetClassID both return a Guid through an out parameter, so no
         /// initial value is needed.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void IPersist_GetClassID(out System.Guid pClassID);

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void GetClassID(out System.Guid pClassID);

         /// <summary>
         /// Declared with a void return, so no dirty state is handed back as a value.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void IsDirty();

         /// <summary>
         /// Takes the source IAnsStream as an interface pointer.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void Load([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm);

         /// <summary>
         /// Takes the target IAnsStream as its only argument.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void Save([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream fClearDirty);

         /// <summary>
         /// The size comes back as a 32-bit int through an out parameter.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         public virtual extern void GetSizeMax(out int pcbSize);
    }
}
