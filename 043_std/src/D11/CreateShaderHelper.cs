/*
 * Produces native effect handles for a Device. Every CreateShader method in the class forwards to
 * the private Create. Create allocates an unmanaged CNativeEffect block, stores the device's
 * native pointer in it and wraps the block, together with the managed Device, in an EffectHandle.
 * The constructor keeps a ZipFile and a Device, and Create reads only the device, so that device
 * must already carry its native pointer before any factory method runs. Nothing is cached: each
 * call, even a repeated call to the same method, yields a new allocation and a new handle. Create
 * takes no argument, so which method was chosen leaves no trace in the handle.
 */
using Ionic.Zip;
using Ionic.Zlib;
using System.Runtime.InteropServices;

namespace D11
{
    /// <summary>
    /// Marked unsafe because Create uses raw pointers and sizeof on CNativeEffect. With no access
    /// modifier the class is internal, and its members are internal or private, so only code in the
    /// same assembly can build effects through it.
    /// </summary>
    unsafe class CreateShaderHelper
    {
       	private ZipFile m_zipFile;

		/// <summary>
		/// The device every effect is bound to. Create reads its m_ptNative for the native block
		/// and passes the object itself to EffectHandle, so both halves of each handle refer to the
		/// same device.
		/// </summary>
		private Device m_device;

		private byte[][] m_shaders;
		private ID3D11Device* m_ptDevice;

		/// <summary>
		/// Stores both arguments without checks. A null device is accepted here and fails only
		/// later, with a NullReferenceException, when Create reads m_device.m_ptNative.
		/// </summary>
		internal CreateShaderHelper(ZipFile zipFile, Device device)
		{
			m_zipFile = zipFile;
			// This is the only assignment to m_device in the class, so every handle made by one
			// helper shares one device for the helper's whole life.
			m_device = device;
		}

