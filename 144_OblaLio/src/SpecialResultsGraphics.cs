using OblaLio.UserInterface;
using System;
using ApolloAdapter;

namespace OblaLio
{
    public class SpecialResultsGraphics : IGraphicsCompositionHandler
    {
        private readonly IApolloGraphics _rhGraphicsApi;

        public SpecialResultsGraphics() : this(ApolloGraphics.Instance)
        {
        }

        public SpecialResultsGraphics(IApolloGraphics rhGraphicsApi)
        {
            _rhGraphicsApi = rhGraphicsApi;
        }

        public event Action RequestDraw
        {
            add
            {
                _rhGraphicsApi.AddRequestDrawHandler((a, b) => value());
            }

            remove { throw new NotImplementedException("RequestDraw removal not yet supported"); }
        }

        public int Initialize(string logDir)
        {
            return 0;
        }

        public void Resize(int width, int height)
        {
            _rhGraphicsApi.Resize(width, height);
        }

        public void SetCameraPosition(float x, float y, float z)
        {
            _rhGraphicsApi.SetCameraPosition(x, y, z);
        }

        public void SetCameraModelView(float[] mat)
        {
            _rhGraphicsApi.SetCameraModelView(mat);
        }

        public void SetCameraProjection(float[] mat)
        {
            _rhGraphicsApi.SetCameraProjection(mat);
        }

        public void SetDrawFlagsNoRepaint()
        {
            _rhGraphicsApi.SetDrawFlagsNoRepaint(DrawFlags.DRAW_ALL_PASSES);
        }

        public void DrawComposite(uint bufferId, uint depthId, bool isMultiSampled)
        {
            _rhGraphicsApi.DrawComposite(bufferId, depthId, isMultiSampled);
        }

        /// <summary>
        /// The results engine draws its whole scene in this one composite pass; a sample count
        /// above one means the buffer is multisampled.
        /// </summary>
        public void DrawComposite(uint bufferId, uint depthId, int sampleCount)
        {
            DrawComposite(bufferId, depthId, sampleCount > 1);
        }

        public bool UseDrawComposite => true;

        public bool BeginScene()
        {
            return true;
        }

        public void EndScene()
        {
        }

        /// <summary>
        /// Nothing is drawn in the body passes: the results scene comes in the composite pass, so
        /// it reports no opaque or transparent bodies of its own.
        /// </summary>
        public bool HasOpaqueBodies => false;

        public bool HasTransparentBodies => false;

        public void DrawOpaqueBodiesToGeometry(uint geomTarget, uint depthTarget, int sampleCount)
        {
        }

        public void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, uint aoMap, int sampleCount)
        {
        }

        public void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, int sampleCount)
        {
        }

        public void DrawTransparentBodiesToColor(uint colorTarget, uint depth, int sampleCount)
        {
        }

        /// <summary>The composite is drawn at the size of the buffer it is given.</summary>
        public double ScaleFactor => 1.0;

        public void DrawUI(uint bufferId, uint depthId, bool isMultiSampled)
        {
            _rhGraphicsApi.DrawUI(bufferId, depthId, isMultiSampled);
        }

        public void Draw()
        {
            _rhGraphicsApi.Draw();
        }
    }
}
