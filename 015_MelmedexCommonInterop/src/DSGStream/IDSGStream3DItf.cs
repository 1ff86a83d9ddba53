/*
 * Declares a COM interface that managed code uses to drive a native 3D and 2D drawing object. It
 * covers setup against a device-context handle, submitting geometry, camera, scene, light and
 * viewport objects, converting coordinates, clip planes, file import and export, and textures.
 * Every call goes straight through the native object's virtual table, so the order in which
 * members are declared fixes which native slot each one calls. The names pair init with term,
 * startDraw with endDraw and startDraw2D with endDraw2D, but the managed declaration does not
 * enforce any call order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.GraphicsDataModel;
namespace Melmedex.Common.Interop.DSGStream
{
	/// <summary>
	/// QueryInterface asks for this identifier when a native object is cast to the interface.
	/// InterfaceIsIUnknown means the slots begin right after the three IUnknown methods, with no
	/// IDispatch slots. Inserting, removing or reordering any member below shifts every later slot,
	/// so calls would reach the wrong native method.
	/// </summary>
	[Guid("854e69c3-0954-427a-b188-32a0e23a1305")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSGStream3DItf
	{
		/// <summary>
		/// PreserveSig is not set, so every member here has a hidden HRESULT return, and a failure
		/// code is thrown as a managed exception instead of being returned. The hdc handle crosses
		/// as a raw pointer-sized value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void init(IntPtr hdc, int initFlag, DRV_DEVICE_TYPE deviceType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void term();

		/// <summary>
		/// MarshalAs Interface passes the object's IDSDrawableItf pointer, and a null reference
		/// crosses as a null pointer. An object obtained from createDrawable fits this parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void startDraw(IntPtr hdc, int clearDisplayList,
			[MarshalAs(UnmanagedType.Interface)] IDSDrawableItf pDrawable,
			int Front);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void endDraw(IntPtr hdc);

		/// <summary>
		/// Each read-write property takes two slots, getter first and then setter. [param: In]
		/// marks the setter's value as input only.
		/// </summary>
		int lineweight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		double translucency
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// A double array is blittable, so it is pinned and passed as a pointer to its first
		/// element. The array's Length is not sent; the native side knows only nbPoints, so ptList
		/// must hold every coordinate that count implies. clrList is marked optional, so callers
		/// may leave it out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void polyline([In] uint nbPoints, [In] double[] ptList, [In] int isClose,
			[In][Optional] double[] clrList);

		/// <summary>
		/// Only the address of one float crosses. To pass a point list, give a reference to the
		/// first element of an array large enough for nbPoints points; a lone local would give the
		/// native side just one value of storage.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void polylinef([In] uint nbPoints, [In] ref float ptList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void polygon([In] uint nbPoints, [In] double[] ptList,
			[In] double[] normalList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void polygonf([In] uint nbPoints, [In] ref float ptList,
			[In] ref float normalList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void circle([In] double[] center, [In] double size,
			[In] double[] normal);

		/// <summary>
		/// As with polyline, only pointers cross here, so each array must be at least as long as
		/// nbVertex and faceListSize require. The float form shellf takes its face list as uint by
		/// reference, whereas this form takes an int array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void shell([In] uint nbVertex, [In] double[] pVertexList, [In] uint faceListSize,
			[In] int[] pFaceList, [In] double[] pEdgeData,
			[In] double[] pFaceData, [In] double[] pVertexData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void shellf([In] uint nbVertex, [In] ref float pVertexList,
			[In] uint faceListSize, [In] ref uint pFaceList,
			[In] ref float pEdgeData, [In] ref float pFaceData,
			[In] ref float pVertexData);

		/// <summary>
		/// SizeConst fixes the element counts at nine, nine and three. These arrays are blittable
		/// and pinned, so they must hold at least that many elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void triangle([MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] vtx,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] normal,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] vtxColor);

		/// <summary>
		/// Each buffer is passed by reference to its first element, and num is the only size the
		/// native side receives; triangleFan and triangleStrip follow the same pattern with npts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void triangles(int num, ref double pts, ref double normals, ref double colors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void cubeTest();

		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper. setCamera sends
		/// such an object back by its interface pointer, and getScene/setScene and
		/// getViewport/setViewport work the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCamera([MarshalAs(UnmanagedType.Interface)] out IDSCameraItf ppCamera);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setCamera([MarshalAs(UnmanagedType.Interface)] IDSCameraItf pCamera);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getScene([MarshalAs(UnmanagedType.Interface)] out IDSSceneItf iScene);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setScene([MarshalAs(UnmanagedType.Interface)] IDSSceneItf iScene);

		int color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		int clearColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		int depthTest
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// A C# interface property cannot take an index argument, so this indexed value is declared
		/// as an explicit setter and getter keyed by renderProperty. The setter comes first,
		/// matching the slot order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_renderProp(int renderProperty, [In] int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_renderProp(int renderProperty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void createDrawable([MarshalAs(UnmanagedType.Interface)] out IDSDrawableItf ppDrawable);

		/// <summary>
		/// These float arrays are blittable, so they are pinned rather than copied, and native
		/// writes to pnt and vec reach the caller's arrays even without [Out]. radius is passed by
		/// pointer and can be both read and written.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPickPointandRay(int x, int y,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] pnt,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] vec,
			ref float radius);

		/// <summary>
		/// Only the address of xform crosses, so pass the first element of the whole transform
		/// array. resetTransform needs no data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTransform(ref double xform);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void resetTransform();

		/// <summary>
		/// [Out] with SizeConst 3 means the caller must allocate pScreen with at least three
		/// elements for the native side to fill. screenToWorld is the same call in the opposite
		/// direction.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void worldToScreen([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pWorld,
			[Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pScreen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void screenToWorld([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pScreen,
			[Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pWorld);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLight(int lightNum, [MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setLight([MarshalAs(UnmanagedType.Interface)] IDSLightItf piLight);

		ushort lineStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Mode has only a setter, so it takes a single slot, as depthBias and
		/// ScenegraphCaptureCommand do.
		/// </summary>
		int Mode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void point([In] uint numPoints, [In] double[] vtx, [In] double size, [In] uint vtxColor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void polylineWColor([In] uint nbPoints, [In] ref double ptList, [In] uint vtxColor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void resetDataProbe([In] int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void resetDrawable([In] int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDataProbe();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void disableFunc();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void enableFunc();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void startAdvDraw();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stream_info([In] int iop, [In] int ival);

		/// <summary>
		/// A non-void return value is the native out-and-return parameter, and the HRESULT is still
		/// checked behind it. Stream_info, Stream_inqr and Stream_inqr_HndlPtr all select their
		/// item by iop, and the last one returns a pointer-sized handle instead of an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Stream_inqr([In] int iop);

		[MethodImpl(MethodImplOptions.InternalCall)]
		IntPtr Stream_inqr_HndlPtr([In] int iop);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void resize_event();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void expose_event();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDrawable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveScreenToBMP();

		/// <summary>
		/// Results come back only through out parameters. drawableIDs is optional with a default of
		/// 0, so callers may leave it out and a temporary holding zero is passed by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DLIST_File_IO([In] int key, [In][MarshalAs(UnmanagedType.BStr)] string file,
			out int num, out double view_data, out int kerr,
			[In][Optional][DefaultParameterValue(0)] ref int drawableIDs);

		/// <summary>
		/// PIXMAP_File_IO_FR below has the same parameters plus videoFrameRate, which is placed
		/// before the out values, so arguments must be supplied in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PIXMAP_File_IO([In] PIXMAP_File_IOKey key, [In][MarshalAs(UnmanagedType.BStr)] string file,
			[In] double val, out int num, out int w_bmp, out int h_bmp, out int kerr,
			[In][Optional][DefaultParameterValue(0)] ref int drawableIDs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PIXMAP_File_IO_FR([In] PIXMAP_File_IOKey key,
			[In][MarshalAs(UnmanagedType.BStr)] string file, [In] double val,
			[In] float videoFrameRate, out int num, out int w_bmp, out int h_bmp, out int kerr,
			[In][Optional][DefaultParameterValue(0)] ref int drawableIDs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Flip();

		/// <summary>
		/// The 2D calls take doubles for drawing coordinates. Pixel_2_XY and XY_2_Pixel convert
		/// between those doubles and integer pixel positions in opposite directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void startDraw2D(IntPtr hdc, int Front);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void endDraw2D();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Pixel_2_XY([In] int ixx, [In] int iyy, out double x, out double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void XY_2_Pixel([In] double x, [In] double y, out int ixx, out int iyy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawDot2D([In] double x, [In] double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void MoveTo2D([In] double x, [In] double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void LineTo2D([In] double x, [In] double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawRect2D([In] double x1, [In] double y1, [In] double x2, [In] double y2, [In] int ke);

		/// <summary>
		/// xy is the first element of a buffer whose size the native side derives from n alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawArea2D([In] ref double xy, [In] int n, [In] int kedge);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawText2D([In] double x, [In] double y, [In][MarshalAs(UnmanagedType.BStr)] string array);

		/// <summary>
		/// This sets colour from four float channels, separate from the int color property above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setColor(float red, float green, float blue, float alpha);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFontStyle([In] int key, [In][MarshalAs(UnmanagedType.BStr)] string FaceName,
			[In] int Weight, [In] int Orientation, [In] int Height, [In] int Width, [In] byte Italic);

		/// <summary>
		/// Each out BSTR is copied into a managed string, and the marshaler then frees the native
		/// BSTR. The parameter order mirrors SetFontStyle, so the same key reads back what was set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFontStyle([In] int key, [MarshalAs(UnmanagedType.BStr)] out string FaceName,
			out int Weight, out int Orientation, out int Height, out int Width, out byte Italic);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void triangleFan(int npts, ref double pts, ref double normals, ref double colors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void triangleStrip(int npts, ref double pts, ref double normals, ref double colors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void shellWithColor([In] uint nbVertex, [In] double[] pVertexList, [In] uint faceListSize,
			[In] int[] pFaceList, [In] double[] pVertexColors,
			[In] double[] pNormals, [In] uint options);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawText3D([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xyz,
			[In][MarshalAs(UnmanagedType.BStr)] string text);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTextStringSize([In] int n, [In][MarshalAs(UnmanagedType.BStr)] string text,
			out double width, out double height);

		/// <summary>
		/// Each buffer is passed by reference to its first element together with its own int
		/// argument (knrm, kclr), and n is the only count sent. The textured variants below follow
		/// the same layout, with ktxtr and textures in place of the colour pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void polygonWithColor([In] int n, [In] ref double xyz, [In] int knrm,
			[In] ref double normals, [In] int kclr, [In] ref double colors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTextureColors([In] int num, [In] char[] colorList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void polygonWithTexture([In] int n, [In] ref double xyz, [In] int knrm,
			[In] ref double normals, [In] int ktxtr, [In] ref double textures);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void texturedTriangleFan([In] int n, [In] ref double xyz, [In] int knrm,
			[In] ref double normals, [In] int ktxtr, [In] ref double textures);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void texturedTriangleStrip([In] int n, [In] ref double xyz, [In] int knrm,
			[In] ref double normals, [In] int ktxtr, [In] ref double textures);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setViewport([MarshalAs(UnmanagedType.Interface)] IDSViewportItf pViewport);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDotSize([In] int i);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDotSize(out int i);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTextSize([In] int isize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDrawFaceMode([In] int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDrawFaceMode(out int pVal);

		/// <summary>
		/// A bool in a COM interface marshals as VARIANT_BOOL by default. The same applies to every
		/// bool parameter and return below.
		/// </summary>
		bool UseClipPlanes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefineClipPlane([In] int idx, [In] ref double coef);

		/// <summary>
		/// [In][Out] by reference lets the native side both read and write through the caller's
		/// storage. Pass the first element of an array large enough for one plane's coefficients,
		/// as with SetDefineClipPlane for the same idx.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDefineClipPlane([In] int idx, [In][Out] ref double coef);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_EnableClipPlane([In] int idx, [In] bool newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_EnableClipPlane([In] int idx);

		/// <summary>
		/// The screen array carries two values and the world array three. Both are pinned without
		/// [Out], so native writes to pWorld reach the caller's array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void screenToWorldOnSurface(
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pScreen,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pWorld);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPickPointandClippedRay(int x, int y,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] pntStart,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] pntEnd,
			ref float lenSegment,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] vec,
			ref float radius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsPointInClipRegion([In] double x, [In] double y, [In] double z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void disc([In] double[] center, [In] double size, [In] double[] normal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLogoBitmapFile([In][MarshalAs(UnmanagedType.BStr)] string bsFile);

		/// <summary>
		/// numVertex sizes the three float buffers and numIndex sizes pIndex, and all four are
		/// passed by reference to their first elements. drawVertexArrayWithCaching takes exactly
		/// the same arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void drawVertexArrayf([In] VA_primitiveType type, [In] int numVertex,
			[In] ref float pXYZs, [In] ref float pNormals,
			[In] ref float pTextures, [In] int numIndex, [In] ref int pIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeExport3DFile([In][MarshalAs(UnmanagedType.BStr)] string file, [In] int type);

		/// <summary>
		/// info is a struct passed by pointer, and infoColl must be an object that can be marshaled
		/// as an IDispatch pointer. bBoxData is the first element of a double buffer. The outcome
		/// returns through errorCode in addition to the HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Export_3DFile_IO([In][MarshalAs(UnmanagedType.BStr)] string file,
			[In] int type, [In] ref DS_3DExportFileInfo info,
			[In][MarshalAs(UnmanagedType.IDispatch)] object infoColl,
			[In] ref double bBoxData, out DS_3DExportErrorCode errorCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set_Animation_Export_Encoder([In] ANIMATION_EXPORT_ENCODERS encodertype);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set_KeepTemp_AnimFlag([In] int leavetmpfiles);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set_TempAnimBMPFiles_Path([In][MarshalAs(UnmanagedType.BStr)] string path);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set_FrameExport_Type([In] EXPORT_FRAME_TYPE type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DrawScenegraphNode([In][MarshalAs(UnmanagedType.Interface)] IScenegraphNode pScenegraphNode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetExportedScenegraphNode(
			[MarshalAs(UnmanagedType.Interface)] out IScenegraphGroupNode ppNode);

		/// <summary>
		/// pDimensionSizes is expected to hold textureDimension ints, and pTextureData is the first
		/// byte of the pixel buffer. Both are passed only as addresses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void createTexture([In] int textureDimension, [In] ref int pDimensionSizes,
			[In] int numColorChannels, [In] ref byte pTextureData,
			[MarshalAs(UnmanagedType.Interface)] out IDSTextureItf ppTexture);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void drawVertexArrayWithCaching([In] VA_primitiveType type, [In] int numVertex,
			[In] ref float pXYZs, [In] ref float pNormals,
			[In] ref float pTextures, [In] int numIndex, [In] ref int pIndex);

		DSGSTREAM_DepthBias depthBias
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// vbForce2DTexture crosses as VARIANT_BOOL, and the new texture is returned as a wrapped
		/// interface, like createTexture.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void createTextureFromImage([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsImage2.IImage pImage,
			[In] bool vbForce2DTexture,
			[MarshalAs(UnmanagedType.Interface)] out IDSTextureItf ppTexture);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAdvancedRenderingHelpers(
			[MarshalAs(UnmanagedType.Interface)] out IAdvancedRenderingHelpers ppHelpers);

		/// <summary>
		/// CanUseShaders is read-only, so it has only a getter slot.
		/// </summary>
		bool CanUseShaders
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// ScenegraphCaptureCommand is write-only, and as the last member it sits in the final slot
		/// of the interface.
		/// </summary>
		ScenegraphCaptureCommand ScenegraphCaptureCommand
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