		/// <summary>
		/// Each factory method from here on is an expression-bodied forwarder with no arguments and
		/// the same body, so all of them return identically shaped handles. For example, two calls
		/// to CreateShaderSprite give two distinct blocks whose m_device fields hold the same
		/// device pointer.
		/// </summary>
		internal EffectHandle CreateShaderBodyPhong() => Create();
		internal EffectHandle CreateShaderBodyPhongInst() => Create();
		internal EffectHandle CreateShaderBodyPhongColored() => Create();
		internal EffectHandle CreateShaderBodyPhongCubed() => Create();
		internal EffectHandle CreateShaderBodyAO() => Create();
		internal EffectHandle CreateShaderBodyPhongAO() => Create();
		internal EffectHandle CreateShaderBodyAOClip() => Create();
		internal EffectHandle CreateShaderBodyAOClipView() => Create();
		internal EffectHandle CreateShaderBodyAOClipClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongAOClip() => Create();
		internal EffectHandle CreateShaderBodyPhongAOClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongAOClipClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongAOCubed() => Create();
		internal EffectHandle CreateShaderBodyPhongAOCubedClip() => Create();
		internal EffectHandle CreateShaderBodyPhongAOCubedClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongAOCubedClipClipView() => Create();
		internal EffectHandle CreateShaderBodyMetal() => Create();
		internal EffectHandle CreateShaderBodyMetalCubed() => Create();
		internal EffectHandle CreateShaderBodyMetalAO() => Create();
		internal EffectHandle CreateShaderBodyMetalAOClip() => Create();
		internal EffectHandle CreateShaderBodyMetalAOClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalAOClipClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalAOCubed() => Create();
		internal EffectHandle CreateShaderBodyMetalAOCubedClip() => Create();
		internal EffectHandle CreateShaderBodyMetalAOCubedClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalAOCubedClipClipView() => Create();
		/// <summary>
		/// The Mesh, Edge and other groups that begin here still share Create, so the grouping
		/// exists in the method names only.
		/// </summary>
		internal EffectHandle CreateShaderMeshPhong() => Create();
		internal EffectHandle CreateShaderMeshColored() => Create();
		internal EffectHandle CreateShaderMeshTextured() => Create();
		internal EffectHandle CreateShaderMeshPhongAO() => Create();
		internal EffectHandle CreateShaderEdge() => Create();
		internal EffectHandle CreateShaderEdgeInstanced() => Create();
		internal EffectHandle CreateShaderBodyFlat() => Create();
		internal EffectHandle CreateShaderBodyFlatInst() => Create();
		internal EffectHandle CreateShaderPositionColored() => Create();
		internal EffectHandle CreateShaderTransformedColored() => Create();
		internal EffectHandle CreateShaderSprite() => Create();
		internal EffectHandle CreateShaderHighLightBody() => Create();
		internal EffectHandle CreateShaderHighLightMesh() => Create();
		internal EffectHandle CreateShaderHighLightEdge() => Create();
		internal EffectHandle CreateShaderHighLightClipViewBody() => Create();
		internal EffectHandle CreateShaderHighLightClipViewMesh() => Create();
		internal EffectHandle CreateShaderHighLightClipViewEdge() => Create();
		internal EffectHandle CreateShaderHighLightSpotBody() => Create();
		internal EffectHandle CreateShaderHighLightSpotMesh() => Create();
		internal EffectHandle CreateShaderHighLightSpotEdge() => Create();
		internal EffectHandle CreateShaderSelectBody() => Create();
		internal EffectHandle CreateShaderSelectMesh() => Create();
		internal EffectHandle CreateShaderSelectEdge() => Create();
		internal EffectHandle CreateShaderSelectClipViewBody() => Create();
		internal EffectHandle CreateShaderSelectClipViewMesh() => Create();
		internal EffectHandle CreateShaderSelectClipViewEdge() => Create();
		internal EffectHandle CreateShaderHighLightSelectBody() => Create();
		internal EffectHandle CreateShaderHighLightSelectMesh() => Create();
		internal EffectHandle CreateShaderHighLightSelectEdge() => Create();
		internal EffectHandle CreateShaderHighLightSelectClipViewBody() => Create();
		internal EffectHandle CreateShaderHighLightSelectClipViewMesh() => Create();
		internal EffectHandle CreateShaderHighLightSelectClipViewEdge() => Create();
		internal EffectHandle CreateShaderCustom() => Create();
		internal EffectHandle CreateShaderCustomClip() => Create();
		internal EffectHandle CreateShaderSection2D() => Create();
		internal EffectHandle CreateShaderCosmeticPhong() => Create();
		internal EffectHandle CreateShaderColorQuad() => Create();
		internal EffectHandle CreateShaderColorQuadColored() => Create();
		internal EffectHandle CreateShaderGxText2D() => Create();
		/// <summary>
		/// The Clip, ClipView and ClipClipView variants in this run differ from their base methods
		/// only in name. They call the same Create and get no extra state.
		/// </summary>
		internal EffectHandle CreateShaderBodyPhongClip() => Create();
		internal EffectHandle CreateShaderBodyPhongClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongClipClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongCubedClip() => Create();
		internal EffectHandle CreateShaderBodyPhongCubedClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongCubedClipClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongInstancedClip() => Create();
		internal EffectHandle CreateShaderBodyPhongInstancedClipView() => Create();
		internal EffectHandle CreateShaderBodyPhongInstancedClipClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalClip() => Create();
		internal EffectHandle CreateShaderBodyMetalClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalClipClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalCubedClip() => Create();
		internal EffectHandle CreateShaderBodyMetalCubedClipView() => Create();
		internal EffectHandle CreateShaderBodyMetalCubedClipClipView() => Create();
		internal EffectHandle CreateShaderBodyTextured() => Create();
		internal EffectHandle CreateShaderBodyTexturedClip() => Create();
		internal EffectHandle CreateShaderBodyTexturedClipView() => Create();
		internal EffectHandle CreateShaderBodyTexturedClipClipView() => Create();
		internal EffectHandle CreateShaderBodyTexturedAO() => Create();
		internal EffectHandle CreateShaderBodyTexturedAOClip() => Create();
		internal EffectHandle CreateShaderBodyTexturedAOClipView() => Create();
		internal EffectHandle CreateShaderBodyTexturedAOClipClipView() => Create();
		internal EffectHandle CreateShaderBodyHatch() => Create();
		internal EffectHandle CreateShaderBodyHatchClip() => Create();
		internal EffectHandle CreateShaderBodyHatchClipView() => Create();
		internal EffectHandle CreateShaderBodyHatchClipClipView() => Create();
		internal EffectHandle CreateShaderBodyHatchAO() => Create();
		internal EffectHandle CreateShaderBodyHatchAOClip() => Create();
		internal EffectHandle CreateShaderBodyHatchAOClipView() => Create();
		internal EffectHandle CreateShaderBodyHatchAOClipClipView() => Create();
		internal EffectHandle CreateShaderBodySketch() => Create();
		internal EffectHandle CreateShaderBodySketchClip() => Create();
		internal EffectHandle CreateShaderBodySketchClipView() => Create();
		internal EffectHandle CreateShaderBodySketchClipClipView() => Create();
		internal EffectHandle CreateShaderBodySketchAO() => Create();
		internal EffectHandle CreateShaderBodySketchAOClip() => Create();
		internal EffectHandle CreateShaderBodySketchAOClipView() => Create();
		internal EffectHandle CreateShaderBodySketchAOClipClipView() => Create();
		internal EffectHandle CreateShaderMeshPhongClip() => Create();
		internal EffectHandle CreateShaderMeshPhongClipView() => Create();
		internal EffectHandle CreateShaderMeshPhongClipClipView() => Create();
		internal EffectHandle CreateShaderMeshColoredClip() => Create();
		internal EffectHandle CreateShaderMeshColoredClipView() => Create();
		internal EffectHandle CreateShaderMeshColoredClipClipView() => Create();
		internal EffectHandle CreateShaderEdgeClip() => Create();
		internal EffectHandle CreateShaderEdgeClipView() => Create();
		internal EffectHandle CreateShaderEdgeClipClipView() => Create();
		internal EffectHandle CreateShaderEdgeInstancedClip() => Create();
		internal EffectHandle CreateShaderEdgeInstancedClipView() => Create();
		internal EffectHandle CreateShaderEdgeInstancedClipClipView() => Create();
		internal EffectHandle CreateShaderSection() => Create();
		internal EffectHandle CreateShaderSectionClipView() => Create();
		internal EffectHandle CreateShaderBodyFlatClip() => Create();
		internal EffectHandle CreateShaderBodyFlatClipView() => Create();
		internal EffectHandle CreateShaderBodyFlatClipClipView() => Create();
		internal EffectHandle CreateShaderBodyFlatInstClip() => Create();
		/// <summary>
		/// This method and CreateShaderBodyFlatInstClip just above it return handles built the same
		/// way; the trailing digit selects nothing in Create.
		/// </summary>
		internal EffectHandle CreateShaderBodyFlatInstClip1() => Create();
		internal EffectHandle CreateShaderLine1() => Create();
		internal EffectHandle CreateShaderLineClip1() => Create();
		internal EffectHandle CreateShaderLineClipView1() => Create();
		internal EffectHandle CreateShaderLineClipClipView1() => Create();
		internal EffectHandle CreateShaderAmbientOcclusion1() => Create();
		internal EffectHandle CreateShaderAmbientOcclusion2() => Create();
		internal EffectHandle CreateShaderAmbientOcclusion3() => Create();
		internal EffectHandle CreateShaderAmbientOcc1Clip() => Create();
		internal EffectHandle CreateShaderAmbientOcc1ClipView() => Create();
		internal EffectHandle CreateShaderAmbientOcc1ClipClipView() => Create();
		internal EffectHandle CreateShaderLine2() => Create();
		internal EffectHandle CreateShaderLineClip2() => Create();
		internal EffectHandle CreateShaderLineClipView2() => Create();
		internal EffectHandle CreateShaderLineClipClipView2() => Create();
		internal EffectHandle CreateShaderLine3() => Create();
		internal EffectHandle CreateShaderLineClip3() => Create();
		internal EffectHandle CreateShaderAdjustedLine3() => Create();
		internal EffectHandle CreateShaderLine1FindPoint() => Create();
		internal EffectHandle CreateShaderLine4() => Create();
		internal EffectHandle CreateShaderLineClip4() => Create();
		internal EffectHandle CreateShaderAdjustedLine4() => Create();
		/// <summary>
		/// ClearMin, SetPoint, FindMin and their neighbours each allocate one effect. Calling them
		/// in any order has no influence on one another, because Create writes nothing into the
		/// helper and reads only m_device.
		/// </summary>
		internal EffectHandle CreateShaderClearMin() => Create();
		internal EffectHandle CreateShaderSetPoint() => Create();
		internal EffectHandle CreateShaderSetPointClip() => Create();
		internal EffectHandle CreateShaderSetPointClipView() => Create();
		internal EffectHandle CreateShaderSetPointClipClipView() => Create();
		internal EffectHandle CreateShaderFindMin() => Create();
		internal EffectHandle CreateShaderRefImage() => Create();
		internal EffectHandle CreateShaderRefImageClip() => Create();
		internal EffectHandle CreateShaderRefImageWrapped() => Create();
		internal EffectHandle CreateShaderRefImageWrappedClip() => Create();
		internal EffectHandle CreateShaderRefImageWrappedSystem() => Create();
		internal EffectHandle CreateShaderRefImageWrappedFusion() => Create();
		internal EffectHandle CreateShaderRefImageWrappedTransparent() => Create();
		internal EffectHandle CreateShaderThread() => Create();
		internal EffectHandle CreateShaderThreadClip() => Create();
		internal EffectHandle CreateShaderThreadClipView() => Create();
		internal EffectHandle CreateShaderThreadClipClipView() => Create();
		internal EffectHandle CreateShaderBoxSelectMesh() => Create();
		internal EffectHandle CreateShaderPartialBoxSelectMesh() => Create();
		internal EffectHandle CreateShaderPaintMeshFacets() => Create();
		internal EffectHandle CreateShaderBoxTranslate() => Create();
		internal EffectHandle CreateShaderPolyTranslate() => Create();
		internal EffectHandle CreateShaderPaintSelectMeshTool() => Create();
		internal EffectHandle CreateShaderPaintSelectMeshPreviewTool() => Create();
		internal EffectHandle CreateShaderDatumInterior2() => Create();
		internal EffectHandle CreateShaderCosmeticLine() => Create();
		internal EffectHandle CreateShaderFaceNormal() => Create();
		internal EffectHandle CreateShaderFaceCurvature() => Create();
		internal EffectHandle CreateShaderAnalysisDraft() => Create();
		internal EffectHandle CreateShaderZebra() => Create();
		internal EffectHandle CreateShaderFaceDeviation() => Create();
		internal EffectHandle CreateShaderMeshDeviation() => Create();
		internal EffectHandle CreateShaderMeshDeviationClipView() => Create();
		internal EffectHandle CreateShaderUVGrid() => Create();
		internal EffectHandle CreateShaderMeshThickness2() => Create();
		internal EffectHandle CreateShaderInterference1() => Create();
		internal EffectHandle CreateShaderInterference2() => Create();
		internal EffectHandle CreateShaderInterference3() => Create();
		internal EffectHandle CreateShaderInterference4() => Create();
		internal EffectHandle CreateShaderInterference3Clip() => Create();
		internal EffectHandle CreateShaderInterference3ClipView() => Create();
		internal EffectHandle CreateShaderInterference3ClipClipView() => Create();
		internal EffectHandle CreateShaderFaceControl() => Create();
		internal EffectHandle CreateShaderFaceSizeControl() => Create();
		internal EffectHandle CreateShaderBodyOutline() => Create();
		internal EffectHandle CreateShaderBlur() => Create();
		internal EffectHandle CreateShaderGlow() => Create();
		internal EffectHandle CreateShaderOutline1() => Create();
		internal EffectHandle CreateShaderOutline2() => Create();
		internal EffectHandle CreateShaderOutline3() => Create();
		internal EffectHandle CreateShaderFlatPoint() => Create();
		internal EffectHandle CreateShaderFlatPoint2() => Create();
		internal EffectHandle CreateShaderEnvironment() => Create();
		internal EffectHandle CreateShaderSphere() => Create();
		internal EffectHandle CreateShaderSphereClip() => Create();
		internal EffectHandle CreateShaderSphereClipView() => Create();
		internal EffectHandle CreateShaderSphereClipClipView() => Create();
		internal EffectHandle CreateShaderSphereColored() => Create();
		internal EffectHandle CreateShaderSphereColoredClip() => Create();
		internal EffectHandle CreateShaderSphereColoredClipView() => Create();
		internal EffectHandle CreateShaderSphereColoredClipClipView() => Create();
		internal EffectHandle CreateShaderDebugSphere() => Create();
		internal EffectHandle CreateShaderPeriscope() => Create();
		internal EffectHandle CreateShaderBlockFace() => Create();
		internal EffectHandle CreateShaderPhongInstanced() => Create();
		internal EffectHandle CreateShaderFlatInstancedClip() => Create();
		internal EffectHandle CreateShaderSpring() => Create();
		internal EffectHandle CreateShaderCylInst() => Create();
		internal EffectHandle CreateShaderCylInstClip() => Create();
		internal EffectHandle CreateShaderCylFlatInstClip() => Create();
		internal EffectHandle CreateShaderCylInstSetPoint() => Create();
		internal EffectHandle CreateShaderCylInstClipSetPoint() => Create();
		internal EffectHandle CreateShaderMeshVolumeExtract() => Create();
		internal EffectHandle CreateShaderGyroidCutClip() => Create();
		internal EffectHandle CreateShaderSchwarzDCutClip() => Create();
		internal EffectHandle CreateShaderSchwarzPCutClip() => Create();
		internal EffectHandle CreateShaderLidinoidCutClip() => Create();
		internal EffectHandle CreateShaderNeoviusCutClip() => Create();
		internal EffectHandle CreateShaderLineInstancedColoredColored() => Create();
		internal EffectHandle CreateShaderLineInstancedColoredColoredClip() => Create();
		internal EffectHandle CreateShaderLineInstancedColoredColoredClipView() => Create();
		internal EffectHandle CreateShaderLineInstancedColoredColoredClipClipView() => Create();
		internal EffectHandle CreateShaderAmiQuality() => Create();
		internal EffectHandle CreateShaderAmiQualityClipView() => Create();
		internal EffectHandle CreateShaderGradient() => Create();
		internal EffectHandle CreateShaderImage() => Create();
		/// <summary>
		/// This is the last factory method. A new method added with the same body yields a handle
		/// of the same shape as all the others, so an effect that needs its own native state has to
		/// be built by code other than Create.
		/// </summary>
		internal EffectHandle CreateShaderImageClampAlpha() => Create();

		/// <summary>
		/// The native effect is made on the device (its first word the device, as Module1.InitEffect sets it); no
		/// Direct3D 11 device runs here, so no shader code is compiled into it. The device tracks it until it is
		/// disposed.
		/// </summary>
		private EffectHandle Create()
		{
			// AllocHGlobal returns an uninitialised block of sizeof(CNativeEffect) bytes and
			// throws OutOfMemoryException when it cannot, so no null check follows. Only m_device
			// is written below, so every other field of the effect holds unspecified bytes until
			// something else sets it.
			CNativeEffect* effect = (CNativeEffect*)Marshal.AllocHGlobal(sizeof(CNativeEffect));
			// Reinterprets the device's native address as a CNativeDevice pointer without copying
			// the device. The effect therefore refers to that native device and depends on it
			// staying alive for as long as the effect is used.
			effect->m_device = (CNativeDevice*)m_device.m_ptNative;
			// The returned handle carries both the managed Device and the effect pointer. The
			// pointer is held only in a local here, so callers reach the native effect through the
			// handle alone.
			return new EffectHandle(m_device, effect);
		}
    }
}
