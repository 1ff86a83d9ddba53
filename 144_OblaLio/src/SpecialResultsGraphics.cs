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
