/*
 * Implements a rendering device on top of DxWrapper.Device by passing state changes to a native
 * device reached through m_ptNative, and keeps local copies of some of that state (depth state,
 * thick-line width and cap) so that repeated values cost no native call. Create builds the native
 * device and fills in size, viewport and drawing defaults. LoadShaders then reads a zip of
 * shaders, from a caller's stream or an embedded resource, and FromMemory turns it into the effect
 * handles that DisposeShaders later releases. Thick lines, polylines and points are queued as
 * vertex pairs in DynamicPositionColored and sent to the native side when the width or cap
 * changes, when the queue fills, or when a caller flushes. Disposal runs through Destroy and
 * OnDestroy before the base class releases its own state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DxWrapper;
using Ionic.Zip;
using OblaLio.Geometry;

namespace D11;

/// <summary>
/// Every native call in this class casts m_ptNative to CNativeDevice*, so that pointer must stay
/// valid for the whole life of the instance; instances come only from the static Create method
/// because the constructor is private.
/// </summary>
public class Device : DxWrapper.Device
{
	/// <summary>
	/// These handles are static, so all Device instances share one copy of each. FromMemory assigns
	/// ShaderCosmeticLine, ShaderPhongInstanced, ShaderFlatInstancedClip and ShaderCylInst, so
	/// loading shaders on a second device replaces the handles the first one stored. DisposeShaders
	/// on any device releases and nulls every one of these statics.
	/// </summary>
	internal static DxWrapper.EffectHandle ShaderCosmeticLine;
	internal static DxWrapper.EffectHandle ShaderPhongInstanced;
	internal static DxWrapper.EffectHandle ShaderFlatInstancedClip;
	internal static DxWrapper.EffectHandle ShaderCylInst;
	internal static DxWrapper.EffectHandle ShaderLineColor;
	internal static DxWrapper.EffectHandle ShaderLineWeight;
	internal static DxWrapper.EffectHandle ShaderMinLineWeight;
	internal static DxWrapper.EffectHandle ShaderLineColorIndex;
	internal static DxWrapper.EffectHandle ShaderLineAlphaScale;
	internal static DxWrapper.EffectHandle ShaderRay;
	internal static DxWrapper.EffectHandle ShaderFacetCount;
	internal static DxWrapper.EffectHandle ShaderMeshCount;
	internal static DxWrapper.EffectHandle ShaderPaintSelectSegment;
	internal static DxWrapper.EffectHandle ShaderSelectRadius;
	internal static DxWrapper.EffectHandle ShaderTranslateBox;
	internal static DxWrapper.EffectHandle ShaderEnvTexture;
	internal static DxWrapper.EffectHandle ShaderSpriteTexture;
	internal static DxWrapper.EffectHandle ShaderDeviationLimit;
	internal static DxWrapper.EffectHandle ShaderMeshDeviationInfo;
	internal static DxWrapper.EffectHandle ShaderMeshThicknessInfo;
	internal static DxWrapper.EffectHandle ShaderOutlineMtx;
	internal static DxWrapper.EffectHandle ShaderGlowMtx;
	internal static DxWrapper.EffectHandle ShaderPeriscopeInfo;
	internal static DxWrapper.EffectHandle ShaderMeshVolumeExtractCount;
	internal static DxWrapper.EffectHandle ShaderTexture;
	internal static DxWrapper.EffectHandle ShaderImageAlpha;
	internal static DxWrapper.EffectHandle ShaderAlphaScale;
	internal static DxWrapper.EffectHandle ShaderImageScale;
	internal static DxWrapper.EffectHandle ShaderClipViewData;
	internal static DxWrapper.EffectHandle ShaderHitPoint;
	internal static DxWrapper.EffectHandle ShaderThreadbox;
	internal static DxWrapper.EffectHandle ShaderThreadColor;
	internal static DxWrapper.EffectHandle ShaderThreadScale;
	internal static DxWrapper.EffectHandle ShaderSelectedTexture;
	internal static DxWrapper.EffectHandle ShaderHighlightedTexture;
	internal static DxWrapper.EffectHandle ShaderHighlightedSelectedTexture;
	internal static DxWrapper.EffectHandle ShaderHighLightMeshed;
	internal static DxWrapper.EffectHandle ShaderGyroidInfo;
	internal static DxWrapper.EffectHandle ShaderGradientInfo;

	private double debugDb0;
	private double debugDb1;

	/// <summary>
	/// The constructor sets up resource tracking and allocates three dynamic vertex buffers. If any
	/// allocation throws, constructed stays false and the finally block disposes the base so native state
	/// from the base constructor is not leaked.
	/// </summary>
	private unsafe Device(OblaLio.Renderer type, DxWrapper.Vendor vendor, void* ptNative)
		: base(type, vendor, ptNative)
	{
		// The flag becomes true only as the last statement of the try block. There is no catch, so
		// an exception from any CreateVertexBuffer call still reaches the caller after the finally
		// block has run, and Create never gets a partly built device back.
		bool constructed = false;
		try
		{
			debugDb0 = 200.0;
			debugDb1 = 10.0;
			m_DepthStencilSurface = null;
			m_primitiveType = 0;
			m_runCount = 0;
			facetsStride = 0;
			// The font cache and the pointer sets start out empty. LoadShaders reads the count of
			// m_effects to decide whether shaders are already loaded, and DisposeShaders asserts
			// that the count is back to zero once every shader field has been released.
			m_fonts = new Dictionary<KeyValuePair<int, float>, DxWrapper.Font>();
			m_surfaces = new HashSet<nint>();
			m_textures = new HashSet<nint>();
			m_cubeTextures = new HashSet<nint>();
			m_meshes = new HashSet<nint>();
			m_iBuffers = new HashSet<nint>();
			m_vBuffers = new HashSet<nint>();
			m_effects = new HashSet<nint>();
			// Each buffer size is a byte count: a vertex count times the per-vertex stride. For
			// example, 512 vertices at a 28-byte stride need 14336 bytes. The large and the small
			// dynamic buffer both use the TransformedColoredTextured layout.
			m_dynamicBuffer = CreateVertexBuffer(DynamicSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
			m_dynamicSmallBuffer = CreateVertexBuffer(DynamicSmallSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
			// Room for 66 vertices in the PositionNormal layout, set aside for clip-plane geometry
			// and created dynamic like the other two buffers.
			m_clipPlaneBuffer = CreateVertexBuffer(CustomVertex.PositionNormal.StrideSize * 66, Usage.Dynamic);
			constructed = true;
		}
		finally
		{
			// The finally block runs on both the success and the failure path, so the flag is the
			// only thing that tells them apart. Disposing the base here releases whatever the base
			// constructor set up from ptNative before the exception leaves.
			if (!constructed)
			{
				base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// A device over the window's native device, as DxWrapper.Device.Create makes one: the renderer type is kept as
	/// asked; the adapter's maker is not known.
	/// </summary>
	public static unsafe new Device Create(nint handle, OblaLio.Renderer type, int width, int height, int quality)
	{
		// The native device is built from the width and height alone. The constructor, including
		// its three buffer allocations, runs before m_width, m_height and m_quality are set below,
		// so nothing in the constructor can rely on those fields.
		Device device = new Device(type, Vendor.Unknown, CNativeDevice.Create(width, height));
		device.m_width = width;
		device.m_height = height;
		device.m_quality = quality;
		// The viewport covers the whole requested area from the origin, with a maximum depth of 1;
		// the remaining Viewport fields keep their default values.
		device.m_viewport = new Viewport { Width = width, Height = height, MaxZ = 1f };
		// An alpha scale of 1 and solid fill are the starting draw state that the AlphaScale and
		// FillMode paths read until a caller changes them.
		device.m_alphaScale = 1f;
		device.m_fillMode = FillMode.Solid;
		return device;
	}

	/// <summary>
	/// Managed and unmanaged release follow the same path: ReleaseManaged calls ReleaseUnmanaged,
	/// which calls Destroy, which calls OnDestroy. Either Dispose branch therefore ends in the same
	/// teardown.
	/// </summary>
	private void ReleaseManaged()
	{
		ReleaseUnmanaged();
	}

	private void ReleaseUnmanaged()
	{
		Destroy();
	}

	/// <summary>
	/// Overrides the base teardown entry point by going straight to OnDestroy; the Dispose paths
	/// reach it through ReleaseUnmanaged.
	/// </summary>
	public override void Destroy()
	{
		OnDestroy();
	}

	public override void LoadShaders(Stream stream)
	{
		// Reloading is allowed: any effects that are already tracked are released first, so a
		// second call replaces the shader set rather than adding to it, and the assertion at the
		// end of DisposeShaders holds before the new handles are created.
		if (m_effects.Count > 0)
		{
			DisposeShaders();
		}
		// A null stream selects the "Shaders" entry of the application's resource manager, which
		// must be a byte array. If that entry is missing or of another type, the as-cast yields
		// null and the MemoryStream constructor throws ArgumentNullException before any shader is
		// created.
		ZipFile val = ((stream != null) ? ZipFile.Read(stream) : ZipFile.Read((Stream)new MemoryStream(Manager.m_hInstance.m_resourceManager.GetObject("Shaders") as byte[])));
		// FromMemory reads every shader entry while the archive is still open, which is why the
		// ZipFile is disposed only after it returns.
		FromMemory(val);
		if (val != null)
		{
			((IDisposable)val).Dispose();
		}
	}

	/// <summary>
	/// Always reports occlusion query support, whatever the adapter can do.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool GetOcclusionQuerySupport()
	{
		return true;
	}

	public override void Clear()
	{
	}

	public override void ClearDC(nint handle, System.Drawing.Rectangle rect, Color color)
	{
	}

	/// <summary>
	/// The width is doubled before it reaches the native device. For example, a request of 1.5
	/// arrives there as 3.0. SetThickLineWeight and the thick-line draw calls pass their weight
	/// through without doubling.
	/// </summary>
	public unsafe override void SetLineWidth(float width)
	{
		CNativeDevice.SetLineWidth((CNativeDevice*)m_ptNative, width * 2f);
	}

	public unsafe override void SetLineMinWidth(float width)
	{
		// The minimum width is doubled in the same way as SetLineWidth, so a value of 0.5 arrives
		// at the native device as 1.0 and both limits stay on the same scale.
		CNativeDevice.SetLineMinWidth((CNativeDevice*)m_ptNative, width * 2f);
	}

	/// <summary>
	/// The alpha scale and the color index that follows are passed to the native device unchanged
	/// and are not cached on this side, so every call crosses to native code.
	/// </summary>
	public unsafe override void SetLineAlphaScale(float scale)
	{
		CNativeDevice.SetLineAlphaScale((CNativeDevice*)m_ptNative, scale);
	}

	public unsafe override void SetLineColorIndex(float index)
	{
		CNativeDevice.SetLineColorIndex((CNativeDevice*)m_ptNative, index);
	}

	public override void SetLineStyle(ref LineStyle lineStyle)
	{
	}

	public override DxWrapper.Surface RenderTarget => m_renderTarget;

	public override Viewport Viewport => m_viewport;

	/// <summary>
	/// Disposes the surface the caller holds and clears the caller's reference through the ref
	/// parameter, so a second call with the same variable does nothing. A null buffer is left
	/// alone.
	/// </summary>
	public override void DeleteBackBuffer(ref DxWrapper.Surface buffer, [MarshalAs(UnmanagedType.U1)] bool hidden)
	{
		DxWrapper.Surface val = buffer;
		if (val != null)
		{
			((IDisposable)val).Dispose();
			buffer = null;
		}
	}

	/// <summary>
	/// Always reports success. On this device, loss is signalled instead through raise_DeviceLost,
	/// from OnMinimized and TryDeviceLost.
	/// </summary>
	public override ResultCode CheckCooperativeLevelResult()
	{
		return ResultCode.Success;
	}

	public override void SetVertexShader(VertexShader A_0)
	{
	}

	public override void SetPixelShader(PixelShader A_0)
	{
	}

	public override void DrawLines(ref MeshRenderingSet set, RenderingRun[] runs, int stride)
	{
	}

	public override int BlendState => m_blendState;

	public override int RenderState => m_renderState;

	public override FillMode FillMode => m_fillMode;

	public override float DepthBias => m_DepthBias;

	public override int DepthState => m_depthState;

	/// <summary>
	/// Returns the state that was active before the call, so a caller can restore it later. The
	/// native call happens only when the index differs: with state 2, SetDepthState(2) returns 2
	/// and calls nothing, while SetDepthState(3) calls the native device, stores 3 and returns 2.
	/// </summary>
	public unsafe override int SetDepthState(int index)
	{
		int depthState = m_depthState;
		int result = depthState;
		if (depthState != index)
		{
			CNativeDevice.SetDepthState((CNativeDevice*)m_ptNative, index);
			m_depthState = index;
		}
		return result;
	}

	/// <summary>
	/// Minimizing is treated as a device loss of type Lost and is sent to subscribers through the
	/// same event that TryDeviceLost raises.
	/// </summary>
	public override void OnMinimized()
	{
		raise_DeviceLost(DeviceResetType.Lost);
	}

	/// <summary>
	/// Each call returns a new Line4 bound to this device; nothing is cached.
	/// </summary>
	public override DxWrapper.Line4 CreateLine()
	{
		return new Line4(this);
	}

	public override void BeginProgram()
	{
	}

	/// <summary>
	/// Primitives queued during the program are drawn at its end. With a run count of zero there is
	/// nothing queued, so the native flush is skipped.
	/// </summary>
	public override void EndProgram()
	{
		if (m_runCount > 0)
		{
			FlushDrawPrimitives();
		}
	}

	public override DxWrapper.EffectHandle Program => m_handle;

	/// <summary>
	/// Returns whatever texture is stored for the given unit; the unit is used directly as the
	/// index into m_texture.
	/// </summary>
	public override DxWrapper.Texture GetTexture(int unit)
	{
		return m_texture[unit];
	}

	/// <summary>
	/// The native helper builds the texture from the bitmap on this device, and the wrapper takes
	/// its width and height from the bitmap itself. The usage argument does not affect the result.
	/// </summary>
	public unsafe override DxWrapper.Texture CreateTexture(Bitmap image, [MarshalAs(UnmanagedType.U1)] bool mipmap, Usage usage)
	{
		CNativeDevice* ptNative = (CNativeDevice*)m_ptNative;
		CNativeTexture* handle = Module1.bzu(image, ptNative, mipmap);
		return new Texture(this, handle, image.Width, image.Height);
	}

	/// <summary>
	/// Same as the overload above with mipmap generation turned off.
	/// </summary>
	public unsafe override DxWrapper.Texture CreateTexture(Bitmap image)
	{
		CNativeDevice* ptNative = (CNativeDevice*)m_ptNative;
		CNativeTexture* handle = Module1.bzu(image, ptNative, mipmap: false);
		return new Texture(this, handle, image.Width, image.Height);
	}

	/// <summary>
	/// Opens the file read-only and asks the native module whether it can create a texture from
	/// that stream. A missing or locked file makes the FileStream constructor throw rather than
	/// return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsCubeTextureValidFormat(string file)
	{
		FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
		bool result = Module1.CanCreateTexture(fileStream);
		fileStream.Close();
		fileStream?.Dispose();
		return result;
	}

	/// <summary>
	/// Opens the file read-only and hands the stream to the stream overload; the stream is closed
	/// once the native loader has returned.
	/// </summary>
	public override DxWrapper.CubeTexture CreateCubeTexture(string file)
	{
		FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
		DxWrapper.CubeTexture result = CreateCubeTexture(fileStream);
		fileStream.Close();
		fileStream?.Dispose();
		return result;
	}

	/// <summary>
	/// The cube texture read from the stream with its size as the native loader reports it.
	/// </summary>
	public unsafe override DxWrapper.CubeTexture CreateCubeTexture(Stream stream)
	{
		// The native loader writes the cube texture's size through these pointers. They start at
		// 0, so a loader that writes nothing leaves the wrapper reporting a 0 by 0 texture.
		// Mipmaps are not generated on this path.
		int width = 0;
		int height = 0;
		CNativeCubeTexture* handle = Module1.CreateCubeTextureFromStream((CNativeDevice*)m_ptNative, stream, &width, &height, mipmap: false);
		return new CubeTexture(this, handle, width, height);
	}

	/// <summary>
	/// A fixed maximum of 16384 by 16384, not read from the adapter.
	/// </summary>
	public override Size MaxTextureSize => new Size(16384, 16384);

	/// <summary>
	/// Reported as false whatever the hardware supports.
	/// </summary>
	public override bool SupportTextureNonPow2
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Passes the caller's reset type straight to the DeviceLost event, unlike OnMinimized, which
	/// always passes Lost.
	/// </summary>
	public override void TryDeviceLost(DeviceResetType resetType)
	{
		raise_DeviceLost(resetType);
	}

	public override void OnAddScene(uint id, nint handle)
	{
	}

	public override void OnRemoveScene(uint id)
	{
	}

	/// <summary>
	/// Returns the cap setting that was active before the call. The cached m_thickLineCap is 0 for
	/// a flat cap and 1 for a round cap, and the native device gets the new value only when it
	/// differs from the cached one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe override bool SetThickLineRoundCap([MarshalAs(UnmanagedType.U1)] bool roundCap)
	{
		int currentCap = ((m_thickLineCap != 0) ? 1 : 0);
		bool wasRoundCap = currentCap != 0;
		if (wasRoundCap != roundCap)
		{
			void* ptNative = m_ptNative;
			// Queued thick-line vertices were meant to be drawn with the old cap, so they are
			// flushed before the native cap changes; otherwise they would come out with the new
			// cap.
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			// The cache is updated before the native call, so both sides agree on the new cap
			// afterwards.
			int newCap = (m_thickLineCap = (roundCap ? 1 : 0));
			CNativeDevice.SetThickLineRoundCap((CNativeDevice*)ptNative, newCap);
		}
		return wasRoundCap;
	}

	/// <summary>
	/// Sets the native line width to the weight as given, with no doubling, and leaves any queued
	/// thick-line vertices where they are.
	/// </summary>
	public unsafe override void SetThickLineWeight(double weight)
	{
		CNativeDevice.SetLineWidth((CNativeDevice*)m_ptNative, (float)weight);
	}

	/// <summary>
	/// Appends one segment to the thick-line queue. The queue is drawn with a single native line
	/// width, so when the weight differs from the cached width, the queued vertices are flushed
	/// first and the new width is cached and sent to the native device before this segment is
	/// added.
	/// </summary>
	public unsafe override void DrawThickLine(OblaLio.Modeler.FaceVertex v0, OblaLio.Modeler.FaceVertex v1, double weight, Color color)
	{
		if (m_thickLineWidth != weight)
		{
			void* ptNative = m_ptNative;
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineWidth = weight;
			CNativeDevice.SetLineWidth((CNativeDevice*)ptNative, (float)weight);
		}
		int argb = color.ToArgb();
		// Each segment takes two consecutive slots in DynamicPositionColored, and
		// m_thickLineVertexCount is always the next free slot. Starting from a count of 4, this
		// call writes slots 4 and 5 and leaves the count at 6.
		int firstIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = firstIndex + 1;
		DynamicPositionColored[firstIndex] = new CustomVertex.PositionColored(v0.P.X, v0.P.Y, v0.P.Z, argb);
		int secondIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = secondIndex + 1;
		DynamicPositionColored[secondIndex] = new CustomVertex.PositionColored(v1.P.X, v1.P.Y, v1.P.Z, argb);
		// The queue is flushed as soon as it reaches m_vertexMax. If m_vertexMax were 6, the third
		// segment would bring the count to 6 and trigger the flush right away.
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	/// <summary>
	/// Same queuing and width handling as the FaceVertex overload, taking the coordinates straight
	/// from the Vector3 values.
	/// </summary>
	public unsafe override void DrawThickLine(Vector3 p0, Vector3 p1, double weight, Color color)
	{
		if (m_thickLineWidth != weight)
		{
			void* ptNative = m_ptNative;
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineWidth = weight;
			CNativeDevice.SetLineWidth((CNativeDevice*)ptNative, (float)weight);
		}
		int argb = color.ToArgb();
		int firstIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = firstIndex + 1;
		DynamicPositionColored[firstIndex] = new CustomVertex.PositionColored(p0.X, p0.Y, p0.Z, argb);
		int secondIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = secondIndex + 1;
		DynamicPositionColored[secondIndex] = new CustomVertex.PositionColored(p1.X, p1.Y, p1.Z, argb);
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	/// <summary>
	/// Same queuing and width handling as the other weighted overloads, for Point3D endpoints.
	/// </summary>
	public unsafe override void DrawThickLine(Point3D p0, Point3D p1, double weight, Color color)
	{
		if (m_thickLineWidth != weight)
		{
			void* ptNative = m_ptNative;
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineWidth = weight;
			CNativeDevice.SetLineWidth((CNativeDevice*)ptNative, (float)weight);
		}
		int argb = color.ToArgb();
		int firstIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = firstIndex + 1;
		DynamicPositionColored[firstIndex] = new CustomVertex.PositionColored(p0.X, p0.Y, p0.Z, argb);
		int secondIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = secondIndex + 1;
		DynamicPositionColored[secondIndex] = new CustomVertex.PositionColored(p1.X, p1.Y, p1.Z, argb);
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	/// <summary>
	/// Uses whatever thick-line width is current, with no width check or flush, and passes the
	/// Color straight to the vertex constructor instead of converting it with ToArgb first.
	/// </summary>
	public override void DrawThickLine(Point3D p0, Point3D p1, Color color)
	{
		int firstIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = firstIndex + 1;
		DynamicPositionColored[firstIndex] = new CustomVertex.PositionColored(p0.X, p0.Y, p0.Z, color);
		int secondIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = secondIndex + 1;
		DynamicPositionColored[secondIndex] = new CustomVertex.PositionColored(p1.X, p1.Y, p1.Z, color);
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	/// <summary>
	/// Splits the polyline into separate segments, each stored as two vertices, so the queue holds
	/// a line list rather than a strip. The width check and any resulting flush happen before the
	/// points are looked at.
	/// </summary>
	public unsafe override void DrawThickPolyLine(IList<Point3D> points, double weight, Color color)
	{
		if (m_thickLineWidth != weight)
		{
			void* ptNative = m_ptNative;
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineWidth = weight;
			CNativeDevice.SetLineWidth((CNativeDevice*)ptNative, (float)weight);
		}
		// An empty list returns here. A single point passes this check but the loop below runs
		// zero times, so nothing is queued.
		if (points.Count <= 0)
		{
			return;
		}
		int argb = color.ToArgb();
		// Neighbouring points are paired, so inner points are stored twice: for 3 points A, B and
		// C the loop runs twice and queues A-B and B-C, four vertices in all. The fill check runs
		// after each pair, so a long polyline can be flushed part-way through.
		for (int i = 0; i < points.Count - 1; i++)
		{
			Point3D val = points[i];
			Point3D val2 = points[i + 1];
			CustomVertex.PositionColored positionColored = new CustomVertex.PositionColored(val.X, val.Y, val.Z, argb);
			int firstIndex = m_thickLineVertexCount;
			m_thickLineVertexCount = firstIndex + 1;
			DynamicPositionColored[firstIndex] = positionColored;
			CustomVertex.PositionColored positionColored2 = new CustomVertex.PositionColored(val2.X, val2.Y, val2.Z, argb);
			int secondIndex = m_thickLineVertexCount;
			m_thickLineVertexCount = secondIndex + 1;
			DynamicPositionColored[secondIndex] = positionColored2;
			if (m_thickLineVertexCount >= m_vertexMax)
			{
				FlushThickLineInternal();
			}
		}
	}

	/// <summary>
	/// A point is queued as a segment of length zero, so it goes through the same batch and line
	/// width as the thick lines.
	/// </summary>
	public unsafe override void DrawThickPoint(Point3D point, double weight, Color color)
	{
		CNativeDevice* ptNative = (CNativeDevice*)m_ptNative;
		if (m_thickLineWidth != weight)
		{
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			// Here the cached width is stored as the float that was sent to the native device,
			// whereas the line overloads store the double weight.
			float width = (float)weight;
			m_thickLineWidth = width;
			CNativeDevice.SetLineWidth(ptNative, width);
		}
		int argb = color.ToArgb();
		int firstIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = firstIndex + 1;
		DynamicPositionColored[firstIndex] = new CustomVertex.PositionColored(point.X, point.Y, point.Z, argb);
		int secondIndex = m_thickLineVertexCount;
		m_thickLineVertexCount = secondIndex + 1;
		// The second vertex repeats the first at the same position, which gives the zero-length
		// segment.
		DynamicPositionColored[secondIndex] = new CustomVertex.PositionColored(point.X, point.Y, point.Z, argb);
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	public override bool IsThickLinePending
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return m_thickLinePending;
		}
	}

	/// <summary>
	/// Draws the queued thick-line vertices; with an empty queue it does nothing and makes no
	/// native call.
	/// </summary>
	public override void FlushThickLine()
	{
		if (m_thickLineVertexCount > 0)
		{
			FlushThickLineInternal();
		}
	}

	public override void BeginRenderText()
	{
	}

	public override void EndRenderText()
	{
	}

	/// <summary>
	/// Saves a render target as a PNG file. The target is first copied into an offscreen plain
	/// surface of the same size and ColorFormat, and that copy is locked and wrapped in a Bitmap.
	/// If the offscreen surface cannot be created, the method returns without writing a file.
	/// </summary>
	public override void SaveSurfaceImage(DxWrapper.Surface target, string file)
	{
		int width = target.Width;
		int height = target.Height;
		DxWrapper.Surface val = CreateOffscreenPlainSurface(width, height, ColorFormat);
		if (val == null)
		{
			return;
		}
		// Render target memory cannot be locked directly, so its contents are copied into the
		// plain surface, which can.
		GetRenderTargetData(target, val);
		// A null rectangle locks the whole surface. The returned buffer gives the row pitch and a
		// pointer to the first row.
		GraphicsBuffer val2 = val.Lock(null, LockFlags.None);
		// A pitch of 0 means no usable pixel data came back; in that case no file is written, but
		// the surface is still unlocked and disposed.
		if (val2.Pitch != 0)
		{
			nint dataBuffer = val2.DataBuffer;
			// The Bitmap reads the locked memory in place rather than copying it, so it has to be
			// saved before Unlock. The pitch is used as the row stride, which can exceed width
			// times 4: an 800-pixel row needs 3200 bytes but may be padded to a larger pitch.
			Bitmap val3 = new Bitmap(width, height, val2.Pitch, PixelFormat.Format32bppPArgb, dataBuffer);
			val3.Save(file, ImageFormat.Png);
		}
		// Unlocking comes after the PNG is written; the buffer object and the surface are disposed
		// only after that.
		val.Unlock();
		val2?.Dispose();
		((IDisposable)val).Dispose();
	}

	/// <summary>
	/// Builds the whole shader set from one open archive through a single CreateShaderHelper and
	/// stores each handle in its field. The three-slot arrays are written by index, so they must
	/// already be allocated with at least three slots before this runs.
	/// </summary>
	internal void FromMemory(ZipFile shaders)
	{
		CreateShaderHelper createShaderHelper = new CreateShaderHelper(shaders, this);
		ShaderBodyPhong = createShaderHelper.CreateShaderBodyPhong();
		ShaderBodyPhongInstanced = createShaderHelper.CreateShaderBodyPhongInst();
		ShaderBodyPhongColored = createShaderHelper.CreateShaderBodyPhongColored();
		ShaderBodyPhongCubed = createShaderHelper.CreateShaderBodyPhongCubed();
		ShaderBodyAO = createShaderHelper.CreateShaderBodyAO();
		ShaderBodyPhongAO = createShaderHelper.CreateShaderBodyPhongAO();
		ShaderBodyAOClip = createShaderHelper.CreateShaderBodyAOClip();
		ShaderBodyAOClipView = createShaderHelper.CreateShaderBodyAOClipView();
		ShaderBodyAOClipClipView = createShaderHelper.CreateShaderBodyAOClipClipView();
		ShaderBodyPhongAOClip = createShaderHelper.CreateShaderBodyPhongAOClip();
		ShaderBodyPhongAOClipView = createShaderHelper.CreateShaderBodyPhongAOClipView();
		ShaderBodyPhongAOClipClipView = createShaderHelper.CreateShaderBodyPhongAOClipClipView();
		ShaderBodyPhongAOCubed = createShaderHelper.CreateShaderBodyPhongAOCubed();
		ShaderBodyPhongAOCubedClip = createShaderHelper.CreateShaderBodyPhongAOCubedClip();
		ShaderBodyPhongAOCubedClipView = createShaderHelper.CreateShaderBodyPhongAOCubedClipView();
		ShaderBodyPhongAOCubedClipClipView = createShaderHelper.CreateShaderBodyPhongAOCubedClipClipView();
		ShaderBodyMetal = createShaderHelper.CreateShaderBodyMetal();
		ShaderBodyMetalCubed = createShaderHelper.CreateShaderBodyMetalCubed();
		ShaderBodyMetalAO = createShaderHelper.CreateShaderBodyMetalAO();
		ShaderBodyMetalAOClip = createShaderHelper.CreateShaderBodyMetalAOClip();
		ShaderBodyMetalAOClipView = createShaderHelper.CreateShaderBodyMetalAOClipView();
		ShaderBodyMetalAOClipClipView = createShaderHelper.CreateShaderBodyMetalAOClipClipView();
		ShaderBodyMetalAOCubed = createShaderHelper.CreateShaderBodyMetalAOCubed();
		ShaderBodyMetalAOCubedClip = createShaderHelper.CreateShaderBodyMetalAOCubedClip();
		ShaderBodyMetalAOCubedClipView = createShaderHelper.CreateShaderBodyMetalAOCubedClipView();
		ShaderBodyMetalAOCubedClipClipView = createShaderHelper.CreateShaderBodyMetalAOCubedClipClipView();
		ShaderMeshPhong = createShaderHelper.CreateShaderMeshPhong();
		ShaderMeshColored = createShaderHelper.CreateShaderMeshColored();
		ShaderMeshTextured = createShaderHelper.CreateShaderMeshTextured();
		ShaderMeshPhongAO = createShaderHelper.CreateShaderMeshPhongAO();
		ShaderEdge = createShaderHelper.CreateShaderEdge();
		ShaderEdgeInstanced = createShaderHelper.CreateShaderEdgeInstanced();
		ShaderBodyFlat = createShaderHelper.CreateShaderBodyFlat();
		ShaderBodyFlatInstanced = createShaderHelper.CreateShaderBodyFlatInst();
		ShaderPositionColored = createShaderHelper.CreateShaderPositionColored();
		ShaderTransformedColored = createShaderHelper.CreateShaderTransformedColored();
		ShaderSprite = createShaderHelper.CreateShaderSprite();
		// In each three-slot array, index 0 comes from the Body creator, index 1 from the Mesh
		// creator and index 2 from the Edge creator, and the same order holds for all six array
		// families below.
		ShaderHighLight[0] = createShaderHelper.CreateShaderHighLightBody();
		ShaderHighLight[1] = createShaderHelper.CreateShaderHighLightMesh();
		ShaderHighLight[2] = createShaderHelper.CreateShaderHighLightEdge();
		ShaderHighLightClipView[0] = createShaderHelper.CreateShaderHighLightClipViewBody();
		ShaderHighLightClipView[1] = createShaderHelper.CreateShaderHighLightClipViewMesh();
		ShaderHighLightClipView[2] = createShaderHelper.CreateShaderHighLightClipViewEdge();
		ShaderHighLightSpot[0] = createShaderHelper.CreateShaderHighLightSpotBody();
		ShaderHighLightSpot[1] = createShaderHelper.CreateShaderHighLightSpotMesh();
		ShaderHighLightSpot[2] = createShaderHelper.CreateShaderHighLightSpotEdge();
		ShaderSelect[0] = createShaderHelper.CreateShaderSelectBody();
		ShaderSelect[1] = createShaderHelper.CreateShaderSelectMesh();
		ShaderSelect[2] = createShaderHelper.CreateShaderSelectEdge();
		ShaderSelectClipView[0] = createShaderHelper.CreateShaderSelectClipViewBody();
		ShaderSelectClipView[1] = createShaderHelper.CreateShaderSelectClipViewMesh();
		ShaderSelectClipView[2] = createShaderHelper.CreateShaderSelectClipViewEdge();
		ShaderHighLightSelect[0] = createShaderHelper.CreateShaderHighLightSelectBody();
		ShaderHighLightSelect[1] = createShaderHelper.CreateShaderHighLightSelectMesh();
		ShaderHighLightSelect[2] = createShaderHelper.CreateShaderHighLightSelectEdge();
		ShaderHighLightSelectClipView[0] = createShaderHelper.CreateShaderHighLightSelectClipViewBody();
		ShaderHighLightSelectClipView[1] = createShaderHelper.CreateShaderHighLightSelectClipViewMesh();
		ShaderHighLightSelectClipView[2] = createShaderHelper.CreateShaderHighLightSelectClipViewEdge();
		ShaderCustom = createShaderHelper.CreateShaderCustom();
		ShaderCustomClip = createShaderHelper.CreateShaderCustomClip();
		ShaderSection2D = createShaderHelper.CreateShaderSection2D();
		ShaderCosmeticPhong = createShaderHelper.CreateShaderCosmeticPhong();
		ShaderQuadColored = createShaderHelper.CreateShaderColorQuadColored();
		ShaderColorQuad = createShaderHelper.CreateShaderColorQuad();
		ShaderText2D = createShaderHelper.CreateShaderGxText2D();
		ShaderBodyPhongClip = createShaderHelper.CreateShaderBodyPhongClip();
		ShaderBodyPhongClipView = createShaderHelper.CreateShaderBodyPhongClipView();
		ShaderBodyPhongClipClipView = createShaderHelper.CreateShaderBodyPhongClipClipView();
		ShaderBodyPhongCubedClip = createShaderHelper.CreateShaderBodyPhongCubedClip();
		ShaderBodyPhongCubedClipView = createShaderHelper.CreateShaderBodyPhongCubedClipView();
		ShaderBodyPhongCubedClipClipView = createShaderHelper.CreateShaderBodyPhongCubedClipClipView();
		ShaderBodyPhongInstancedClip = createShaderHelper.CreateShaderBodyPhongInstancedClip();
		ShaderBodyPhongInstancedClipView = createShaderHelper.CreateShaderBodyPhongInstancedClipView();
		ShaderBodyPhongInstancedClipClipView = createShaderHelper.CreateShaderBodyPhongInstancedClipClipView();
		ShaderBodyMetalClip = createShaderHelper.CreateShaderBodyMetalClip();
		ShaderBodyMetalClipView = createShaderHelper.CreateShaderBodyMetalClipView();
		ShaderBodyMetalClipClipView = createShaderHelper.CreateShaderBodyMetalClipClipView();
		ShaderBodyMetalCubedClip = createShaderHelper.CreateShaderBodyMetalCubedClip();
		ShaderBodyMetalCubedClipView = createShaderHelper.CreateShaderBodyMetalCubedClipView();
		ShaderBodyMetalCubedClipClipView = createShaderHelper.CreateShaderBodyMetalCubedClipClipView();
		ShaderBodyTextured = createShaderHelper.CreateShaderBodyTextured();
		ShaderBodyTexturedClip = createShaderHelper.CreateShaderBodyTexturedClip();
		ShaderBodyTexturedClipView = createShaderHelper.CreateShaderBodyTexturedClipView();
		ShaderBodyTexturedClipClipView = createShaderHelper.CreateShaderBodyTexturedClipClipView();
		ShaderBodyTexturedAO = createShaderHelper.CreateShaderBodyTexturedAO();
		ShaderBodyTexturedAOClip = createShaderHelper.CreateShaderBodyTexturedAOClip();
		ShaderBodyTexturedAOClipView = createShaderHelper.CreateShaderBodyTexturedAOClipView();
		ShaderBodyTexturedAOClipClipView = createShaderHelper.CreateShaderBodyTexturedAOClipClipView();
		ShaderBodyHatch = createShaderHelper.CreateShaderBodyHatch();
		ShaderBodyHatchClip = createShaderHelper.CreateShaderBodyHatchClip();
		ShaderBodyHatchClipView = createShaderHelper.CreateShaderBodyHatchClipView();
		ShaderBodyHatchClipClipView = createShaderHelper.CreateShaderBodyHatchClipClipView();
		ShaderBodyHatchAO = createShaderHelper.CreateShaderBodyHatchAO();
		ShaderBodyHatchAOClip = createShaderHelper.CreateShaderBodyHatchAOClip();
		ShaderBodyHatchAOClipView = createShaderHelper.CreateShaderBodyHatchAOClipView();
		ShaderBodyHatchAOClipClipView = createShaderHelper.CreateShaderBodyHatchAOClipClipView();
		ShaderBodySketch = createShaderHelper.CreateShaderBodySketch();
		ShaderBodySketchClip = createShaderHelper.CreateShaderBodySketchClip();
		ShaderBodySketchClipView = createShaderHelper.CreateShaderBodySketchClipView();
		ShaderBodySketchClipClipView = createShaderHelper.CreateShaderBodySketchClipClipView();
		ShaderBodySketchAO = createShaderHelper.CreateShaderBodySketchAO();
		ShaderBodySketchAOClip = createShaderHelper.CreateShaderBodySketchAOClip();
		ShaderBodySketchAOClipView = createShaderHelper.CreateShaderBodySketchAOClipView();
		ShaderBodySketchAOClipClipView = createShaderHelper.CreateShaderBodySketchAOClipClipView();
		ShaderMeshPhongClip = createShaderHelper.CreateShaderMeshPhongClip();
		ShaderMeshPhongClipView = createShaderHelper.CreateShaderMeshPhongClipView();
		ShaderMeshPhongClipClipView = createShaderHelper.CreateShaderMeshPhongClipClipView();
		ShaderMeshColoredClip = createShaderHelper.CreateShaderMeshColoredClip();
		ShaderMeshColoredClipView = createShaderHelper.CreateShaderMeshColoredClipView();
		ShaderMeshColoredClipClipView = createShaderHelper.CreateShaderMeshColoredClipClipView();
		ShaderEdgeClip = createShaderHelper.CreateShaderEdgeClip();
		ShaderEdgeClipView = createShaderHelper.CreateShaderEdgeClipView();
		ShaderEdgeClipClipView = createShaderHelper.CreateShaderEdgeClipClipView();
		ShaderEdgeInstancedClip = createShaderHelper.CreateShaderEdgeInstancedClip();
		ShaderEdgeInstancedClipView = createShaderHelper.CreateShaderEdgeInstancedClipView();
		ShaderEdgeInstancedClipClipView = createShaderHelper.CreateShaderEdgeInstancedClipClipView();
		ShaderSection = createShaderHelper.CreateShaderSection();
		ShaderSectionClipView = createShaderHelper.CreateShaderSectionClipView();
		ShaderBodyFlatClip = createShaderHelper.CreateShaderBodyFlatClip();
		ShaderBodyFlatClipView = createShaderHelper.CreateShaderBodyFlatClipView();
		ShaderBodyFlatClipClipView = createShaderHelper.CreateShaderBodyFlatClipClipView();
		ShaderBodyFlatInstancedClip = createShaderHelper.CreateShaderBodyFlatInstClip();
		ShaderBodyFlatInstancedClip1 = createShaderHelper.CreateShaderBodyFlatInstClip1();
		ShaderLine1 = createShaderHelper.CreateShaderLine1();
		ShaderLineClip1 = createShaderHelper.CreateShaderLineClip1();
		ShaderLineClipView1 = createShaderHelper.CreateShaderLineClipView1();
		ShaderLineClipClipView1 = createShaderHelper.CreateShaderLineClipClipView1();
		ShaderAmbientOcclusion1 = createShaderHelper.CreateShaderAmbientOcclusion1();
		ShaderAmbientOcclusion2 = createShaderHelper.CreateShaderAmbientOcclusion2();
		ShaderAmbientOcclusion3 = createShaderHelper.CreateShaderAmbientOcclusion3();
		ShaderAmbientOcc1Clip = createShaderHelper.CreateShaderAmbientOcc1Clip();
		ShaderAmbientOcc1ClipView = createShaderHelper.CreateShaderAmbientOcc1ClipView();
		ShaderAmbientOcc1ClipClipView = createShaderHelper.CreateShaderAmbientOcc1ClipClipView();
		ShaderLine2 = createShaderHelper.CreateShaderLine2();
		ShaderLineClip2 = createShaderHelper.CreateShaderLineClip2();
		ShaderLineClipView2 = createShaderHelper.CreateShaderLineClipView2();
		ShaderLineClipClipView2 = createShaderHelper.CreateShaderLineClipClipView2();
		ShaderLine3 = createShaderHelper.CreateShaderLine3();
		ShaderLineClip3 = createShaderHelper.CreateShaderLineClip3();
		ShaderAdjustedLine3 = createShaderHelper.CreateShaderAdjustedLine3();
		ShaderLine1FindPoint = createShaderHelper.CreateShaderLine1FindPoint();
		// No separate handle is created here: ShaderLine3FindPoint refers to the same object as
		// ShaderLine1FindPoint.
		ShaderLine3FindPoint = ShaderLine1FindPoint;
		ShaderLine4 = createShaderHelper.CreateShaderLine4();
		ShaderLineClip4 = createShaderHelper.CreateShaderLineClip4();
		ShaderAdjustedLine4 = createShaderHelper.CreateShaderAdjustedLine4();
		ShaderClearMin = createShaderHelper.CreateShaderClearMin();
		ShaderSetPoint = createShaderHelper.CreateShaderSetPoint();
		ShaderSetPointClip = createShaderHelper.CreateShaderSetPointClip();
		ShaderSetPointClipView = createShaderHelper.CreateShaderSetPointClipView();
		ShaderSetPointClipClipView = createShaderHelper.CreateShaderSetPointClipClipView();
		ShaderFindMin = createShaderHelper.CreateShaderFindMin();
		ShaderRefImage = createShaderHelper.CreateShaderRefImage();
		ShaderRefImageClip = createShaderHelper.CreateShaderRefImageClip();
		ShaderRefImageWrapped = createShaderHelper.CreateShaderRefImageWrapped();
		ShaderRefImageWrappedClip = createShaderHelper.CreateShaderRefImageWrappedClip();
		// Each of these three handles is stored at the same index in both the HighLighted and the
		// Selected array, so the two arrays point to the same three objects.
		EffectHandle system = createShaderHelper.CreateShaderRefImageWrappedSystem();
		ShaderRefImageWrappedHighLighted[0] = system;
		ShaderRefImageWrappedSelected[0] = system;
		EffectHandle fusion = createShaderHelper.CreateShaderRefImageWrappedFusion();
		ShaderRefImageWrappedHighLighted[1] = fusion;
		ShaderRefImageWrappedSelected[1] = fusion;
		EffectHandle transparent = createShaderHelper.CreateShaderRefImageWrappedTransparent();
		ShaderRefImageWrappedHighLighted[2] = transparent;
		ShaderRefImageWrappedSelected[2] = transparent;
		ShaderThread = createShaderHelper.CreateShaderThread();
		ShaderThreadClip = createShaderHelper.CreateShaderThreadClip();
		ShaderThreadClipView = createShaderHelper.CreateShaderThreadClipView();
		ShaderThreadClipClipView = createShaderHelper.CreateShaderThreadClipClipView();
		ShaderBoxSelectMesh = createShaderHelper.CreateShaderBoxSelectMesh();
		ShaderPartialBoxSelectMesh = createShaderHelper.CreateShaderPartialBoxSelectMesh();
		ShaderPaintMeshFacets = createShaderHelper.CreateShaderPaintMeshFacets();
		ShaderBoxTranslate = createShaderHelper.CreateShaderBoxTranslate();
		ShaderPolyTranslate = createShaderHelper.CreateShaderPolyTranslate();
		ShaderPaintSelectMesh = createShaderHelper.CreateShaderPaintSelectMeshTool();
		ShaderPaintSelectMeshPreview = createShaderHelper.CreateShaderPaintSelectMeshPreviewTool();
		ShaderDatumInterior = createShaderHelper.CreateShaderDatumInterior2();
		// ShaderCosmeticLine is one of the static fields, so this assignment is seen by every
		// Device instance.
		ShaderCosmeticLine = createShaderHelper.CreateShaderCosmeticLine();
		ShaderFaceNormal = createShaderHelper.CreateShaderFaceNormal();
		ShaderFaceCurvature = createShaderHelper.CreateShaderFaceCurvature();
		ShaderAnalysisDraft = createShaderHelper.CreateShaderAnalysisDraft();
		ShaderZebra = createShaderHelper.CreateShaderZebra();
		ShaderFaceDeviation = createShaderHelper.CreateShaderFaceDeviation();
		ShaderMeshDeviation = createShaderHelper.CreateShaderMeshDeviation();
		ShaderMeshDeviationClipView = createShaderHelper.CreateShaderMeshDeviationClipView();
		ShaderUVGrid = createShaderHelper.CreateShaderUVGrid();
		ShaderMeshThickness = createShaderHelper.CreateShaderMeshThickness2();
		ShaderInterference1 = createShaderHelper.CreateShaderInterference1();
		ShaderInterference2 = createShaderHelper.CreateShaderInterference2();
		ShaderInterference3 = createShaderHelper.CreateShaderInterference3();
		ShaderInterference4 = createShaderHelper.CreateShaderInterference4();
		ShaderInterference3Clip = createShaderHelper.CreateShaderInterference3Clip();
		ShaderInterference3ClipView = createShaderHelper.CreateShaderInterference3ClipView();
		ShaderInterference3ClipClipView = createShaderHelper.CreateShaderInterference3ClipClipView();
		ShaderFaceControl = createShaderHelper.CreateShaderFaceControl();
		ShaderFaceSizeControl = createShaderHelper.CreateShaderFaceSizeControl();
		ShaderBodyOutline = createShaderHelper.CreateShaderBodyOutline();
		ShaderBlur = createShaderHelper.CreateShaderBlur();
		ShaderGlow = createShaderHelper.CreateShaderGlow();
		ShaderOutline1 = createShaderHelper.CreateShaderOutline1();
		ShaderOutline2 = createShaderHelper.CreateShaderOutline2();
		ShaderOutline3 = createShaderHelper.CreateShaderOutline3();
		ShaderFlatPoint = createShaderHelper.CreateShaderFlatPoint();
		ShaderFlatPoint2 = createShaderHelper.CreateShaderFlatPoint2();
		ShaderEnvironment = createShaderHelper.CreateShaderEnvironment();
		ShaderSphere = createShaderHelper.CreateShaderSphere();
		ShaderSphereClip = createShaderHelper.CreateShaderSphereClip();
		ShaderSphereClipView = createShaderHelper.CreateShaderSphereClipView();
		ShaderSphereClipClipView = createShaderHelper.CreateShaderSphereClipClipView();
		ShaderSphereColored = createShaderHelper.CreateShaderSphereColored();
		ShaderSphereColoredClip = createShaderHelper.CreateShaderSphereColoredClip();
		ShaderSphereColoredClipView = createShaderHelper.CreateShaderSphereColoredClipView();
		ShaderSphereColoredClipClipView = createShaderHelper.CreateShaderSphereColoredClipClipView();
		ShaderDebugSphere = createShaderHelper.CreateShaderDebugSphere();
		ShaderPeriscope = createShaderHelper.CreateShaderPeriscope();
		ShaderBlockFace = createShaderHelper.CreateShaderBlockFace();
		// ShaderPhongInstanced, ShaderFlatInstancedClip and ShaderCylInst are also static fields
		// shared by all instances.
		ShaderPhongInstanced = createShaderHelper.CreateShaderPhongInstanced();
		ShaderFlatInstancedClip = createShaderHelper.CreateShaderFlatInstancedClip();
		ShaderSpring = createShaderHelper.CreateShaderSpring();
		ShaderCylInst = createShaderHelper.CreateShaderCylInst();
		ShaderCylInstClip = createShaderHelper.CreateShaderCylInstClip();
		ShaderCylFlatInstClip = createShaderHelper.CreateShaderCylFlatInstClip();
		ShaderCylInstSetPoint = createShaderHelper.CreateShaderCylInstSetPoint();
		ShaderCylInstClipSetPoint = createShaderHelper.CreateShaderCylInstClipSetPoint();
		ShaderMeshVolumeExtract = createShaderHelper.CreateShaderMeshVolumeExtract();
		ShaderGyroidCutClip = createShaderHelper.CreateShaderGyroidCutClip();
		ShaderSchwarzDCutClip = createShaderHelper.CreateShaderSchwarzDCutClip();
		ShaderSchwarzPCutClip = createShaderHelper.CreateShaderSchwarzPCutClip();
		ShaderLidinoidCutClip = createShaderHelper.CreateShaderLidinoidCutClip();
		ShaderNeoviusCutClip = createShaderHelper.CreateShaderNeoviusCutClip();
		ShaderLineInstancedColoredColored = createShaderHelper.CreateShaderLineInstancedColoredColored();
		ShaderLineInstancedColoredColoredClip = createShaderHelper.CreateShaderLineInstancedColoredColoredClip();
		ShaderLineInstancedColoredColoredClipView = createShaderHelper.CreateShaderLineInstancedColoredColoredClipView();
		ShaderLineInstancedColoredColoredClipClipView = createShaderHelper.CreateShaderLineInstancedColoredColoredClipClipView();
		ShaderAmiQuality = createShaderHelper.CreateShaderAmiQuality();
		ShaderAmiQualityClipView = createShaderHelper.CreateShaderAmiQualityClipView();
		ShaderGradient = createShaderHelper.CreateShaderGradient();
		ShaderImage = createShaderHelper.CreateShaderImage();
		ShaderImageClampAlpha = createShaderHelper.CreateShaderImageClampAlpha();
	}

	/// <summary>
	/// Disposes the shader if it is not null and always returns null, so a caller can release a
	/// field and clear it in one assignment. A field that was never created stays null and is
	/// simply passed over.
	/// </summary>
	private static T ReleaseShader<T>(T shader) where T : class, IDisposable
	{
		shader?.Dispose();
		return null;
	}

	/// <summary>
	/// Releases and nulls the shader fields, both instance and static, including every slot of the
	/// three-slot arrays, in one assignment per field through ReleaseShader. Fields that hold null
	/// are passed over, so it can run when only some shaders were created.
	/// </summary>
	internal void DisposeShaders()
	{
		ShaderUVGrid = ReleaseShader(ShaderUVGrid);
		ShaderFaceNormal = ReleaseShader(ShaderFaceNormal);
		ShaderFaceCurvature = ReleaseShader(ShaderFaceCurvature);
		ShaderZebra = ReleaseShader(ShaderZebra);
		ShaderAnalysisDraft = ReleaseShader(ShaderAnalysisDraft);
		ShaderLine1 = ReleaseShader(ShaderLine1);
		ShaderLineClip1 = ReleaseShader(ShaderLineClip1);
		ShaderLineClipView1 = ReleaseShader(ShaderLineClipView1);
		ShaderLineClipClipView1 = ReleaseShader(ShaderLineClipClipView1);
		ShaderLine1FindPoint = ReleaseShader(ShaderLine1FindPoint);
		ShaderAmbientOcclusion1 = ReleaseShader(ShaderAmbientOcclusion1);
		ShaderAmbientOcclusion2 = ReleaseShader(ShaderAmbientOcclusion2);
		ShaderAmbientOcclusion3 = ReleaseShader(ShaderAmbientOcclusion3);
		ShaderAmbientOcc1Clip = ReleaseShader(ShaderAmbientOcc1Clip);
		ShaderAmbientOcc1ClipView = ReleaseShader(ShaderAmbientOcc1ClipView);
		ShaderAmbientOcc1ClipClipView = ReleaseShader(ShaderAmbientOcc1ClipClipView);
		ShaderLine2 = ReleaseShader(ShaderLine2);
		ShaderLineClip2 = ReleaseShader(ShaderLineClip2);
		ShaderLineClipView2 = ReleaseShader(ShaderLineClipView2);
		ShaderLineClipClipView2 = ReleaseShader(ShaderLineClipClipView2);
		ShaderLine3 = ReleaseShader(ShaderLine3);
		ShaderLineClip3 = ReleaseShader(ShaderLineClip3);
		ShaderAdjustedLine3 = ReleaseShader(ShaderAdjustedLine3);
		ShaderLine3FindPoint = ReleaseShader(ShaderLine3FindPoint);
		ShaderLine4 = ReleaseShader(ShaderLine4);
		ShaderLineClip4 = ReleaseShader(ShaderLineClip4);
		ShaderAdjustedLine4 = ReleaseShader(ShaderAdjustedLine4);
		ShaderLineColor = ReleaseShader(ShaderLineColor);
		ShaderLineWeight = ReleaseShader(ShaderLineWeight);
		ShaderMinLineWeight = ReleaseShader(ShaderMinLineWeight);
		ShaderLineColorIndex = ReleaseShader(ShaderLineColorIndex);
		ShaderLineAlphaScale = ReleaseShader(ShaderLineAlphaScale);
		ShaderBodyMetal = ReleaseShader(ShaderBodyMetal);
		ShaderBodyMetalCubed = ReleaseShader(ShaderBodyMetalCubed);
		ShaderBodyMetalClip = ReleaseShader(ShaderBodyMetalClip);
		ShaderBodyMetalClipView = ReleaseShader(ShaderBodyMetalClipView);
		ShaderBodyMetalClipClipView = ReleaseShader(ShaderBodyMetalClipClipView);
		ShaderBodyMetalCubedClip = ReleaseShader(ShaderBodyMetalCubedClip);
		ShaderBodyMetalCubedClipView = ReleaseShader(ShaderBodyMetalCubedClipView);
		ShaderBodyMetalCubedClipClipView = ReleaseShader(ShaderBodyMetalCubedClipClipView);
		ShaderBodyFlat = ReleaseShader(ShaderBodyFlat);
		ShaderBodyFlatClip = ReleaseShader(ShaderBodyFlatClip);
		ShaderBodyFlatClipView = ReleaseShader(ShaderBodyFlatClipView);
		ShaderBodyFlatClipClipView = ReleaseShader(ShaderBodyFlatClipClipView);
		ShaderBodyFlatInstanced = ReleaseShader(ShaderBodyFlatInstanced);
		ShaderBodyMetalAO = ReleaseShader(ShaderBodyMetalAO);
		ShaderBodyMetalAOClip = ReleaseShader(ShaderBodyMetalAOClip);
		ShaderBodyMetalAOClipView = ReleaseShader(ShaderBodyMetalAOClipView);
		ShaderBodyMetalAOClipClipView = ReleaseShader(ShaderBodyMetalAOClipClipView);
		ShaderBodyMetalAOCubed = ReleaseShader(ShaderBodyMetalAOCubed);
		ShaderBodyMetalAOCubedClip = ReleaseShader(ShaderBodyMetalAOCubedClip);
		ShaderBodyMetalAOCubedClipView = ReleaseShader(ShaderBodyMetalAOCubedClipView);
		ShaderBodyMetalAOCubedClipClipView = ReleaseShader(ShaderBodyMetalAOCubedClipClipView);
		ShaderBodyFlatInstancedClip1 = ReleaseShader(ShaderBodyFlatInstancedClip1);
		ShaderBodyFlatInstancedClip = ReleaseShader(ShaderBodyFlatInstancedClip);
		ShaderBodyPhongInstancedClipView = ReleaseShader(ShaderBodyPhongInstancedClipView);
		ShaderBodyPhongInstancedClipClipView = ReleaseShader(ShaderBodyPhongInstancedClipClipView);
		ShaderEdgeInstancedClipView = ReleaseShader(ShaderEdgeInstancedClipView);
		ShaderEdgeInstancedClipClipView = ReleaseShader(ShaderEdgeInstancedClipClipView);
		ShaderEdgeInstanced = ReleaseShader(ShaderEdgeInstanced);
		ShaderEdgeInstancedClip = ReleaseShader(ShaderEdgeInstancedClip);
		ShaderCosmeticPhong = ReleaseShader(ShaderCosmeticPhong);
		ShaderBodyPhong = ReleaseShader(ShaderBodyPhong);
		ShaderBodyPhongCubed = ReleaseShader(ShaderBodyPhongCubed);
		ShaderBodyPhongColored = ReleaseShader(ShaderBodyPhongColored);
		ShaderBodyAO = ReleaseShader(ShaderBodyAO);
		ShaderBodyPhongAO = ReleaseShader(ShaderBodyPhongAO);
		ShaderBodyAOClip = ReleaseShader(ShaderBodyAOClip);
		ShaderBodyAOClipView = ReleaseShader(ShaderBodyAOClipView);
		ShaderBodyAOClipClipView = ReleaseShader(ShaderBodyAOClipClipView);
		ShaderBodyPhongAOClip = ReleaseShader(ShaderBodyPhongAOClip);
		ShaderBodyPhongAOClipView = ReleaseShader(ShaderBodyPhongAOClipView);
		ShaderBodyPhongAOClipClipView = ReleaseShader(ShaderBodyPhongAOClipClipView);
		ShaderBodyPhongAOCubed = ReleaseShader(ShaderBodyPhongAOCubed);
		ShaderBodyPhongAOCubedClip = ReleaseShader(ShaderBodyPhongAOCubedClip);
		ShaderBodyPhongAOCubedClipView = ReleaseShader(ShaderBodyPhongAOCubedClipView);
		ShaderBodyPhongAOCubedClipClipView = ReleaseShader(ShaderBodyPhongAOCubedClipClipView);
		ShaderMeshPhongAO = ReleaseShader(ShaderMeshPhongAO);
		ShaderMeshPhong = ReleaseShader(ShaderMeshPhong);
		ShaderMeshColored = ReleaseShader(ShaderMeshColored);
		ShaderMeshTextured = ReleaseShader(ShaderMeshTextured);
		ShaderMeshTexturedClip = ReleaseShader(ShaderMeshTexturedClip);
		ShaderMeshTexturedClipView = ReleaseShader(ShaderMeshTexturedClipView);
		ShaderMeshTexturedClipClipView = ReleaseShader(ShaderMeshTexturedClipClipView);
		ShaderPaintSelectMeshPreview = ReleaseShader(ShaderPaintSelectMeshPreview);
		ShaderPaintMeshFacets = ReleaseShader(ShaderPaintMeshFacets);
		ShaderBoxTranslate = ReleaseShader(ShaderBoxTranslate);
		ShaderPolyTranslate = ReleaseShader(ShaderPolyTranslate);
		ShaderMeshPhongWithAngle = ReleaseShader(ShaderMeshPhongWithAngle);
		ShaderBodyPhongClip = ReleaseShader(ShaderBodyPhongClip);
		ShaderMeshPhongClip = ReleaseShader(ShaderMeshPhongClip);
		ShaderBodyPhongCubedClip = ReleaseShader(ShaderBodyPhongCubedClip);
		ShaderBodyPhongCubedClipView = ReleaseShader(ShaderBodyPhongCubedClipView);
		ShaderBodyPhongCubedClipClipView = ReleaseShader(ShaderBodyPhongCubedClipClipView);
		ShaderBodyPhongClipView = ReleaseShader(ShaderBodyPhongClipView);
		ShaderBodyPhongClipClipView = ReleaseShader(ShaderBodyPhongClipClipView);
		ShaderMeshPhongClipView = ReleaseShader(ShaderMeshPhongClipView);
		ShaderMeshPhongClipClipView = ReleaseShader(ShaderMeshPhongClipClipView);
		ShaderBodyPhongInstanced = ReleaseShader(ShaderBodyPhongInstanced);
		ShaderBodyPhongInstancedClip = ReleaseShader(ShaderBodyPhongInstancedClip);
		ShaderBodySketch = ReleaseShader(ShaderBodySketch);
		ShaderBodySketchClip = ReleaseShader(ShaderBodySketchClip);
		ShaderBodySketchClipView = ReleaseShader(ShaderBodySketchClipView);
		ShaderBodySketchClipClipView = ReleaseShader(ShaderBodySketchClipClipView);
		ShaderBodySketchAO = ReleaseShader(ShaderBodySketchAO);
		ShaderBodySketchAOClip = ReleaseShader(ShaderBodySketchAOClip);
		ShaderBodySketchAOClipView = ReleaseShader(ShaderBodySketchAOClipView);
		ShaderBodySketchAOClipClipView = ReleaseShader(ShaderBodySketchAOClipClipView);
		ShaderBodyHatch = ReleaseShader(ShaderBodyHatch);
		ShaderBodyHatchClip = ReleaseShader(ShaderBodyHatchClip);
		ShaderBodyHatchClipView = ReleaseShader(ShaderBodyHatchClipView);
		ShaderBodyHatchClipClipView = ReleaseShader(ShaderBodyHatchClipClipView);
		ShaderBodyHatchAO = ReleaseShader(ShaderBodyHatchAO);
		ShaderBodyHatchAOClip = ReleaseShader(ShaderBodyHatchAOClip);
		ShaderBodyHatchAOClipView = ReleaseShader(ShaderBodyHatchAOClipView);
		ShaderBodyHatchAOClipClipView = ReleaseShader(ShaderBodyHatchAOClipClipView);
		ShaderBodyTextured = ReleaseShader(ShaderBodyTextured);
		ShaderBodyTexturedClip = ReleaseShader(ShaderBodyTexturedClip);
		ShaderBodyTexturedClipView = ReleaseShader(ShaderBodyTexturedClipView);
		ShaderBodyTexturedClipClipView = ReleaseShader(ShaderBodyTexturedClipClipView);
		ShaderBodyTexturedAO = ReleaseShader(ShaderBodyTexturedAO);
		ShaderBodyTexturedAOClip = ReleaseShader(ShaderBodyTexturedAOClip);
		ShaderBodyTexturedAOClipView = ReleaseShader(ShaderBodyTexturedAOClipView);
		ShaderBodyTexturedAOClipClipView = ReleaseShader(ShaderBodyTexturedAOClipClipView);
		ShaderMeshColoredClip = ReleaseShader(ShaderMeshColoredClip);
		ShaderMeshColoredClipView = ReleaseShader(ShaderMeshColoredClipView);
		ShaderMeshColoredClipClipView = ReleaseShader(ShaderMeshColoredClipClipView);
		ShaderEdge = ReleaseShader(ShaderEdge);
		ShaderEdgeClip = ReleaseShader(ShaderEdgeClip);
		ShaderEdgeClipView = ReleaseShader(ShaderEdgeClipView);
		ShaderEdgeClipClipView = ReleaseShader(ShaderEdgeClipClipView);
		ShaderThread = ReleaseShader(ShaderThread);
		ShaderThreadClip = ReleaseShader(ShaderThreadClip);
		ShaderThreadClipView = ReleaseShader(ShaderThreadClipView);
		ShaderThreadClipClipView = ReleaseShader(ShaderThreadClipClipView);
		ShaderClearMin = ReleaseShader(ShaderClearMin);
		ShaderSetPoint = ReleaseShader(ShaderSetPoint);
		ShaderSetPointClip = ReleaseShader(ShaderSetPointClip);
		ShaderSetPointClipView = ReleaseShader(ShaderSetPointClipView);
		ShaderSetPointClipClipView = ReleaseShader(ShaderSetPointClipClipView);
		ShaderFindMin = ReleaseShader(ShaderFindMin);
		ShaderRay = ReleaseShader(ShaderRay);
		ShaderFacetCount = ReleaseShader(ShaderFacetCount);
		ShaderMeshCount = ReleaseShader(ShaderMeshCount);
		ShaderPaintSelectSegment = ReleaseShader(ShaderPaintSelectSegment);
		ShaderSelectRadius = ReleaseShader(ShaderSelectRadius);
		ShaderPaintSelectMesh = ReleaseShader(ShaderPaintSelectMesh);
		ShaderTranslateBox = ReleaseShader(ShaderTranslateBox);
		ShaderBoxSelectMesh = ReleaseShader(ShaderBoxSelectMesh);
		ShaderPartialBoxSelectMesh = ReleaseShader(ShaderPartialBoxSelectMesh);
		ShaderQuadColored = ReleaseShader(ShaderQuadColored);
		ShaderGradient = ReleaseShader(ShaderGradient);
		ShaderFlatPoint = ReleaseShader(ShaderFlatPoint);
		ShaderFlatPoint2 = ReleaseShader(ShaderFlatPoint2);
		ShaderSphere = ReleaseShader(ShaderSphere);
		ShaderSphereClip = ReleaseShader(ShaderSphereClip);
		ShaderSphereClipView = ReleaseShader(ShaderSphereClipView);
		ShaderSphereClipClipView = ReleaseShader(ShaderSphereClipClipView);
		ShaderSphereColored = ReleaseShader(ShaderSphereColored);
		ShaderSphereColoredClip = ReleaseShader(ShaderSphereColoredClip);
		ShaderSphereColoredClipView = ReleaseShader(ShaderSphereColoredClipView);
		ShaderSphereColoredClipClipView = ReleaseShader(ShaderSphereColoredClipClipView);
		ShaderDebugSphere = ReleaseShader(ShaderDebugSphere);
		ShaderColorQuad = ReleaseShader(ShaderColorQuad);
		ShaderEnvironment = ReleaseShader(ShaderEnvironment);
		ShaderEnvTexture = ReleaseShader(ShaderEnvTexture);
		ShaderSprite = ReleaseShader(ShaderSprite);
		ShaderSpriteTexture = ReleaseShader(ShaderSpriteTexture);
		ShaderRefImage = ReleaseShader(ShaderRefImage);
		ShaderRefImageClip = ReleaseShader(ShaderRefImageClip);
		ShaderRefImageWrapped = ReleaseShader(ShaderRefImageWrapped);
		ShaderRefImageWrappedClip = ReleaseShader(ShaderRefImageWrappedClip);
		ShaderFaceDeviation = ReleaseShader(ShaderFaceDeviation);
		ShaderDeviationLimit = ReleaseShader(ShaderDeviationLimit);
		ShaderMeshDeviation = ReleaseShader(ShaderMeshDeviation);
		ShaderMeshDeviationClipView = ReleaseShader(ShaderMeshDeviationClipView);
		ShaderMeshDeviationInfo = ReleaseShader(ShaderMeshDeviationInfo);
		ShaderMeshThickness = ReleaseShader(ShaderMeshThickness);
		ShaderMeshThicknessInfo = ReleaseShader(ShaderMeshThicknessInfo);
		// Each array slot is released and cleared one at a time, so the arrays themselves stay
		// allocated and FromMemory can fill them again on the next load.
		ShaderHighLight[0] = ReleaseShader(ShaderHighLight[0]);
		ShaderHighLight[1] = ReleaseShader(ShaderHighLight[1]);
		ShaderHighLight[2] = ReleaseShader(ShaderHighLight[2]);
		ShaderHighLightSpot[0] = ReleaseShader(ShaderHighLightSpot[0]);
		ShaderHighLightSpot[1] = ReleaseShader(ShaderHighLightSpot[1]);
		ShaderHighLightSpot[2] = ReleaseShader(ShaderHighLightSpot[2]);
		ShaderHighLightClipView[0] = ReleaseShader(ShaderHighLightClipView[0]);
		ShaderHighLightClipView[1] = ReleaseShader(ShaderHighLightClipView[1]);
		ShaderHighLightClipView[2] = ReleaseShader(ShaderHighLightClipView[2]);
		ShaderHighLightSelect[0] = ReleaseShader(ShaderHighLightSelect[0]);
		ShaderHighLightSelect[1] = ReleaseShader(ShaderHighLightSelect[1]);
		ShaderHighLightSelect[2] = ReleaseShader(ShaderHighLightSelect[2]);
		ShaderHighLightSelectClipView[0] = ReleaseShader(ShaderHighLightSelectClipView[0]);
		ShaderHighLightSelectClipView[1] = ReleaseShader(ShaderHighLightSelectClipView[1]);
		ShaderHighLightSelectClipView[2] = ReleaseShader(ShaderHighLightSelectClipView[2]);
		ShaderSelect[0] = ReleaseShader(ShaderSelect[0]);
		ShaderSelect[1] = ReleaseShader(ShaderSelect[1]);
		ShaderSelect[2] = ReleaseShader(ShaderSelect[2]);
		ShaderSelectClipView[0] = ReleaseShader(ShaderSelectClipView[0]);
		ShaderSelectClipView[1] = ReleaseShader(ShaderSelectClipView[1]);
		ShaderSelectClipView[2] = ReleaseShader(ShaderSelectClipView[2]);
		// Both reference-image arrays are cleared slot by slot in the same way as the other array
		// families.
		ShaderRefImageWrappedHighLighted[0] = ReleaseShader(ShaderRefImageWrappedHighLighted[0]);
		ShaderRefImageWrappedHighLighted[1] = ReleaseShader(ShaderRefImageWrappedHighLighted[1]);
		ShaderRefImageWrappedHighLighted[2] = ReleaseShader(ShaderRefImageWrappedHighLighted[2]);
		ShaderRefImageWrappedSelected[0] = ReleaseShader(ShaderRefImageWrappedSelected[0]);
		ShaderRefImageWrappedSelected[1] = ReleaseShader(ShaderRefImageWrappedSelected[1]);
		ShaderRefImageWrappedSelected[2] = ReleaseShader(ShaderRefImageWrappedSelected[2]);
		ShaderCustom = ReleaseShader(ShaderCustom);
		ShaderCustomClip = ReleaseShader(ShaderCustomClip);
		ShaderCustomClipView = ReleaseShader(ShaderCustomClipView);
		ShaderSection = ReleaseShader(ShaderSection);
		ShaderSectionClipView = ReleaseShader(ShaderSectionClipView);
		ShaderDatumInterior = ReleaseShader(ShaderDatumInterior);
		ShaderPositionColored = ReleaseShader(ShaderPositionColored);
		ShaderTransformedColored = ReleaseShader(ShaderTransformedColored);
		ShaderSection2D = ReleaseShader(ShaderSection2D);
		ShaderBodyOutline = ReleaseShader(ShaderBodyOutline);
		ShaderOutlineMtx = ReleaseShader(ShaderOutlineMtx);
		ShaderBlur = ReleaseShader(ShaderBlur);
		ShaderGlowMtx = ReleaseShader(ShaderGlowMtx);
		ShaderGlow = ReleaseShader(ShaderGlow);
		ShaderOutline1 = ReleaseShader(ShaderOutline1);
		ShaderOutline2 = ReleaseShader(ShaderOutline2);
		ShaderOutline3 = ReleaseShader(ShaderOutline3);
		ShaderPeriscope = ReleaseShader(ShaderPeriscope);
		ShaderPeriscopeInfo = ReleaseShader(ShaderPeriscopeInfo);
		ShaderInterference1 = ReleaseShader(ShaderInterference1);
		ShaderInterference2 = ReleaseShader(ShaderInterference2);
		ShaderInterference3 = ReleaseShader(ShaderInterference3);
		ShaderInterference4 = ReleaseShader(ShaderInterference4);
		ShaderInterference3Clip = ReleaseShader(ShaderInterference3Clip);
		ShaderInterference3ClipView = ReleaseShader(ShaderInterference3ClipView);
		ShaderInterference3ClipClipView = ReleaseShader(ShaderInterference3ClipClipView);
		ShaderMeshVolumeExtract = ReleaseShader(ShaderMeshVolumeExtract);
		ShaderMeshVolumeExtractCount = ReleaseShader(ShaderMeshVolumeExtractCount);
		ShaderTexture = ReleaseShader(ShaderTexture);
		ShaderImageAlpha = ReleaseShader(ShaderImageAlpha);
		ShaderAlphaScale = ReleaseShader(ShaderAlphaScale);
		ShaderImageScale = ReleaseShader(ShaderImageScale);
		ShaderClipViewData = ReleaseShader(ShaderClipViewData);
		ShaderHitPoint = ReleaseShader(ShaderHitPoint);
		ShaderThreadbox = ReleaseShader(ShaderThreadbox);
		ShaderThreadColor = ReleaseShader(ShaderThreadColor);
		ShaderThreadScale = ReleaseShader(ShaderThreadScale);
		ShaderSelectedTexture = ReleaseShader(ShaderSelectedTexture);
		ShaderHighlightedTexture = ReleaseShader(ShaderHighlightedTexture);
		ShaderHighlightedSelectedTexture = ReleaseShader(ShaderHighlightedSelectedTexture);
		ShaderFaceControl = ReleaseShader(ShaderFaceControl);
		ShaderFaceSizeControl = ReleaseShader(ShaderFaceSizeControl);
		ShaderHighLightMeshed = ReleaseShader(ShaderHighLightMeshed);
		ShaderBlockFace = ReleaseShader(ShaderBlockFace);
		ShaderPhongInstanced = ReleaseShader(ShaderPhongInstanced);
		ShaderSpring = ReleaseShader(ShaderSpring);
		ShaderCylInst = ReleaseShader(ShaderCylInst);
		ShaderCylInstClip = ReleaseShader(ShaderCylInstClip);
		ShaderCylFlatInstClip = ReleaseShader(ShaderCylFlatInstClip);
		ShaderCylInstSetPoint = ReleaseShader(ShaderCylInstSetPoint);
		ShaderCylInstClipSetPoint = ReleaseShader(ShaderCylInstClipSetPoint);
		ShaderPhongColoredInstanced = ReleaseShader(ShaderPhongColoredInstanced);
		ShaderFlatInstancedClip = ReleaseShader(ShaderFlatInstancedClip);
		ShaderGyroidCutClip = ReleaseShader(ShaderGyroidCutClip);
		ShaderSchwarzDCutClip = ReleaseShader(ShaderSchwarzDCutClip);
		ShaderSchwarzPCutClip = ReleaseShader(ShaderSchwarzPCutClip);
		ShaderLidinoidCutClip = ReleaseShader(ShaderLidinoidCutClip);
		ShaderNeoviusCutClip = ReleaseShader(ShaderNeoviusCutClip);
		ShaderGyroidInfo = ReleaseShader(ShaderGyroidInfo);
		ShaderLineInstancedColoredColored = ReleaseShader(ShaderLineInstancedColoredColored);
		ShaderLineInstancedColoredColoredClip = ReleaseShader(ShaderLineInstancedColoredColoredClip);
		ShaderLineInstancedColoredColoredClipView = ReleaseShader(ShaderLineInstancedColoredColoredClipView);
		ShaderLineInstancedColoredColoredClipClipView = ReleaseShader(ShaderLineInstancedColoredColoredClipClipView);
		ShaderGradientInfo = ReleaseShader(ShaderGradientInfo);
		ShaderAmiQuality = ReleaseShader(ShaderAmiQuality);
		ShaderAmiQualityClipView = ReleaseShader(ShaderAmiQualityClipView);
		ShaderCosmeticLine = ReleaseShader(ShaderCosmeticLine);
		ShaderText2D = ReleaseShader(ShaderText2D);
		ShaderImage = ReleaseShader(ShaderImage);
		ShaderImageClampAlpha = ReleaseShader(ShaderImageClampAlpha);
		// The effect tracking set must be empty once every field is released. This check ties the
		// release list to the set of effects that were created, and LoadShaders relies on the same
		// count to decide whether to release shaders first.
		OblaLio.Debug.Assert(m_effects.Count == 0, "m_effects->Count == 0");
	}

	/// <summary>
	/// Both branches run the same device teardown through ReleaseManaged or ReleaseUnmanaged, and
	/// each one calls the base Dispose with its own flag in a finally block, so the base still
	/// releases its state when the teardown throws.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				ReleaseManaged();
				// Returning from inside the try still runs the finally block, so the managed path
				// calls base.Dispose(true) and never reaches the unmanaged branch below.
				return;
			}
			finally
			{
				base.Dispose(true);
			}
		}
		// This branch runs only when disposing is false. It skips the managed step and calls
		// base.Dispose(false) once the teardown is done, even when it fails.
		try
		{
			ReleaseUnmanaged();
		}
		finally
		{
			base.Dispose(false);
		}
	}
}
