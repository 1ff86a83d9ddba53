using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OblaLio.Geometry;
using ColorValue = OblaLio.ColorValue;
using Renderer = OblaLio.Renderer;

namespace DxWrapper;

/// <summary>
/// The device's drawing members: states, buffers, textures, targets, draw calls and thick lines, over the native
/// device (CNativeDevice), which drives Direct3D 9. Each Set* member returns what was set before, so that a caller
/// can put it back; a state is passed on only when it changes.
/// </summary>
public partial class Device
{
	/// <summary>
	/// The shaders LoadShaders makes (D11's FromMemory); the arrays hold the body, mesh and edge variants.
	/// </summary>
	public static EffectHandle ShaderAdjustedLine3;
	public static EffectHandle ShaderAdjustedLine4;
	public static EffectHandle ShaderAmbientOcc1Clip;
	public static EffectHandle ShaderAmbientOcc1ClipClipView;
	public static EffectHandle ShaderAmbientOcc1ClipView;
	public static EffectHandle ShaderAmbientOcclusion1;
	public static EffectHandle ShaderAmbientOcclusion2;
	public static EffectHandle ShaderAmbientOcclusion3;
	public static EffectHandle ShaderAmiQuality;
	public static EffectHandle ShaderAmiQualityClipView;
	public static EffectHandle ShaderAnalysisDraft;
	public static EffectHandle ShaderBlockFace;
	public static EffectHandle ShaderBlur;
	public static EffectHandle ShaderBodyAO;
	public static EffectHandle ShaderBodyAOClip;
	public static EffectHandle ShaderBodyAOClipClipView;
	public static EffectHandle ShaderBodyAOClipView;
	public static EffectHandle ShaderBodyFlat;
	public static EffectHandle ShaderBodyFlatClip;
	public static EffectHandle ShaderBodyFlatClipClipView;
	public static EffectHandle ShaderBodyFlatClipView;
	public static EffectHandle ShaderBodyFlatInstanced;
	public static EffectHandle ShaderBodyFlatInstancedClip;
	public static EffectHandle ShaderBodyFlatInstancedClip1;
	public static EffectHandle ShaderBodyHatch;
	public static EffectHandle ShaderBodyHatchAO;
	public static EffectHandle ShaderBodyHatchAOClip;
	public static EffectHandle ShaderBodyHatchAOClipClipView;
	public static EffectHandle ShaderBodyHatchAOClipView;
	public static EffectHandle ShaderBodyHatchClip;
	public static EffectHandle ShaderBodyHatchClipClipView;
	public static EffectHandle ShaderBodyHatchClipView;
	public static EffectHandle ShaderBodyMetal;
	public static EffectHandle ShaderBodyMetalAO;
	public static EffectHandle ShaderBodyMetalAOClip;
	public static EffectHandle ShaderBodyMetalAOClipClipView;
	public static EffectHandle ShaderBodyMetalAOClipView;
	public static EffectHandle ShaderBodyMetalAOCubed;
	public static EffectHandle ShaderBodyMetalAOCubedClip;
	public static EffectHandle ShaderBodyMetalAOCubedClipClipView;
	public static EffectHandle ShaderBodyMetalAOCubedClipView;
	public static EffectHandle ShaderBodyMetalClip;
	public static EffectHandle ShaderBodyMetalClipClipView;
	public static EffectHandle ShaderBodyMetalClipView;
	public static EffectHandle ShaderBodyMetalCubed;
	public static EffectHandle ShaderBodyMetalCubedClip;
	public static EffectHandle ShaderBodyMetalCubedClipClipView;
	public static EffectHandle ShaderBodyMetalCubedClipView;
	public static EffectHandle ShaderBodyOutline;
	public static EffectHandle ShaderBodyPhongAO;
	public static EffectHandle ShaderBodyPhongAOClip;
	public static EffectHandle ShaderBodyPhongAOClipClipView;
	public static EffectHandle ShaderBodyPhongAOClipView;
	public static EffectHandle ShaderBodyPhongAOCubed;
	public static EffectHandle ShaderBodyPhongAOCubedClip;
	public static EffectHandle ShaderBodyPhongAOCubedClipClipView;
	public static EffectHandle ShaderBodyPhongAOCubedClipView;
	public static EffectHandle ShaderBodyPhongClip;
	public static EffectHandle ShaderBodyPhongClipClipView;
	public static EffectHandle ShaderBodyPhongClipView;
	public static EffectHandle ShaderBodyPhongColored;
	public static EffectHandle ShaderBodyPhongCubed;
	public static EffectHandle ShaderBodyPhongCubedClip;
	public static EffectHandle ShaderBodyPhongCubedClipClipView;
	public static EffectHandle ShaderBodyPhongCubedClipView;
	public static EffectHandle ShaderBodyPhongInstanced;
	public static EffectHandle ShaderBodyPhongInstancedClip;
	public static EffectHandle ShaderBodyPhongInstancedClipClipView;
	public static EffectHandle ShaderBodyPhongInstancedClipView;
	public static EffectHandle ShaderBodySketch;
	public static EffectHandle ShaderBodySketchAO;
	public static EffectHandle ShaderBodySketchAOClip;
	public static EffectHandle ShaderBodySketchAOClipClipView;
	public static EffectHandle ShaderBodySketchAOClipView;
	public static EffectHandle ShaderBodySketchClip;
	public static EffectHandle ShaderBodySketchClipClipView;
	public static EffectHandle ShaderBodySketchClipView;
	public static EffectHandle ShaderBodyTextured;
	public static EffectHandle ShaderBodyTexturedAO;
	public static EffectHandle ShaderBodyTexturedAOClip;
	public static EffectHandle ShaderBodyTexturedAOClipClipView;
	public static EffectHandle ShaderBodyTexturedAOClipView;
	public static EffectHandle ShaderBodyTexturedClip;
	public static EffectHandle ShaderBodyTexturedClipClipView;
	public static EffectHandle ShaderBodyTexturedClipView;
	public static EffectHandle ShaderBoxSelectMesh;
	public static EffectHandle ShaderBoxTranslate;
	public static EffectHandle ShaderClearMin;
	public static EffectHandle ShaderColorQuad;
	public static EffectHandle ShaderCosmeticPhong;
	public static EffectHandle ShaderCustom;
	public static EffectHandle ShaderCustomClip;
	public static EffectHandle ShaderCustomClipView;
	public static EffectHandle ShaderCylFlatInstClip;
	public static EffectHandle ShaderCylInstClip;
	public static EffectHandle ShaderCylInstClipSetPoint;
	public static EffectHandle ShaderCylInstSetPoint;
	public static EffectHandle ShaderDatumInterior;
	public static EffectHandle ShaderDebugSphere;
	public static EffectHandle ShaderEdgeClip;
	public static EffectHandle ShaderEdgeClipClipView;
	public static EffectHandle ShaderEdgeClipView;
	public static EffectHandle ShaderEdgeInstanced;
	public static EffectHandle ShaderEdgeInstancedClip;
	public static EffectHandle ShaderEdgeInstancedClipClipView;
	public static EffectHandle ShaderEdgeInstancedClipView;
	public static EffectHandle ShaderEnvironment;
	public static EffectHandle ShaderFaceControl;
	public static EffectHandle ShaderFaceCurvature;
	public static EffectHandle ShaderFaceDeviation;
	public static EffectHandle ShaderFaceNormal;
	public static EffectHandle ShaderFaceSizeControl;
	public static EffectHandle ShaderFlatPoint;
	public static EffectHandle ShaderFlatPoint2;
	public static EffectHandle ShaderGlow;
	public static EffectHandle ShaderGradient;
	public static EffectHandle ShaderGyroidCutClip;
	public static EffectHandle ShaderImage;
	public static EffectHandle ShaderImageClampAlpha;
	public static EffectHandle ShaderInterference1;
	public static EffectHandle ShaderInterference2;
	public static EffectHandle ShaderInterference3;
	public static EffectHandle ShaderInterference3Clip;
	public static EffectHandle ShaderInterference3ClipClipView;
	public static EffectHandle ShaderInterference3ClipView;
	public static EffectHandle ShaderInterference4;
	public static EffectHandle ShaderLidinoidCutClip;
	public static EffectHandle ShaderLine1;
	public static EffectHandle ShaderLine1FindPoint;
	public static EffectHandle ShaderLine2;
	public static EffectHandle ShaderLine3;
	public static EffectHandle ShaderLine3FindPoint;
	public static EffectHandle ShaderLine4;
	public static EffectHandle ShaderLineClip1;
	public static EffectHandle ShaderLineClip2;
	public static EffectHandle ShaderLineClip3;
	public static EffectHandle ShaderLineClip4;
	public static EffectHandle ShaderLineClipClipView1;
	public static EffectHandle ShaderLineClipClipView2;
	public static EffectHandle ShaderLineClipView1;
	public static EffectHandle ShaderLineClipView2;
	public static EffectHandle ShaderLineInstancedColoredColored;
	public static EffectHandle ShaderLineInstancedColoredColoredClip;
	public static EffectHandle ShaderLineInstancedColoredColoredClipClipView;
	public static EffectHandle ShaderLineInstancedColoredColoredClipView;
	public static EffectHandle ShaderMeshColored;
	public static EffectHandle ShaderMeshColoredClip;
	public static EffectHandle ShaderMeshColoredClipClipView;
	public static EffectHandle ShaderMeshColoredClipView;
	public static EffectHandle ShaderMeshDeviation;
	public static EffectHandle ShaderMeshDeviationClipView;
	public static EffectHandle ShaderMeshHighLight;
	public static EffectHandle ShaderMeshHighLightSelect;
	public static EffectHandle ShaderMeshHighLightSpot;
	public static EffectHandle ShaderMeshPhong;
	public static EffectHandle ShaderMeshPhongAO;
	public static EffectHandle ShaderMeshPhongClip;
	public static EffectHandle ShaderMeshPhongClipClipView;
	public static EffectHandle ShaderMeshPhongClipView;
	public static EffectHandle ShaderMeshPhongWithAngle;
	public static EffectHandle ShaderMeshSelect;
	public static EffectHandle ShaderMeshTextured;
	public static EffectHandle ShaderMeshTexturedClip;
	public static EffectHandle ShaderMeshTexturedClipClipView;
	public static EffectHandle ShaderMeshTexturedClipView;
	public static EffectHandle ShaderMeshThickness;
	public static EffectHandle ShaderMeshVolumeExtract;
	public static EffectHandle ShaderNeoviusCutClip;
	public static EffectHandle ShaderOutline1;
	public static EffectHandle ShaderOutline2;
	public static EffectHandle ShaderOutline3;
	public static EffectHandle ShaderPaintMeshFacets;
	public static EffectHandle ShaderPaintSelectMesh;
	public static EffectHandle ShaderPaintSelectMeshPreview;
	public static EffectHandle ShaderPartialBoxSelectMesh;
	public static EffectHandle ShaderPeriscope;
	public static EffectHandle ShaderPhongColoredInstanced;
	public static EffectHandle ShaderPolyTranslate;
	public static EffectHandle ShaderPositionColored;
	public static EffectHandle ShaderQuadColored;
	public static EffectHandle ShaderRefImage;
	public static EffectHandle ShaderRefImageClip;
	public static EffectHandle ShaderRefImageWrapped;
	public static EffectHandle ShaderRefImageWrappedClip;
	public static EffectHandle ShaderSchwarzDCutClip;
	public static EffectHandle ShaderSchwarzPCutClip;
	public static EffectHandle ShaderSection;
	public static EffectHandle ShaderSection2D;
	public static EffectHandle ShaderSectionClipView;
	public static EffectHandle ShaderSetPointClip;
	public static EffectHandle ShaderSetPointClipClipView;
	public static EffectHandle ShaderSetPointClipView;
	public static EffectHandle ShaderSphere;
	public static EffectHandle ShaderSphereClip;
	public static EffectHandle ShaderSphereClipClipView;
	public static EffectHandle ShaderSphereClipView;
	public static EffectHandle ShaderSphereColored;
	public static EffectHandle ShaderSphereColoredClip;
	public static EffectHandle ShaderSphereColoredClipClipView;
	public static EffectHandle ShaderSphereColoredClipView;
	public static EffectHandle ShaderSpring;
	public static EffectHandle ShaderSprite;
	public static EffectHandle ShaderText2D;
	public static EffectHandle ShaderThread;
	public static EffectHandle ShaderThreadClip;
	public static EffectHandle ShaderThreadClipClipView;
	public static EffectHandle ShaderThreadClipView;
	public static EffectHandle ShaderTransformedColored;
	public static EffectHandle ShaderUVGrid;
	public static EffectHandle ShaderZebra;
	internal static EffectHandle[] ShaderHighLight = new EffectHandle[3];
	internal static EffectHandle[] ShaderHighLightClipView = new EffectHandle[3];
	internal static EffectHandle[] ShaderHighLightSelect = new EffectHandle[3];
	internal static EffectHandle[] ShaderHighLightSelectClipView = new EffectHandle[3];
	internal static EffectHandle[] ShaderHighLightSpot = new EffectHandle[3];
	internal static EffectHandle[] ShaderRefImageWrappedHighLighted = new EffectHandle[3];
	internal static EffectHandle[] ShaderRefImageWrappedSelected = new EffectHandle[3];
	internal static EffectHandle[] ShaderSelect = new EffectHandle[3];
	internal static EffectHandle[] ShaderSelectClipView = new EffectHandle[3];

