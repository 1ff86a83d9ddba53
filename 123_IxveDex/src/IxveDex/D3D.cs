/*
 * Wraps a native graphics device and two helpers for managed callers. Device holds the native
 * device pointer and fields for render settings. It passes line settings and depth-state changes
 * to the native device. It owns preallocated dynamic vertex buffers and tracks native objects by
 * pointer. It raises static lost and reset events. OcclusionQuery owns one native query pointer
 * and releases it at most once. D3DHelper keeps static scratch vertex and index buffers that mesh
 * building fills, and AddPage copies them into device buffers one page at a time. Defining DEBUG
 * here keeps the Debug.Assert calls compiled in.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Renderer = OblaLio.Renderer;
using ColorValue = OblaLio.ColorValue;

namespace DxWrapper;

public partial class Device : IDisposable
{
	/// <summary>
	/// Render-state indices 0 to 24 passed around as plain ints; RenderStateDefault below has the
	/// same value 0 as the first of them, so both select the same state.
	/// </summary>
	public static int RenderStateBias0Slope0Cullnone = 0;
	public static int RenderStateBias0Slope0Cullccw = 1;
	public static int RenderStateBias0Slope0Cullcw = 2;
	public static int RenderStateBias0Slope10Cullccw = 3;
	public static int RenderStateBias0Slope10Cullcw = 4;
	public static int RenderStateBias0Slope5Cullnone = 5;
	public static int RenderStateBias0SlopeN10Cullnone = 6;
	public static int RenderStateBias0SlopeN15Cullnone = 7;
	public static int RenderStateBias0SlopeN20Cullnone = 8;
	public static int RenderStateBias0SlopeN5Cullccw = 9;
	public static int RenderStateBias0SlopeN5Cullcw = 10;
	public static int RenderStateBias0SlopeN5Cullnone = 11;
	public static int RenderStateBias32Slope5Cullccw = 12;
	public static int RenderStateBias32Slope5Cullcw = 13;
	public static int RenderStateBias32Slope5Cullnone = 14;
	public static int RenderStateBias64Slope0Cullccw = 15;
	public static int RenderStateBias64Slope0Cullcw = 16;
	public static int RenderStateBias64Slope0Cullnone = 17;
	public static int RenderStateBias64Slope5Cullccw = 18;
	public static int RenderStateBias64Slope5Cullcw = 19;
	public static int RenderStateBias64Slope5Cullnone = 20;
	public static int RenderStateBiasN4096SlopeN10Cullnone = 21;
	public static int RenderStateBiasN1Slope0Cullnone = 22;
	public static int RenderStateBiasN4096Slope0Cullnone = 23;
	public static int RenderStateBiasN64Slope0Cullnone = 24;
	public static int RenderStateDefault = 0;
	/// <summary>
	/// Blend-state indices: within 0 to 3 the blend part adds 2 and the write part adds 1, e.g.
	/// DoBlendNoWrite = 2 + 0 = 2; the overlap states follow at 4 to 6.
	/// </summary>
	public static int BlendStateDoBlendDoWrite = 3;
	public static int BlendStateDoBlendNoWrite = 2;
	public static int BlendStateNoBlendDoWrite = 1;
	public static int BlendStateNoBlendNoWrite = 0;
	public static int BlendStateOverlap1 = 4;
	public static int BlendStateOverlap2 = 5;
	public static int BlendStateOverlap3 = 6;
	/// <summary>
	/// Depth-state indices for SetDepthState, which keeps the current one in m_depthState.
	/// </summary>
	public static int DepthState0 = 0;
	public static int DepthState10 = 10;
	public static int DepthState11 = 11;
	public static int DepthState12 = 12;
	public static int DepthState13 = 13;
	public static int DepthState14 = 14;
	public static int DepthState15 = 15;
	public static int DepthState16 = 16;
	public static int DepthState17 = 17;
	public static int DepthState18 = 18;
	public static int DepthState19 = 19;
	public static int DepthState2 = 2;
	public static int DepthState20 = 20;
	public static int DepthState3 = 3;
	public static int DepthState4 = 4;
	public static int DepthState5 = 5;
	public static int DepthState6 = 6;
	public static int DepthState7 = 7;
	public static int DepthState8 = 8;
	public static int DepthState9 = 9;
	/// <summary>
	/// Sampler-state indices 0 to 12, plain ints like the groups above.
	/// </summary>
	public static int SamplerStateUwVwFlA1 = 0;
	public static int SamplerStateUwVcFlA1 = 1;
	public static int SamplerStateUcVwFlA1 = 2;
	public static int SamplerStateUcVcFlA1 = 3;
	public static int SamplerStateUwVwFlA8 = 4;
	public static int SamplerStateUwVbFlA8 = 5;
	public static int SamplerStateUbVwFlA8 = 6;
	public static int SamplerStateUbVbFlA8 = 7;
	public static int SamplerStateUcVcFlA8 = 8;
	public static int SamplerStateUcVcFpA1 = 9;
	public static int SamplerStateUbVbFpA1 = 10;
	public static int SamplerStateUwVwFpA1 = 11;
	public static int SamplerStateUwVwMilMalMpl = 12;
	/// <summary>
	/// Serves as the element count of D3DHelper.indexBuffer and as the vertex count that sizes
	/// D3DHelper.graphicsBuffer, so one page holds at most 32768 indices.
	/// </summary>
	public static int D3DHelperIndexBufferLength = 32768;
	public static Technique TechniqueInternal = Technique.Empty;
	/// <summary>
	/// Shader handles are static, so all Device instances share them; LoadShaders assigns them and
	/// DisposeShaders disposes and nulls them.
	/// </summary>
	public static EffectHandle ShaderBodyPhong;
	public static EffectHandle ShaderEdge;
	public static EffectHandle ShaderSetPoint;
	public static EffectHandle ShaderFindMin;
	public readonly Renderer Renderer;
	public readonly Vendor Vendor;
	/// <summary>
	/// Vertex counts that size the two dynamic vertex buffers created in the constructor.
	/// </summary>
	public readonly int DynamicSmallSize;
	public readonly int DynamicSize;
	public readonly GraphicsBufferPosition DynamicPosition;
	public readonly GraphicsBufferPositionNormal DynamicPositionNormal;
	public readonly GraphicsBufferPositionNormalColored DynamicPositionNormalColored;
	public readonly GraphicsBufferPositionTextured DynamicPositionTextured;
	public readonly GraphicsBufferPositionNormalTextured DynamicPositionNormalTextured;
	public readonly GraphicsBufferPositionTextured4 DynamicPositionTextured4;
	public readonly GraphicsBufferTransformedColored DynamicTransformedColored;
	public readonly GraphicsBufferTransformedColoredTextured DynamicTransformedColoredTextured;
	public readonly GraphicsBufferPositionColored DynamicPositionColored;
	public readonly GraphicsBufferPositionIndexed DynamicPositionIndexed;
	public readonly GraphicsBufferPositionColoredIndexed
		DynamicPositionColoredIndexed;
	public readonly GraphicsBufferTransformedTextured
		DynamicTransformedTextured;
	public readonly GraphicsBufferPosDixDiyClrFlipSize DynamicPositionNormalColorColorFlipSize;
	/// <summary>
	/// Native device pointer, cast to CNativeDevice* for each Module1 call.
	/// </summary>
	internal unsafe void* m_ptNative;
	internal int m_width;
	internal int m_height;
	internal int m_quality;
	internal DeviceInfo m_info;
	internal VertexBuffer m_dynamicBuffer;
	internal VertexBuffer m_dynamicSmallBuffer;
	internal VertexBuffer m_clipPlaneBuffer;
	internal Viewport m_viewport;
	internal Surface m_renderTarget;
	internal int m_primitiveType;
	internal int m_runCount;
	internal int facetsStride;
	internal MeshRenderingSet facetsSet;
	internal float m_DepthBias;
	internal Surface m_DepthStencilSurface;
	internal Texture[] m_texture;
	internal ColorValue m_lineColor;
	internal Material m_material;
	internal Material m_material2;
	internal FillMode m_fillMode;
	internal Cull m_cullMode;
	internal int m_blend;
	internal int m_colorWrite;
	internal int m_blendOp;
	internal int m_sourceBlend;
	internal int m_destinationBlend;
	internal int m_depthTest;
	internal int m_depthWrite;
	internal int m_depthCompare;
	internal int m_stencilTest;
	internal int m_stencilCompare;
	internal int m_stencilPass;
	internal int m_stencilRef;
	internal float m_depthBias;
	internal float m_depthSlope;
	internal float m_biasN64;
	internal float m_biasN4096;
	internal float m_biasN1;
	internal float m_bias64;
	internal float m_bias32;
	internal int m_depthState;
	internal int m_blendState;
	internal int m_renderState;
	internal float m_alpha;
	internal float m_alphaScale;
	internal Vector2 m_alphaClamp;
	internal EffectHandle m_handle;
	internal bool m_thickLinePending;
	internal double m_thickLineWidth;
	internal int m_thickLineCap;
	internal EffectHandle m_oldTechnique;
	internal int m_thickLineVertexCount;
	internal int m_vertexMax;
	internal int m_thickLinePrimitiveCount;
	/// <summary>
	/// Native object pointers kept per kind; Add and Remove lock on the set itself while changing
	/// it.
	/// </summary>
	internal HashSet<nint> m_surfaces;
	internal HashSet<nint> m_textures;
	internal HashSet<nint> m_cubeTextures;
	internal HashSet<nint> m_meshes;
	internal HashSet<nint> m_iBuffers;
	internal HashSet<nint> m_vBuffers;
	internal HashSet<nint> m_effects;
	private double debugDb0;
	private double debugDb1;

	/// <summary>
	/// Sets up tracking sets and the typed dynamic buffer objects before creating the device vertex
	/// buffers, with m_texture giving eight texture slots.
	/// </summary>
	protected unsafe Device(Renderer type, Vendor vendor, void* ptNative)
	{
		Renderer = type;
		Vendor = vendor;
		m_ptNative = ptNative;
		debugDb0 = 200.0;
		debugDb1 = 10.0;
		m_DepthStencilSurface = null;
		m_primitiveType = 0;
		m_runCount = 0;
		facetsStride = 0;
		m_surfaces = new HashSet<nint>();
		m_textures = new HashSet<nint>();
		m_cubeTextures = new HashSet<nint>();
		m_meshes = new HashSet<nint>();
		m_iBuffers = new HashSet<nint>();
		m_vBuffers = new HashSet<nint>();
		m_effects = new HashSet<nint>();
		DynamicSmallSize = 48;
		DynamicSize = 4096;
		DynamicPosition = new GraphicsBufferPosition();
		DynamicPositionNormal = new GraphicsBufferPositionNormal();
		DynamicPositionNormalColored = new GraphicsBufferPositionNormalColored();
		DynamicPositionTextured = new GraphicsBufferPositionTextured();
		DynamicPositionNormalTextured = new GraphicsBufferPositionNormalTextured();
		DynamicPositionTextured4 = new GraphicsBufferPositionTextured4();
		DynamicPositionColored = new GraphicsBufferPositionColored();
		DynamicPositionIndexed = new GraphicsBufferPositionIndexed();
		DynamicTransformedColored =
			new GraphicsBufferTransformedColored();
		DynamicTransformedColoredTextured =
			new GraphicsBufferTransformedColoredTextured();
		DynamicPositionNormalColorColorFlipSize = new GraphicsBufferPosDixDiyClrFlipSize();
		DynamicPositionColoredIndexed = new GraphicsBufferPositionColoredIndexed();
		DynamicTransformedTextured =
			new GraphicsBufferTransformedTextured();
		m_texture = new Texture[8];
		// Buffer sizes in bytes are vertex count times stride: 4096 and 48 vertices of
		// TransformedColoredTextured stride, and 66 PositionNormal vertices for m_clipPlaneBuffer.
		m_dynamicBuffer = CreateVertexBuffer(DynamicSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
		m_dynamicSmallBuffer = CreateVertexBuffer(DynamicSmallSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
		m_clipPlaneBuffer = CreateVertexBuffer(CustomVertex.PositionNormal.StrideSize * 66, Usage.Dynamic);
	}

	/// <summary>
	/// Runs Destroy through Dispose(false) when Dispose was never called.
	/// </summary>
	~Device()
	{
		Dispose(false);
	}

	private void DestroyOnDispose()
	{
		Destroy();
	}

	private void DestroyOnFinalize()
	{
		Destroy();
	}

	public virtual void Destroy()
	{
		OnDestroy();
	}

	public virtual void LoadShaders(Stream stream)
	{
		MemoryStream memoryStream =
			new MemoryStream(
				Manager.m_hInstance.m_resourceManager.GetObject(
					"programs") as byte[]);
		ZipArchive zipArchive = new ZipArchive(memoryStream);
		// Entries are keyed by Name, the file name without its folder; two entries with the same
		// name make Dictionary.Add throw.
		Dictionary<string, ZipArchiveEntry> dictionary =
			new Dictionary<string, ZipArchiveEntry>(zipArchive.Entries.Count);
		foreach (ZipArchiveEntry entry in zipArchive.Entries)
		{
			dictionary.Add(entry.Name, entry);
		}

		CreateShaderHelper createShaderHelper =
			new CreateShaderHelper(dictionary, this);
		// The helper reads from the still-open archive, so these four calls must come before the
		// archive and memory stream are disposed below.
		ShaderBodyPhong = createShaderHelper.ctb();
		ShaderEdge = createShaderHelper.ctc();
		ShaderSetPoint = createShaderHelper.ctd();
		ShaderFindMin = createShaderHelper.cte();
		( createShaderHelper as IDisposable )?.Dispose();
		( dictionary as IDisposable )?.Dispose();
		// The archive is disposed before the memory stream it reads from.
		zipArchive?.Dispose();
		memoryStream?.Dispose();
	}

	public virtual unsafe bool GetOcclusionQuerySupport()
	{
		return true;
	}

	public virtual void Clear()
	{
	}

	public virtual void ClearDC(nint handle, Rectangle rect, Color color)
	{
	}

	public virtual unsafe void SetLineWidth(float width)
	{
		// The width is doubled before it reaches the native device: SetLineWidth(1.5f) passes 3.0.
		Module1.bqu((CNativeDevice*)m_ptNative, width * 2f);
	}

	public virtual unsafe void SetLineMinWidth(float width)
	{
		// Doubled the same way as SetLineWidth, so both widths reach the device on one scale.
		Module1.bqv((CNativeDevice*)m_ptNative, width * 2f);
	}

	public virtual unsafe void SetLineAlphaScale(float scale)
	{
		Module1.bqw((CNativeDevice*)m_ptNative, scale);
	}

	public virtual unsafe void SetLineColorIndex(float index)
	{
		Module1.bqx((CNativeDevice*)m_ptNative, index);
	}

	public virtual Surface RenderTarget => m_renderTarget;

	public virtual Viewport Viewport
	{
		get => m_viewport;
		set => m_viewport = value;
	}

	/// <summary>
	/// Disposes the caller's surface and clears the caller's variable through ref, so a second call
	/// with the same variable does nothing.
	/// </summary>
	public virtual void DeleteBackBuffer(ref Surface buffer, bool hidden)
	{
		Surface surface = buffer;
		if (surface != null)
		{
			surface.Dispose();
			buffer = null;
		}
	}

	public virtual ResultCode CheckCooperativeLevelResult()
	{
		return ResultCode.Success;
	}

	public virtual void SetVertexShader(VertexShader shader)
	{
	}

	public virtual void SetPixelShader(PixelShader shader)
	{
	}

	public virtual void DrawLines(ref MeshRenderingSet set, RenderingRun[] runs,
		int stride)
	{
	}

	public virtual int BlendState => m_blendState;

	public virtual int RenderState => m_renderState;

	public virtual FillMode FillMode => m_fillMode;

	public virtual float DepthBias => m_DepthBias;

	public virtual int DepthState => m_depthState;

	/// <summary>
	/// Returns the depth state in effect before the call so the caller can restore it later.
	/// Example: with m_depthState 0, SetDepthState(12) calls the device and returns 0. A repeated
	/// SetDepthState(12) makes no native call and returns 12.
	/// </summary>
	public virtual unsafe int SetDepthState(int index)
	{
		int depthState = m_depthState;
		int result = depthState;
		if (depthState != index)
		{
			Module1.bpm((CNativeDevice*)m_ptNative, index);
			m_depthState = index;
		}

		return result;
	}

	public virtual void OnMinimized()
	{
		// Copying the static event into a local before the null check keeps a handler removed on
		// another thread from causing a null invoke.
		DeviceBeforeResetEventHandler deviceLost = DeviceLost;
		if (deviceLost != null)
		{
			deviceLost(DeviceResetType.Minimized);
		}
	}

	public virtual void BeginProgram()
	{
	}

	public virtual void EndProgram()
	{
		// Flushes only when runs are queued, so ending a program with nothing pending makes no
		// flush call.
		if (m_runCount > 0)
		{
			FlushDrawPrimitives();
		}
	}

	public virtual EffectHandle Program => m_handle;

	/// <summary>
	/// unit indexes the eight-slot m_texture array; values outside 0 to 7 throw
	/// IndexOutOfRangeException, and an unset slot gives null.
	/// </summary>
	public virtual Texture GetTexture(int unit)
	{
		return m_texture[unit];
	}

	public virtual unsafe Texture CreateTexture(Bitmap image, bool mipmap,
		Usage usage)
	{
		CNativeDevice* nativeDevice = (CNativeDevice*)m_ptNative;
		// The native texture is built from the bitmap; the managed Texture takes its width and
		// height from the same bitmap.
		CNativeTexture* nativeTexture = Module1.bzu(image, nativeDevice, mipmap);
		return new Texture(this, nativeTexture, image.Width, image.Height);
	}

	public virtual unsafe Texture CreateTexture(Bitmap image)
	{
		CNativeDevice* nativeDevice = (CNativeDevice*)m_ptNative;
		// Same as the overload above with mipmap fixed to false.
		CNativeTexture* nativeTexture = Module1.bzu(image, nativeDevice, false);
		return new Texture(this, nativeTexture, image.Width, image.Height);
	}

	public virtual Size MaxTextureSize => new Size(16384, 16384);

	public virtual bool SupportTextureNonPow2 => false;

	public virtual void TryDeviceLost(DeviceResetType resetType)
	{
		DeviceBeforeResetEventHandler deviceLost = DeviceLost;
		if (deviceLost != null)
		{
			deviceLost(resetType);
		}
	}

	public virtual void TryDeviceReset()
	{
		// Handlers receive true only when m_effects holds no pointers at reset time.
		bool o = m_effects.Count == 0;
		DeviceAfterResetEventHandler deviceReset = DeviceReset;
		if (deviceReset != null)
		{
			deviceReset(o);
		}
	}

	public virtual void OnAddScene(uint id, nint handle)
	{
	}

	public virtual void OnRemoveScene(uint id)
	{
	}

	public VertexBuffer Dynamic => m_dynamicBuffer;

	public VertexBuffer DynamicSmall => m_dynamicSmallBuffer;

	/// <summary>
	/// The events are static, so each handler is notified for lost and reset on every Device
	/// instance.
	/// </summary>
	public static event DeviceBeforeResetEventHandler DeviceLost;

	public static event DeviceAfterResetEventHandler DeviceReset;

	public static event EventHandler DeviceDestroying;

	public Format ColorFormat => Format.A8R8G8B8;

	public int Width => m_width;

	public int Height => m_height;

	public int Quality => m_quality;

	public unsafe void* Native => m_ptNative;

	internal unsafe void Add(HashSet<nint> set, void* key)
	{
		Monitor.Enter(set);
		try
		{
			// The pointer is stored as nint; adding one already present or removing one absent
			// leaves the set unchanged.
			nint item = new IntPtr(key);
			set.Add(item);
		}
		finally
		{
			Monitor.Exit(set);
		}
	}

	internal unsafe void Remove(HashSet<nint> set, void* key)
	{
		Monitor.Enter(set);
		try
		{
			nint item = new IntPtr(key);
			set.Remove(item);
		}
		finally
		{
			Monitor.Exit(set);
		}
	}

	internal void DisposeShaders()
	{
		// Each static shader is disposed and its field nulled, so a second call skips all four.
		if (ShaderBodyPhong != null)
		{
			EffectHandle shaderBodyPhong = ShaderBodyPhong;
			shaderBodyPhong?.Dispose();
			ShaderBodyPhong = null;
		}

		if (ShaderEdge != null)
		{
			EffectHandle shaderEdge = ShaderEdge;
			shaderEdge?.Dispose();
			ShaderEdge = null;
		}

		if (ShaderSetPoint != null)
		{
			EffectHandle shaderSetPoint = ShaderSetPoint;
			shaderSetPoint?.Dispose();
			ShaderSetPoint = null;
		}

		if (ShaderFindMin != null)
		{
			EffectHandle shaderFindMin = ShaderFindMin;
			shaderFindMin?.Dispose();
			ShaderFindMin = null;
		}
		// The assert expects the four disposals to have emptied m_effects; it is active because
		// DEBUG is defined at the top of the file.
		bool flag = m_effects.Count == 0;
		Debug.Assert(flag, "m_effects->Count == 0");
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		// Both paths end in Destroy; Dispose() then suppresses finalization, so after an explicit
		// Dispose the finalizer does not call Destroy again.
		if (disposing)
		{
			DestroyOnDispose();
		}
		else
		{
			DestroyOnFinalize();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}

public class OcclusionQuery : IDisposable
{
	internal Device m_device;
	internal unsafe void* m_ptNative;

	/// <summary>
	/// The query keeps its device and native pointer until DeleteNative clears both.
	/// </summary>
	internal unsafe OcclusionQuery(Device device, void* ptNative)
	{
		m_device = device;
		m_ptNative = ptNative;
	}

	~OcclusionQuery()
	{
		Dispose(false);
	}

	/// <summary>
	/// Starts counting the pixels that pass the depth test; the stand-in device draws none.
	/// </summary>
	public virtual void Begin()
	{
	}

	public virtual void End()
	{
	}

	/// <summary>
	/// The number of pixels that passed between Begin and End, waiting for it (flush: send the queued drawing
	/// first). Nothing is drawn on the stand-in device, so none passed.
	/// </summary>
	public virtual int WaitForData(bool flush)
	{
		return 0;
	}

	private unsafe void ReleaseOnDispose()
	{
		// Skips release when DeleteNative already ran, because it leaves m_ptNative null.
		if (m_ptNative != null)
		{
			DeleteNative();
		}
	}

	private unsafe void ReleaseOnFinalize()
	{
		if (m_ptNative != null)
		{
			DeleteNative();
		}
	}

	internal unsafe void DeleteNative()
	{
		CNativeOcclusionQuery* ptr = (CNativeOcclusionQuery*)m_ptNative;
		// Fields are cleared before the native release, so any later release call finds a null
		// pointer and frees nothing twice.
		m_ptNative = null;
		m_device = null;
		if (ptr != null)
		{
			Module1.brx(ptr);
			Module1.delete(ptr, 16uL);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			ReleaseOnDispose();
		}
		else
		{
			ReleaseOnFinalize();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}

public partial class D3DHelper : IDisposable
{
	public class MeshBuildInfo
	{
		public int displayState;

		public int coloringMode;

		public MeshBuildInfo()
		{
		}

		public virtual unsafe void BuildMesh(TriangleIndexMesh mesh,
			ref MeshBuildData mbd)
		{
			// Only meshes built with PositionNormal stride are handled; their vertices are written
			// into the static graphicsBuffer that AddPage copies from.
			IntPtr meshInternal = mesh.MeshInternal;
			ConnectedMeshInternal* ptr =
				(ConnectedMeshInternal*)meshInternal.ToPointer();
			if (mbd.strideSize == CustomVertex.PositionNormal.StrideSize)
			{
				GraphicsBuffer graphicsBuffer = D3DHelper.graphicsBuffer;
				BuildMeshInternal(ptr,
					(CustomVertex.PositionNormal*)graphicsBuffer.m_ptData,
					ref mbd);
			}
			else
			{
				// Any other stride fails this assert and builds nothing, leaving mbd as passed in.
				Debug.Assert(false, "strideSize");
			}
		}
	}

	public class SaveTexReq
	{
		public Texture texture;

		public string path;
	}

	/// <summary>
	/// Carried by ref through a build; vc and ic count the vertices and indices in the page being
	/// filled, and AddPage(ref) copies that many and resets them.
	/// </summary>
	public struct MeshBuildData
	{
		public List<VertexBuffer> vbPagesList;

		public List<IndexBuffer> ibPagesList;

		public List<MeshRenderingRun> bodyDxRenderingList;

		public List<MeshRenderingRun> faceDxRenderingList;

		public List<MeshRenderingRun> edgesDxRenderingList;

		public RenderingRun edgeRun;

		public RenderingRun faceRun;

		public int strideSize;

		public int vc;

		public int ic;

		public int pc;

		public int vo;

		public int io;

		public int pc2;

		public int vo2;

		public int io2;

		public int bpc;

		public int bvo;

		public int bio;

		public int tmpIndexBufferSize;

		public int tmpPositionBufferSize;

		public OblaLio.FaceInfoInternal lastFaceInfo;
	}

	public static long MemSize;

	/// <summary>
	/// Static scratch buffers shared by every D3DHelper and every mesh build; constructing another
	/// D3DHelper replaces them.
	/// </summary>
	internal static GraphicsBuffer graphicsBuffer;

	internal static ushort[] indexBuffer;

	internal static unsafe int* m_indices;

	/// <summary>
	/// Counts pages created by both AddPage overloads together.
	/// </summary>
	internal static uint m_count;

	internal static unsafe uint* m_counts;

	internal static int m_indicesSize;

	public static GraphicsBuffer GraphicsBuffer => graphicsBuffer;

	public static ushort[] IndexBuffer => indexBuffer;

	public D3DHelper()
	{
		// graphicsBuffer is sized in bytes as 32768 × PositionNormalTextured stride, and
		// indexBuffer holds 32768 ushorts.
		graphicsBuffer = new
				GraphicsBuffer(Device
					.D3DHelperIndexBufferLength *
				CustomVertex
					.PositionNormalTextured
					.StrideSize);
		indexBuffer = new ushort[Device.D3DHelperIndexBufferLength];
		InitializeIndices(2000);
	}

	~D3DHelper()
	{
		Dispose(false);
	}

	private void ReleaseOnDispose()
	{
		FreeIndices();
	}

	private unsafe void FreeIndices()
	{
		// The guard checks only m_indices, which is then nulled, so a second call skips both
		// frees.
		if (m_indices != null)
		{
			Module1.free((void*)m_indices);
			Module1.free((void*)m_counts);
			m_indices = null;
		}
	}

	public static unsafe void AddPage(int primCount, int strideSize,
		List<VertexBuffer> list)
	{
		// Creates one vertex buffer of primCount × strideSize bytes from the start of
		// graphicsBuffer and appends it to list; no index buffer is made.
		void* ptData = graphicsBuffer.m_ptData;
		VertexBuffer item = Gx.Device.CreateVertexBuffer(primCount * strideSize, ptData);
		list.Add(item);
		m_count++;
	}

	/// <summary>
	/// Copies the page being filled into device buffers: mbd.vc vertices of mbd.strideSize bytes from the shared
	/// vertex buffer and mbd.ic indices from the shared index buffer. The next page starts empty, and the runs
	/// opened on it refer to it by its place in the page lists, from offset 0.
	/// </summary>
	public static unsafe void AddPage(ref MeshBuildData mbd)
	{
		VertexBuffer vertices = Gx.Device.CreateVertexBuffer(mbd.vc * mbd.strideSize, graphicsBuffer.m_ptData);
		mbd.vbPagesList.Add(vertices);
		// The size in bytes is ic × 2 because indices are 16-bit; e.g. 300 indices give 600 bytes,
		// copied from the front of indexBuffer.
		IndexBuffer indices = Gx.Device.CreateIndexBuffer(mbd.ic * sizeof(ushort), Usage.WriteOnly);
		indices.Lock<ushort>(mbd.ic, LockFlags.None).Write(indexBuffer, mbd.ic);
		indices.Unlock();
		mbd.ibPagesList.Add(indices);
		m_count++;

		// All three page indices point at the next page: after the first AddPage the list count is
		// 1, so pc, pc2 and bpc become 1, and every vertex and index offset restarts at 0.
		mbd.pc = mbd.pc2 = mbd.bpc = mbd.vbPagesList.Count;
		mbd.vc = mbd.ic = 0;
		mbd.vo = mbd.io = 0;
		mbd.vo2 = mbd.io2 = 0;
		mbd.bvo = mbd.bio = 0;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		// Both paths free the native index arrays.
		if (disposing)
		{
			ReleaseOnDispose();
		}
		else
		{
			FreeIndices();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
