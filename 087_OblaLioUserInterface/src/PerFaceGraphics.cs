/*
 * Holds a body's per-face render data: colorings, texturings and clipping runs, each split into
 * opaque and transparent arrays, plus punch variants that start out null.
 */
using DxWrapper;

namespace OblaLio.UserInterface
{
  internal class PerFaceGraphics
  {
    internal PerFaceColor[] opaqueColoring;
    internal PerFaceColor[] transpColoring;
    internal PerFaceTexture[] opaqueTexturing;
    internal PerFaceTexture[] transpTexturing;
    internal PerFacePdColor[] punchOpaqueColoring = null;
    internal PerFacePdColor[] punchTranspColoring = null;
    internal PerFacePdTexture[] punchOpaqueTexturing = null;
    internal PerFacePdTexture[] punchTranspTexturing = null;
    internal MeshRenderingRun[] opaqueClipping;
    internal MeshRenderingRun[] transpClipping;
  }
}