	internal VertexBuffer[] m_streams = new VertexBuffer[16];
	internal IndexBuffer m_indexBuffer;

	/// <summary>
	/// A device over the Direct3D 9 device of the window: the renderer type is kept as asked; the adapter's maker
	/// is not known.
	/// </summary>
	public static unsafe Device Create(nint handle, Renderer type, int width, int height, int quality)
	{
		Device device = new Device(type, Vendor.Unknown, CNativeDevice.Create(width, height));
		device.m_width = width;
		device.m_height = height;
		device.m_quality = quality;
		device.m_viewport = new Viewport { Width = width, Height = height, MaxZ = 1f };
		device.m_alphaScale = 1f;
		device.m_fillMode = FillMode.Solid;
		return device;
	}

	internal unsafe void OnDestroy()
	{
		if (m_ptNative == null)
		{
			return;
		}
		EventHandler destroying = DeviceDestroying;
		if (destroying != null)
		{
			destroying(this, EventArgs.Empty);
		}
		Gx.Delete(ref m_dynamicBuffer);
		Gx.Delete(ref m_dynamicSmallBuffer);
		Gx.Delete(ref m_clipPlaneBuffer);
		if (GetType() == typeof(Device))
		{
			CNativeDevice.Delete((CNativeDevice*)m_ptNative);
		}
		m_ptNative = null;
	}

	public virtual unsafe VertexBuffer CreateVertexBuffer(int size, Usage usage)
	{
		return new VertexBuffer(this, CNativeVertexBuffer.Create(size), size);
	}

	/// <summary>
	/// A vertex buffer of size bytes holding a copy of the data.
	/// </summary>
	public virtual unsafe VertexBuffer CreateVertexBuffer(int size, void* data)
	{
		VertexBuffer buffer = CreateVertexBuffer(size, Usage.WriteOnly);
		Buffer.MemoryCopy(data, buffer.LockNative(), size, size);
		buffer.Unlock();
		return buffer;
	}

	/// <summary>
	/// An index buffer of size bytes of 16-bit indices.
	/// </summary>
	public virtual unsafe IndexBuffer CreateIndexBuffer(int size, Usage usage)
	{
		return new IndexBuffer(this, CNativeIndexBuffer.Create(size, false), size);
	}

	/// <summary>
	/// An index buffer of size bytes of 16-bit indices, filled with the size bytes at data.
	/// </summary>
	public virtual unsafe IndexBuffer CreateIndexBuffer(int size, short* data)
	{
		IndexBuffer buffer = CreateIndexBuffer(size, Usage.WriteOnly);
		buffer.Lock(size, LockFlags.None).Write(new GraphicsBuffer(data, size, 0), size);
		buffer.Unlock();
		return buffer;
	}

	public virtual unsafe int SetBlendState(int index)
	{
		int blendState = m_blendState;
		if (blendState != index)
		{
			CNativeDevice.SetBlendState((CNativeDevice*)m_ptNative, index);
			m_blendState = index;
		}
		return blendState;
	}

	public virtual unsafe int SetRenderState(int index)
	{
		int renderState = m_renderState;
		if (renderState != index)
		{
			CNativeDevice.SetRenderState((CNativeDevice*)m_ptNative, index);
			m_renderState = index;
		}
		return renderState;
	}

	/// <summary>
	/// Makes program the shader that the following draw calls run (null: none).
	/// </summary>
	public virtual unsafe EffectHandle SetProgram(EffectHandle program)
	{
		EffectHandle handle = m_handle;
		if (handle != program)
		{
			CNativeDevice.SetProgram((CNativeDevice*)m_ptNative, program == null ? null : program.m_ptNative);
			m_handle = program;
		}
		return handle;
	}

	public virtual unsafe Texture SetTexture(int unit, Texture texture)
	{
		Texture old = m_texture[unit];
		if (old != texture)
		{
			CNativeDevice.SetTexture((CNativeDevice*)m_ptNative, unit, texture == null ? null : texture.m_ptNative);
			m_texture[unit] = texture;
		}
		return old;
	}

	public virtual Material Material => m_material;

	public virtual void SetMaterial(Material material)
	{
		m_material = material;
	}

	/// <summary>
	/// Two-sided lighting: front is the material of front faces, back that of back faces.
	/// </summary>
	public virtual void SetMaterial(Material front, Material back)
	{
		m_material = front;
		m_material2 = back;
	}

	public virtual ColorValue LineColor => m_lineColor;

	public virtual void SetLineColor(ColorValue color)
	{
		m_lineColor = color;
	}

	/// <summary>
	/// Binds stride-byte vertices of buffer, from offset bytes on, to the stream; returns the buffer bound before.
	/// </summary>
	public virtual unsafe VertexBuffer SetVertexBuffer(int stream, VertexBuffer buffer, int offset, int stride)
	{
		VertexBuffer old = m_streams[stream];
		CNativeDevice.SetStreamSource((CNativeDevice*)m_ptNative, stream, buffer == null ? null : (CNativeVertexBuffer*)buffer.m_ptNative, offset, stride);
		m_streams[stream] = buffer;
		return old;
	}

	public virtual unsafe IndexBuffer SetIndexBuffer(IndexBuffer buffer)
	{
		IndexBuffer old = m_indexBuffer;
		CNativeDevice.SetIndices((CNativeDevice*)m_ptNative, buffer == null ? null : (CNativeIndexBuffer*)buffer.m_ptNative);
		m_indexBuffer = buffer;
		return old;
	}

	/// <summary>
	/// Draws vertexCount vertices of stream 0 from startVertex on as primitives of the type (a quad as a strip is
	/// 4 vertices, 2 triangles); returns the number of primitives drawn.
	/// </summary>
	public virtual unsafe int DrawPrimitives(PrimitiveType primitiveType, int startVertex, int vertexCount)
	{
		int primitiveCount;
		switch (primitiveType)
		{
			case PrimitiveType.PointList:
				primitiveCount = vertexCount;
				break;
			case PrimitiveType.LineList:
				primitiveCount = vertexCount / 2;
				break;
			case PrimitiveType.LineStrip:
				primitiveCount = vertexCount - 1;
				break;
			case PrimitiveType.TriangleList:
				primitiveCount = vertexCount / 3;
				break;
			default:
				primitiveCount = vertexCount - 2;
				break;
		}
		if (primitiveCount > 0)
		{
			CNativeDevice.DrawPrimitive((CNativeDevice*)m_ptNative, (int)primitiveType, startVertex, primitiveCount);
		}
		return Math.Max(primitiveCount, 0);
	}

	/// <summary>
	/// Draws primitiveCount triangles whose indices start at startIndex in the index buffer, over the first
	/// vertexCount vertices of stream 0.
	/// </summary>
	public virtual unsafe void DrawIndexedTriangleList(int vertexCount, int startIndex, int primitiveCount)
	{
		if (primitiveCount > 0)
		{
			CNativeDevice.DrawIndexedPrimitive((CNativeDevice*)m_ptNative, (int)PrimitiveType.TriangleList, vertexCount, startIndex, primitiveCount);
		}
	}

	/// <summary>
	/// Draws go straight to the device (DrawPrimitives), so no run is left to flush.
	/// </summary>
	public virtual void FlushDrawPrimitives()
	{
		m_runCount = 0;
	}

	public virtual unsafe Surface SetRenderTarget(int index, Surface surface)
	{
		Surface old = m_renderTarget;
		CNativeDevice.SetRenderTarget((CNativeDevice*)m_ptNative, index, surface == null ? null : surface.m_ptNative);
		if (index == 0)
		{
			m_renderTarget = surface;
		}
		return old;
	}

	/// <summary>
	/// Sets the depth buffer the following draws test and write (null: none); returns the one set before.
	/// </summary>
	public virtual Surface SetDepthTarget(Surface surface)
	{
		Surface old = m_DepthStencilSurface;
		m_DepthStencilSurface = surface;
		return old;
	}

	/// <summary>
	/// Copies a render target into a surface the program can lock. Nothing is rendered on this device, so the
	/// destination keeps what it holds.
	/// </summary>
	public virtual void GetRenderTargetData(Surface renderTarget, Surface destination)
	{
	}

	public virtual bool IsThickLinePending => m_thickLinePending;

	/// <summary>
	/// Starts a batch of thick lines: the segments queued by DrawThickLine, DrawThickPolyLine and DrawThickPoint
	/// go as coloured vertex pairs into the dynamic buffer and are drawn as a line list by the thick-line shader of
	/// the clip mode (ShaderLine2 and its clip variants) when the buffer is full, on FlushThickLine and on
	/// EndThickLine. roundCap rounds the segments' ends.
	/// </summary>
	public virtual void BeginThickLine(bool roundCap = false, bool clip = false, bool clipView = false)
	{
		EffectHandle program = clip ? (clipView ? ShaderLineClipClipView2 : ShaderLineClip2) : (clipView ? ShaderLineClipView2 : ShaderLine2);
		m_oldTechnique = SetProgram(program);
		SetThickLineRoundCap(roundCap);
		m_vertexMax = m_dynamicBuffer.Size / CustomVertex.PositionColored.StrideSize & ~1;
		m_thickLineVertexCount = 0;
		m_thickLinePrimitiveCount = 0;
		m_thickLinePending = true;
		m_dynamicBuffer.Lock(m_vertexMax, DynamicPositionColored);
	}

	public virtual void EndThickLine()
	{
		if (!m_thickLinePending)
		{
			return;
		}
		FlushThickLine();
		m_dynamicBuffer.Unlock();
		m_thickLinePending = false;
		SetProgram(m_oldTechnique);
		m_oldTechnique = null;
	}

	public virtual void FlushThickLine()
	{
		if (m_thickLineVertexCount > 0)
		{
			FlushThickLineInternal();
		}
	}

	/// <summary>
	/// Draws the queued vertex pairs as a line list and starts the buffer again from its beginning.
	/// </summary>
	internal void FlushThickLineInternal()
	{
		m_dynamicBuffer.Unlock();
		SetVertexBuffer(0, m_dynamicBuffer, 0, CustomVertex.PositionColored.StrideSize);
		m_thickLinePrimitiveCount += DrawPrimitives(PrimitiveType.LineList, 0, m_thickLineVertexCount);
		m_thickLineVertexCount = 0;
		m_dynamicBuffer.Lock(m_vertexMax, DynamicPositionColored);
	}

	/// <summary>
	/// Returns whether the ends were round before. A change draws the queued segments first, with the cap they
	/// were queued under.
	/// </summary>
	public virtual unsafe bool SetThickLineRoundCap(bool roundCap)
	{
		bool old = m_thickLineCap != 0;
		if (old != roundCap)
		{
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineCap = roundCap ? 1 : 0;
			CNativeDevice.SetThickLineRoundCap((CNativeDevice*)m_ptNative, m_thickLineCap);
		}
		return old;
	}

	public virtual unsafe void SetThickLineWeight(double weight)
	{
		CNativeDevice.SetLineWidth((CNativeDevice*)m_ptNative, (float)weight);
	}

	/// <summary>
	/// A change of weight draws the queued segments first, since a batch is drawn at one width.
	/// </summary>
	private unsafe void SetThickLineWidth(double weight)
	{
		if (m_thickLineWidth != weight)
		{
			if (m_thickLineVertexCount > 0)
			{
				FlushThickLineInternal();
			}
			m_thickLineWidth = weight;
			CNativeDevice.SetLineWidth((CNativeDevice*)m_ptNative, (float)weight);
		}
	}

	private void AddThickLineSegment(double x0, double y0, double z0, double x1, double y1, double z1, int color)
	{
		DynamicPositionColored[m_thickLineVertexCount++] = new CustomVertex.PositionColored(x0, y0, z0, color);
		DynamicPositionColored[m_thickLineVertexCount++] = new CustomVertex.PositionColored(x1, y1, z1, color);
		if (m_thickLineVertexCount >= m_vertexMax)
		{
			FlushThickLineInternal();
		}
	}

	public virtual void DrawThickLine(OblaLio.Modeler.FaceVertex v0, OblaLio.Modeler.FaceVertex v1, double weight, Color color)
	{
		SetThickLineWidth(weight);
		AddThickLineSegment(v0.P.X, v0.P.Y, v0.P.Z, v1.P.X, v1.P.Y, v1.P.Z, color.ToArgb());
	}

	public virtual void DrawThickLine(Vector3 p0, Vector3 p1, double weight, Color color)
	{
		SetThickLineWidth(weight);
		AddThickLineSegment(p0.X, p0.Y, p0.Z, p1.X, p1.Y, p1.Z, color.ToArgb());
	}

	public virtual void DrawThickLine(Point3D p0, Point3D p1, double weight, Color color)
	{
		SetThickLineWidth(weight);
		AddThickLineSegment(p0.X, p0.Y, p0.Z, p1.X, p1.Y, p1.Z, color.ToArgb());
	}

	/// <summary>
	/// At the width of the last weighted call.
	/// </summary>
	public virtual void DrawThickLine(Point3D p0, Point3D p1, Color color)
	{
		AddThickLineSegment(p0.X, p0.Y, p0.Z, p1.X, p1.Y, p1.Z, color.ToArgb());
	}

	/// <summary>
	/// Each pair of consecutive points is one segment: n points give n - 1 segments.
	/// </summary>
	public virtual void DrawThickPolyLine(IList<Point3D> points, double weight, Color color)
	{
		SetThickLineWidth(weight);
		int argb = color.ToArgb();
		for (int i = 0; i < points.Count - 1; i++)
		{
			AddThickLineSegment(points[i].X, points[i].Y, points[i].Z, points[i + 1].X, points[i + 1].Y, points[i + 1].Z, argb);
		}
	}

	/// <summary>
	/// Each pair of consecutive points is one segment: n points give n - 1 segments.
	/// </summary>
	public virtual void DrawThickPolyLine(IList<Vector3> points, double weight, Color color)
	{
		SetThickLineWidth(weight);
		int argb = color.ToArgb();
		for (int i = 0; i < points.Count - 1; i++)
		{
			AddThickLineSegment(points[i].X, points[i].Y, points[i].Z, points[i + 1].X, points[i + 1].Y, points[i + 1].Z, argb);
		}
	}

	/// <summary>
	/// At the width of the last weighted call.
	/// </summary>
	public virtual void DrawThickPolyLine(IList<Point3D> points, Color color)
	{
		int argb = color.ToArgb();
		for (int i = 0; i < points.Count - 1; i++)
		{
			AddThickLineSegment(points[i].X, points[i].Y, points[i].Z, points[i + 1].X, points[i + 1].Y, points[i + 1].Z, argb);
		}
	}

	/// <summary>
	/// At the width of the last weighted call.
	/// </summary>
	public virtual void DrawThickPolyLine(IList<Vector3> points, Color color)
	{
		int argb = color.ToArgb();
		for (int i = 0; i < points.Count - 1; i++)
		{
			AddThickLineSegment(points[i].X, points[i].Y, points[i].Z, points[i + 1].X, points[i + 1].Y, points[i + 1].Z, argb);
		}
	}

	/// <summary>
	/// The segments in runs of step, the runs alternating between color and alternateColor (the first run in
	/// color), so a polyline drawn twice with the colours swapped shows alternating segments.
	/// </summary>
	public virtual void DrawThickPolyLine(IList<Vector3> points, double weight, int step, Color color, Color alternateColor)
	{
		SetThickLineWidth(weight);
		int argb = color.ToArgb();
		int alternateArgb = alternateColor.ToArgb();
		for (int i = 0; i < points.Count - 1; i++)
		{
			AddThickLineSegment(points[i].X, points[i].Y, points[i].Z, points[i + 1].X, points[i + 1].Y, points[i + 1].Z, i / step % 2 == 0 ? argb : alternateArgb);
		}
	}

	/// <summary>
	/// A point is a segment of no length, drawn as the cap at the weight.
	/// </summary>
	public virtual void DrawThickPoint(Point3D point, double weight, Color color)
	{
		SetThickLineWidth((float)weight);
		AddThickLineSegment(point.X, point.Y, point.Z, point.X, point.Y, point.Z, color.ToArgb());
	}
	/// <summary>
	/// An offscreen surface of width by height 32-bit pixels in memory, cleared to zero, that the program locks to
	/// read what GetRenderTargetData copied into it.
	/// </summary>
	public virtual unsafe Surface CreateOffscreenPlainSurface(int width, int height, Format format)
	{
		int size = width * height * 4;
		byte* pixels = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(Math.Max(size, 1));
		for (int i = 0; i < size; i++)
		{
			pixels[i] = 0;
		}
		return new Surface(this, width, height, pixels);
	}

	/// <summary>
	/// Writes the surface as a PNG image. Nothing is rendered on this device, so the image is the surface as it
	/// stands.
	/// </summary>
	public virtual void SaveSurfaceImage(Surface target, string file)
	{
		Surface surface = CreateOffscreenPlainSurface(target.Width, target.Height, ColorFormat);
		GetRenderTargetData(target, surface);
		using (GraphicsBuffer buffer = surface.Lock(null, LockFlags.None))
		{
			using (Bitmap bitmap = new Bitmap(target.Width, target.Height, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buffer.DataBuffer))
			{
				bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			}
		}
		surface.Unlock();
		surface.Dispose();
	}

	public virtual Line4 CreateLine()
	{
		return new Line4(this);
	}

	/// <summary>
	/// Cube textures are read by the renderer's own loader; this device reads none.
	/// </summary>
	public virtual bool IsCubeTextureValidFormat(string file)
	{
		return false;
	}

	/// <summary>
	/// Opens the file only for reading and closes it before returning.
	/// </summary>
	public virtual CubeTexture CreateCubeTexture(string file)
	{
		using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
		{
			return CreateCubeTexture(fileStream);
		}
	}

	/// <summary>
	/// None: this device reads no cube textures (IsCubeTextureValidFormat).
	/// </summary>
	public virtual CubeTexture CreateCubeTexture(Stream stream)
	{
		return null;
	}

	/// <summary>
	/// This device draws its lines in one style.
	/// </summary>
	public virtual void SetLineStyle(ref LineStyle lineStyle)
	{
	}

	public virtual void BeginRenderText()
	{
	}

	public virtual void EndRenderText()
	{
	}

	protected void raise_DeviceLost(DeviceResetType resetType)
	{
		DeviceBeforeResetEventHandler deviceLost = DeviceLost;
		if (deviceLost != null)
		{
			deviceLost(resetType);
		}
	}

	internal int[] m_samplerStates = new int[8];

	/// <summary>
	/// Returns the scale before; the line and body shaders multiply their alpha by it.
	/// </summary>
	public virtual float SetAlphaScale(float scale)
	{
		float alphaScale = m_alphaScale;
		m_alphaScale = scale;
		return alphaScale;
	}

	/// <summary>
	/// Returns the alpha before; the shaders draw with it.
	/// </summary>
	public virtual float SetAlpha(float alpha)
	{
		float old = m_alpha;
		m_alpha = alpha;
		return old;
	}

	public virtual FillMode SetFillMode(FillMode fillMode)
	{
		FillMode old = m_fillMode;
		m_fillMode = fillMode;
		return old;
	}

	/// <summary>
	/// Sets the sampler-state code (Device.SamplerState*) of a texture unit; returns the code before.
	/// </summary>
	public virtual int SetSamplerState(int unit, int index)
	{
		int old = m_samplerStates[unit];
		m_samplerStates[unit] = index;
		return old;
	}

	/// <summary>
	/// Ends a batch of primitives: what is queued is drawn and no primitive type stays open.
	/// </summary>
	public virtual void EndDrawPrimitives()
	{
		FlushDrawPrimitives();
		m_primitiveType = 0;
	}

	internal Matrix4 m_world = Matrix4.Identity;
	internal Matrix4 m_worldInverse = Matrix4.Identity;
	internal Matrix4 m_viewProj = Matrix4.Identity;
	internal Vector4 m_highlightFront;
	internal Vector4 m_highlightBack;
	internal float m_spotSize;
	internal Vector2 m_quadSize;
	internal Vector2 m_sectionSize;
	internal Vector4 m_texScale;

	/// <summary>
	/// Sets the world transform and its inverse that the shaders place vertices and normals with.
	/// </summary>
	public virtual void SetWorldTransform(Matrix4 world, Matrix4 worldInverse)
	{
		m_world = world;
		m_worldInverse = worldInverse;
	}

	/// <summary>
	/// Sets the world transform; its inverse is computed here (a singular transform throws, as Transform4.Invert).
	/// </summary>
	public virtual void SetWorldTransform(ref Transform4 world)
	{
		Transform4 inverse = world;
		inverse.Invert();
		SetWorldTransform(world.Matrix4(), inverse.Matrix4());
	}

	/// <summary>
	/// Sets the world transform given as the device's matrix; its inverse is computed here, as for a Transform4.
	/// </summary>
	public virtual void SetWorldTransform(Matrix4 world)
	{
		Transform4 transform = new Transform4(world.M11, world.M12, world.M13, world.M14, world.M21, world.M22, world.M23,
			world.M24, world.M31, world.M32, world.M33, world.M34, world.M41, world.M42, world.M43, world.M44);
		SetWorldTransform(ref transform);
	}

	/// <summary>
	/// Sets the view-projection transform the shaders project with.
	/// </summary>
	public virtual void SetViewProjTransform(Matrix4 viewProj)
	{
		m_viewProj = viewProj;
	}

	/// <summary>
	/// The highlight shaders' colours of front and back faces.
	/// </summary>
	public virtual void SetHighlightParams(Vector4 frontColor, Vector4 backColor)
	{
		m_highlightFront = frontColor;
		m_highlightBack = backColor;
	}

	/// <summary>
	/// The size of the highlight spot (0: none).
	/// </summary>
	public virtual void SetSpotSize(float size)
	{
		m_spotSize = size;
	}

	/// <summary>
	/// The width and height, in pixels, of the quads the point shaders draw.
	/// </summary>
	public virtual void SetQuadSize(Vector2 size)
	{
		m_quadSize = size;
	}

	/// <summary>
	/// The width and height of the texture the section and occlusion shaders sample.
	/// </summary>
	public virtual void SetSectionSize(Vector2 size)
	{
		m_sectionSize = size;
	}

	/// <summary>
	/// The scale from the view to the texture coordinates of the sampled texture (x, y; z and w 0).
	/// </summary>
	public virtual void SetTexScale(Vector2 scale)
	{
		SetTexScale(new Vector4(scale.X, scale.Y, 0f, 0f));
	}

	/// <summary>
	/// The texture scale with the two further values some shaders take.
	/// </summary>
	public virtual void SetTexScale(Vector4 scale)
	{
		m_texScale = scale;
	}

	/// <summary>
	/// Draws a mesh's facets: each run's triangles, from its start index on, with the vertex and index buffers of
	/// its buffer index in the set (stride bytes a vertex).
	/// </summary>
	public virtual void DrawFacets(ref MeshRenderingSet set, MeshRenderingRun[] runs, int stride)
	{
		if (runs == null || set.Vertices == null || set.Indices == null)
		{
			return;
		}
		foreach (MeshRenderingRun run in runs)
		{
			VertexBuffer vertices = set.Vertices[run.bufferIndex];
			SetVertexBuffer(0, vertices, 0, stride);
			SetIndexBuffer(set.Indices[run.bufferIndex]);
			DrawIndexedTriangleList(vertices.Size / stride, run.startIndex, run.primitiveCount);
		}
	}

	internal Vector4 m_lineColorLSA;
	internal float m_skipPlaneClip;
	internal float m_pixelSize;
	internal int m_meshSelectFacetCount;

	/// <summary>
	/// Draws primitiveCount lines whose index pairs start at startIndex in the index buffer, over the first
	/// vertexCount vertices of stream 0.
	/// </summary>
	public virtual unsafe void DrawIndexedLineList(int vertexCount, int startIndex, int primitiveCount)
	{
		if (primitiveCount > 0)
		{
			CNativeDevice.DrawIndexedPrimitive((CNativeDevice*)m_ptNative, (int)PrimitiveType.LineList, vertexCount, startIndex, primitiveCount);
		}
	}

	/// <summary>
	/// Draws the indexed triangles once for instanceCount instances: the instance data stream (1) is read by the
	/// instancing shaders, so the device receives the triangles in one call.
	/// </summary>
	public virtual void DrawIndexedTriangleListInstanced(int vertexCount, int startIndex, int primitiveCount, int instanceCount)
	{
		if (instanceCount > 0)
		{
			DrawIndexedTriangleList(vertexCount, startIndex, primitiveCount);
		}
	}

	/// <summary>
	/// The line colour of the line shaders' LSA pass.
	/// </summary>
	public virtual void SetLineColorLSA(Vector4 color)
	{
		m_lineColorLSA = color;
	}

	/// <summary>
	/// 1: the following draws are not cut by the clip planes; 0: they are.
	/// </summary>
	public virtual void SkipPlaneClip(float skip)
	{
		m_skipPlaneClip = skip;
	}

	/// <summary>
	/// The size of a pixel in model units, with which the shaders size lines and points.
	/// </summary>
	public virtual void SetPixelSize(float pixelSize)
	{
		m_pixelSize = pixelSize;
	}

	/// <summary>
	/// The number of facets the mesh-selection shader marks (0: none).
	/// </summary>
	public virtual void SetMeshSelectFacetCount(int count)
	{
		m_meshSelectFacetCount = count;
	}

	/// <summary>
	/// Thick lines from a line list: each pair of points (0-1, 2-3, ...) is a segment.
	/// </summary>
	public virtual void DrawThickLines(IList<Vector3> lines, double weight, Color color)
	{
		DrawThickLines(lines, weight, color, 0, 1);
	}

	/// <summary>
	/// The line list's segments from segment start on, every step-th segment (0, 1: all of them).
	/// </summary>
	public virtual void DrawThickLines(IList<Vector3> lines, double weight, Color color, int start, int step)
	{
		if (lines == null)
		{
			return;
		}
		SetThickLineWidth(weight);
		int argb = color.ToArgb();
		for (int i = 2 * start; i + 1 < lines.Count; i += 2 * Math.Max(step, 1))
		{
			AddThickLineSegment(lines[i].X, lines[i].Y, lines[i].Z, lines[i + 1].X, lines[i + 1].Y, lines[i + 1].Z, argb);
		}
	}

	/// <summary>
	/// Draws a run of curve vertices as a line list (two vertices a segment): entryCount vertices from startIndex
	/// on in the vertex buffer of its block (stride bytes a vertex), going on in the following blocks when the run
	/// does not end in its own.
	/// </summary>
	public virtual void DrawCurves(RenderingRun run, VertexBuffer[] vertices, int stride)
	{
		if (vertices == null || run.entryCount <= 0)
		{
			return;
		}
		int remaining = run.entryCount;
		int start = run.startIndex;
		for (int block = run.blockIndex; remaining > 0 && block < vertices.Length; block++)
		{
			int count = Math.Min(remaining, vertices[block].Size / stride - start);
			if (count > 0)
			{
				SetVertexBuffer(0, vertices[block], 0, stride);
				DrawPrimitives(PrimitiveType.LineList, start, count);
				remaining -= count;
			}
			start = 0;
		}
	}

	/// <summary>
	/// Draws count curve vertices from start on in the vertex buffer block of buffers as a line list, as the run form
	/// does.
	/// </summary>
	public virtual void DrawCurves(int block, int start, int count, VertexBuffer[] buffers, int stride)
	{
		DrawCurves(new RenderingRun(block, start, count), buffers, stride);
	}

	/// <summary>
	/// Draws count point vertices from start on in the vertex buffer block of buffers (stride bytes a vertex) as a
	/// point list.
	/// </summary>
	public virtual void DrawPoints(int block, int start, int count, VertexBuffer[] buffers, int stride)
	{
		if (buffers == null || count <= 0)
		{
			return;
		}
		SetVertexBuffer(0, buffers[block], 0, stride);
		DrawPrimitives(PrimitiveType.PointList, start, count);
	}

	/// <summary>
	/// Draws a mesh's edges: each run's lines (primitiveCount index pairs from its start index on), with the vertex
	/// and index buffers of its buffer index in the set, as DrawFacets draws the facets.
	/// </summary>
	public virtual void DrawLines(ref MeshRenderingSet set, MeshRenderingRun[] runs, int stride)
	{
		if (runs == null || set.Vertices == null || set.Indices == null)
		{
			return;
		}
		foreach (MeshRenderingRun run in runs)
		{
			VertexBuffer vertices = set.Vertices[run.bufferIndex];
			SetVertexBuffer(0, vertices, 0, stride);
			SetIndexBuffer(set.Indices[run.bufferIndex]);
			DrawIndexedLineList(vertices.Size / stride, run.startIndex, run.primitiveCount);
		}
	}

	internal double m_zoom;

	/// <summary>
	/// Begins drawing a frame of width by height pixels at the zoom: the viewport is the whole frame again (the
	/// render target and states are set by the caller).
	/// </summary>
	public virtual void BeginScene(int width, int height, double zoom)
	{
		m_viewport = new Viewport { Width = width, Height = height, MaxZ = 1f };
		m_zoom = zoom;
	}

	/// <summary>
	/// Ends the frame: what is queued is drawn.
	/// </summary>
	public virtual void EndScene()
	{
		FlushDrawPrimitives();
	}

	/// <summary>
	/// Shows the frame drawn in rect: on the window of handle, or in the scene's WPF image when it is hosted in a
	/// WPF window; noGraphicsMessage is what the window says when there is no frame. The Direct3D 9 stand-in keeps
	/// no back buffer to show, so nothing is shown. The image (a WpfImage) is taken as object: under Mono, where WPF
	/// is not, a WPF type in this signature fails every call of either form, the Windows Forms scenes' too.
	/// </summary>
	public virtual void Present(IntPtr handle, object image, Rectangle rect, string noGraphicsMessage)
	{
	}

	/// <summary>
	/// Shows the frame drawn in rect on the window of handle (no WPF image).
	/// </summary>
	public void Present(IntPtr handle, Rectangle rect, string noGraphicsMessage)
	{
		Present(handle, null, rect, noGraphicsMessage);
	}

	internal float[] m_quadColors;

	/// <summary>
	/// The colours the quad shader (ShaderColorQuad) tints its quads with, as GetColorQuadColors gives them.
	/// </summary>
	public virtual void SetQuadColors(float[] colors)
	{
		m_quadColors = colors;
	}

	/// <summary>
	/// The fonts GetFont gives: Arial of 9 and 10 points, and bold Arial of 10 points.
	/// </summary>
	public const int Arial9 = 0;
	public const int Arial10 = 1;
	public const int Arial10Bold = 2;

	static readonly float[] FontSizes = { 9f, 10f, 10f };
	static readonly FontStyle[] FontStyles = { FontStyle.Regular, FontStyle.Regular, FontStyle.Bold };

	internal Dictionary<KeyValuePair<int, float>, Font> m_fonts = new Dictionary<KeyValuePair<int, float>, Font>();

	/// <summary>
	/// One of the device's fonts (Arial9, Arial10, Arial10Bold) at the DPI scale, made on first use and kept by the
	/// device: callers do not dispose it.
	/// </summary>
	public virtual Font GetFont(int font, float dpiScale)
	{
		KeyValuePair<int, float> key = new KeyValuePair<int, float>(font, dpiScale);
		if (!m_fonts.TryGetValue(key, out Font result) || result.IsDisposed)
		{
			result = new Font(this, new System.Drawing.Font("Arial", FontSizes[font] * dpiScale, FontStyles[font]));
			m_fonts[key] = result;
		}
		return result;
	}

	/// <summary>
	/// A font of the face, size and style of the given one (a copy: the caller keeps its own); the caller disposes it.
	/// </summary>
	public virtual Font CreateFont(System.Drawing.Font font)
	{
		return new Font(this, (System.Drawing.Font)font.Clone());
	}

	public virtual Rectangle MeasureString(Font font, string text)
	{
		return MeasureString(font, text, DrawStringFormat.Default);
	}

	/// <summary>
	/// The rectangle, at 0, 0, that the text takes in the font: measured by GDI+ on the font's face and size, at
	/// the screen's 96 dpi, lines broken only at line breaks (on one line with NoWrap); empty for no text.
	/// </summary>
	public virtual Rectangle MeasureString(Font font, string text, DrawStringFormat format)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Rectangle.Empty;
		}
		using (Bitmap bitmap = new Bitmap(1, 1))
		using (Graphics graphics = Graphics.FromImage(bitmap))
		using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
		{
			stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			if ((format & DrawStringFormat.NoWrap) != 0)
			{
				stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			}
			SizeF size = graphics.MeasureString(text, font.m_face, PointF.Empty, stringFormat);
			return new Rectangle(0, 0, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}
	}

	/// <summary>
	/// Draws the text in the font and colour into the rectangle. Text is drawn by the native font (a D3DX font),
	/// which the Direct3D 9 stand-in does not have: nothing is drawn.
	/// </summary>
	public virtual void DrawString(Font font, string text, Rectangle rect, DrawStringFormat format, Color color)
	{
	}

	/// <summary>
	/// A mesh read from a mesh file's bytes (the shapes of the boundary conditions). The native mesh loader (D3DX) is
	/// not in the Direct3D 9 stand-in: the mesh has no vertices and no faces, so nothing of it is drawn or hit.
	/// </summary>
	public virtual Mesh CreateMesh(byte[] data)
	{
		return new Mesh { m_device = this };
	}

	/// <summary>
	/// The mesh of a text in a font (the watermark), deviation and extrusion in the font's units, as D3DXCreateText
	/// makes it. D3DX is not in the Direct3D 9 stand-in: the mesh has no vertices and no faces.
	/// </summary>
	public virtual Mesh CreateTextFromFont(System.Drawing.Font font, string text, float deviation, float extrusion)
	{
		return new Mesh { m_device = this };
	}

	/// <summary>
	/// Clears the buffers of the flags in the viewport: the target to the colour (ARGB), the depth buffer to z, the
	/// stencil buffer to stencil. Nothing is drawn on this device, as Clear() draws nothing.
	/// </summary>
	public virtual void Clear(ClearFlags flags, int color, float z, int stencil)
	{
	}

	/// <summary>
	/// Clears as Clear(flags, int, z, stencil), the colour given as red, green, blue and alpha.
	/// </summary>
	public virtual void Clear(ClearFlags flags, Vector4 color, float z, int stencil)
	{
	}

	/// <summary>
	/// A texture of width by height 32-bit texels (levels mip levels, as GetSurfaceLevel gives them) for the usage;
	/// held in cleared memory, as nothing is rendered into textures here.
	/// </summary>
	public virtual unsafe Texture CreateTexture(int width, int height, int levels, Usage usage, Format format)
	{
		int size = Math.Max(width * height * 4, 1);
		byte* texels = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
		{
			texels[i] = 0;
		}
		return new Texture(this, texels, width, height);
	}

	/// <summary>
	/// A texture of width by height texels of T (levels mip levels) in the format, its texels copied from data
	/// (as many as width by height, in rows).
	/// </summary>
	public virtual unsafe Texture CreateTexture<T>(int width, int height, int levels, Format format, T[] data) where T : unmanaged
	{
		int size = Math.Max(width * height * sizeof(T), 1);
		byte* texels = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
		{
			texels[i] = 0;
		}
		fixed (T* source = data)
		{
			Buffer.MemoryCopy(source, texels, size, Math.Min(size, data.Length * sizeof(T)));
		}
		return new Texture(this, texels, width, height);
	}

	/// <summary>
	/// A texture from an image file read from stream (a graphic's texture bytes, the program's texture resources),
	/// mipmapped when asked, as CreateTexture(Bitmap, bool, Usage) makes it.
	/// </summary>
	public virtual Texture CreateTexture(Stream stream, bool mipmap = false)
	{
		using (Bitmap bitmap = new Bitmap(stream))
		{
			return CreateTexture(bitmap, mipmap, Usage.None);
		}
	}

	/// <summary>
	/// A texture from an image file's bytes, at width by height (the image's own size where those are not
	/// positive); pixels of colorKey become transparent (-1 keys none). The filters and mip levels ask nothing of
	/// this device; mipmap passes on as CreateTexture(Bitmap, bool, Usage) takes it.
	/// </summary>
	public virtual Texture CreateTexture(byte[] image, int width, int height, int colorKey, Usage usage, Format format, DxWrapper.Direct3D.Filter filter, DxWrapper.Direct3D.Filter mipFilter, int mipLevels, bool mipmap)
	{
		using (MemoryStream stream = new MemoryStream(image))
		using (Bitmap source = new Bitmap(stream))
		using (Bitmap bitmap = new Bitmap(source, width > 0 ? width : source.Width, height > 0 ? height : source.Height))
		{
			if (colorKey != -1)
			{
				bitmap.MakeTransparent(Color.FromArgb(colorKey));
			}
			return CreateTexture(bitmap, mipmap, usage);
		}
	}

	/// <summary>
	/// Copies the pixels of the rectangle from one surface to the same place on the other (the part that lies on
	/// both surfaces).
	/// </summary>
	public virtual unsafe void CopyColorBuffer(Surface source, Surface destination, Rectangle rect)
	{
		if (source == null || destination == null || source.m_ptNative == null || destination.m_ptNative == null)
		{
			return;
		}
		rect.Intersect(new Rectangle(0, 0, Math.Min(source.Width, destination.Width), Math.Min(source.Height, destination.Height)));
		for (int y = rect.Top; y < rect.Bottom; y++)
		{
			byte* from = (byte*)source.m_ptNative + ((long)y * source.Width + rect.Left) * 4;
			byte* to = (byte*)destination.m_ptNative + ((long)y * destination.Width + rect.Left) * 4;
			Buffer.MemoryCopy(from, to, rect.Width * 4L, rect.Width * 4L);
		}
	}

	internal ClipPlane[] m_clipPlanes = new ClipPlane[0];
	internal int m_clipPlaneCount;

	/// <summary>
	/// The clip planes the clip shaders cut with: count planes of planes from start on, of planeCount planes in all
	/// that the scene clips with.
	/// </summary>
	public virtual void SetClipPlane(int count, int planeCount, int start, ClipPlane[] planes)
	{
		m_clipPlanes = new ClipPlane[Math.Max(count, 0)];
		Array.Copy(planes, start, m_clipPlanes, 0, m_clipPlanes.Length);
		m_clipPlaneCount = planeCount;
	}

	internal UVGridInfo m_uvGridInfo;

	/// <summary>
	/// The UV grid shader's parameters for the faces drawn next.
	/// </summary>
	public virtual void SetUVGridInfo(UVGridInfo info)
	{
		m_uvGridInfo = info;
	}

	internal TexturedInfo m_texInfo = TexturedInfo.Default;

	/// <summary>
	/// The textured shaders' mapping of the texture set next: scale, offset, rotation and alpha.
	/// </summary>
	public virtual void SetTexInfo(ref TexturedInfo info)
	{
		m_texInfo = info;
	}

	internal WrappedInfo m_wrapInfo;

	/// <summary>
	/// The wrapped image shader's placement of the image on the faces drawn next.
	/// </summary>
	public virtual void SetWrapInfo(ref WrappedInfo info)
	{
		m_wrapInfo = info;
	}

	internal DraftInfo m_draftInfo;

	/// <summary>
	/// The draft analysis shader's direction, threshold and colours for the faces drawn next.
	/// </summary>
	public virtual void SetDraftInfo(DraftInfo info)
	{
		m_draftInfo = info;
	}

	internal ZebraInfo m_zebraInfo;

	/// <summary>
	/// The zebra shader's screen axes and eye point for the faces drawn next.
	/// </summary>
	public virtual void SetZebraInfo(ZebraInfo info)
	{
		m_zebraInfo = info;
	}

	internal GyroidInfo m_gyroidInfo;

	/// <summary>
	/// The lattice infill shaders' cell for the bodies drawn next.
	/// </summary>
	public virtual void SetGyroidInfo(GyroidInfo info)
	{
		m_gyroidInfo = info;
	}

	internal GradientInfo m_gradientInfo;

	/// <summary>
	/// The background gradient shader's colours, centre, scale and grain.
	/// </summary>
	public virtual void SetGradientInfo(ref GradientInfo info)
	{
		m_gradientInfo = info;
	}

	internal Vector4 m_meshSelectionBox;
	internal int m_meshSelectionSize;

	/// <summary>
	/// The box-select mesh shader's parameters: the selection box on the screen (X, Y one corner, Z, W the other)
	/// and the size of the facet texture it marks.
	/// </summary>
	public virtual void SetBoxSelectMeshInfo(Vector4 box, int size)
	{
		m_meshSelectionBox = box;
		m_meshSelectionSize = size;
	}

	/// <summary>
	/// The box-translate shader's parameters: the brush box on the screen and the size of the facet texture it
	/// copies into.
	/// </summary>
	public virtual void SetBoxTranslateMeshFacetsInfo(Vector4 box, int size)
	{
		m_meshSelectionBox = box;
		m_meshSelectionSize = size;
	}

	/// <summary>
	/// The translate-facets shader's parameter: the size of the facet texture.
	/// </summary>
	public virtual void SetTranslateMeshFacetsInfo(int size)
	{
		m_meshSelectionSize = size;
	}

	internal int m_paintSelectPreviewWidth;

	/// <summary>
	/// The paint-select preview shader's parameter: the width of the facet texture it reads.
	/// </summary>
	public virtual void SetPaintSelectMeshPreviewInfo(int textureWidth)
	{
		m_paintSelectPreviewWidth = textureWidth;
	}

	internal float m_faceDeviationScale;

	/// <summary>
	/// The face deviation shader's scale of the deviation to the estimated one.
	/// </summary>
	public virtual void SetFaceDeviationInfo(float scale)
	{
		m_faceDeviationScale = scale;
	}

	internal Vector4 m_meshVolumeExtractInfo;

	/// <summary>
	/// The volume extract shader's parameter: the count packed as A, R, G, B.
	/// </summary>
	public virtual void SetMeshVolumeExtractInfo(Vector4 info)
	{
		m_meshVolumeExtractInfo = info;
	}

	internal Vector4 m_periscopeInfo;

	/// <summary>
	/// The periscope shader's parameter: the centre on the screen (X, Y) and the radius (Z).
	/// </summary>
	public virtual void SetPeriscopeInfo(Vector4 info)
	{
		m_periscopeInfo = info;
	}

	internal int m_blurCount;
	internal Vector4[] m_blurWeights;
	internal Vector2 m_blurStep;

	/// <summary>
	/// The blur shader's first (horizontal) pass: count taps of the weights, step the texel offset between taps.
	/// </summary>
	public virtual void SetBlur1(int count, Vector4[] weights, Vector2 step)
	{
		m_blurCount = count;
		m_blurWeights = weights;
		m_blurStep = step;
	}

	/// <summary>
	/// The blur shader's second (vertical) pass with its own taps.
	/// </summary>
	public virtual void SetBlur2(int count, Vector4[] weights, Vector2 step)
	{
		SetBlur1(count, weights, step);
	}

	/// <summary>
	/// The second pass with the taps of the first: only the step changes.
	/// </summary>
	public virtual void SetBlur2(Vector2 step)
	{
		m_blurStep = step;
	}

	/// <summary>
	/// The multisample levels the device offers for antialiasing (0: none). The Direct3D 9 stand-in reports no
	/// multisample type.
	/// </summary>
	public virtual int MultiSampleLevels => 0;

	/// <summary>
	/// A textured mesh read from a mesh file's bytes; as CreateMesh, the D3DX loader is not in the stand-in: a mesh
	/// with no vertices and no faces.
	/// </summary>
	public virtual Mesh CreateMeshTextured(byte[] data)
	{
		return new Mesh { m_device = this };
	}

	/// <summary>
	/// The cylinder the instancing shaders place at each instance: radius 1 about the z axis from z 0 to z 1, slices
	/// sides and stacks rings of sides along it (normals outward), closed at both ends when caps; each vertex's Index
	/// is its height (0 at the start, 1 at the end), which the shaders scale to the instance's length.
	/// </summary>
	public virtual unsafe Mesh CreateCylinderTemplate(int slices, int stacks, bool caps)
	{
		List<CustomVertex.PositionNormalIndexed> vertices = new List<CustomVertex.PositionNormalIndexed>();
		List<ushort> indices = new List<ushort>();
		for (int j = 0; j <= stacks; j++)
		{
			float h = (float)j / stacks;
			for (int i = 0; i < slices; i++)
			{
				double a = 2.0 * Math.PI * i / slices;
				vertices.Add(new CustomVertex.PositionNormalIndexed(Math.Cos(a), Math.Sin(a), h, Math.Cos(a), Math.Sin(a), 0.0, h));
			}
		}
		for (int j = 0; j < stacks; j++)
		{
			for (int i = 0; i < slices; i++)
			{
				int a = j * slices + i;
				int b = j * slices + (i + 1) % slices;
				indices.AddRange(new[] { (ushort)a, (ushort)b, (ushort)(b + slices), (ushort)a, (ushort)(b + slices), (ushort)(a + slices) });
			}
		}
		if (caps)
		{
			for (int end = 0; end <= 1; end++)
			{
				int center = vertices.Count;
				vertices.Add(new CustomVertex.PositionNormalIndexed(0.0, 0.0, end, 0.0, 0.0, end == 0 ? -1.0 : 1.0, end));
				for (int i = 0; i < slices; i++)
				{
					double a = 2.0 * Math.PI * i / slices;
					vertices.Add(new CustomVertex.PositionNormalIndexed(Math.Cos(a), Math.Sin(a), end, 0.0, 0.0, end == 0 ? -1.0 : 1.0, end));
				}
				for (int i = 0; i < slices; i++)
				{
					int a = center + 1 + i;
					int b = center + 1 + (i + 1) % slices;
					indices.AddRange(end == 0 ? new[] { (ushort)center, (ushort)b, (ushort)a } : new[] { (ushort)center, (ushort)a, (ushort)b });
				}
			}
		}
		CustomVertex.PositionNormalIndexed[] vertexArray = vertices.ToArray();
		ushort[] indexArray = indices.ToArray();
		Mesh mesh = new Mesh { m_device = this, m_vertexCount = vertexArray.Length, m_faceCount = indexArray.Length / 3 };
		fixed (CustomVertex.PositionNormalIndexed* data = vertexArray)
		{
			mesh.m_vertexBuffer = CreateVertexBuffer(vertexArray.Length * CustomVertex.PositionNormalIndexed.StrideSize, data);
		}
		mesh.m_indexBuffer = CreateIndexBuffer(indexArray.Length * sizeof(ushort), Usage.WriteOnly);
		GraphicsBuffer buffer = mesh.m_indexBuffer.Lock(0, LockFlags.None);
		fixed (ushort* data = indexArray)
		{
			Buffer.MemoryCopy(data, buffer.m_ptData, indexArray.Length * sizeof(ushort), indexArray.Length * sizeof(ushort));
		}
		mesh.m_indexBuffer.Unlock();
		return mesh;
	}

	/// <summary>
	/// An occlusion query on this device. The stand-in device runs no queries, so it has no native query.
	/// </summary>
	public virtual unsafe OcclusionQuery CreateOcclusionQuery()
	{
		return new OcclusionQuery(this, null);
	}

	/// <summary>
	/// A box of width (x) by height (y) by depth (z) about the origin, four vertices a face with the face's normal.
	/// </summary>
	public virtual Mesh CreateBox(float width, float height, float depth)
	{
		List<CustomVertex.PositionNormal> vertices = new List<CustomVertex.PositionNormal>();
		List<ushort> indices = new List<ushort>();
		double[] half = { width / 2.0, height / 2.0, depth / 2.0 };
		for (int axis = 0; axis < 3; axis++)
		{
			for (int sign = -1; sign <= 1; sign += 2)
			{
				int u = (axis + 1) % 3;
				int v = (axis + 2) % 3;
				int first = vertices.Count;
				for (int k = 0; k < 4; k++)
				{
					double[] p = new double[3];
					double[] n = new double[3];
					p[axis] = sign * half[axis];
					p[u] = (k == 1 || k == 2 ? 1 : -1) * half[u];
					p[v] = (k >= 2 ? 1 : -1) * half[v];
					n[axis] = sign;
					vertices.Add(new CustomVertex.PositionNormal(p[0], p[1], p[2], n[0], n[1], n[2]));
				}
				if (sign > 0)
				{
					indices.AddRange(new[] { (ushort)first, (ushort)(first + 1), (ushort)(first + 2), (ushort)first, (ushort)(first + 2), (ushort)(first + 3) });
				}
				else
				{
					indices.AddRange(new[] { (ushort)first, (ushort)(first + 2), (ushort)(first + 1), (ushort)first, (ushort)(first + 3), (ushort)(first + 2) });
				}
			}
		}
		return CreateShapeMesh(vertices, indices);
	}

	/// <summary>
	/// A sphere of the radius about the origin, lod slices around the z axis by lod stacks from pole to pole.
	/// </summary>
	public virtual Mesh CreateSphere(float radius, int lod)
	{
		int slices = Math.Max(lod, 3);
		int stacks = Math.Max(lod, 2);
		List<CustomVertex.PositionNormal> vertices = new List<CustomVertex.PositionNormal>();
		for (int j = 0; j <= stacks; j++)
		{
			double theta = Math.PI * j / stacks;
			for (int i = 0; i <= slices; i++)
			{
				double phi = 2.0 * Math.PI * i / slices;
				double nx = Math.Sin(theta) * Math.Cos(phi);
				double ny = Math.Sin(theta) * Math.Sin(phi);
				double nz = Math.Cos(theta);
				vertices.Add(new CustomVertex.PositionNormal(radius * nx, radius * ny, radius * nz, nx, ny, nz));
			}
		}
		List<ushort> indices = new List<ushort>();
		AddGridTriangles(indices, 0, slices, stacks, false);
		return CreateShapeMesh(vertices, indices);
	}

	/// <summary>
	/// A cylinder (a cone where the radii differ) along the z axis, length long about the origin: radius1 at its
	/// start (-z), radius2 at its end (+z), slices sides and stacks rings along it, closed at both ends.
	/// </summary>
	public virtual Mesh CreateCylinder(float radius1, float radius2, float length, int slices, int stacks)
	{
		List<CustomVertex.PositionNormal> vertices = new List<CustomVertex.PositionNormal>();
		double slope = (radius1 - radius2) / (double)length;
		double scale = 1.0 / Math.Sqrt(1.0 + slope * slope);
		for (int j = 0; j <= stacks; j++)
		{
			double t = (double)j / stacks;
			double r = radius1 + (radius2 - radius1) * t;
			double z = length * (t - 0.5);
			for (int i = 0; i <= slices; i++)
			{
				double a = 2.0 * Math.PI * i / slices;
				vertices.Add(new CustomVertex.PositionNormal(r * Math.Cos(a), r * Math.Sin(a), z, Math.Cos(a) * scale, Math.Sin(a) * scale, slope * scale));
			}
		}
		List<ushort> indices = new List<ushort>();
		AddGridTriangles(indices, 0, slices, stacks, true);
		for (int end = 0; end <= 1; end++)
		{
			double r = end == 0 ? radius1 : radius2;
			double z = end == 0 ? -length / 2.0 : length / 2.0;
			double nz = end == 0 ? -1.0 : 1.0;
			int center = vertices.Count;
			vertices.Add(new CustomVertex.PositionNormal(0.0, 0.0, z, 0.0, 0.0, nz));
			for (int i = 0; i < slices; i++)
			{
				double a = 2.0 * Math.PI * i / slices;
				vertices.Add(new CustomVertex.PositionNormal(r * Math.Cos(a), r * Math.Sin(a), z, 0.0, 0.0, nz));
			}
			for (int i = 0; i < slices; i++)
			{
				int a = center + 1 + i;
				int b = center + 1 + (i + 1) % slices;
				indices.AddRange(end == 0 ? new[] { (ushort)center, (ushort)b, (ushort)a } : new[] { (ushort)center, (ushort)a, (ushort)b });
			}
		}
		return CreateShapeMesh(vertices, indices);
	}

	/// <summary>
	/// A part of a torus about the z axis: a tube of smallRadius around the circle of bigRadius in the xy plane,
	/// from startAngle over spanAngle (radians); slices around the tube, stacks along the sweep.
	/// </summary>
	public virtual Mesh CreateTorus(float bigRadius, float smallRadius, float startAngle, float spanAngle, int slices, int stacks)
	{
		return CreateSweptTube(bigRadius, smallRadius, startAngle, spanAngle, 0.0, slices, stacks, true);
	}

	/// <summary>
	/// A part of a helix about the z axis: as CreateTorus, the tube's centre rising from z 0 to height over the
	/// sweep, turning counter-clockwise when rightHanded and clockwise otherwise.
	/// </summary>
	public virtual Mesh CreateHelix(float bigRadius, float smallRadius, float startAngle, float spanAngle, float height, int slices, int stacks, bool rightHanded)
	{
		return CreateSweptTube(bigRadius, smallRadius, startAngle, spanAngle, height, slices, stacks, rightHanded);
	}

	private Mesh CreateSweptTube(double bigRadius, double smallRadius, double startAngle, double spanAngle, double height, int slices, int stacks, bool counterClockwise)
	{
		slices = Math.Max(slices, 3);
		stacks = Math.Max(stacks, 1);
		double turn = counterClockwise ? 1.0 : -1.0;
		List<CustomVertex.PositionNormal> vertices = new List<CustomVertex.PositionNormal>();
		for (int j = 0; j <= stacks; j++)
		{
			double t = (double)j / stacks;
			double a = turn * (startAngle + spanAngle * t);
			double cx = Math.Cos(a);
			double cy = Math.Sin(a);
			double z = height * t;
			for (int i = 0; i <= slices; i++)
			{
				double phi = 2.0 * Math.PI * i / slices;
				double nx = Math.Cos(phi) * cx;
				double ny = Math.Cos(phi) * cy;
				double nz = Math.Sin(phi);
				vertices.Add(new CustomVertex.PositionNormal(bigRadius * cx + smallRadius * nx, bigRadius * cy + smallRadius * ny, z + smallRadius * nz, nx, ny, nz));
			}
		}
		List<ushort> indices = new List<ushort>();
		AddGridTriangles(indices, 0, slices, stacks, !counterClockwise);
		return CreateShapeMesh(vertices, indices);
	}

	/// <summary>
	/// Two triangles a cell of a grid of (columns + 1) by (rows + 1) vertices from first, row by row, wound as
	/// CreateCylinderTemplate's sides (counterClockwise) or the other way.
	/// </summary>
	private static void AddGridTriangles(List<ushort> indices, int first, int columns, int rows, bool counterClockwise)
	{
		for (int j = 0; j < rows; j++)
		{
			for (int i = 0; i < columns; i++)
			{
				int a = first + j * (columns + 1) + i;
				int b = a + 1;
				int c = b + columns + 1;
				int d = a + columns + 1;
				if (counterClockwise)
				{
					indices.AddRange(new[] { (ushort)a, (ushort)b, (ushort)c, (ushort)a, (ushort)c, (ushort)d });
				}
				else
				{
					indices.AddRange(new[] { (ushort)a, (ushort)c, (ushort)b, (ushort)a, (ushort)d, (ushort)c });
				}
			}
		}
	}

	/// <summary>
	/// A mesh of the vertices and triangle indices, in a vertex and an index buffer of this device.
	/// </summary>
	private unsafe Mesh CreateShapeMesh(List<CustomVertex.PositionNormal> vertices, List<ushort> indices)
	{
		CustomVertex.PositionNormal[] vertexArray = vertices.ToArray();
		ushort[] indexArray = indices.ToArray();
		Mesh mesh = new Mesh { m_device = this, m_vertexCount = vertexArray.Length, m_faceCount = indexArray.Length / 3 };
		fixed (CustomVertex.PositionNormal* data = vertexArray)
		{
			mesh.m_vertexBuffer = CreateVertexBuffer(vertexArray.Length * CustomVertex.PositionNormal.StrideSize, data);
		}
		mesh.m_indexBuffer = CreateIndexBuffer(indexArray.Length * sizeof(ushort), Usage.WriteOnly);
		GraphicsBuffer buffer = mesh.m_indexBuffer.Lock(0, LockFlags.None);
		fixed (ushort* data = indexArray)
		{
			Buffer.MemoryCopy(data, buffer.m_ptData, indexArray.Length * sizeof(ushort), indexArray.Length * sizeof(ushort));
		}
		mesh.m_indexBuffer.Unlock();
		return mesh;
	}

	/// <summary>
	/// True while the device has its native device (until it is destroyed).
	/// </summary>
	public virtual unsafe bool IsValid => m_ptNative != null;

	/// <summary>
	/// The alpha scale SetAlphaScale set.
	/// </summary>
	public virtual float AlphaScale => m_alphaScale;

	/// <summary>
	/// Whether draws write depth (set with the depth state).
	/// </summary>
	public virtual bool IsDepthWriteEnabled => m_depthWrite != 0;

	/// <summary>
	/// The sampler-state code of a texture unit, as SetSamplerState set it.
	/// </summary>
	public virtual int GetSamplerState(int unit)
	{
		return m_samplerStates[unit];
	}

	/// <summary>
	/// The alpha range the image shaders clamp to.
	/// </summary>
	public virtual void SetAlphaClamp(Vector2 clamp)
	{
		m_alphaClamp = clamp;
	}

	internal Vector4 m_fillColor;
	internal Vector2 m_viewSize;
	internal float m_envScale;

	/// <summary>
	/// The fill colour as a colour (SetFillColor(Vector4)).
	/// </summary>
	public virtual void SetFillColor(Color color)
	{
		SetFillColor(Vector4.FromColor(color));
	}

	/// <summary>
	/// The colour the fill shaders draw with.
	/// </summary>
	public virtual void SetFillColor(Vector4 color)
	{
		m_fillColor = color;
	}

	/// <summary>
	/// The size of the view in pixels, with which the shaders map to the screen.
	/// </summary>
	public virtual void SetViewSize(Vector2 size)
	{
		m_viewSize = size;
	}

	/// <summary>
	/// The scale of the environment map the metal and cubed shaders sample.
	/// </summary>
	public virtual void SetEnvScale(float scale)
	{
		m_envScale = scale;
	}

	/// <summary>
	/// A render target of width by height pixels of the format (quality: the multisample quality asked); as nothing
	/// is rendered here, a cleared surface in memory, as CreateOffscreenPlainSurface gives.
	/// </summary>
	public virtual Surface CreateRenderTarget(int width, int height, Format format, int quality)
	{
		return CreateOffscreenPlainSurface(width, height, format);
	}

	/// <summary>
	/// A depth buffer of width by height (quality as the render target's): 32 bits a pixel in memory.
	/// </summary>
	public virtual Surface CreateDepthTarget(int width, int height, int quality)
	{
		return CreateOffscreenPlainSurface(width, height, Format.A8R8G8B8);
	}

	/// <summary>
	/// The back buffer of the window's swap chain, width by height: a surface in memory on this device.
	/// </summary>
	public virtual Surface GetBackBuffer(nint handle, int width, int height)
	{
		return CreateOffscreenPlainSurface(width, height, ColorFormat);
	}

	/// <summary>
	/// Starts a batch of triangle lists: the draws until EndDrawPrimitives are triangles.
	/// </summary>
	public virtual void BeginDrawTriangleList()
	{
		m_primitiveType = (int)PrimitiveType.TriangleList;
	}

	/// <summary>
	/// Starts a batch of line lists: the draws until EndDrawPrimitives are lines.
	/// </summary>
	public virtual void BeginDrawLineList()
	{
		m_primitiveType = (int)PrimitiveType.LineList;
	}

	internal Vector4 m_mixInner;

	/// <summary>
	/// The colour the body shaders mix into inner faces (Vector4.Empty: none).
	/// </summary>
	public virtual void SetMixInner(Vector4 mix)
	{
		m_mixInner = mix;
	}

	internal Matrix4 m_cam = Matrix4.Identity;
	internal Matrix4 m_camInverse = Matrix4.Identity;
	internal Matrix4 m_proj = Matrix4.Identity;
	internal Matrix4 m_projInverse = Matrix4.Identity;

	/// <summary>
	/// The camera (view) transform and its inverse the shaders read.
	/// </summary>
	public virtual void SetCamTransform(ref Transform4 cam, ref Transform4 camInverse)
	{
		m_cam = cam.Matrix4();
		m_camInverse = camInverse.Matrix4();
	}

	/// <summary>
	/// The projection transform and its inverse the shaders read.
	/// </summary>
	public virtual void SetProjTransform(ref Transform4 proj, ref Transform4 projInverse)
	{
		m_proj = proj.Matrix4();
		m_projInverse = projInverse.Matrix4();
	}

	internal Vector3 m_cameraDirection;
	internal Vector4 m_cameraPosition;
	internal Vector4 m_eye;

	/// <summary>
	/// The lighting shaders' camera: the direction to the eye, the camera position, and the eye with the near
	/// plane's w.
	/// </summary>
	public virtual void SetCamera(Vector3 direction, Vector4 position, Vector4 eye)
	{
		m_cameraDirection = direction;
		m_cameraPosition = position;
		m_eye = eye;
	}

	internal Matrix4 m_viewProjInverse = Matrix4.Identity;

	/// <summary>
	/// Sets the view-projection transform and its inverse (with which the shaders take points back from the view).
	/// </summary>
	public virtual void SetViewProjTransform(Matrix4 viewProj, Matrix4 viewProjInverse)
	{
		m_viewProj = viewProj;
		m_viewProjInverse = viewProjInverse;
	}

	/// <summary>
	/// Binds a cube texture (the environment the metal and cubed shaders reflect) to the unit; returns the cube
	/// texture bound there before (null where none, or a flat texture, was).
	/// </summary>
	public virtual CubeTexture SetCubeTexture(int unit, CubeTexture texture)
	{
		return SetTexture(unit, texture) as CubeTexture;
	}

	internal LightInfo[] m_lights = new LightInfo[0];

	/// <summary>
	/// The directional lights the lighting shaders light with: the first count of lights.
	/// </summary>
	public virtual void SetLight(LightInfo[] lights, int count)
	{
		LightInfo[] copy = new LightInfo[Math.Min(count, lights.Length)];
		Array.Copy(lights, copy, copy.Length);
		m_lights = copy;
	}

	/// <summary>
	/// Starts drawing curves (DrawCurves): the line shader's round caps as asked; clip: the curves are cut by the
	/// clip planes (0 given to SkipPlaneClip), or else drawn whole.
	/// </summary>
	public virtual unsafe void BeginDrawCurves(bool roundCap, bool clip)
	{
		SetThickLineRoundCap(roundCap);
		SkipPlaneClip(clip ? 0f : 1f);
	}

	internal Vector4[] m_outlineMtx;

	/// <summary>
	/// The nine offsets (x, y in pixels, z the weight) the outline shaders sample about each pixel.
	/// </summary>
	public virtual void SetOutlineMtx(Vector4[] offsets)
	{
		m_outlineMtx = offsets;
	}

	/// <summary>
	/// Each point as a point of the weight (DrawThickPoint).
	/// </summary>
	public virtual void DrawThickPoints(IList<Vector3> points, double weight, Color color)
	{
		if (points == null)
		{
			return;
		}
		SetThickLineWidth(weight);
		int argb = color.ToArgb();
		foreach (Vector3 p in points)
		{
			AddThickLineSegment(p.X, p.Y, p.Z, p.X, p.Y, p.Z, argb);
		}
	}

	public virtual void DrawFacets(ref MeshRenderingSet set, List<MeshRenderingRun> runs, int stride)
	{
		DrawFacets(ref set, runs?.ToArray(), stride);
	}

	/// <summary>
	/// Draws a run of triangles that goes on over the pages of a set: entryCount indices (three a triangle) from
	/// the run's block and start on, each page with its own vertex and index buffers (one index a vertex, as
	/// D3DHelper's flat meshes build them), until the run is drawn.
	/// </summary>
	public virtual void DrawFacets(ref MeshRenderingSet set, ref RenderingRun run, int stride)
	{
		if (set.Vertices == null || set.Indices == null)
		{
			return;
		}
		int remaining = run.entryCount;
		int start = run.startIndex;
		for (int block = run.blockIndex; remaining > 0 && block < set.Vertices.Length && block < set.Indices.Length; block++)
		{
			VertexBuffer vertices = set.Vertices[block];
			int vertexCount = vertices.Size / stride;
			int count = Math.Min(remaining, vertexCount - start);
			if (count > 0)
			{
				SetVertexBuffer(0, vertices, 0, stride);
				SetIndexBuffer(set.Indices[block]);
				DrawIndexedTriangleList(vertexCount, start, count / 3);
				remaining -= count;
			}
			start = 0;
		}
	}

	public virtual void DrawLines(ref MeshRenderingSet set, List<RenderingRun> runs, int stride)
	{
		DrawLines(ref set, runs?.ToArray(), stride);
	}

	/// <summary>
	/// Draws a run of triangles as a triangle list (three vertices a triangle): entryCount vertices from
	/// startIndex on in the vertex buffer of its block (stride bytes a vertex).
	/// </summary>
	public virtual void DrawFacets(RenderingRun run, VertexBuffer[] vertices, int stride)
	{
		if (vertices == null || run.entryCount <= 0)
		{
			return;
		}
		SetVertexBuffer(0, vertices[run.blockIndex], 0, stride);
		DrawPrimitives(PrimitiveType.TriangleList, run.startIndex, run.entryCount);
	}

	/// <summary>
	/// Each run of curve vertices, as DrawCurves draws one.
	/// </summary>
	public virtual void DrawCurves(IList<RenderingRun> runs, VertexBuffer[] vertices, int stride)
	{
		if (runs == null)
		{
			return;
		}
		foreach (RenderingRun run in runs)
		{
			DrawCurves(run, vertices, stride);
		}
	}

	/// <summary>
	/// Draws a mesh's triangles (its vertex buffer, its 16-bit index buffer).
	/// </summary>
	public virtual void DrawFacets(Mesh mesh)
	{
		if (mesh == null || mesh.IsDisposed || mesh.VertexCount == 0)
		{
			return;
		}
		SetVertexBuffer(0, mesh.VertexBuffer, 0, mesh.VertexBuffer.Size / mesh.VertexCount);
		SetIndexBuffer(mesh.IndexBuffer);
		DrawIndexedTriangleList(mesh.VertexCount, 0, mesh.FaceCount);
	}

	/// <summary>
	/// Draws a mesh's triangles as their edges: the fill mode is wireframe while it draws.
	/// </summary>
	public virtual void DrawEdges(Mesh mesh)
	{
		FillMode old = SetFillMode(FillMode.Wireframe);
		DrawFacets(mesh);
		SetFillMode(old);
	}

	/// <summary>
	/// Draws the indexed lines once for instanceCount instances, as DrawIndexedTriangleListInstanced draws triangles.
	/// </summary>
	public virtual void DrawIndexedLineListInstanced(int vertexCount, int startIndex, int primitiveCount, int instanceCount)
	{
		if (instanceCount > 0)
		{
			DrawIndexedLineList(vertexCount, startIndex, primitiveCount);
		}
	}

	/// <summary>
	/// A right-handed orthographic projection of a width by height view between the near and far planes.
	/// </summary>
	public virtual Transform4 OrthoRH(double width, double height, double near, double far)
	{
		return Transform4.OrthoRH(width, height, near, far);
	}

	/// <summary>
	/// A right-handed perspective projection whose near plane is width by height.
	/// </summary>
	public virtual Transform4 PerspectiveRH(double width, double height, double near, double far)
	{
		return Transform4.PerspectiveRH(width, height, near, far);
	}

	/// <summary>
	/// Copies the rect of one depth buffer into another. Nothing is rendered on this device, so there is no depth
	/// to copy.
	/// </summary>
	public virtual void CopyDepthBuffer(Surface source, Surface destination, Rectangle rect)
	{
	}

	/// <summary>
	/// The buffer the clip planes' quads are written into (six PositionNormal vertices a plane).
	/// </summary>
	public virtual VertexBuffer ClipPlaneBuffer => m_clipPlaneBuffer;

	/// <summary>
	/// What the device says of its adapter.
	/// </summary>
	public virtual DeviceInfo DeviceInfo => m_info;

	internal float m_texSize;

	internal Vector2 m_texSize2D;
	internal Vector4 m_hitPoint;
	internal Vector2 m_maskOffset;
	internal Vector4 m_meshBackFaceColor;
	internal Vector4 m_aoKernelParam;
	internal Vector4 m_aoScale;
	internal Vector4[] m_aoKernel;
	internal Vector4 m_paintSelectSegment;
	internal int m_paintSelectTextureWidth;
	internal float m_paintSelectRadius;
	internal Vector4 m_threadUVBox;
	internal Vector2 m_threadUVScale;
	internal ColorValue m_threadColor;
	internal Vector2 m_cursor;
	internal ClipViewInfo m_clipViewInfo;
	internal MeshDeviationInfo m_meshDeviationInfo;
	internal MeshThicknessInfo m_meshThicknessInfo;

	/// <summary>
	/// The thread shaders' overlay of a face: its UV bounds (u0, v0, u1, v1), the scale of the thread texture on u
	/// and v, and the colour.
	/// </summary>
	public virtual void SetThreadInfo(Vector4 uvBox, Vector2 uvScale, ColorValue color)
	{
		m_threadUVBox = uvBox;
		m_threadUVScale = uvScale;
		m_threadColor = color;
	}

	/// <summary>
	/// The cursor in pixels the closest-point shaders search around ((-1, -1): no cursor).
	/// </summary>
	public virtual void SetCursor(Vector2 cursor)
	{
		m_cursor = cursor;
	}

	/// <summary>
	/// The clip-view shaders' clip: a sphere (Center, radius in w) or a box of six planes.
	/// </summary>
	public virtual void SetClipViewInfo(ClipViewInfo info)
	{
		m_clipViewInfo = info;
	}

	/// <summary>
	/// The mesh deviation shader's colours (negative, equal, positive) and tolerance range.
	/// </summary>
	public virtual void SetMeshDeviationInfo(MeshDeviationInfo info)
	{
		m_meshDeviationInfo = info;
	}

	/// <summary>
	/// The mesh thickness shader's colours and its normalised threshold (Min.X).
	/// </summary>
	public virtual void SetMeshThicknessInfo(MeshThicknessInfo info)
	{
		m_meshThicknessInfo = info;
	}

	/// <summary>
	/// The scale of the texture the textured shaders sample.
	/// </summary>
	public virtual void SetTexSize(float size)
	{
		m_texSize = size;
	}

	/// <summary>
	/// The scale of the texture the textured shaders sample, one value an axis (X is the one the
	/// single-value form sets).
	/// </summary>
	public virtual void SetTexSize(Vector2 size)
	{
		m_texSize = size.X;
		m_texSize2D = size;
	}

	/// <summary>
	/// The point the hit-point shader marks (x, y, z) and its size in pixels (w).
	/// </summary>
	public virtual void SetHitPoint(Vector4 hitPoint)
	{
		m_hitPoint = hitPoint;
	}

	/// <summary>
	/// The offset, in texels, of the mask the outline shaders sample.
	/// </summary>
	public virtual void SetMaskOffset(Vector2 offset)
	{
		m_maskOffset = offset;
	}

	/// <summary>
	/// The colour the mesh shaders give back faces.
	/// </summary>
	public virtual void SetMeshBackFaceColor(Vector4 color)
	{
		m_meshBackFaceColor = color;
	}

	/// <summary>
	/// The second ambient-occlusion pass's parameters: the kernel's size and radii, the scale from the view to the
	/// normal map, and the kernel's samples.
	/// </summary>
	public virtual void SetAmbientOcclusion2(Vector4 kernelParam, Vector4 scale, Vector4[] kernel)
	{
		m_aoKernelParam = kernelParam;
		m_aoScale = scale;
		m_aoKernel = kernel;
	}

	/// <summary>
	/// The paint-select shader's brush: the segment (x0, y0, x1, y1 in pixels) it sweeps, the side of the texture
	/// its facets are addressed in, and its radius in pixels.
	/// </summary>
	public virtual void SetPaintSelectMeshInfo(Vector4 segment, int textureWidth, float radius)
	{
		m_paintSelectSegment = segment;
		m_paintSelectTextureWidth = textureWidth;
		m_paintSelectRadius = radius;
	}

	/// <summary>
	/// Writes the facet colours into the facet colour texture, one texel a facet (row by row, the texture's width a
	/// row); the facets not listed are left clear. colorMap is the caller's scratch of at least the texture's size.
	/// </summary>
	public virtual unsafe void UpdateFacetColorMap(Texture texture, int[] colorMap, OblaLio.Collections.Pair<int, ColorValue>[] facetColor)
	{
		int size = texture.Width * texture.Height;
		Array.Clear(colorMap, 0, size);
		if (facetColor != null)
		{
			foreach (OblaLio.Collections.Pair<int, ColorValue> pair in facetColor)
			{
				if (pair.First >= 0 && pair.First < size)
				{
					colorMap[pair.First] = pair.Second.Value;
				}
			}
		}
		if (texture.m_ptNative != null)
		{
			System.Runtime.InteropServices.Marshal.Copy(colorMap, 0, new IntPtr(texture.m_ptNative), size);
		}
	}

	/// <summary>
	/// Gives the facets the colour (an empty colour takes theirs away) over the facet colours there are, and
	/// writes them into the texture. outColors: the facet colours after, sorted by facet; null where no facet is
	/// coloured. newTexture: the texture is new, so every texel is written (each update writes them all here).
	/// </summary>
	public virtual void UpdateFacetColorMap(Texture texture, int[] colorMap, OblaLio.Collections.Pair<int, ColorValue>[] facetColor, ColorValue color, ICollection<int> facets, bool newTexture, out OblaLio.Collections.Pair<int, ColorValue>[] outColors)
	{
		SortedDictionary<int, ColorValue> colors = FacetColors(facetColor);
		if (facets != null)
		{
			foreach (int facet in facets)
			{
				if (color.IsEmpty)
				{
					colors.Remove(facet);
				}
				else
				{
					colors[facet] = color;
				}
			}
		}
		outColors = FacetColors(colors);
		UpdateFacetColorMap(texture, colorMap, outColors);
	}

	/// <summary>
	/// Sets the facets' colours of inColors (an empty colour takes a facet's away) over the facet colours there are,
	/// or, with reset, in their place; writes them into the texture. outColors as the overload above gives them.
	/// </summary>
	public virtual void UpdateFacetColorMap(Texture texture, int[] colorMap, OblaLio.Collections.Pair<int, ColorValue>[] facetColor, OblaLio.Collections.Pair<int, ColorValue>[] inColors, bool reset, out OblaLio.Collections.Pair<int, ColorValue>[] outColors)
	{
		SortedDictionary<int, ColorValue> colors = FacetColors(reset ? null : facetColor);
		if (inColors != null)
		{
			foreach (OblaLio.Collections.Pair<int, ColorValue> pair in inColors)
			{
				if (pair.Second.IsEmpty)
				{
					colors.Remove(pair.First);
				}
				else
				{
					colors[pair.First] = pair.Second;
				}
			}
		}
		outColors = FacetColors(colors);
		UpdateFacetColorMap(texture, colorMap, outColors);
	}

	private static SortedDictionary<int, ColorValue> FacetColors(OblaLio.Collections.Pair<int, ColorValue>[] facetColor)
	{
		SortedDictionary<int, ColorValue> colors = new SortedDictionary<int, ColorValue>();
		if (facetColor != null)
		{
			foreach (OblaLio.Collections.Pair<int, ColorValue> pair in facetColor)
			{
				colors[pair.First] = pair.Second;
			}
		}
		return colors;
	}

	private static OblaLio.Collections.Pair<int, ColorValue>[] FacetColors(SortedDictionary<int, ColorValue> colors)
	{
		if (colors.Count == 0)
		{
			return null;
		}
		OblaLio.Collections.Pair<int, ColorValue>[] result = new OblaLio.Collections.Pair<int, ColorValue>[colors.Count];
		int i = 0;
		foreach (KeyValuePair<int, ColorValue> entry in colors)
		{
			result[i++] = new OblaLio.Collections.Pair<int, ColorValue>(entry.Key, entry.Value);
		}
		return result;
	}
}
